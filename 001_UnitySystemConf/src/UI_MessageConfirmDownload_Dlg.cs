/*
 * Dialog that asks the player to confirm a download. InitView binds the confirm and cancel buttons
 * and then builds a reward preview. The ShareReward parameter gives a present id, and each of that
 * present's five item slots with a positive id and count becomes an icon in a row. Pressing an
 * icon opens its item tip, and releasing it closes the tip. Confirm deactivates the dialog and
 * calls MisaVia.LittlePackage.awakePatch, while cancel only deactivates it.
 */
using UnityEngine;

public class UI_MessageConfirmDownload_Dlg : UIBasePanel
{
	public UI_MessageConfirmDownloadUI m_UIInfo;

	public UI_MessageConfirmDownload_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		: base(id, resName, impower)
	{
		
	}
	
	public override void Active (object arg)
	{
		base.Active (arg);
	}	
	
	public override void DeActive()
	{
		base.DeActive();		
	}
	
	protected override void ActiveComplete ()
	{
		base.ActiveComplete ();
	}
	
	public override void RefreshView ()
	{
		base.RefreshView ();
	}
	
	public override void Update ()
	{
		base.Update ();
	}
	
	public override void SetScreenAdapt()
	{
		base.SetScreenAdapt();
	}
	
	protected override void InitView ()
	{
		base.InitView ();
		
		m_UIInfo = FrameObj.GetComponent<UI_MessageConfirmDownloadUI>();

		UIEventListener.Get(m_UIInfo.m_Button_Confirm.gameObject).onClick = UI_MessageConfirmDownload_OnClick_Button_Confirm;
		UIEventListener.Get(m_UIInfo.m_Button_Cancel.gameObject).onClick = UI_MessageConfirmDownload_OnClick_Button_Cancel;

		SetScreenAdapt();

		initPrize();
	}
	private void initPrize()
	{
		CData_ParameterConfig_Element element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ShareReward");
		// If the ShareReward entry is missing, the reward row stays empty, and the present lookup
		// below returns in the same way.
		if(element.GetError())
			return;
		int prizeid = 0;
		// When m_Value is not an integer, TryParse leaves prizeid at 0, and the present is then
		// looked up with id 0.
		int.TryParse(element.m_Value, out prizeid);
		CData_Present_Element prizeEle = CData_Present.GetInstance().GetValue_ByItemId(prizeid);
		if(prizeEle.GetError())
			return;
		int[] itemIDs = new int[5]{prizeEle.m_ItemID1,prizeEle.m_ItemID2,prizeEle.m_ItemID3,prizeEle.m_ItemID4,prizeEle.m_ItemID5};
		int[] itemNums = new int[5]{prizeEle.m_ItemNums1,prizeEle.m_ItemNums2,prizeEle.m_ItemNums3,prizeEle.m_ItemNums4,prizeEle.m_ItemNums5};
		int idex = 0;
		for(int i = 0; i < itemIDs.Length; i++)
		{
			// Skipped slots do not advance idex, so the icons stay contiguous. For example, if
			// only slots 0 and 3 are filled, they land at x = 0 and x = 100.
			if(itemIDs[i] < 1 || itemNums[i] < 1)
				continue;
			GameObject ItemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon,m_UIInfo.m_GameObject_ItemPos);
			ItemIcon.AddComponent<UIEquipPro>();
			UIEquipPro itemIcon =  ItemIcon.GetComponent<UIEquipPro>();
			itemIcon.SetItemPro(itemIDs[i]);
			itemIcon.ShowNum(itemNums[i], true);
			ItemIcon.transform.localPosition = new Vector3(idex * 100, 0, 0);
			ItemIcon.SetActive(true);
			UIEventListener.Get(ItemIcon).onPress = IconPress;
			idex++;
		}
	}
	private void IconPress(GameObject go, bool bIsPress)
	{
		if(bIsPress)
		{
			ShowTip.Instance.Start( go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true );
		}
		else
		{
			ShowTip.Instance.Close();
		}
	}
	private void UI_MessageConfirmDownload_OnClick_Button_Confirm( GameObject go )
	{
		DeActive();
		MisaVia.LittlePackage.awakePatch();
	}
	private void UI_MessageConfirmDownload_OnClick_Button_Cancel( GameObject go )
	{
		DeActive();
	}
}
