/*
 * Binds the PVP case panel's child objects to public fields for later use by code that owns the
 * panel. The hierarchy has two groups. The no-case group holds tip labels, three count sprites and
 * a go button. The case group holds rank and case names, an icon anchor, time and repeat labels,
 * and the open buttons with goods and money widgets. InitView resolves each fixed path under the
 * panel, then InitArray collects the count sprites into an ordered array.
 */
using UnityEngine;

public class UI_PVPCaseUI : UIScriptInfo
{
	public GameObject m_UI_Pos;
	public UILabel m_Label_ItemTitle;
	/// <summary>
	/// Container of the group without a case; the tip labels, count sprites and go button are
	/// resolved beneath it.
	/// </summary>
	public GameObject m_GameObject_NoCase;
	public UILabel m_Label_CaseTip;
	public UILabel m_Label_CaseTipFull;
	public GameObject m_GameObject_Count;
	public UISprite m_Sprite_Count1;
	public UISprite m_Sprite_Count2;
	public UISprite m_Sprite_Count3;
	public GameObject m_Button_Go;
	/// <summary>
	/// Container of the group with a case; every label, button and icon anchor below
	/// m_GameObject_Case belongs to it.
	/// </summary>
	public GameObject m_GameObject_Case;
	public UILabel m_Label_DanName;
	public UILabel m_Label_CaseName;
	/// <summary>
	/// Stored as a GameObject rather than a widget, for use as a position for an icon.
	/// </summary>
	public GameObject m_CaseIconPos;
	public UILabel m_Label_CaseTime;
	public UILabel m_Label_CaseRepeat;
	public GameObject m_Button_Open;
	/// <summary>
	/// Button node whose goods label, number label and sprite are resolved as separate fields.
	/// </summary>
	public GameObject m_Button_OpenNowGoods;
	public UILabel m_Label_GoodsNumber;
	public UILabel m_Label_Goods;
	public UISprite m_Sprite_Goods;
	/// <summary>
	/// Button node whose money label, sprite and owned-money label are resolved as separate fields.
	/// </summary>
	public GameObject m_Button_OpenNow;
	public UILabel m_Label_Money;
	public UISprite m_Sprite_Money;
	public UILabel m_Label_HaveMoney;
	public UISprite m_Background_close;
	/// <summary>
	/// Built by InitArray in the order Count1, Count2, Count3, so index 0 holds m_Sprite_Count1.
	/// </summary>
	public UISprite[] m_Sprite_Count;

	public override void InitView()
	{
		// Returns before any lookup if there is no GameObject, leaving all fields unassigned.
		if(this.gameObject == null)
		{
			return;
		}
	    // Paths are relative to this panel and must match the hierarchy exactly; a missing node
	    // makes FindChild return null, and the following .gameObject or GetComponent call throws.
	    m_UI_Pos = this.gameObject.transform.FindChild("m_UI_Pos").gameObject;
	    m_Label_ItemTitle = this.gameObject.transform.FindChild("m_UI_Pos/m_Label_ItemTitle").GetComponent<UILabel>();
	    m_GameObject_NoCase = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_NoCase").gameObject;
	    m_Label_CaseTip = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_NoCase/m_Label_CaseTip").GetComponent<UILabel>();
	    m_Label_CaseTipFull = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_NoCase/m_Label_CaseTipFull").GetComponent<UILabel>();
	    m_GameObject_Count = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_NoCase/m_GameObject_Count").gameObject;
	    m_Sprite_Count1 = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_NoCase/m_GameObject_Count/m_Sprite_Count1").GetComponent<UISprite>();
	    m_Sprite_Count2 = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_NoCase/m_GameObject_Count/m_Sprite_Count2").GetComponent<UISprite>();
	    m_Sprite_Count3 = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_NoCase/m_GameObject_Count/m_Sprite_Count3").GetComponent<UISprite>();
	    m_Button_Go = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_NoCase/m_Button_Go").gameObject;
	    m_GameObject_Case = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case").gameObject;
	    m_Label_DanName = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case/m_Label_DanName").GetComponent<UILabel>();
	    m_Label_CaseName = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case/m_Label_CaseName").GetComponent<UILabel>();
	    m_CaseIconPos = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case/m_CaseIconPos").gameObject;
	    m_Label_CaseTime = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case/m_Label_CaseTime").GetComponent<UILabel>();
	    m_Label_CaseRepeat = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case/m_Label_CaseRepeat").GetComponent<UILabel>();
	    m_Button_Open = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case/m_Button_Open").gameObject;
	    m_Button_OpenNowGoods = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case/m_Button_OpenNowGoods").gameObject;
	    m_Label_GoodsNumber = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case/m_Button_OpenNowGoods/m_Label_GoodsNumber").GetComponent<UILabel>();
	    m_Label_Goods = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case/m_Button_OpenNowGoods/m_Label_Goods").GetComponent<UILabel>();
	    m_Sprite_Goods = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case/m_Button_OpenNowGoods/m_Sprite_Goods").GetComponent<UISprite>();
	    m_Button_OpenNow = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case/m_Button_OpenNow").gameObject;
	    m_Label_Money = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case/m_Button_OpenNow/m_Label_Money").GetComponent<UILabel>();
	    m_Sprite_Money = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case/m_Button_OpenNow/m_Sprite_Money").GetComponent<UISprite>();
	    m_Label_HaveMoney = this.gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Case/m_Button_OpenNow/m_Label_HaveMoney").GetComponent<UILabel>();
	    // Reached through GameObject_BG, which is not stored in its own field.
	    m_Background_close = this.gameObject.transform.FindChild("m_UI_Pos/GameObject_BG/m_Background_close").GetComponent<UISprite>();

	    // Runs after every lookup, because the array copies the sprite references as they are at
	    // this moment; earlier it would copy nulls.
	    InitArray();
	    InitCloneObj();
	}
	
	private void InitArray()
	{
		// Fixed length of three; positions follow the numeric suffix of the count sprite fields.
		m_Sprite_Count = new UISprite[]
			{
	m_Sprite_Count1,
	m_Sprite_Count2,
	m_Sprite_Count3,
			};
		InitArray2();
	}
	
	private void InitArray2()
	{
	}

	private void InitCloneObj()
	{
	}
}
