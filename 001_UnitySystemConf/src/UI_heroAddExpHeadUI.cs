/*
 * Binds a hero head card's widgets to fields. InitView looks each child up by path directly under
 * this object, with no m_uipos wrapper. It keeps a UISlider for experience, sprites for selection,
 * quality, icon, star, kind and rate, and labels for level, name and cap text. A max-level sprite
 * node groups the next-cap and quality-requirement labels, a go-quality button and a final-cap
 * label.
 */
using UnityEngine;

public class UI_heroAddExpHeadUI: UIScriptInfo
{  
	/// <summary>
	/// NGUI UISlider component; its foreground sprite is bound on the next field as a child of the
	/// slider node.
	/// </summary>
	public UISlider         m_EXP;
	public UISprite         m_Foreground;
	public UISprite         m_Sprite_Select;
	public UISprite         m_Sprite_quality;
	public UISprite         m_Hero_HeadIcon;
	public UILabel          m_Label_lv;
	public UILabel          m_Label_lvMax;
	/// <summary>
	/// Parent of the four lookups under m_Sprite_maxlv, so showing or hiding it carries them along.
	/// </summary>
	public UISprite         m_Sprite_maxlv;
	public UILabel          m_Label_NextlvMax;
	public UILabel          m_Label_maxlvNeedQualityInfo;
	public GameObject       m_Button_GoQuality;
	public UILabel          m_Label_maxlvFinal;
	public UISprite         m_Sprite_StarLv;
	public UILabel          m_Label_HeroName;
	public UISprite         m_Sprite_HeroKind;
	public UISprite         m_Sprite_HeroRate;
	
    /// <summary>
    /// The function call to initialize the View,
    /// you should retrieve all the gameobject you need to control 
    /// from child reference here
    /// </summary>
    public override void InitView()
    {
        // With no GameObject there is nothing to search, so every field is left as it was.
        if( this.gameObject == null  )
        {
            return;
        }     
        // Paths start at this object's own children, so the card prefab must keep m_EXP and the
        // other top-level nodes directly under its root.
        m_EXP 									= this.gameObject.transform.FindChild("m_EXP").GetComponent<UISlider>();
        m_Foreground 							= this.gameObject.transform.FindChild("m_EXP/m_Foreground").GetComponent<UISprite>();
        m_Sprite_Select 						= this.gameObject.transform.FindChild("m_Sprite_Select").GetComponent<UISprite>();
        m_Sprite_quality 						= this.gameObject.transform.FindChild("m_Sprite_quality").GetComponent<UISprite>();
        m_Hero_HeadIcon 						= this.gameObject.transform.FindChild("m_Hero_HeadIcon").GetComponent<UISprite>();
        m_Label_lv 								= this.gameObject.transform.FindChild("m_Label_lv").GetComponent<UILabel>();
        m_Label_lvMax 							= this.gameObject.transform.FindChild("m_Label_lvMax").GetComponent<UILabel>();
        m_Sprite_maxlv 							= this.gameObject.transform.FindChild("m_Sprite_maxlv").GetComponent<UISprite>();
        m_Label_NextlvMax 						= this.gameObject.transform.FindChild("m_Sprite_maxlv/m_Label_NextlvMax").GetComponent<UILabel>();
        m_Label_maxlvNeedQualityInfo 			= this.gameObject.transform.FindChild("m_Sprite_maxlv/m_Label_maxlvNeedQualityInfo").GetComponent<UILabel>();
        m_Button_GoQuality 						= this.gameObject.transform.FindChild("m_Sprite_maxlv/m_Button_GoQuality").gameObject;
        m_Label_maxlvFinal 						= this.gameObject.transform.FindChild("m_Sprite_maxlv/m_Label_maxlvFinal").GetComponent<UILabel>();
        m_Sprite_StarLv 						= this.gameObject.transform.FindChild("m_Sprite_StarLv").GetComponent<UISprite>();
        m_Label_HeroName 						= this.gameObject.transform.FindChild("m_Label_HeroName").GetComponent<UILabel>();
        m_Sprite_HeroKind 						= this.gameObject.transform.FindChild("m_Sprite_HeroKind").GetComponent<UISprite>();
        m_Sprite_HeroRate 						= this.gameObject.transform.FindChild("m_Sprite_HeroRate").GetComponent<UISprite>();
	}
}
