/*
 * Caches the hero pack info panel's widgets as fields for the dialog code, finding each one by a
 * fixed path under m_UI_Pos. InitView resolves them all in one pass. It then runs the array and
 * clone setup steps, which are empty here.
 */
using UnityEngine;

public class UI_RechargeHeroPackInfoUI : UIScriptInfo
{
	public UnityEngine.GameObject m_UI_Pos;
	public UnityEngine.GameObject m_GameObject_BuyButtonGroup;
	public UnityEngine.GameObject m_Button_choose;
	public UILabel m_Label_moneynums;
	public UILabel m_Label_OriginalPriceMoneynums;
	public UILabel m_Label_VIPEXP;
	public UILabel m_Label_TimeLimit;
	public UnityEngine.GameObject m_GameObject_ItemNamePos;
	public UnityEngine.GameObject m_GameObject_ValueAddGroup;
	public UILabel m_Label_ValueAdd;
	public UISprite m_Sprite_Icon;
	public UISprite m_Sprite_HeroQuePic;
	public UILabel m_Label_name;
	public UILabel m_Label_BuyTimeLimitValue;
	public UnityEngine.GameObject m_GameObject_Soldout;

	public override void InitView()
	{
		// Returning here leaves every field null.
		if (this.transform.gameObject == null)
		{
			return;
		}
		
		// Each path must exist in the prefab. FindChild returns null for a missing child, and the
		// next gameObject or GetComponent access then throws, leaving the later fields unset.
		m_UI_Pos = this.transform.FindChild("m_UI_Pos").gameObject;
		m_GameObject_BuyButtonGroup = this.transform.FindChild("m_UI_Pos/m_GameObject_BuyButtonGroup").gameObject;
		// The choose button and both price labels sit inside m_GameObject_BuyButtonGroup, so
		// deactivating that group hides all of them together.
		m_Button_choose = this.transform.FindChild("m_UI_Pos/m_GameObject_BuyButtonGroup/m_Button_choose").gameObject;
		m_Label_moneynums = this.transform.FindChild("m_UI_Pos/m_GameObject_BuyButtonGroup/m_Label_moneynums").GetComponent<UILabel>();
		m_Label_OriginalPriceMoneynums = this.transform.FindChild("m_UI_Pos/m_GameObject_BuyButtonGroup/m_Label_OriginalPriceMoneynums").GetComponent<UILabel>();
		m_Label_VIPEXP = this.transform.FindChild("m_UI_Pos/GameObject_Bg/m_Label_VIPEXP").GetComponent<UILabel>();
		m_Label_TimeLimit = this.transform.FindChild("m_UI_Pos/m_Label_TimeLimit").GetComponent<UILabel>();
		m_GameObject_ItemNamePos = this.transform.FindChild("m_UI_Pos/GameObject_ItemNameGroup/m_GameObject_ItemNamePos").gameObject;
		m_GameObject_ValueAddGroup = this.transform.FindChild("m_UI_Pos/m_GameObject_ValueAddGroup").gameObject;
		m_Label_ValueAdd = this.transform.FindChild("m_UI_Pos/m_GameObject_ValueAddGroup/m_Label_ValueAdd").GetComponent<UILabel>();
		// The icon, hero picture and name are all children of GameObject_title, so they move and
		// hide as one group.
		m_Sprite_Icon = this.transform.FindChild("m_UI_Pos/GameObject_title/m_Sprite_Icon").GetComponent<UISprite>();
		m_Sprite_HeroQuePic = this.transform.FindChild("m_UI_Pos/GameObject_title/m_Sprite_HeroQuePic").GetComponent<UISprite>();
		m_Label_name = this.transform.FindChild("m_UI_Pos/GameObject_title/m_Label_name").GetComponent<UILabel>();
		m_Label_BuyTimeLimitValue = this.transform.FindChild("m_UI_Pos/m_Label_BuyTimeLimitValue").GetComponent<UILabel>();
		m_GameObject_Soldout = this.transform.FindChild("m_UI_Pos/m_GameObject_Soldout").gameObject;
		InitArray();
		InitCloneObj();
	}
	
	private void InitArray()
	{
		InitArray2();
	}
	
	private void InitArray2()
	{
	}
	
	private void InitCloneObj()
	{
	}
}
