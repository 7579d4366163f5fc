/*
 * Runs a dialog that lists the share-reward items and toggles its widgets by resource-download
 * state and share-flag bits. While a download runs, it refreshes a percentage label. InitView must
 * run first: it binds m_UIInfo, wires both buttons, builds the reward icons and loads the percent
 * format. ActiveComplete then calls freshView, which sets the visibility of every widget and
 * primes the refresh timer.
 */
using MisaVia;
using System;
using UnityEngine;
public class UI_BusActDownload_Dlg : UIBasePanel
{
	public UI_BusActDownloadUI m_UIInfo;
	/// <summary>
	/// Seconds since the percent label last changed. It resets to 0 only after a refresh passes the
	/// downloading check.
	/// </summary>
	private float m_fPercentUpdateInterV;
	/// <summary>
	/// Holds the format taken from the config entry "UpdateResourceStartDownloading" and is filled
	/// in InitView. The percent is its single argument.
	/// </summary>
	private string m_strPatchPercentFmt = string.Empty;
	public UI_BusActDownload_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Middle) : base(id, resName, impower)
	{
	}
	public override void Active(object arg)
	{
		base.Active(arg);
	}
	public override void DeActive()
	{
		base.DeActive();
	}
	protected override void ActiveComplete()
	{
		base.ActiveComplete();
		this.freshView();
	}
	public override void RefreshView()
	{
		base.RefreshView();
	}
	public override void Update()
	{
		base.Update();
		if (null != this.m_UIInfo.m_Label_Downloading)
		{
			this.m_fPercentUpdateInterV += Time.deltaTime;
			// When no download is running, the method returns without resetting the timer, so
			// every later frame checks again.
			if (this.m_fPercentUpdateInterV > 3f)
			{
				bool flag = LittlePackage.isDownloading();
				if (!flag)
				{
					return;
				}
				this.m_fPercentUpdateInterV = 0f;
				if (!this.m_UIInfo.m_Label_Downloading.gameObject.activeSelf)
				{
					this.m_UIInfo.m_Label_Downloading.gameObject.SetActive(true);
				}
				// A malformed config format makes string.Format throw, so the exception is logged
				// instead of stopping Update.
				try
				{
					this.m_UIInfo.m_Label_Downloading.text = string.Format(this.m_strPatchPercentFmt, new object[]
					{
						LittlePackage.getPatchPercent()
					});
				}
				catch (Exception ex)
				{
					ILog.Debug(ex.Message);
				}
			}
		}
	}
	public override void SetScreenAdapt()
	{
		base.SetScreenAdapt();
	}
	protected override void InitView()
	{
		base.InitView();
		this.m_UIInfo = this.FrameObj.GetComponent<UI_BusActDownloadUI>();
		UIEventListener.Get(this.m_UIInfo.m_Button_Get.gameObject).onClick = new UIEventListener.VoidDelegate(this.UI_BusActDownload_OnClick_Button_Get);
		UIEventListener.Get(this.m_UIInfo.m_Button_StartDownload.gameObject).onClick = new UIEventListener.VoidDelegate(this.UI_BusActDownload_OnClick_Button_StartDownload);
		this.initPrize();
		this.m_strPatchPercentFmt = DataHelper.GetValue_ByIndex_AttributeName2("UpdateResourceStartDownloading");
		this.SetScreenAdapt();
	}
	private void UI_BusActDownload_OnClick_Button_Get(GameObject go)
	{
		// If bit 0 of the share flag is clear, message 1 is sent first. Message 2 is sent in every
		// case.
		bool flag = CTools.Instance().GetFlagStateForByte(UnitySystemConf.SystemData.m_ucShareFlag, 0uL);
		if (!flag)
		{
			GameAllEx.Instance.SendShareMsg(1);
		}
		GameAllEx.Instance.SendShareMsg(2);
	}
	private void UI_BusActDownload_OnClick_Button_StartDownload(GameObject go)
	{
		LittlePackage.awakePatch();
	}
	private void initPrize()
	{
		CData_ParameterConfig_Element value_ByIndex = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ShareReward");
		if (value_ByIndex.GetError())
		{
			return;
		}
		int present;
		// If parsing fails, present stays 0, and the lookup below runs with that value.
		int.TryParse(value_ByIndex.m_Value, out present);
		CData_Present_Element value_ByItemId = CData_Present.GetInstance().GetValue_ByItemId(present);
		if (value_ByItemId.GetError())
		{
			return;
		}
		int[] array = new int[]
		{
			value_ByItemId.m_ItemID1,
			value_ByItemId.m_ItemID2,
			value_ByItemId.m_ItemID3,
			value_ByItemId.m_ItemID4,
			value_ByItemId.m_ItemID5
		};
		int[] array2 = new int[]
		{
			value_ByItemId.m_ItemNums1,
			value_ByItemId.m_ItemNums2,
			value_ByItemId.m_ItemNums3,
			value_ByItemId.m_ItemNums4,
			value_ByItemId.m_ItemNums5
		};
		int num = 0;
		// For each of the five slots, a slot is skipped when its item id or count is below 1.
		// Shown icons sit 100 units apart by their shown count, so gaps close up. For example,
		// with only slots 1 and 3 valid, the icons go at x 0 and x 100.
		for (int i = 0; i < array.Length; i++)
		{
			if (array[i] >= 1)
			{
				if (array2[i] >= 1)
				{
					GameObject gameObject = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, this.m_UIInfo.m_GetItem_Pos);
					gameObject.AddComponent<UIEquipPro>();
					UIEquipPro component = gameObject.GetComponent<UIEquipPro>();
					component.SetItemPro(array[i]);
					component.ShowNum(array2[i], true);
					gameObject.transform.localPosition = new Vector3((float)(num * 100), 0f, 0f);
					gameObject.SetActive(true);
					UIEventListener.Get(gameObject).onPress = new UIEventListener.BoolDelegate(this.IconPress);
					num++;
				}
			}
		}
	}
	/// <summary>
	/// Pressing an icon opens the item tip for its item id, and releasing it closes the tip.
	/// </summary>
	private void IconPress(GameObject go, bool bIsPress)
	{
		if (bIsPress)
		{
			UIEquipPro component = go.GetComponent<UIEquipPro>();
			ShowTip.Instance.Start(component.m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
		}
		else
		{
			ShowTip.Instance.Close();
		}
	}
	public void freshView()
	{
		bool flag = LittlePackage.isResFolderValidate(eResFolderType.eResFolder_Scene);
		bool flag2 = CTools.Instance().GetFlagStateForByte(UnitySystemConf.SystemData.m_ucShareFlag, 1uL);
		// When s_bEnableLitt is false, both flags are forced true. That hides the Get and start
		// buttons and the downloading label, and shows the Got sprite and the done label.
		if (!LittlePackage.s_bEnableLitt)
		{
			flag = true;
			flag2 = true;
		}
		if (null != this.m_UIInfo.m_Button_Get)
		{
			// The Get button shows only when scene resources are valid and share-flag bit 1 is
			// clear.
			this.m_UIInfo.m_Button_Get.SetActive(flag && !flag2);
		}
		if (null != this.m_UIInfo.m_Sprite_Got)
		{
			this.m_UIInfo.m_Sprite_Got.gameObject.SetActive(flag2);
		}
		if (null != this.m_UIInfo.m_Button_StartDownload)
		{
			this.m_UIInfo.m_Button_StartDownload.SetActive(!flag);
		}
		bool active = !flag && LittlePackage.isDownloading();
		if (null != this.m_UIInfo.m_Label_Downloading)
		{
			this.m_UIInfo.m_Label_Downloading.gameObject.SetActive(active);
		}
		if (null != this.m_UIInfo.m_Label_DownloadDone)
		{
			this.m_UIInfo.m_Label_DownloadDone.gameObject.SetActive(flag);
		}
		// Setting the timer to 3 makes the next frame with nonzero deltaTime exceed 3 and refresh
		// the percent right away.
		this.m_fPercentUpdateInterV = 3f;
	}
}
