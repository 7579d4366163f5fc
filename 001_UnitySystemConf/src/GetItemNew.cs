/*
 * Popup panel that shows the reward item for a treasure. Active stores the treasure ID from its
 * argument, hides the frame and starts a 0.2-second countdown. Update reveals the frame and item
 * icon once the countdown expires. InitView builds the icon under the reward slot. RefreshView
 * fills the icon from the treasure's table entries. Confirming closes the panel and, when the
 * current treasure's upgrade check returns 0, refreshes the treasure panel.
 */
using System.Collections.Generic;
using ResMgr;
using UnityEngine;

class GetItemNew : UIBasePanel
{
    private int m_treasureID;
    private GameObject m_treasureItemIcon;
    private UI_GetItemNewUI m_uiGetItemNew;

    private float m_delayTm;
    private float m_curDelayTm;
    private float m_delay = 0.2f;

    public GetItemNew(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        // The argument must be a boxed int treasure ID, or the cast throws.
        m_treasureID = (int)arg;
        base.Active(arg);
        frameObj.SetActive(false);

        m_delayTm = m_delay;
    }

    protected override void InitView()
    {
        base.InitView();
        m_uiGetItemNew = FrameObj.GetComponent<UI_GetItemNewUI>();
        m_treasureItemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_uiGetItemNew.m_RewardPos);
        m_treasureItemIcon.AddComponent<UIEquipPro>();
        UIEventListener.Get(m_uiGetItemNew.m_Button_Confirm).onClick = OnButtonConfirmClicked;
    }

    //处理奖励宝物时，用户操作引发的逻辑,处理宝物信息，以及界面切换
    public void OnButtonConfirmClicked(GameObject go)
    {
        DeActive();
        int curTreasureToOperate = TreasureData.GetInstance().GetCurActivateTreasure();
        int status = TreasureData.GetInstance().IsItemEnoughForUpgrade(curTreasureToOperate);
        // Only status 0 triggers the refresh; other values just close the popup.
        if (status == 0)
        {
            Treasure uiTReasure = Mgr.UI.GetPanel<Treasure>(FrameID.FRAME_TREASURE);
            uiTReasure.RefreshToProperTreasureState();
        }
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    public override void Update()
    {
        base.Update();

        // Counts down by frame time. The frame is shown on the frame where the timer first reaches
        // zero or below, and stays shown afterwards because the timer stops being positive.
        if (m_delayTm > 0)
        {
            m_delayTm -= Time.deltaTime;
            if (m_delayTm <= 0)
            {
                frameObj.SetActive(true);

                // The double negation uses Unity's object-to-bool conversion, so a destroyed icon
                // is skipped.
                if (!!m_treasureItemIcon)
                {
                    m_treasureItemIcon.SetActive(true);
                }
            }
        }
    }

    //刷新界面
    public override void RefreshView()
    {
        // An empty table entry closes the panel without showing anything.
        Dictionary<int, CData_Treasure_Element> tempElementDic = CData_Treasure.GetInstance().GetValue_ByTreasureID(m_treasureID);
        if (tempElementDic.Count == 0)
        {
            DeActive();
            return;
        }
        // Reads the element stored under the key equal to the entry count, e.g. three elements use
        // key 3.
        int reward1_ItemID = tempElementDic[tempElementDic.Count].m_RewardID;
        int ItemNum1 = tempElementDic[tempElementDic.Count].m_Num;
        UIEquipPro equipProIcon = m_treasureItemIcon.GetComponent<UIEquipPro>();

        if (!!equipProIcon)
        {
            equipProIcon.SetItemPro(reward1_ItemID);
            equipProIcon.ShowNum(ItemNum1);
        }
        base.RefreshView();
    }
}
