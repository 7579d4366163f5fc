/*
 * Displays the chat unlock condition. InitView caches the label object under
 * RankUplevelEctype/Label, and SetUILabel fills it with the text UIUnlockCondition builds for the
 * given rank and pass ID.
 */
using UnityEngine;


/// <summary>
/// Description:聊天解锁条件
/// </summary>

public class ChatActUnLockFrame :UIBasePanel
{
	private UnityEngine.GameObject m_RankUplevelEctypeId = null;
	private uint m_iPlayeRank;
	private uint m_iPassID;
	public ChatActUnLockFrame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		:base(id, resName, impower)
	{
		
	}
	
	protected override void InitView()
	{
		base.InitView();
		m_RankUplevelEctypeId = FrameObj.transform.FindChild("RankUplevelEctype/Label").gameObject;

	}

	protected override void ActiveComplete()
	{
		base.ActiveComplete();
		FrameObj.SetActive(true);
	}
	
	protected override void PanelFocus()
	{
		base.PanelFocus();
	}
	
	protected override void PanelBlur()
	{
		base.PanelBlur();
	}
	

	public void SetUILabel(uint iPlayeRank, uint iPassID)
	{
		// Does nothing until InitView has cached the label.
		if (this.m_RankUplevelEctypeId)
		{
			string strMassage = UIUnlockCondition.GetChatUnlockCondition((int)iPlayeRank, (int)iPassID);
			this.m_RankUplevelEctypeId.GetComponent<UILabel>().text = strMassage;
		}

	}

	//backfunction
	private void OnClikeConfirm(GameObject obj)
	{
		// Closes this panel through the UI manager.
		Mgr.UI.DeActive (frameID);
		
	}
}
