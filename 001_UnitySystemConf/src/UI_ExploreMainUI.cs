/*
 * Holds references to an explore screen's scene objects as public fields of a MonoBehaviour, with
 * no methods. Nothing in this class assigns them; unlike the UIScriptInfo classes, which look
 * their children up in InitView, it has no lookup step. As public MonoBehaviour fields they are
 * serialized by Unity and can be set on the component in a scene or prefab. Any field left unset
 * reads as null.
 */
using UnityEngine;

public class UI_ExploreMainUI : MonoBehaviour
{
    // UI Script Attribute
    public GameObject m_UI_ExploreMain ;
    /// <summary>
    /// Apart from the type, nothing here ties one field to another; any parent and child relation
    /// exists only in the scene.
    /// </summary>
    public GameObject m_uipos ;
    public GameObject m_TopTitle ;
    public GameObject m_CloseButton ;
    public UISprite m_Background_CloseButton ;
    public UISprite m_Sprite_topbg ;
    public GameObject m_GameObject_ExplorePoint ;
    public UISprite m_Sprite_PBg ;
    public UILabel m_Label_PointName ;
    public GameObject m_Button_OpenExplore ;
    public UISprite m_Background_OpenExplore ;
    public UILabel m_Label_OpenExplore ;
    public UILabel m_Label_PointDec ;
    public UISprite m_Sprite_RewardTip ;
    public GameObject m_GameObject_ExploreHeroPos ;
    public GameObject m_GameObject_ExploreMap ;
    public GameObject m_GameObject_EMBg ;
    public UISprite m_Sprite_bgc1 ;
    public UISprite m_Sprite_bgc2 ;
    public UISprite m_Sprite_bgc3 ;
    public UISprite m_Sprite_bgc4 ;
    public UISprite m_Sprite_bg2 ;
    public UISprite m_Sprite_bgc5 ;
    public GameObject m_Button_CloseMap ;
    public UISprite m_Background_CloseMap ;
    public UILabel m_Label_CloseMap ;
    public UILabel m_Label_MapTitle ;
    public UISprite m_Sprite_Map ;
    public GameObject m_Button_AddHero ;
    public UISprite m_Background_AddHero ;
    public UILabel m_Label_AddHero ;
    public GameObject m_GameObject_MapReward ;
    public GameObject m_RewardPos ;
    public UILabel m_Label_MapInt ;
    public UISprite m_Sprite_bg3 ;
    public GameObject m_GameObject_Exploring ;
    public GameObject m_Button_GetReward ;
    public UISprite m_Background_GetReward ;
    public UILabel m_Label_GetReward ;
    public UILabel m_Label_MapExploring ;
    public UILabel m_Label_MapTime ;
    public GameObject m_GotRewardPos ;
    public GameObject m_GameObject_AddHero ;
    /// <summary>
    /// This second title bar and close button are separate references from m_TopTitle and
    /// m_CloseButton above; the class does not link the two sets.
    /// </summary>
    public GameObject m_TopTitle2 ;
    public GameObject m_CloseButton2 ;
    public UISprite m_Background_CloseButton2 ;
    public UISprite m_Sprite_topbg2 ;
    public GameObject m_GameObject_bgm ;
    public UISprite m_Sprite_bgm1 ;
    public UISprite m_Sprite_bgm2 ;
    public UISprite m_Sprite_bgm3 ;
    public GameObject m_GameObject_HeroPoint ;
    public UISprite m_Sprite_Hero1 ;
    public UISprite m_Sprite_Hero2 ;
    public UISprite m_Sprite_Hero3 ;
    public UISprite m_Sprite_Hero4 ;
    public UISprite m_Sprite_Hero5 ;
    /// <summary>
    /// Each of the five hero sprites has a matching IndexBG sprite and Index label, and the digit
    /// in the name is the only thing pairing them.
    /// </summary>
    public UISprite m_Sprite_Hero1IndexBG ;
    public UILabel m_Label_Hero1Index ;
    public UISprite m_Sprite_Hero2IndexBG ;
    public UILabel m_Label_Hero2Index ;
    public UISprite m_Sprite_Hero3IndexBG ;
    public UILabel m_Label_Hero3Index ;
    public UISprite m_Sprite_Hero4IndexBG ;
    public UILabel m_Label_Hero4Index ;
    public UISprite m_Sprite_Hero5IndexBG ;
    public UILabel m_Label_Hero5Index ;
    public GameObject m_Button_Confirm ;
    public UISprite m_Background_Confirm ;
    public UILabel m_Label_Confirm ;
    public GameObject m_HeroList ;
    public GameObject m_HeroListPos ;
    public UISprite m_Sprite_DragBox ;
    /// <summary>
    /// A separate reference from m_Sprite_bg2, m_Sprite_bg3 and the bgc and bgm sprites, despite
    /// the similar names.
    /// </summary>
    public UISprite m_Sprite_bg ;
} // endclass UI_ExploreMainUI
