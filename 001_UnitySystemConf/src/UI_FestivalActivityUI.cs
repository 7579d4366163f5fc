/*
 * Binds the scene objects of an activity panel to typed fields. InitView resolves slash-separated
 * paths from this object's transform and stores either the GameObject or its UISprite or UILabel
 * component. Every path starts under m_uipos, and some fields are children of others, so the
 * hierarchy must match the strings exactly. InitView is the only code here that fills the fields.
 */
using UnityEngine;

public class UI_FestivalActivityUI : UIScriptInfo
{
	public GameObject m_uipos ;
	public GameObject m_TopTitle ;
	public GameObject m_Button_close ;
	public UISprite m_Sprite_TopBG ;
	public UILabel m_Label_bg1 ;
	public UISprite m_Sprite_bg2 ;
	public UISprite m_Sprite_bg4 ;
	public GameObject m_RewardBox ;
	public GameObject m_Panel ;
	public GameObject m_GameObject_Coin1 ;
	public UILabel m_Label_Coin1 ;
	public GameObject m_GameObject_Coin2 ;
	public UILabel m_Label_Coin2 ;
	public UISprite m_Sprite_bg ;
	public UILabel m_Label_Dec1 ;
	public UILabel m_Label_LastTime ;
	public GameObject m_GameObject_ButtonPos ;
	public GameObject m_Button_ActInfo ;
	public UISprite m_Background_ActInfo ;
	public UILabel m_Label_ActInfo ;
	public UISprite m_Sprite_Point ;
	public UISprite m_Sprite_SelOn ;
	public UILabel m_Label_Countdown ;
	/// <summary>
	/// Lookups are independent. A path that does not resolve makes FindChild return null and the
	/// chained call throw, leaving the later fields unassigned. A null gameObject returns early
	/// instead.
	/// </summary>
	public override void InitView()
	{
		if(gameObject == null){
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject; ;
		m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject; ;
		// Both title entries are children of m_TopTitle and are affected when that object is
		// hidden or moved.
		m_Button_close = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Button_close").gameObject; ;
		m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>() ;
		// GameObject_bg is an intermediate node with no field of its own; it appears only in these
		// three paths.
		m_Label_bg1 = gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Label_bg1").GetComponent<UILabel>() ;
		m_Sprite_bg2 = gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bg2").GetComponent<UISprite>() ;
		m_Sprite_bg4 = gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bg4").GetComponent<UISprite>() ;
		m_RewardBox = gameObject.transform.FindChild("m_uipos/m_RewardBox").gameObject; ;
		m_Panel = gameObject.transform.FindChild("m_uipos/m_RewardBox/m_Panel").gameObject; ;
		m_GameObject_Coin1 = gameObject.transform.FindChild("m_uipos/m_GameObject_Coin1").gameObject; ;
		// Each coin label is a child of its m_GameObject_Coin object, so showing or hiding the
		// coin group covers the label too.
		m_Label_Coin1 = gameObject.transform.FindChild("m_uipos/m_GameObject_Coin1/m_Label_Coin1").GetComponent<UILabel>() ;
		m_GameObject_Coin2 = gameObject.transform.FindChild("m_uipos/m_GameObject_Coin2").gameObject; ;
		m_Label_Coin2 = gameObject.transform.FindChild("m_uipos/m_GameObject_Coin2/m_Label_Coin2").GetComponent<UILabel>() ;
		m_Sprite_bg = gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>() ;
		m_Label_Dec1 = gameObject.transform.FindChild("m_uipos/m_Label_Dec1").GetComponent<UILabel>() ;
		m_Label_LastTime = gameObject.transform.FindChild("m_uipos/m_Label_LastTime").GetComponent<UILabel>() ;
		m_GameObject_ButtonPos = gameObject.transform.FindChild("m_uipos/m_GameObject_ButtonPos").gameObject; ;
		m_Button_ActInfo = gameObject.transform.FindChild("m_uipos/m_GameObject_ButtonPos/m_Button_ActInfo").gameObject; ;
		// These four entries all sit under m_Button_ActInfo, which itself is under
		// m_GameObject_ButtonPos, so they follow that button's transform and active state.
		m_Background_ActInfo = gameObject.transform.FindChild("m_uipos/m_GameObject_ButtonPos/m_Button_ActInfo/m_Background_ActInfo").GetComponent<UISprite>() ;
		m_Label_ActInfo = gameObject.transform.FindChild("m_uipos/m_GameObject_ButtonPos/m_Button_ActInfo/m_Label_ActInfo").GetComponent<UILabel>() ;
		m_Sprite_Point = gameObject.transform.FindChild("m_uipos/m_GameObject_ButtonPos/m_Button_ActInfo/m_Sprite_Point").GetComponent<UISprite>() ;
		m_Sprite_SelOn = gameObject.transform.FindChild("m_uipos/m_GameObject_ButtonPos/m_Button_ActInfo/m_Sprite_SelOn").GetComponent<UISprite>() ;
		// A direct child of m_uipos, separate from m_Label_LastTime even though both are labels at
		// the same level.
		m_Label_Countdown = gameObject.transform.FindChild("m_uipos/m_Label_Countdown").GetComponent<UILabel>() ;
	}
}
