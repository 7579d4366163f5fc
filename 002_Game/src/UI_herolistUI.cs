/*
 * Caches references to the hero list screen's widgets by resolving fixed paths under a View root.
 * These include a top title bar with its background and close button, several background sprites,
 * the hero list container with its scroll bar, and a row of five tab buttons under View/Stance.
 * Each tab has a label nested two levels below the button and a pair of background objects (SelBG
 * and NotSelBG) directly under it. The fields are only filled by InitView, so it must run before
 * any handler touches them. The path strings mirror the prefab hierarchy and must be edited
 * together with it.
 */
using UnityEngine;

public class UI_herolistUI : UIScriptInfo
{
    public GameObject m_TopTitle;

    public UISprite m_Sprite_TopBG;

    public GameObject m_CloseButton;

    public UISprite m_Sprite_bgblack;

    public UISprite m_Sprite_bg;

    public UISprite m_Sprite_bg1;

    public UISprite m_Sprite_bgc1;

    public UISprite m_Sprite_bgc2;

    public GameObject m_heroList;

    public GameObject m_Scroll_Bar_hero;

    public GameObject m_AllButton;

    public UILabel m_Label_All;

    public GameObject m_AllButtonSelBG;

    public GameObject m_AllButtonNotSelBG;

    public GameObject m_ForButton;

    public UILabel m_Label_For;

    public GameObject m_ForButtonSelBG;

    public GameObject m_ForButtonNotSelBG;

    public GameObject m_MidButton;

    public UILabel m_Label_Mid;

    public GameObject m_MidButtonSelBG;

    public GameObject m_MidButtonNotSelBG;

    public GameObject m_BackButton;

    public UILabel m_Label_Back;

    public GameObject m_BackButtonSelBG;

    public GameObject m_BackButtonNotSelBG;

    public GameObject m_BackRecommend;

    public UILabel m_Label_Recommend;

    public GameObject m_BackRecommendSelBG;

    public GameObject m_RecommendNotSelBG;

    public override void InitView()
    {
        // Without a GameObject nothing is bound, and the fields keep their previous values.
        if (base.gameObject == null)
        {
            return;
        }
        // Paths are relative to this script's transform and start with View. If a node is missing,
        // FindChild returns null and the .gameObject access throws, which skips every binding
        // after it.
        this.m_TopTitle = base.gameObject.transform.FindChild("View/m_TopTitle").gameObject;
        this.m_Sprite_TopBG = base.gameObject.transform.FindChild("View/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
        this.m_CloseButton = base.gameObject.transform.FindChild("View/m_TopTitle/m_CloseButton").gameObject;
        this.m_Sprite_bgblack = base.gameObject.transform.FindChild("View/m_Sprite_bgblack").GetComponent<UISprite>();
        this.m_Sprite_bg = base.gameObject.transform.FindChild("View/m_Sprite_bg").GetComponent<UISprite>();
        this.m_Sprite_bg1 = base.gameObject.transform.FindChild("View/m_Sprite_bg1").GetComponent<UISprite>();
        this.m_Sprite_bgc1 = base.gameObject.transform.FindChild("View/m_Sprite_bgc1").GetComponent<UISprite>();
        this.m_Sprite_bgc2 = base.gameObject.transform.FindChild("View/m_Sprite_bgc2").GetComponent<UISprite>();
        this.m_heroList = base.gameObject.transform.FindChild("View/m_heroList").gameObject;
        this.m_Scroll_Bar_hero = base.gameObject.transform.FindChild("View/m_Scroll_Bar_hero").gameObject;
        // Each tab follows the same pattern: the button, its label at
        // <Name>ButtonMove/<Name>ButtonLabelPos, then SelBG and NotSelBG children. Adding a tab
        // means adding all four lookups and four fields.
        this.m_AllButton = base.gameObject.transform.FindChild("View/Stance/m_AllButton").gameObject;
        this.m_Label_All = base.gameObject.transform.FindChild("View/Stance/m_AllButton/AllButtonMove/AllButtonLabelPos/m_Label_All").GetComponent<UILabel>();
        this.m_AllButtonSelBG = base.gameObject.transform.FindChild("View/Stance/m_AllButton/m_AllButtonSelBG").gameObject;
        this.m_AllButtonNotSelBG = base.gameObject.transform.FindChild("View/Stance/m_AllButton/m_AllButtonNotSelBG").gameObject;
        this.m_ForButton = base.gameObject.transform.FindChild("View/Stance/m_ForButton").gameObject;
        this.m_Label_For = base.gameObject.transform.FindChild("View/Stance/m_ForButton/ForButtonMove/ForButtonLabelPos/m_Label_For").GetComponent<UILabel>();
        this.m_ForButtonSelBG = base.gameObject.transform.FindChild("View/Stance/m_ForButton/m_ForButtonSelBG").gameObject;
        this.m_ForButtonNotSelBG = base.gameObject.transform.FindChild("View/Stance/m_ForButton/m_ForButtonNotSelBG").gameObject;
        this.m_MidButton = base.gameObject.transform.FindChild("View/Stance/m_MidButton").gameObject;
        this.m_Label_Mid = base.gameObject.transform.FindChild("View/Stance/m_MidButton/MidButtonMove/MidButtonLabelPos/m_Label_Mid").GetComponent<UILabel>();
        this.m_MidButtonSelBG = base.gameObject.transform.FindChild("View/Stance/m_MidButton/m_MidButtonSelBG").gameObject;
        this.m_MidButtonNotSelBG = base.gameObject.transform.FindChild("View/Stance/m_MidButton/m_MidButtonNotSelBG").gameObject;
        this.m_BackButton = base.gameObject.transform.FindChild("View/Stance/m_BackButton").gameObject;
        this.m_Label_Back = base.gameObject.transform.FindChild("View/Stance/m_BackButton/BackButtonMove/BackButtonLabelPos/m_Label_Back").GetComponent<UILabel>();
        this.m_BackButtonSelBG = base.gameObject.transform.FindChild("View/Stance/m_BackButton/m_BackButtonSelBG").gameObject;
        this.m_BackButtonNotSelBG = base.gameObject.transform.FindChild("View/Stance/m_BackButton/m_BackButtonNotSelBG").gameObject;
        // The recommend tab breaks the pattern used by the other four. Its button is
        // m_BackRecommend, its label sits under RecommendMove/RecommendLabelPos, and its second
        // background is m_RecommendNotSelBG without the Back prefix. These paths cannot be derived
        // from the other tabs' scheme.
        this.m_BackRecommend = base.gameObject.transform.FindChild("View/Stance/m_BackRecommend").gameObject;
        this.m_Label_Recommend = base.gameObject.transform.FindChild("View/Stance/m_BackRecommend/RecommendMove/RecommendLabelPos/m_Label_Recommend").GetComponent<UILabel>();
        this.m_BackRecommendSelBG = base.gameObject.transform.FindChild("View/Stance/m_BackRecommend/m_BackRecommendSelBG").gameObject;
        this.m_RecommendNotSelBG = base.gameObject.transform.FindChild("View/Stance/m_BackRecommend/m_RecommendNotSelBG").gameObject;
    }
}
