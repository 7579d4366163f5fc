/*
 * Caches references to the recharge pack window's prefab nodes so the dialog can use fields
 * instead of searching paths. InitView resolves each node by its path below this object's
 * transform. It takes the GameObject for containers and buttons, and the UILabel or UISlider
 * component for text and the progress bar. It then calls the array and clone hooks. Each field is
 * null until InitView has run on a live gameObject.
 */
using UnityEngine;

public class UI_RechargePackUI:UIScriptInfo
{
	public GameObject m_UI_Pos;
	public GameObject m_Anchor_Top;
	public GameObject m_Anchor_TopLeft;
	public GameObject m_Anchor_TopRight;
	public GameObject m_Anchor_Middle;
	public GameObject m_DragBox_Recharge;
	public GameObject m_Panel_Recharge;
	public GameObject m_GameObject_RechargePackPos;
	public GameObject m_Button_Close;
	public GameObject m_GameObject_RechargeAddRewardGroup;
	public UILabel m_Label_RechargeTarget;
	/// <summary>
	/// Progress bar for the cumulative recharge reward. The dialog sets its value in the 0 to 1
	/// range.
	/// </summary>
	public UISlider m_RechagePrograss;
	public UILabel m_Label_NowRechageValue;
	public GameObject m_Button_ShowAddRewardItem;
	/// <summary>
	/// Marker shown once the recharge target is reached. It sits under an unprefixed
	/// Label_RechargeTarget node, not under the cached m_Label_RechargeTarget.
	/// </summary>
	public GameObject m_GameObject_CanGetReward;
	public GameObject m_GameObject_FirstRechargeGroup;
	public GameObject m_Button_FirstRechargeShow;
	public UILabel m_Label_OriginalPriceMoneynumsFirstRecharge;
	public UILabel m_Label_moneynumsFirstRecharge;
	public GameObject m_Anchor_Left;
	public GameObject m_Anchor_Right;
	public GameObject m_Anchor_Bottom;
	public GameObject m_Anchor_BottomLeft;
	public GameObject m_Anchor_BottomRight;

	/// <summary>
	/// Every path below must exist in the prefab, because each FindChild result is dereferenced
	/// directly with .gameObject or GetComponent.
	/// </summary>
	public override void InitView()
	{
		// Without a GameObject no paths can be resolved, so every field stays null.
		if(gameObject == null)
		{
			return;
		}
		// Paths are relative to this transform and separated by slashes. Renaming or moving a
		// prefab node means editing the matching string here.
		m_UI_Pos = gameObject.transform.FindChild("m_UI_Pos").gameObject;
		m_Anchor_Top = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top").gameObject;
		m_Anchor_TopLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopLeft").gameObject;
		m_Anchor_TopRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopRight").gameObject;
		m_Anchor_Middle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle").gameObject;
		m_DragBox_Recharge = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_Recharge").gameObject;
		m_Panel_Recharge = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_Recharge/m_Panel_Recharge").gameObject;
		m_GameObject_RechargePackPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_Recharge/m_Panel_Recharge/m_GameObject_RechargePackPos").gameObject;
		m_Button_Close = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Close").gameObject;
		m_GameObject_RechargeAddRewardGroup = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_RechargeAddRewardGroup").gameObject;
		m_Label_RechargeTarget = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_RechargeAddRewardGroup/m_Label_RechargeTarget").GetComponent<UILabel>();
		// The path goes through GameObject_RechagePrograss, which has no m_ prefix and so gets no
		// field of its own.
		m_RechagePrograss = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_RechargeAddRewardGroup/GameObject_RechagePrograss/m_RechagePrograss").GetComponent<UISlider>();
		m_Label_NowRechageValue = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_RechargeAddRewardGroup/GameObject_RechagePrograss/m_RechagePrograss/m_Label_NowRechageValue").GetComponent<UILabel>();
		m_Button_ShowAddRewardItem = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_RechargeAddRewardGroup/m_Button_ShowAddRewardItem").gameObject;
		m_GameObject_CanGetReward = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_RechargeAddRewardGroup/Label_RechargeTarget/m_GameObject_CanGetReward").gameObject;
		m_GameObject_FirstRechargeGroup = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FirstRechargeGroup").gameObject;
		m_Button_FirstRechargeShow = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FirstRechargeGroup/m_Button_FirstRechargeShow").gameObject;
		m_Label_OriginalPriceMoneynumsFirstRecharge = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FirstRechargeGroup/m_Label_OriginalPriceMoneynumsFirstRecharge").GetComponent<UILabel>();
		m_Label_moneynumsFirstRecharge = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FirstRechargeGroup/m_Label_moneynumsFirstRecharge").GetComponent<UILabel>();
		m_Anchor_Left = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left").gameObject;
		m_Anchor_Right = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right").gameObject;
		m_Anchor_Bottom = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Bottom").gameObject;
		m_Anchor_BottomLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomLeft").gameObject;
		m_Anchor_BottomRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomRight").gameObject;

		// Runs only after every path lookup has succeeded, so any code later placed in these hooks
		// can rely on the cached fields.
		InitArray();
		InitCloneObj();
	}
	
	/// <summary>
	/// Passes straight on to InitArray2. Neither method does any work here.
	/// </summary>
	private void InitArray()
	{
		InitArray2();
	}
	private void InitArray2()
	{
	}

	/// <summary>
	/// Has an empty body, so it creates no cloned objects.
	/// </summary>
	private void InitCloneObj()
	{
	}
}
