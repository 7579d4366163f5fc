/*
 * Drives the download-activity dialog: InitView binds the widgets, wires the share and
 * start-download buttons and builds the reward icons, after which the view follows LittlePackage's
 * download state. ActiveComplete calls freshView, which picks the visible buttons, sprite and
 * labels from the download state and the share-flag bits, then primes the timer. Update then
 * rewrites the percent label about every three seconds while a download runs. InitView must run
 * before the other methods, as they all read m_UIInfo.
 */
using MisaVia;
using System;
using UnityEngine;

public class UI_BusActDownload_Dlg : UIBasePanel
{
	public UI_BusActDownloadUI m_UIInfo;
    /// <summary>
    /// Seconds accumulated since the last percent refresh, compared against 3 in Update.
    /// </summary>
    private float m_fPercentUpdateInterV = 0f;
    /// <summary>
    /// Read from config in InitView and passed to string.Format with the patch percent as its only
    /// argument.
    /// </summary>
    private string m_strPatchPercentFmt = string.Empty;

	public UI_BusActDownload_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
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
		freshView();
	}

	public override void RefreshView()
	{
		base.RefreshView();
	}

    public override void Update()
    {
        base.Update();

        if (null != m_UIInfo.m_Label_Downloading)
        {
            // 每3秒类进行下载数据刷新
            m_fPercentUpdateInterV += Time.deltaTime;
            // The timer resets only when a download is in progress, so while idle it keeps growing
            // and the label updates on the first frame a download is seen.
            if (m_fPercentUpdateInterV > 3f)
            {
                if (!LittlePackage.isDownloading())
                {
                    return;
                }
                m_fPercentUpdateInterV = 0;

                if (!m_UIInfo.m_Label_Downloading.gameObject.activeSelf)
                {
                    m_UIInfo.m_Label_Downloading.gameObject.SetActive(true);
                }

                try
                {
                    // If the format string does not fit the argument, string.Format throws; the
                    // message is logged and the label keeps its previous text.
                    m_UIInfo.m_Label_Downloading.text = string.Format(m_strPatchPercentFmt, LittlePackage.getPatchPercent());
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
		m_UIInfo = FrameObj.GetComponent<UI_BusActDownloadUI>();
		UIEventListener.Get(m_UIInfo.m_Button_Get.gameObject).onClick = UI_BusActDownload_OnClick_Button_Get;
        UIEventListener.Get(m_UIInfo.m_Button_StartDownload.gameObject).onClick = UI_BusActDownload_OnClick_Button_StartDownload;
        initPrize();
        m_strPatchPercentFmt = DataHelper.GetValue_ByIndex_AttributeName2("UpdateResourceStartDownloading");
		SetScreenAdapt();
	}

	private void UI_BusActDownload_OnClick_Button_Get(GameObject go)
	{
        // Bit 0 of the share flag byte decides whether message 1 is sent first; message 2 is sent
        // either way.
        bool b = CTools.Instance().GetFlagStateForByte(UnitySystemConf.SystemData.m_ucShareFlag, 0UL);
        if (!b)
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
        CData_ParameterConfig_Element dateElem1 = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ShareReward");
        if (dateElem1.GetError())
        {
            return;
        }
        int itemId = 0;
        // If the value does not parse, itemId stays 0 and that id is still looked up.
        int.TryParse(dateElem1.m_Value, out itemId);
        CData_Present_Element dateElem = CData_Present.GetInstance().GetValue_ByItemId(itemId);
        if (dateElem.GetError())
        {
            return;
        }
        int[] arrayEqi = new int[] { dateElem.m_ItemID1, dateElem.m_ItemID2, dateElem.m_ItemID3, dateElem.m_ItemID4, dateElem.m_ItemID5 };
        int[] arrayNum = new int[] { dateElem.m_ItemNums1, dateElem.m_ItemNums2, dateElem.m_ItemNums3, dateElem.m_ItemNums4, dateElem.m_ItemNums5 };

        int posY = 0;
        for (int i = 0; i < arrayEqi.Length; i++)
        {
            // Slots whose id or count is below 1 are skipped and leave no gap in the row.
            if (arrayEqi[i] >= 1 && arrayNum[i] >= 1)
            {
                GameObject itemInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_UIInfo.m_GetItem_Pos);
                itemInfo.AddComponent<UIEquipPro>();
                UIEquipPro pro = itemInfo.GetComponent<UIEquipPro>();
                pro.SetItemPro(arrayEqi[i]);
                pro.ShowNum(arrayNum[i], true);
                // posY counts only the icons shown, so each lands 100 units further along x; with
                // slots 1 and 3 filled they sit at x 0 and x 100.
                itemInfo.transform.localPosition = new Vector3((float)(posY * 100), 0f, 0f);
                itemInfo.SetActive(true);
                UIEventListener.Get(itemInfo).onPress = IconPress;
                posY++;
            }
        }
    }

    private void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            // Pressing opens the tip for the icon's item anchored at its transform; releasing
            // closes it.
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    public void freshView()
    {
        bool bDownoaded = LittlePackage.isResFolderValidate(eResFolderType.eResFolder_Scene);
        bool bShareDone = CTools.Instance().GetFlagStateForByte(UnitySystemConf.SystemData.m_ucShareFlag, 1UL);
        // When LittlePackage.s_bEnableLitt is false both states are forced true, so only the Got
        // sprite and the done label end up visible.
        if (!LittlePackage.s_bEnableLitt)
        {
            bDownoaded = true;
            bShareDone = true;
        }

        if (null != m_UIInfo.m_Button_Get)
        {
            // The Get button shows only after the download and before bit 1 of the share flag is
            // set.
            m_UIInfo.m_Button_Get.SetActive(bDownoaded && !bShareDone);
        }

        if (null != m_UIInfo.m_Sprite_Got)
        {
            m_UIInfo.m_Sprite_Got.gameObject.SetActive(bShareDone);
        }

        if (null != m_UIInfo.m_Button_StartDownload)
        {
            m_UIInfo.m_Button_StartDownload.SetActive(!bDownoaded);
        }

        // The downloading label shows only while resources are missing and a download is running.
        bool bIsDowning = !bDownoaded && LittlePackage.isDownloading();
        if (null != m_UIInfo.m_Label_Downloading)
        {
            m_UIInfo.m_Label_Downloading.gameObject.SetActive(bIsDowning);
        }

        if (null != m_UIInfo.m_Label_DownloadDone)
        {
            m_UIInfo.m_Label_DownloadDone.gameObject.SetActive(bDownoaded);
        }

        // 让下个帧就刷新
        m_fPercentUpdateInterV = 3f;
    }
}
