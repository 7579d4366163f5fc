/*
 * Caches the gift info panel's widgets as fields for the dialog code, finding each one by a fixed
 * child path under this transform. InitView fills all fields in one pass. InitCloneObj then
 * attaches the nested UI_RechargeGiftInfoGameObject_ItemName component to the item-name object,
 * initialises it and hides that object. The nested class follows the same pattern for its one
 * label.
 */
using UnityEngine;

public class UI_RechargeGiftInfoUI : UIScriptInfo
{
	public UnityEngine.GameObject m_uipos;
	public UISprite m_Sprite_Icon;
	public UISprite m_Sprite_IconFram;
	public UILabel m_Label_name;
	public UnityEngine.GameObject m_Button_choose;
	public UILabel m_Label_moneynums;
	public UILabel m_Label_OriginalPriceMoneynums;
	public UILabel m_Label_CardMoney;
	public UILabel m_Label_VIPEXP;
	public UnityEngine.GameObject m_GameObject_SoldOut;
	public UILabel m_Label_TimeLimit;
	public UILabel m_Label_BuyTimeLimit;
	public UILabel m_Label_BuyTimeLimitValue;
	public UnityEngine.GameObject m_GameObject_ItemNamePos;
	public UnityEngine.GameObject m_GameObject_ItemNamexx;
	public UILabel m_Label_ItemName;
	public UnityEngine.GameObject m_Button_ShowItem;
	public UnityEngine.GameObject m_GameObject_ValueAddGroup;
	public UILabel m_Label_ValueAdd;

	public override void InitView()
	{
		if (this.transform.gameObject == null)
		{
			// Returning here leaves every field null.
			return;
		}
		
		// Each path must exist in the prefab. FindChild returns null for a missing child, and the
		// next gameObject or GetComponent access then throws, leaving the later fields unset.
		m_uipos = this.transform.FindChild("m_uipos").gameObject;
		m_Sprite_Icon = this.transform.FindChild("m_uipos/m_Sprite_Icon").GetComponent<UISprite>();
		m_Sprite_IconFram = this.transform.FindChild("m_uipos/m_Sprite_Icon/m_Sprite_IconFram").GetComponent<UISprite>();
		m_Label_name = this.transform.FindChild("m_uipos/m_Label_name").GetComponent<UILabel>();
		m_Button_choose = this.transform.FindChild("m_uipos/m_Button_choose").gameObject;
		m_Label_moneynums = this.transform.FindChild("m_uipos/m_Label_moneynums").GetComponent<UILabel>();
		m_Label_OriginalPriceMoneynums = this.transform.FindChild("m_uipos/m_Label_OriginalPriceMoneynums").GetComponent<UILabel>();
		m_Label_CardMoney = this.transform.FindChild("m_uipos/GameObject_Bg/m_Label_CardMoney").GetComponent<UILabel>();
		m_Label_VIPEXP = this.transform.FindChild("m_uipos/GameObject_Bg/m_Label_VIPEXP").GetComponent<UILabel>();
		m_GameObject_SoldOut = this.transform.FindChild("m_uipos/m_GameObject_SoldOut").gameObject;
		m_Label_TimeLimit = this.transform.FindChild("m_uipos/m_Label_TimeLimit").GetComponent<UILabel>();
		m_Label_BuyTimeLimit = this.transform.FindChild("m_uipos/m_Label_BuyTimeLimit").GetComponent<UILabel>();
		m_Label_BuyTimeLimitValue = this.transform.FindChild("m_uipos/m_Label_BuyTimeLimitValue").GetComponent<UILabel>();
		m_GameObject_ItemNamePos = this.transform.FindChild("m_uipos/GameObject_ItemNameGroup/m_GameObject_ItemNamePos").gameObject;
		m_GameObject_ItemNamexx = this.transform.FindChild("m_uipos/GameObject_ItemNameGroup/m_GameObject_ItemNamexx").gameObject;
		m_Label_ItemName = this.transform.FindChild("m_uipos/GameObject_ItemNameGroup/m_GameObject_ItemNamexx/m_Label_ItemName").GetComponent<UILabel>();
		m_Button_ShowItem = this.transform.FindChild("m_uipos/m_Button_ShowItem").gameObject;
		m_GameObject_ValueAddGroup = this.transform.FindChild("m_uipos/m_GameObject_ValueAddGroup").gameObject;
		m_Label_ValueAdd = this.transform.FindChild("m_uipos/m_GameObject_ValueAddGroup/m_Label_ValueAdd").GetComponent<UILabel>();
		// Runs after the lookups because InitCloneObj reads m_GameObject_ItemNamexx, which must
		// already be set.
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
		// The component is added to the object held in m_GameObject_ItemNamexx. That object is
		// then deactivated, so it starts hidden in the panel.
		UI_RechargeGiftInfoGameObject_ItemName my_UI_RechargeGiftInfoGameObject_ItemName = m_GameObject_ItemNamexx.AddComponent<UI_RechargeGiftInfoGameObject_ItemName>();
		my_UI_RechargeGiftInfoGameObject_ItemName.InitView();
		m_GameObject_ItemNamexx.SetActive(false);
	}
	/// <summary>
	/// Component placed on the item-name object. Its InitView stores the object it sits on and that
	/// object's m_Label_ItemName child. m_nUserData and m_arg are not set here.
	/// </summary>
	public class UI_RechargeGiftInfoGameObject_ItemName : MonoBehaviour
	{
		public UnityEngine.GameObject m_GameObject_ItemNamexx;
		public UILabel m_Label_ItemName;
		public int m_nUserData;
		public object m_arg;

		public void InitView()
		{
			if (this.gameObject == null)
			{
				return;
			}
			
			m_GameObject_ItemNamexx = this.gameObject;
			// This path is relative to the component's own object, not to the panel root, so it
			// holds only while the label stays a direct child.
			m_Label_ItemName = this.transform.FindChild("m_Label_ItemName").GetComponent<UILabel>();
			InitArray();
		}
		
		private void InitArray()
		{
			InitArray2();
		}
		
		private void InitArray2()
		{
		}
	}
}
