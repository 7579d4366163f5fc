/********************************************************************
生成代码,请不要修改
filepath:Assets/GameClient/UIScript/UI_RechargePackUI.cs
********************************************************************/

using UnityEngine;

/// <summary>
/// Binds the children of the recharge-pack screen prefab to public fields. These cover nine screen
/// anchors, a draggable pack list, a close button, a recharge reward block with a progress slider,
/// and a first-recharge block. InitView resolves each field once by a fixed path under the root
/// object. It then calls the array hook and InitCloneObj, both of which have empty bodies here, so
/// nothing is attached, cloned or hidden.
/// </summary>
public class UI_RechargePackUI : UIScriptInfo
{

	
	public GameObject m_UI_Pos;
	public GameObject m_Anchor_Top;
	/// <summary>
	/// All nine anchor fields sit directly under m_UI_Pos, but only m_Anchor_Middle has further
	/// children bound in this class.
	/// </summary>
	public GameObject m_Anchor_TopLeft;
	public GameObject m_Anchor_TopRight;
	public GameObject m_Anchor_Middle;
	/// <summary>
	/// m_DragBox_Recharge, m_Panel_Recharge and m_GameObject_RechargePackPos are nested in that
	/// order. Moving or renaming an outer node in the prefab therefore breaks the paths of every
	/// node beneath it.
	/// </summary>
	public GameObject m_DragBox_Recharge;
	public GameObject m_Panel_Recharge;
	public GameObject m_GameObject_RechargePackPos;
	public GameObject m_Button_Close;
	public GameObject m_GameObject_RechargeAddRewardGroup;
	public UILabel m_Label_RechargeTarget;
	/// <summary>
	/// NGUI slider whose value runs from 0 to 1. Its label m_Label_NowRechageValue is a child of
	/// the slider itself, under a GameObject_RechagePrograss node that has no field.
	/// </summary>
	public UISlider m_RechagePrograss;
	public UILabel m_Label_NowRechageValue;
	public GameObject m_Button_ShowAddRewardItem;
	/// <summary>
	/// Found under a node named Label_RechargeTarget, which is a different path segment from the
	/// one that holds m_Label_RechargeTarget.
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


	public override void InitView()
	{
		// A destroyed root also compares equal to null through Unity's overloaded equality, so no
		// lookups run on it.
		if ( null == gameObject )
		{
			return;
		}

		
		// If a path is missing from the prefab, FindChild returns null and the following
		// .gameObject or GetComponent call throws. InitView then stops there, and every field
		// after that point stays unassigned.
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
		// GetComponent yields null when the node exists but has no UISlider, so m_RechagePrograss
		// can end up null without any error at this point.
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

		
/// <summary>
/// 预先生成要用到的 UI GameObject 成员(根据 CS_ 开头的数值类型 和 OBJ_ 开头的 对象类型 定义的动态个数数组)。 不支持动态删除功能
/// </summary> 
		InitArray();
		// InitCloneObj has an empty body for this view, so unlike the info view nothing is
		// scripted or hidden here.
		InitCloneObj();
	}
/// <summary>
/// 预先生成要用到的 UI GameObject 成员(根据 CS_ 开头的数值类型 和 OBJ_ 开头的 对象类型 定义的动态个数数组)。 不支持动态删除功能
/// </summary> 
	private void InitArray()
{ 
		// InitArray2 is empty, so this chain has no effect.
		InitArray2();}

	private void InitArray2()
{ 
		
}

	private void InitCloneObj()
	{ 
	}
}
