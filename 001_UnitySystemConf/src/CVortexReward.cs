/*
 * Shows the contents of one star-reward box and lets the player claim it. Active takes an object
 * array holding the reward id, the world id and the box state. RefreshView fills the title, the
 * reward icons and the button state. Confirm sends a ReceiveStarAward request with the reward id.
 * ReceiveMsgGetReward asks the CVortex panel to request pass data again and closes this panel if
 * it is still shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class CVortexReward : UIBasePanel
{
    public UI_Vortex_GetRewardUI m_UIInfo;

    /// <summary>
    /// Reward icons cloned in RefreshReward and destroyed in DeActive.
    /// </summary>
    List<GameObject> _itemList = new List<GameObject>();
    int _curRewardId;
    int _curWorldId;
    /// <summary>
    /// Decides whether the claimed or unclaimed marker shows and whether Confirm is enabled.
    /// </summary>
    CVortex.boxState _boxState;

    public CVortexReward(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = false;
        bFullScreenUI = false;
    }

    public override void Active(object arg)
    {
        if (arg != null)
        {
            // The array must hold the reward id, the world id and the box state in that order; a
            // wrong type or length throws.
            object[] param = (object[])arg;
            _curRewardId = (int)param[0];
            _curWorldId = (int)param[1];
            _boxState = (CVortex.boxState)param[2];
        }
        base.Active(arg);
    }

    public override void DeActive()
    {
        base.DeActive();
        foreach (var item in _itemList)
        {
            GameObject.Destroy(item);
        }
        _itemList.Clear();
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_Vortex_GetRewardUI>();
        UIEventListener.Get(m_UIInfo.m_Button_Confirm).onClick = OnBtnClickConfirm;
        // Tapping the background or the touch area closes the popup without claiming.
        UIEventListener.Get(m_UIInfo.m_Sprite_BackGround.gameObject).onClick = OnBtnClickClosed;
        UIEventListener.Get(m_UIInfo.m_TuchOpen).onClick = OnBtnClickClosed;
        SetScreenAdapt();
    }

    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
    }

    public override void RefreshView()
    {
        base.RefreshView();
        RefreshTitle();
        RefreshReward();
        RefreshButton();
    }

    public override void Update()
    {
        base.Update();
    }

    void OnBtnClickClosed(GameObject go)
    {
        DeActive();
    }

    void OnBtnClickConfirm(GameObject go)
    {
        SendMsgGetReward();
    }

    public void SendMsgGetReward()
    {
        C2SMsgReceiveStarAward_Req msg = new C2SMsgReceiveStarAward_Req();
        // The reward id is sent as uint, which is the box index the server uses.
        msg.m_ucIndex = (uint)_curRewardId;
        object[] param = new object[] { msg };
        AppInvoker.CallServer((short)MessageKind.ID_C2S_RECEIVESTARAWARD, param);
    }

    public void ReceiveMsgGetReward(int id)
    {
        var panelwin = Mgr.UI.GetPanel<CVortex>(FrameID.FRAME_VORTEX);
        // Pass data is requested again before the visibility check, so CVortex refreshes even when
        // this popup is already closed.
        panelwin.SendMsgGetPassData();
        // Unity's bool conversion makes m_UIInfo false when it is null or destroyed.
        if (!m_UIInfo || !FrameObj.activeSelf)
        {
            return;
        }
        DeActive();
    }

    void RefreshTitle()
    {
        var initEle = CData_AttributeName.GetInstance().GetValue_ByIndex("EctypeVortexText4");
        if (initEle.GetError())
            return;
        var ele = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(_curWorldId);
        var ele2 = CData_EctypeStarReward.GetInstance().GetValue_ByID(_curRewardId);
        // The format string gets the world's m_EctypeActOpenShow as {0} and the box's required
        // star count as {1}.
        m_UIInfo.m_Label_WinNumTitle.text = String.Format(initEle.m_Name, ele.m_EctypeActOpenShow, ele2.m_StarNum);
    }

    void RefreshButton()
    {
        // Get means already claimed: the claimed marker shows and the unclaimed one hides.
        bool state = _boxState == CVortex.boxState.Get;
        if (m_UIInfo.m_HaveGet.activeSelf != state)
        {
            m_UIInfo.m_HaveGet.SetActive(state);
        }
        if (m_UIInfo.m_NoGet.activeSelf == state)
        {
            m_UIInfo.m_NoGet.SetActive(!state);
        }

        // Confirm is enabled only for CanGet; every other state disables it.
        bool state2 = !state && _boxState == CVortex.boxState.CanGet;
        var btn = m_UIInfo.m_Button_Confirm.GetComponent<UIButton>();
        if (btn.isEnabled != state2)
            btn.isEnabled = state2;
    }

    void RefreshReward()
    {
        var ele = CData_EctypeStarReward.GetInstance().GetValue_ByID(_curRewardId);
        if (ele.GetError())
            return;
        // Each entry is an (item id, amount) pair stored as floats and cast back to int below.
        List<Vector2> itemList = new List<Vector2>();
        if (ele.m_CoinReward != 0)
            itemList.Add(new Vector2((int)eAttDef.CoinGame, (float)ele.m_CoinReward));
        if (ele.m_DiamondReward != 0)
            itemList.Add(new Vector2((int)eAttDef.Diamond, (float)ele.m_DiamondReward));
        if (ele.m_ItemReward1.Length >= 2)
        {
            // The item arrays are read as flat id/count pairs: {101, 5, 102, 2} gives (101, 5) and
            // (102, 2).
            for (int i = 0; i < ele.m_ItemReward1.Length; i += 2)
                itemList.Add(new Vector2((float)ele.m_ItemReward1[i], (float)ele.m_ItemReward1[i + 1]));
        }
        if (ele.m_ItemReward2.Length >= 2)
        {
            for (int i = 0; i < ele.m_ItemReward2.Length; i += 2)
                itemList.Add(new Vector2((float)ele.m_ItemReward2[i], (float)ele.m_ItemReward2[i + 1]));
        }
        GameObject baseitemicon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
        // The template gets UIEquipPro so each clone already carries it.
        baseitemicon.AddComponent<UIEquipPro>();
        for (int itemIndex = 0; itemIndex < itemList.Count; itemIndex++)
        {
            int itemId = (int)itemList[itemIndex].x;
            int number = (int)itemList[itemIndex].y;
            GameObject tempObj = GameObject.Instantiate(baseitemicon) as GameObject;
            tempObj.SetActive(true);
            tempObj.transform.parent = m_UIInfo.m_RewardPos.transform;
            // Centers the row: with 3 items, x is -100, 0 and 100.
            tempObj.transform.localPosition = new Vector3(itemIndex * 100 - (itemList.Count - 1) * 50, 0, 0);
            tempObj.transform.localScale = Vector3.one;
            UIEquipPro tempEquipPro = tempObj.GetComponent<UIEquipPro>();

            tempEquipPro.SetItemPro(itemId);
            tempEquipPro.ShowNum(number);
            // Pressing shows the item tip and releasing closes it.
            UIEventListener.Get(tempObj).onPress = delegate(GameObject o, bool press)
            {
                if (press)
                {
                    ShowTip.Instance.Start(itemId, DescTipType.Item, tempObj.transform, false);
                    return;
                }
                ShowTip.Instance.Close();
                return;
            };
            _itemList.Add(tempObj);
        }
        GameObject.Destroy(baseitemicon);
    }
}
