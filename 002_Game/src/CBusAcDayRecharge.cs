/*
 * Panel for a single-reward recharge activity, fixed to activity type 2 and well 1: it shows the
 * gold added so far against the configured threshold, lists the reward items and offers recharge,
 * claim or a claimed mark. InitView binds the buttons and builds the item icons; Active calls
 * ShowUI each time the panel opens to refresh the counts and button state. Claiming sends a
 * request to the server, and the daily notice toggle is stored through UI_CityMainLogic's pop-out
 * flag 1.
 */
using UnityEngine;
using System.Collections.Generic;
using Game;

internal class CBusAcDayRecharge : UIBasePanel
{
    UI_BusAcDayRechargeUI m_UIInfo;
	public CBusAcDayRecharge( FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default )
	: base(id, resName, impower)
	{

	}
	public override void Active( object arg)
	{
		base.Active(arg);
        ShowUI();
	}

	protected override void ActiveComplete()
	{
		base.ActiveComplete();
	}

	protected override void InitView()
	{
		base.InitView();        
        
        m_UIInfo = FrameObj.GetComponent<UI_BusAcDayRechargeUI>();

        UIEventListener.Get(m_UIInfo.m_Button_GotItem).onClick = OnBtnGet;        
        UIEventListener.Get(m_UIInfo.m_Button_Recharge).onClick = OnBtnRecharge;
        UIEventListener.Get(m_UIInfo.m_Button_Close).onClick = OnBtnClose;
        UIEventListener.Get(m_UIInfo.m_GameObject_NoticeToday).onClick = OnBtnNoticeToday;

        Dictionary<int, int> itmInfos = new Dictionary<int, int>();
        // Reward items come from the business activity panel as item id to count; id 0 entries are
        // skipped and i only advances for shown items, so icons sit 100 units apart with no gaps.
        itmInfos = Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).GetItemInfosByDay(2, 1);
        int i = 0;
        foreach (KeyValuePair<int, int> t in itmInfos)
        {
            if (t.Key == 0)
            {
                continue;
            }

            GameObject item = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
            item.transform.parent = m_UIInfo.m_GetItem_Pos.transform;
            float scal = 0.9f;
            item.transform.localScale = new Vector3(scal, scal, scal);
            item.transform.localPosition = new Vector3(item.transform.position.x + 100 * i,item.transform.position.y,0);
            item.SetActive(true);
            item.AddComponent<UIEquipPro>().SetItemPro(t.Key);
            item.GetComponent<UIEquipPro>().ShowNum(t.Value, true);

            // Name and quality frame come from the item table; the frame sprite name is the prefix
            // followed by the quality number.
            item.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(t.Key).m_ItemName;
            item.transform.FindChild("qualityeffect").GetComponent<UISprite>().spriteName = "iconqualitybg_" + CData_Item.GetInstance().GetValue_ByItemID(t.Key).m_Quality;
            UIEventListener.Get(item).onPress = IconPress;

            item.transform.FindChild("qualityeffect").gameObject.SetActive(true);

            i++;
        }
	}

    void OnBtnClose(GameObject go)
    {
        DeActive();
    }

	public override void DeActive()
	{
		base.DeActive();
	}

    /// <summary>
    /// False when the activity row cannot be loaded; otherwise true once added gold reaches the
    /// threshold, e.g. threshold 300 with 300 added gives true.
    /// </summary>
    public bool bCanGetReward()
    {
        CData_BusActWell_Element instance = CData_BusActWell.GetInstance().GetValue_ByWellTypeAndWellID(2, 1);
        if (instance.GetError())
        {
            return false;
        }

        return instance.m_ConNum <= SystemGlobal.m_activity.m_iAddGold;
    }

    public void OnBtnNoticeToday(GameObject go)
    {
        // Writes 1 to pop-out flag 1 when the check sprite was showing, else 0, then re-reads the
        // flag so the sprite reflects the stored value.
        bool bState = m_UIInfo.m_Sprite_NoticeToday.gameObject.activeSelf;
        UI_CityMainLogic.Instance().RestPopOutFlag(1, bState ? 1 : 0);
        ShowNoticeTodayBtnState();
    }
    
    public void ShowNoticeTodayBtnState()
    {
        bool bNoticeToday = UI_CityMainLogic.Instance().GetPopOutFlag(1);
        m_UIInfo.m_Sprite_NoticeToday.gameObject.SetActive(!bNoticeToday);
    }
    
    /// <summary>
    /// Returns the inverse of bit 0 of activity flag word 1; ShowUI shows the claim button when
    /// this is true.
    /// </summary>
    public bool bHasGotReward()
    {
        return !CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[1],0);
    }

    public void ShowUI()
    {
        ShowNoticeTodayBtnState();

        m_UIInfo.m_Label_num.text = SystemGlobal.m_activity.m_iAddGold.ToString();
        CData_BusActWell_Element instance = CData_BusActWell.GetInstance().GetValue_ByWellTypeAndWellID(2, 1);
        if (instance.GetError())
        {
            return;
        }
        m_UIInfo.m_Label_num2.text = instance.m_ConNum.ToString();

        // All three states are hidden first so exactly one is shown below: recharge while added
        // gold is below the threshold, otherwise claim or the claimed mark.
        m_UIInfo.m_Button_GotItem.SetActive(false);
        m_UIInfo.m_Button_Recharge.SetActive(false);
        m_UIInfo.m_Sprite_ItemGot.gameObject.SetActive(false);

        bool bGotReward = bHasGotReward();

        if (instance.m_ConNum > SystemGlobal.m_activity.m_iAddGold)
        {
            m_UIInfo.m_Button_Recharge.SetActive(true);
        }
        else if (bGotReward)
        {
            m_UIInfo.m_Button_GotItem.SetActive(true);
        }
        else
        {
            m_UIInfo.m_Sprite_ItemGot.gameObject.SetActive(true);
        }
    }

    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    public void OnBtnGet(GameObject go)
    {
        C2SMsgReqBusActReward askInfo = new C2SMsgReqBusActReward();
        askInfo.m_ucType = 2;
        askInfo.m_ucWellID = 1;

        // The request carries type 2 and well 1, matching the row ShowUI reads, and is sent as
        // message 1185.
        object[] param = new object[]{askInfo};
        AppInvoker.CallServer(1185 ,param);
    }

    public void OnBtnRecharge(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true);
        SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken121);
    }
}
