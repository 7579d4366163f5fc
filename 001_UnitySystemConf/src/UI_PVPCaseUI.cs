/*
 * Binds the named children of a PVP case panel prefab to public fields. InitView resolves each
 * field by a slash-separated path below the root. A no-case group holds tip labels, three count
 * sprites and a go button. A case group holds rank and case names, an icon anchor, time and repeat
 * labels, and three buttons with their own labels and sprites. The three count sprites are then
 * gathered into m_Sprite_Count, so InitView must finish before any field is read.
 */
using UnityEngine;
public class UI_PVPCaseUI : UIScriptInfo
{	
	// ----------gameobject
	public GameObject m_UI_Pos;
	// ----------label
	public UILabel m_Label_ItemTitle;
	// ----------gameobject
	public GameObject m_GameObject_NoCase;
	// ----------label
	public UILabel m_Label_CaseTip;
	public UILabel m_Label_CaseTipFull;
	// ----------gameobject
	public GameObject m_GameObject_Count;
	// ----------sprite
	public UISprite m_Sprite_Count1;
	public UISprite m_Sprite_Count2;
	public UISprite m_Sprite_Count3;
	// ----------gameobject
	public GameObject m_Button_Go;
	public GameObject m_GameObject_Case;
	// ----------label
	public UILabel m_Label_DanName;
	public UILabel m_Label_CaseName;
	// ----------gameobject
	public GameObject m_CaseIconPos;
	// ----------label
	public UILabel m_Label_CaseTime;
	public UILabel m_Label_CaseRepeat;
	// ----------gameobject
	public GameObject m_Button_Open;
	public GameObject m_Button_OpenNowGoods;
	// ----------label
	public UILabel m_Label_GoodsNumber;
	public UILabel m_Label_Goods;
	// ----------sprite
	public UISprite m_Sprite_Goods;
	// ----------gameobject
	public GameObject m_Button_OpenNow;
	// ----------label
	public UILabel m_Label_Money;
	// ----------sprite
	public UISprite m_Sprite_Money;
	// ----------label
	public UILabel m_Label_HaveMoney;
	// ----------sprite
	public UISprite m_Background_close;
	
	/// <summary>
	/// Count sprites in the order Count1, Count2, Count3, so index 0 is m_Sprite_Count1. Built by
	/// InitArray.
	/// </summary>
	public UISprite[] m_Sprite_Count;

	
	public override void InitView()
	{
		// Without a root object the method returns before any lookup, and the array is not built
		// either.
		if(gameObject == null)
		{
			return;
		}
		// ----------gameobject
		m_UI_Pos = gameObject.transform.FindChild("m_UI_Pos").gameObject;
		// ----------label
		m_Label_ItemTitle = gameObject.transform.FindChild("m_UI_Pos/m_Label_ItemTitle").GetComponent<UILabel>();
		// ----------gameobject
		m_GameObject_NoCase = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_NoCase").gameObject;
		// ----------label
		m_Label_CaseTip = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_NoCase/m_Label_CaseTip").GetComponent<UILabel>();
		m_Label_CaseTipFull = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_NoCase/m_Label_CaseTipFull").GetComponent<UILabel>();
		// ----------gameobject
		m_GameObject_Count = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_NoCase/m_GameObject_Count").gameObject;
		// ----------sprite
		m_Sprite_Count1 = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_NoCase/m_GameObject_Count/m_Sprite_Count1").GetComponent<UISprite>();
		m_Sprite_Count2 = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_NoCase/m_GameObject_Count/m_Sprite_Count2").GetComponent<UISprite>();
		m_Sprite_Count3 = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_NoCase/m_GameObject_Count/m_Sprite_Count3").GetComponent<UISprite>();
		// ----------gameobject
		m_Button_Go = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_NoCase/m_Button_Go").gameObject;
		// Sibling of m_GameObject_NoCase under m_UI_Pos. The names, icon anchor, labels and
		// buttons below are looked up inside it.
		m_GameObject_Case = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case").gameObject;
		// ----------label
		m_Label_DanName = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case/m_Label_DanName").GetComponent<UILabel>();
		m_Label_CaseName = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case/m_Label_CaseName").GetComponent<UILabel>();
		// ----------gameobject
		m_CaseIconPos = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case/m_CaseIconPos").gameObject;
		// ----------label
		m_Label_CaseTime = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case/m_Label_CaseTime").GetComponent<UILabel>();
		m_Label_CaseRepeat = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case/m_Label_CaseRepeat").GetComponent<UILabel>();
		// ----------gameobject
		m_Button_Open = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case/m_Button_Open").gameObject;
		// Its number label, label and sprite are looked up as children of this button, so moving
		// them out of it breaks those lookups.
		m_Button_OpenNowGoods = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case/m_Button_OpenNowGoods").gameObject;
		// ----------label
		m_Label_GoodsNumber = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case/m_Button_OpenNowGoods/m_Label_GoodsNumber").GetComponent<UILabel>();
		m_Label_Goods = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case/m_Button_OpenNowGoods/m_Label_Goods").GetComponent<UILabel>();
		// ----------sprite
		m_Sprite_Goods = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case/m_Button_OpenNowGoods/m_Sprite_Goods").GetComponent<UISprite>();
		// ----------gameobject
		m_Button_OpenNow = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case/m_Button_OpenNow").gameObject;
		// ----------label
		m_Label_Money = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case/m_Button_OpenNow/m_Label_Money").GetComponent<UILabel>();
		// ----------sprite
		m_Sprite_Money = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case/m_Button_OpenNow/m_Sprite_Money").GetComponent<UISprite>();
		// ----------label
		m_Label_HaveMoney = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case/m_Button_OpenNow/m_Label_HaveMoney").GetComponent<UILabel>();
		// ----------sprite
		m_Background_close = gameObject.transform.FindChild("m_UI_Pos/GameObject_BG/m_Background_close").GetComponent<UISprite>();
		
		// Must follow the lookups, because InitArray copies the three count sprite fields into
		// m_Sprite_Count.
		InitArray();
		InitCloneObj();
	}
	
	private void InitArray()
	{
		m_Sprite_Count = new UISprite[]{m_Sprite_Count1, m_Sprite_Count2, m_Sprite_Count3};
		InitArray2();
	}
	
	private void InitArray2()
	{
	}
	
	private void InitCloneObj()
	{
	}
}
