/*
 * Caches eight child references of a prefab into public fields when InitView, the UIScriptInfo
 * override, runs. Paths start at this object's root with no common container node. The icons
 * lookup passes through the intermediate knapView, UIWrapContent and iconsPos nodes, which get no
 * fields.
 */
using UnityEngine;

public class UI_BagUI : UIScriptInfo
{
	public GameObject m_TopTitle;
	public GameObject m_Panel_Bag;
	public GameObject m_buttons_Bag;
	public GameObject m_ScrollView;
	public GameObject m_icons;
	public GameObject m_ScrollBar;
	public GameObject m_itemInfoPos;
	public UISprite m_Sprite_bg;

public override void InitView () 
{
	if(gameObject == null)
	{
		return;
	}
	m_TopTitle = gameObject.transform.FindChild ("m_TopTitle").gameObject;
	m_Panel_Bag = gameObject.transform.FindChild ("m_Panel_Bag").gameObject;
	m_buttons_Bag = gameObject.transform.FindChild ("m_Panel_Bag/m_buttons_Bag").gameObject;
	m_ScrollView = gameObject.transform.FindChild ("m_Panel_Bag/knapView/m_ScrollView").gameObject;
	// This is the deepest path, five levels down, so renaming any intermediate node breaks it.
	m_icons = gameObject.transform.FindChild ("m_Panel_Bag/knapView/m_ScrollView/UIWrapContent/iconsPos/m_icons").gameObject;
	m_ScrollBar = gameObject.transform.FindChild ("m_Panel_Bag/knapView/m_ScrollBar").gameObject;
	m_itemInfoPos = gameObject.transform.FindChild ("m_itemInfoPos").gameObject;
	m_Sprite_bg = gameObject.transform.FindChild ("m_Sprite_bg").GetComponent<UISprite>();

	}

}
