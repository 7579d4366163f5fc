/*
 * Caches references to the recharge reward panel's child widgets as fields that the dialog code
 * can use. InitView finds each widget by a fixed path under this transform. It then runs the array
 * and clone setup steps, which are empty here.
 */
using UnityEngine;

public class UI_RechargeAddRewardUI : UIScriptInfo
{
	public UnityEngine.GameObject m_uipos;
	public UILabel m_Label_RechargeTarget;
	public UISprite m_Sprite_bgframemini;
	public UnityEngine.GameObject m_Button_BuyConfirm;
	public UISprite m_Background_BuyConfirm;
	public UnityEngine.GameObject m_Button_GetConfirm;
	public UISlider m_RechagePrograss;
	public UILabel m_Label_NowRechageValue;
	public UnityEngine.GameObject m_Iconpos;
	public UISprite m_Sprite_bg;

	public override void InitView()
	{
		if (this.transform.gameObject == null)
		{
			return;
		}
		
		// Every path must exist in the prefab. FindChild returns null for a missing child, and
		// reading gameObject or calling GetComponent on that null throws, which stops the
		// remaining lookups.
		m_uipos = this.transform.FindChild("m_uipos").gameObject;
		m_Label_RechargeTarget = this.transform.FindChild("m_uipos/m_Label_RechargeTarget").GetComponent<UILabel>();
		m_Sprite_bgframemini = this.transform.FindChild("m_uipos/uibg/m_Sprite_bgframemini").GetComponent<UISprite>();
		m_Button_BuyConfirm = this.transform.FindChild("m_uipos/m_Button_BuyConfirm").gameObject;
		m_Background_BuyConfirm = this.transform.FindChild("m_uipos/m_Button_BuyConfirm/m_Background_BuyConfirm").GetComponent<UISprite>();
		m_Button_GetConfirm = this.transform.FindChild("m_uipos/m_Button_GetConfirm").gameObject;
		m_RechagePrograss = this.transform.FindChild("m_uipos/GameObject_RechagePrograss/m_RechagePrograss").GetComponent<UISlider>();
		m_Label_NowRechageValue = this.transform.FindChild("m_uipos/GameObject_RechagePrograss/m_RechagePrograss/m_Label_NowRechageValue").GetComponent<UILabel>();
		m_Iconpos = this.transform.FindChild("m_uipos/GameObject_ItemIconPos/m_Iconpos").gameObject;
		m_Sprite_bg = this.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
		// These steps run only after all the lookups, so any later setup can rely on the cached
		// fields.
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
