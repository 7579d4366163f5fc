/*
 * Binds the recommendation panel's widgets by walking fixed child paths under this object's
 * transform. The panel has a container, m_uipos, that holds a title label, a tip label and four
 * hero slots. Each slot's widgets sit beneath its own heroposN node. InitView is the only place
 * the fields are filled, so it must run before any code reads them, and every path string has to
 * change together with the prefab hierarchy.
 */
using UnityEngine;

public class UI_herolistRecommendUI : UIScriptInfo
{
    public GameObject m_uipos;

    public UILabel m_Label_hrlTitle;

    public UILabel m_Label_hlrDecTip;

    public GameObject m_GameObject_heropos1;

    public UISprite m_Sprite_bg1;

    public UILabel m_Label_HeroName1;

    public GameObject m_GameObject_heropos2;

    public UISprite m_Sprite_bg2;

    public UILabel m_Label_HeroName2;

    public GameObject m_GameObject_heropos3;

    public UILabel m_Label_HeroName3;

    public GameObject m_GameObject_heropos4;

    public UISprite m_Sprite_bg4;

    public UILabel m_Label_HeroName4;

    public override void InitView()
    {
        // With no GameObject the method returns at once, and every field keeps whatever it already
        // held.
        if (base.gameObject == null)
        {
            return;
        }
        // FindChild returns null for a missing path, so the .gameObject access throws here.
        // GetComponent instead yields null when the node exists but lacks the component, and that
        // only fails later when the field is used.
        this.m_uipos = base.gameObject.transform.FindChild("m_uipos").gameObject;
        this.m_Label_hrlTitle = base.gameObject.transform.FindChild("m_uipos/m_Label_hrlTitle").GetComponent<UILabel>();
        this.m_Label_hlrDecTip = base.gameObject.transform.FindChild("m_uipos/m_Label_hlrDecTip").GetComponent<UILabel>();
        this.m_GameObject_heropos1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_heropos1").gameObject;
        this.m_Sprite_bg1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_heropos1/m_Sprite_bg1").GetComponent<UISprite>();
        this.m_Label_HeroName1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_heropos1/m_Label_HeroName1").GetComponent<UILabel>();
        this.m_GameObject_heropos2 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_heropos2").gameObject;
        this.m_Sprite_bg2 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_heropos2/m_Sprite_bg2").GetComponent<UISprite>();
        this.m_Label_HeroName2 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_heropos2/m_Label_HeroName2").GetComponent<UILabel>();
        // Slot 3 binds only its name label. No background sprite is looked up for it, so there is
        // no bg3 field to use.
        this.m_GameObject_heropos3 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_heropos3").gameObject;
        this.m_Label_HeroName3 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_heropos3/m_Label_HeroName3").GetComponent<UILabel>();
        this.m_GameObject_heropos4 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_heropos4").gameObject;
        this.m_Sprite_bg4 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_heropos4/m_Sprite_bg4").GetComponent<UISprite>();
        this.m_Label_HeroName4 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_heropos4/m_Label_HeroName4").GetComponent<UILabel>();
    }
}
