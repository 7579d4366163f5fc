/// <summary>
/// Holds references to a dragon feed panel's widgets: close, upgrade and feed buttons, skill and
/// attribute labels, name and age labels, and a progress bar with numbered labels and scale
/// sprites. Unlike the UIScriptInfo classes, it derives directly from MonoBehaviour and has no
/// lookup method. Each field is therefore set only through Unity's serialization of public fields
/// or by other code writing to it.
/// </summary>
public class UI_Dragon_FeedUI : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject m_UI_Dragon_Feed;
    public UnityEngine.GameObject m_uipos;
    public UnityEngine.GameObject m_Button_Close;
    public UISprite m_Background_Close;
    public UILabel m_Label_Close;
    public UnityEngine.GameObject m_dragonpos;
    public UnityEngine.GameObject m_Label_DragonAttrtitle;
    public UILabel m_Label_AttrtitleTitle;
    public UILabel m_Label_GuardTitle;
    public UILabel m_Label_AttText1;
    public UILabel m_Label_AttValue1;
    public UILabel m_Label_AttText0;
    public UILabel m_Label_AttValue0;
    public UISprite m_Sprite_DragonAttType0;
    public UISprite m_Sprite_DragonAttType1;
    public UnityEngine.GameObject m_skill;
    public UnityEngine.GameObject m_Button_UP;
    public UISprite m_Background_buttonup;
    public UILabel m_Label_buttonup;
    public UILabel m_Label_skillNeedDragonTitle;
    public UILabel m_Label_skillNeed;
    public UILabel m_Label_skillName;
    public UILabel m_Label_skillLV;
    public UILabel m_Label_title2;
    public UISprite m_Sprite_BG;
    public UISprite m_Sprite_BG2;
    public UISprite m_Sprite_BG3;
    public UISprite m_Sprite_skillIcon;
    public UISprite m_Sprite_bg;
    public UILabel m_Label_Eage;
    public UILabel m_Label_Name;
    public UILabel m_Label_Title;
    public UISprite m_Sprite_nameBG;
    public UISprite m_Sprite_ageBG;
    public UISprite m_Sprite_Feed;
    public UnityEngine.GameObject m_Button_Feed;
    public UISprite m_Background_feed;
    public UILabel m_Label_feed;
    public UnityEngine.GameObject m_feeditem;
    public UILabel m_Label_AddExp;
    public UILabel m_Label_text1;
    public UILabel m_Label_FeedTotalcount;
    public UISprite m_Sprite_line;
    /// <summary>
    /// NGUI's UISlider keeps its value between 0 and 1, so a raw age figure has to be scaled before
    /// it is assigned here; for example, 30 out of 120 becomes 0.25.
    /// </summary>
    public UISlider m_ProgressBar_Eage;
    public UISprite m_Background_Eage;
    public UISprite m_Background_EageBG;
    public UISprite m_Foreground;
    /// <summary>
    /// The five numbered age labels are separate fields, not an array, so code that walks them by
    /// index has to map each number to its field by hand.
    /// </summary>
    public UILabel m_Label_Eage0;
    public UILabel m_Label_Eage1;
    public UILabel m_Label_Eage2;
    public UILabel m_Label_Eage3;
    public UILabel m_Label_Eage4;
    public UISprite m_Sprite_ProgressHead;
    public UILabel m_Label_attvalue0;
    public UILabel m_Label_attvalue1;
    public UILabel m_Label_attvalue2;
    public UILabel m_Label_attvalue3;
    public UILabel m_Label_attvalue4;
    /// <summary>
    /// The scale sprites are numbered 1 to 4, while the age and attribute labels run from 0 to 4.
    /// </summary>
    public UISprite m_Sprite_ProgressScalePic1;
    public UISprite m_Sprite_ProgressScalePic2;
    public UISprite m_Sprite_ProgressScalePic3;
    public UISprite m_Sprite_ProgressScalePic4;
    public UILabel m_Label_title1;
}
