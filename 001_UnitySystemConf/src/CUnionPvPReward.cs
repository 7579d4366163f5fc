/*
 * Shows the union PvP point-reward panel: one row per reward tier, each with its point threshold,
 * item icons and a claim button, and sends claim requests to the server. Active snapshots the
 * union claim flags and InitView turns the prefab's row into a hidden template. RefreshView then
 * clones one row per configured reward. A click sends the row's reward ID, and the server reply
 * sets the matching flag bit and updates that row. Row position, flag bit and reward ID are tied
 * together, so reward ID n must be the n-th row enumerated, stored at bit n + 4.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class CUnionPvpReward : UIBasePanel
{
    /// <summary>
    /// References for one reward row. InitView fills them on the template, and each clone made from
    /// the template carries them. Objects under the template are remapped by Unity to the clone's
    /// own copies.
    /// </summary>
    public class CUnionPvpRewardInfo : MonoBehaviour
    {
        public UISprite m_Sprite_InfoBg;

        public GameObject m_GameObject_ItemInfo;

        public GameObject m_RewardItemPos;

        public GameObject m_GetItemGroup;

        public UISprite m_Sprite_Complete;

        public GameObject m_ButtonGet;

        public UISprite m_Background_ButtonGet;

        public UILabel m_Label_ButtonGet;

        public GameObject m_InfoName;

        public UILabel m_Label_InfoName;

        public List<GameObject> m_itemIcon = new List<GameObject>();
    }

    public UI_UnionPvPRewardUI m_UIInfo;

    /// <summary>
    /// Base points plus extra points, read from the shared PvP info each time the panel opens.
    /// </summary>
    public uint m_curScore;

    /// <summary>
    /// Local copy of the union bit flag. Bits from 5 upward mark claimed rewards, one per row in
    /// enumeration order.
    /// </summary>
    public uint m_flagBit;

    /// <summary>
    /// Live rows keyed by reward ID, which is also the value sent in a claim request.
    /// </summary>
    private Dictionary<int, CUnionPvpRewardInfo> m_rewardObj = new Dictionary<int, CUnionPvpRewardInfo>();

    public CUnionPvpReward(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        m_curScore = UnitySystemConf.SystemData.m_UnionPVPInfo.m_uiBasePoint + (uint)UnitySystemConf.SystemData.m_UnionPVPInfo.m_iExtraPoint;
        m_flagBit = UnitySystemConf.SystemData.m_UnionInfo.m_uiBitFlag;
        base.Active(arg);
    }

    /// <summary>
    /// Destroys every cloned row so the next RefreshView rebuilds them from the template.
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
        foreach (KeyValuePair<int, CUnionPvpRewardInfo> item in m_rewardObj)
        {
            UnityEngine.Object.Destroy(item.Value.gameObject);
        }
        m_rewardObj.Clear();
    }

    /// <summary>
    /// The resource bar is closed in RefreshView, so it is reopened here. The union PvP panel's red
    /// dot is refreshed only while that panel is active, so it reflects any claims made here.
    /// </summary>
    private void OnBtnClickClose(GameObject go)
    {
        DeActive();
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);
        if (Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).actived)
        {
            Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).RefUnionRewardRed();
        }
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_UnionPvPRewardUI>();
        UIEventListener.Get(m_UIInfo.m_Button_Close).onClick = OnBtnClickClose;
        // The component goes on the prefab's own row, which from then on serves only as the clone
        // source and is hidden below.
        CUnionPvpRewardInfo rewardInfoTemplate = m_UIInfo.m_RewardInfo.AddComponent<CUnionPvpRewardInfo>();
        rewardInfoTemplate.m_Background_ButtonGet = m_UIInfo.m_Background_ButtonGet;
        rewardInfoTemplate.m_ButtonGet = m_UIInfo.m_ButtonGet;
        rewardInfoTemplate.m_GameObject_ItemInfo = m_UIInfo.m_GameObject_ItemInfo;
        rewardInfoTemplate.m_GetItemGroup = m_UIInfo.m_GetItemGroup;
        rewardInfoTemplate.m_InfoName = m_UIInfo.m_InfoName;
        rewardInfoTemplate.m_Label_ButtonGet = m_UIInfo.m_Label_ButtonGet;
        rewardInfoTemplate.m_Label_InfoName = m_UIInfo.m_Label_InfoName;
        rewardInfoTemplate.m_RewardItemPos = m_UIInfo.m_RewardItemPos;
        rewardInfoTemplate.m_Sprite_Complete = m_UIInfo.m_Sprite_Complete;
        rewardInfoTemplate.m_Sprite_InfoBg = m_UIInfo.m_Sprite_InfoBg;
        if (rewardInfoTemplate.gameObject.activeSelf)
        {
            rewardInfoTemplate.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Rebuilds every row from the reward table. A leftover row with the same ID is destroyed
    /// first, so calling RefreshView again does not duplicate rows.
    /// </summary>
    private void InitRewardInfo()
    {
        Dictionary<int, CData_UnionBattlePointReward_Element> rewards = CData_UnionBattlePointReward.GetInstance().GetAll();
        int rewardIndex = 0;
        uint uiTotalPoint = UnitySystemConf.SystemData.m_UnionPVPInfo.m_uiTotalPoint;
        // Row order follows the dictionary's enumeration order, and the row index rewardIndex also selects
        // the claim bit, so that order must match the server's bit layout.
        foreach (KeyValuePair<int, CData_UnionBattlePointReward_Element> item in rewards)
        {
            int rewardID = item.Value.m_RewardID;
            if (m_rewardObj.ContainsKey(rewardID))
            {
                UnityEngine.Object.Destroy(m_rewardObj[rewardID].gameObject);
                m_rewardObj.Remove(rewardID);
            }
            // Clones share the template's parent so they lay out in the same container.
            GameObject rewardInfoObj = UnityEngine.Object.Instantiate(m_UIInfo.m_RewardInfo) as GameObject;
            rewardInfoObj.transform.parent = m_UIInfo.m_RewardInfo.transform.parent;
            // Two columns, 85 units per row. Index 0 goes to (-235, 0), index 1 to (235, 0) and
            // index 3 to (235, -85).
            rewardInfoObj.transform.localPosition = new Vector3(470 * (rewardIndex % 2) - 235, -85 * (rewardIndex / 2), 0f);
            rewardInfoObj.transform.localScale = Vector3.one;
            rewardInfoObj.SetActive(true);
            CUnionPvpRewardInfo rewardInfo = rewardInfoObj.GetComponent<CUnionPvpRewardInfo>();
            rewardInfo.m_Label_InfoName.text = item.Value.m_NeedUnionBattlePoint.ToString();
            // A set bit means claimed: the button is hidden and the complete sprite shown. Index 0
            // reads bit 5.
            bool bitFlag_UInt = CTools.Instance().GetBitFlag_UInt32(m_flagBit, rewardIndex + 5);
            if (rewardInfo.m_ButtonGet.activeSelf == bitFlag_UInt)
            {
                rewardInfo.m_ButtonGet.SetActive(!bitFlag_UInt);
            }
            if (rewardInfo.m_Sprite_Complete.gameObject.activeSelf != bitFlag_UInt)
            {
                rewardInfo.m_Sprite_Complete.gameObject.SetActive(bitFlag_UInt);
            }
            // Only unclaimed rows get a click handler.
            if (!bitFlag_UInt)
            {
                UIEventListener.Get(rewardInfo.m_ButtonGet).onClick = OnBtnClick_GetReward;
            }
            // An unclaimed button stays visible but is disabled until the union's total points
            // reach this tier's requirement.
            rewardInfo.m_ButtonGet.GetComponent<UIButton>().isEnabled = ((long)uiTotalPoint >= item.Value.m_NeedUnionBattlePoint);
            // Flattened as id, count pairs. Each of the four reward slots is included only when
            // its item ID is nonzero.
            List<int> rewardItems = new List<int>();
            if (item.Value.m_RewardItem1[0] != 0)
            {
                rewardItems.Add(item.Value.m_RewardItem1[0]);
                rewardItems.Add(item.Value.m_RewardItem1[1]);
            }
            if (item.Value.m_RewardItem2[0] != 0)
            {
                rewardItems.Add(item.Value.m_RewardItem2[0]);
                rewardItems.Add(item.Value.m_RewardItem2[1]);
            }
            if (item.Value.m_RewardItem3[0] != 0)
            {
                rewardItems.Add(item.Value.m_RewardItem3[0]);
                rewardItems.Add(item.Value.m_RewardItem3[1]);
            }
            if (item.Value.m_RewardItem4[0] != 0)
            {
                rewardItems.Add(item.Value.m_RewardItem4[0]);
                rewardItems.Add(item.Value.m_RewardItem4[1]);
            }
            for (int itemPairIndex = 0; itemPairIndex < rewardItems.Count; itemPairIndex += 2)
            {
                GameObject itemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
                if (!itemIcon.activeSelf)
                {
                    itemIcon.SetActive(true);
                }
                itemIcon.transform.parent = rewardInfo.m_RewardItemPos.transform;
                itemIcon.transform.localScale = Vector3.one;
                // itemPairIndex steps by 2, so icons sit 100 units apart: 0, 100, 200, 300.
                itemIcon.transform.localPosition = new Vector3(50 * itemPairIndex, 0f, 0f);
                UIEquipPro equipPro = itemIcon.AddComponent<UIEquipPro>();
                equipPro.SetItemPro(rewardItems[itemPairIndex]);
                equipPro.ShowNum(rewardItems[itemPairIndex + 1], true);
                UIEventListener.Get(itemIcon).onPress = OnBtnPress_ShowItem;
            }
            m_rewardObj.Add(rewardID, rewardInfo);
            rewardIndex++;
        }
    }

    private void OnBtnPress_ShowItem(GameObject go, bool bePress)
    {
        if (bePress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    /// <summary>
    /// Finds the row whose button was clicked and sends its reward ID as one byte. If no row
    /// matches, key stays 0.
    /// </summary>
    private void OnBtnClick_GetReward(GameObject go)
    {
        int key = 0;
        foreach (KeyValuePair<int, CUnionPvpRewardInfo> item in m_rewardObj)
        {
            if (go == item.Value.m_ButtonGet)
            {
                key = item.Key;
                break;
            }
        }
        CSMsgReqGetGBPointReward request = new CSMsgReqGetGBPointReward();
        request.m_ucIndex = (byte)key;
        object[] gameObjList = new object[1]
        {
            request
        };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GROUP_BATTLE_POINT_REWARD, gameObjList);
    }

    /// <summary>
    /// Sets bit (index - 1 + 5) in both the local copy and the shared union flag, so the claim
    /// survives reopening. For example, reward ID 3 sets bit 7, which is the bit InitRewardInfo
    /// read for row index 2.
    /// </summary>
    public void ReceiveUnionPvpRewardGet(Packet stPacket)
    {
        CSMsgResGetGBPointReward response = (CSMsgResGetGBPointReward)PackUtil.Unpack(typeof(CSMsgResGetGBPointReward), stPacket);
        m_flagBit = (UnitySystemConf.SystemData.m_UnionInfo.m_uiBitFlag = CTools.Instance().SetBitFlag_UInt32(m_flagBit, response.m_ucIndex - 1 + 5));
        RefreshRewardGetInfo(response.m_ucIndex);
    }

    /// <summary>
    /// Only the row whose key equals rewardId is updated, but the loop counts every row so the flag
    /// bit comes from that row's enumeration position.
    /// </summary>
    private void RefreshRewardGetInfo(int rewardId)
    {
        int rewardIndex = 0;
        foreach (KeyValuePair<int, CUnionPvpRewardInfo> item in m_rewardObj)
        {
            if (rewardId == item.Key)
            {
                bool bitFlag_UInt = CTools.Instance().GetBitFlag_UInt32(m_flagBit, rewardIndex + 5);
                CUnionPvpRewardInfo rewardInfo = item.Value.GetComponent<CUnionPvpRewardInfo>();
                if (rewardInfo.m_ButtonGet.activeSelf == bitFlag_UInt)
                {
                    rewardInfo.m_ButtonGet.SetActive(!bitFlag_UInt);
                }
                if (rewardInfo.m_Sprite_Complete.gameObject.activeSelf != bitFlag_UInt)
                {
                    rewardInfo.m_Sprite_Complete.gameObject.SetActive(bitFlag_UInt);
                }
            }
            rewardIndex++;
        }
    }

    public override void RefreshView()
    {
        base.RefreshView();
        InitRewardInfo();
        // Shows the total points, the same value the claim buttons are checked against.
        m_UIInfo.m_Label_MyScoreNum.text = UnitySystemConf.SystemData.m_UnionPVPInfo.m_uiTotalPoint.ToString();
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
        // The score group is visible only while the union PvP activity is running.
        m_UIInfo.m_GameObject_MyScore.SetActive(Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).IsInActTime());
    }
}
