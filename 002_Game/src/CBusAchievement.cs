/*
 * Builds the achievement rows for achievement type 11 once the panel finishes its entrance
 * animation. ShowUI clears old rows and calls AddUIListInfo once per table entry. Each call reads
 * the stored progress record, places a row 146 units below the previous one, chooses which buttons
 * to show and fills the reward icons. Rows and their get buttons are tracked in two dictionaries
 * so that ClearUIListInfos can remove them before the next build.
 */
using UnityEngine;
using System.Collections.Generic;

class CBusAchievement:UIBasePanel
{
    private UI_BusAchievementUI m_UIinfo;
    public GameObject m_UIView;          //UI View
    //custominfo
    private static UI_BusActRewardInfoUI m_uiActInfo;
    /// <summary>
    /// Counts rows placed since the last ShowUI and sets each new row's vertical offset.
    /// </summary>
    private int m_nUIListInfoNum;
    /// <summary>
    /// Maps each row object to its row index, and its keys are what ClearUIListInfos destroys.
    /// </summary>
    public Dictionary<GameObject, int> m_GetAllActInfos = new Dictionary<GameObject, int>();
    public Dictionary<GameObject, int> m_GetAllActBtnInfos = new Dictionary<GameObject, int>();

    public CBusAchievement(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		:base(id,resName,impower)
	{}
    //激活窗口
	public override void Active(object arg)
	{
		base.Active(arg);
 
    }

    //完成进入动画
	protected override void ActiveComplete()
	{
        base.ActiveComplete();
        // Rows are built only after the entrance animation completes, not in Active.
        ShowUI();//显示UI
    }



        //初始化UI
	protected override void InitView()
	{
        // AddUIListInfo parents rows under m_UIinfo.m_Panel, so this must be set before ShowUI
        // runs.
        m_UIView = FrameObj;
        m_UIinfo = m_UIView.GetComponent<UI_BusAchievementUI>();
        m_UIinfo.transform.localPosition = new Vector3(16, 5, 0);
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    //显示玩家信息
    public void ShowUI()
    {
        // Old rows are destroyed before the counter restarts at zero, so the new list begins at
        // the top offset.
        ClearUIListInfos();
        m_nUIListInfoNum = 0;
        int ntype = 11;
        AchievementFrame.ClientSetAchieveData(ntype);
        Dictionary<int, CData_Achievement_Element> dictGuildDataCopy = CData_Achievement.GetInstance().GetValue_ByType(ntype);
        for (int i = 0; i < dictGuildDataCopy.Count; i++)
        {
            AddUIListInfo(i);
        }

    }

    /// <summary>
    /// Only row objects are destroyed, and both maps are emptied so old keys cannot collide with
    /// the next build's Add calls.
    /// </summary>
    public void ClearUIListInfos()
    {
        foreach (GameObject current in this.m_GetAllActInfos.Keys)
        {
            Object.Destroy(current);
        }
        this.m_GetAllActInfos.Clear();
        this.m_GetAllActBtnInfos.Clear();
    }

    private void AddUIListInfo(int nSlkID)
    {
        int ntype = 11;
        AchievementFrame.ClientSetAchieveData(ntype);
        // Stored records are indexed by type minus one, so type 11 reads slot 10. Rows below
        // ucIndex count as received.
        UnitySystemConf.SystemData.AchievesInfo info = UnitySystemConf.SystemData.achievesInfo[ntype - 1];
        Dictionary<int, CData_Achievement_Element> dictGuildDataCopy = CData_Achievement.GetInstance().GetValue_ByType(ntype);
        if (dictGuildDataCopy.Count < (info.ucIndex + 1))
        {
        }
        if (nSlkID > dictGuildDataCopy.Count)
        {
            return;
        }
        GameObject itemObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_BusActRewardInfo, null);
        CBusAchievement.m_uiActInfo = itemObj.GetComponent<UI_BusActRewardInfoUI>();
        itemObj.transform.parent = this.m_UIinfo.m_Panel.transform;
        itemObj.transform.localScale = Vector3.one;
        // From y 35 with a 146-unit step, the first row sits at 35, the second at -111 and the
        // third at -257.
        itemObj.transform.localPosition = new Vector3(0f, 35f - (float)this.m_nUIListInfoNum * 146f, 0f);
        this.m_nUIListInfoNum++;
        itemObj.SetActive(true);
        // Table keys are one-based, so row 0 reads key 1.
        CData_Achievement_Element value = dictGuildDataCopy[nSlkID + 1];
        int count = dictGuildDataCopy.Count;
        // A received tier that has a next tier is advanced here. The flag is cleared and the index
        // moved on in both the local copy and the stored record, which later calls read.
        if (info.ucIsReceive == 1 && info.ucIndex + 1 < count)
        {
            info.ucIsReceive = 0;
            info.ucIndex++;
            UnitySystemConf.SystemData.achievesInfo[ntype - 1].ucIsReceive = 0;
            UnitySystemConf.SystemData.achievesInfo[ntype - 1].ucIndex++;
        }
        CBusAchievement.m_uiActInfo.m_GameObject_CommonInfo.SetActive(false);
        CBusAchievement.m_uiActInfo.m_GameObject_AchievementInfo.SetActive(true);
        CBusAchievement.m_uiActInfo.m_Label_AchievementTarget.text = value.m_Value.ToString();
        int progress = (int)UnitySystemConf.SystemData.m_uiTotalCashAdd;
        int target = value.m_Value;
        // Progress is capped at the target. For example, 1500 against a target of 1000 shows 1000
        // / 1000 and a full bar.
        if (progress > target)
        {
            progress = target;
        }
        CBusAchievement.m_uiActInfo.m_Label_AchievementProgress.text = progress + " / " + target;
        CBusAchievement.m_uiActInfo.m_AchievementBar.value = (float)progress / (float)target;
        // With ucIndex 2 and the target reached, row 2 shows get, rows 0 and 1 show got, and rows
        // after 2 show noget. An unreached row at or above the index shows charge.
        bool canGet = info.ucIndex == nSlkID && progress >= target;
        bool reachedOther = info.ucIndex != nSlkID && progress >= target;
        bool received = nSlkID < info.ucIndex;
        CBusAchievement.m_uiActInfo.m_Button_get.SetActive(canGet);
        CBusAchievement.m_uiActInfo.m_Button_got.SetActive(received);
        CBusAchievement.m_uiActInfo.m_Button_noget.SetActive(reachedOther && !received);
        CBusAchievement.m_uiActInfo.m_Button_charge.SetActive(!received && !canGet && !reachedOther);
        CBusAchievement.m_uiActInfo.m_AchievementBar.gameObject.SetActive(!received);
        // On the last tier the received flag is not cleared above, so the row is shown as got with
        // get and the bar hidden.
        if (info.ucIsReceive == 1 && info.ucIndex + 1 >= count)
        {
            CBusAchievement.m_uiActInfo.m_Button_get.SetActive(false);
            CBusAchievement.m_uiActInfo.m_Button_got.SetActive(true);
            CBusAchievement.m_uiActInfo.m_AchievementBar.gameObject.SetActive(false);
        }
        UIEventListener.Get(CBusAchievement.m_uiActInfo.m_Button_get).onClick = new UIEventListener.VoidDelegate(this.OnBtnGet);
        UIEventListener.Get(CBusAchievement.m_uiActInfo.m_Button_charge).onClick = new UIEventListener.VoidDelegate(this.OnBtnRecharge);
        this.m_GetAllActInfos.Add(itemObj, nSlkID);
        this.m_GetAllActBtnInfos.Add(CBusAchievement.m_uiActInfo.m_Button_get, nSlkID);
        Dictionary<int, int> dictionary = new Dictionary<int, int>();
        // The four reward slots are merged by item ID, and a later slot repeating an earlier ID is
        // dropped, not summed.
        dictionary.Add(value.m_RewardItem, value.m_RewardItemNum);
        if (!dictionary.ContainsKey(value.m_RewardItem2))
        {
            dictionary.Add(value.m_RewardItem2, value.m_RewardItemNum2);
        }
        if (!dictionary.ContainsKey(value.m_RewardItem3))
        {
            dictionary.Add(value.m_RewardItem3, value.m_RewardItemNum3);
        }
        if (!dictionary.ContainsKey(value.m_RewardItem4))
        {
            dictionary.Add(value.m_RewardItem4, value.m_RewardItemNum4);
        }
        int iconIndex = 0;
        using (Dictionary<int, int>.Enumerator enumerator = dictionary.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<int, int> current = enumerator.Current;
                // Item ID 0 marks an empty slot and gets no icon.
                if (current.Key == 0)
                {
                    continue;
                }
                GameObject iconObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
                iconObj.transform.parent = CBusAchievement.m_uiActInfo.m_Reward.transform;
                float scale = 0.9f;
                iconObj.transform.localScale = new Vector3(scale, scale, scale);
                // Each shown icon sits 100 units further right than the previous one, counting
                // only non-empty slots.
                iconObj.transform.localPosition = new Vector3(iconObj.transform.position.x + (float)(100 * iconIndex), iconObj.transform.position.y, 0f);
                iconObj.SetActive(true);
                iconObj.AddComponent<UIEquipPro>().SetItemPro(current.Key);
                iconObj.GetComponent<UIEquipPro>().ShowNum(current.Value, true);
                UIEventListener.Get(iconObj).onPress = new UIEventListener.BoolDelegate(this.IconPress);
                iconObj.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(current.Key).m_ItemName;
                iconIndex++;
            }
        }
    }
    //充值
    public void OnBtnRecharge(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true, eUIPrioType.Prio_Default);
    }

    //领取成就奖励
    public void OnBtnGet(GameObject go)
    {
        // The clicked button is ignored, and the request always names type 11 whichever row was
        // pressed.
        Mgr.RPC.Remote.achieveAward(11);
    }

    public void IconPress(GameObject go, bool bIsPress)
    {
        // Pressing opens the tip for the icon's item and releasing closes it.
        if (bIsPress)
        {

            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }
    //关闭界面
    public void Close()
    {
        DeActive();
    }
}
