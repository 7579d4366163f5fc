/*
 * Caches the child objects and label and sprite components of a prefab into public fields when
 * InitView, the UIScriptInfo override, runs. Each field receives the node found at a fixed path
 * under this object's transform, and the field name matches the path's last segment. Nothing in
 * this class fills the fields before that call.
 */
using UnityEngine;

public class UI_AnduyaBoxUI : UIScriptInfo
{
	/// <summary>
	/// All lookups except this one go through "m_uipos/", so this node anchors the whole hierarchy.
	/// </summary>
	public GameObject m_uipos;
	public GameObject m_Box;
	public UISprite m_Sprite_box;
	public UILabel m_Label_boxnum;
	public GameObject m_ScrollBar;
	public GameObject m_GameObject_ButtonList;
	public GameObject m_Button_OpenBox;
	public GameObject m_Button_OpenAllBox;
	public GameObject m_GameObject_ItemDec;
	public GameObject m_DecList;
	public GameObject m_GameObject_GetItemShow;
	public UILabel m_Label_ItemDec1;
	public GameObject m_GetItemPos;
	public GameObject m_GetItemEffPos;
	public UILabel m_Label_Luck;
	public UISprite m_Sprite_bgblack;
	public GameObject m_Button_close;
	public UILabel m_Label_TltleName;
	public GameObject m_GameObject_showitem;
	public GameObject m_GameObject_showpos1;
	public GameObject m_GameObject_showpos2;

public override void InitView () 
{
	// A null or destroyed gameObject skips every lookup, leaving the fields untouched.
	if(gameObject == null)
	{
		return;
	}
	// A missing path makes FindChild return null and the .gameObject access throw, so InitView
	// stops and the remaining fields stay unassigned.
	m_uipos = gameObject.transform.FindChild ("m_uipos").gameObject;
	m_Box = gameObject.transform.FindChild ("m_uipos/m_Box").gameObject;
	m_Sprite_box = gameObject.transform.FindChild ("m_uipos/m_Box/m_Sprite_box").GetComponent<UISprite>();
	m_Label_boxnum = gameObject.transform.FindChild ("m_uipos/m_Box/m_Label_boxnum").GetComponent<UILabel>();
	m_ScrollBar = gameObject.transform.FindChild ("m_uipos/m_ScrollBar").gameObject;
	m_GameObject_ButtonList = gameObject.transform.FindChild ("m_uipos/m_GameObject_ButtonList").gameObject;
	m_Button_OpenBox = gameObject.transform.FindChild ("m_uipos/m_GameObject_ButtonList/m_Button_OpenBox").gameObject;
	m_Button_OpenAllBox = gameObject.transform.FindChild ("m_uipos/m_GameObject_ButtonList/m_Button_OpenAllBox").gameObject;
	m_GameObject_ItemDec = gameObject.transform.FindChild ("m_uipos/m_GameObject_ItemDec").gameObject;
	m_DecList = gameObject.transform.FindChild ("m_uipos/m_GameObject_ItemDec/m_DecList").gameObject;
	// The four lookups from here on sit four levels deep, under m_GameObject_ItemDec, m_DecList
	// and m_GameObject_GetItemShow, so renaming any of those nodes breaks them together.
	m_GameObject_GetItemShow = gameObject.transform.FindChild ("m_uipos/m_GameObject_ItemDec/m_DecList/m_GameObject_GetItemShow").gameObject;
	m_Label_ItemDec1 = gameObject.transform.FindChild ("m_uipos/m_GameObject_ItemDec/m_DecList/m_GameObject_GetItemShow/m_Label_ItemDec1").GetComponent<UILabel>();
	m_GetItemPos = gameObject.transform.FindChild ("m_uipos/m_GameObject_ItemDec/m_DecList/m_GameObject_GetItemShow/m_GetItemPos").gameObject;
	m_GetItemEffPos = gameObject.transform.FindChild ("m_uipos/m_GameObject_ItemDec/m_DecList/m_GameObject_GetItemShow/m_GetItemEffPos").gameObject;
	m_Label_Luck = gameObject.transform.FindChild ("m_uipos/m_GameObject_ItemDec/m_DecList/m_GameObject_GetItemShow/m_Label_Luck").GetComponent<UILabel>();
	// GameObject_bgm is only a path segment with no field of its own.
	m_Sprite_bgblack = gameObject.transform.FindChild ("m_uipos/GameObject_bgm/m_Sprite_bgblack").GetComponent<UISprite>();
	m_Button_close = gameObject.transform.FindChild ("m_uipos/m_Button_close").gameObject;
	m_Label_TltleName = gameObject.transform.FindChild ("m_uipos/m_Label_TltleName").GetComponent<UILabel>();
	m_GameObject_showitem = gameObject.transform.FindChild ("m_uipos/m_GameObject_showitem").gameObject;
	// The two show positions are children of m_GameObject_showitem, so moving that node moves
	// both.
	m_GameObject_showpos1 = gameObject.transform.FindChild ("m_uipos/m_GameObject_showitem/m_GameObject_showpos1").gameObject;
	m_GameObject_showpos2 = gameObject.transform.FindChild ("m_uipos/m_GameObject_showitem/m_GameObject_showpos2").gameObject;

	}

}
