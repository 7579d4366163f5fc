/*
 * Builds and runs the star-reward panel for the current world map. On activation it reads the
 * claimed-award bit flags and the star count for the map's pass type, then creates one pooled row
 * per matching reward table entry. Each row shows the stars it needs, a claim state (claimable,
 * short of stars, or claimed) and up to two reward icons filled by RefreshIcon and RefreshIcon2,
 * and RefreshList lays unclaimed rows before claimed ones. Clicking an enabled claim button sends
 * a request to the server, and RewardComplete then marks that row claimed, plays the cue and
 * refreshes the map and pass frames. The field m_StarRewardItemInfo is shared state pointing at
 * the row being filled, and both icon helpers write into it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


internal class OpenStarReward: UIBasePanel
{
    public GameObject mUI_StarReward = null;
    public UI_StarRewardUI m_StarRewardInfo;
    public UI_StarRewardInfoUI m_StarRewardItemInfo;
    /// <summary>
    /// Bit flags of claimed awards for the map, consumed one bit per row with the lowest bit first.
    /// Example: 5 (binary 101) means the first and third rows are claimed and the second is not.
    /// </summary>
    private uint m_GeneralFlag = 0;
    public int m_StarNum = 0;
    //store the id of the real showed reward
    public Dictionary<GameObject, int> RewardButtenDic = new Dictionary<GameObject, int>();
    /// <summary>
    /// Reward ID to row object; Show destroys these before rebuilding, and GetGuideComponent and
    /// RewardComplete look rows up here by ID.
    /// </summary>
    public Dictionary<int, GameObject> StarItemdic = new Dictionary<int, GameObject>();
    public Dictionary<int, int> m_RewardDic = new Dictionary<int, int>();

    private string m_wardGetEffName = "common_ui_starrewardget";

    /// <summary>
    /// ID of the reward most recently clicked, set by ClickReward.
    /// </summary>
    public int id = 0;

    GameObject effObj;
    /// <summary>
    /// Counts rows passed before the first claimable one, with bGetFirst latching once that row is
    /// found. Example: rows short, short, claimable leave this at 2.
    /// </summary>
    int iFirstStar = 0;
    bool bGetFirst = false;
    /// <summary>
    /// Pass type read from the map frame in Show; used for flags and star counts there and again in
    /// ClickReward.
    /// </summary>
    int m_curPassType = 0;

    /// <summary>
    /// Rows grouped by state for RefreshList: unclaimed rows (claimable or short of stars) here,
    /// claimed rows in m_NoRewards.
    /// </summary>
    List<Transform> m_Rewards = new List<Transform>();
    List<Transform> m_NoRewards = new List<Transform>();

    public OpenStarReward( FrameID id, Enum_PrefabName resName
                                , eUIPrioType impower = eUIPrioType.Prio_Default )
        : base( id, resName, impower )
    {
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        // Creat must run before Show, which reads the m_StarRewardInfo that Creat assigns; the
        // completion cue is hidden on every opening.
        Creat();
        base.ActiveComplete();
        Show();

        showGetRewardCue(false);
    }

    public void Creat()
    {
        // The component lookups and close handler run only while the base panel's BeCreate flag is
        // false.
        if (!BeCreate)
        {
            mUI_StarReward = FrameObj;
            m_StarRewardInfo = mUI_StarReward.GetComponent<UI_StarRewardUI>();
            UIEventListener.Get(m_StarRewardInfo.m_Close_StarReward).onClick = CloseSrarReward;
        }
    }

    public override Component GetGuideComponent(string id, string name)
    {
        // Falls back to the base lookup until Show has built rows; otherwise id must parse as an
        // integer reward ID present in StarItemdic, or int.Parse or the indexer throws.
        if (StarItemdic == null || StarItemdic.Count == 0)
        {
            return base.GetGuideComponent(id, name);
        }
        UI_StarRewardInfoUI com = StarItemdic[int.Parse(id)].GetComponent<UI_StarRewardInfoUI>();
        return com;
    }


    //show the player's starnumber and the famous number and name	 
    public void Show()
    {
        // reset
        UIScrollView scrollView = m_StarRewardInfo.m_GameObject_RewardListPanel.GetComponent<UIScrollView>();
        // Reset the first-claimable search before the rows are rebuilt.
        bGetFirst = false;
        iFirstStar = 0;
        m_curPassType = (int)Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME).m_curPassType;
        m_GeneralFlag = Mgr.Prop.WorldMap.GetStarAward(Mgr.Prop.WorldMap.MapID, m_curPassType);
        m_StarNum = Mgr.Prop.WorldMap.GetMapStarCount(Mgr.Prop.WorldMap.MapID, m_curPassType);

        // ui
        m_StarRewardInfo.m_Label_nowstarnums.text = m_StarNum.ToString();
        CData_WorldCamera_Element tempData = CData_WorldCamera.GetInstance().GetValue_ByID(Mgr.Prop.WorldMap.MapID);
        m_StarRewardInfo.m_Label_CustomsName.text = tempData.m_WorldName;
        string difficultyName = "starrewardlevel1";
        // The difficulty label and the table filter follow WorldMap.PassType, with any value other
        // than General counting as Elite, while flags and star counts use the map frame's pass
        // type.
        PassTypeEnmu curPassType = PassTypeEnmu.General;
        if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.General)
        {
            curPassType = PassTypeEnmu.General;
        }
        else
        {
            curPassType = PassTypeEnmu.Elite;
            difficultyName = "starrewardlevel2";
        }
        m_StarRewardInfo.m_Label_CustomsLevel.text = DataHelper.GetValue_ByIndex_AttributeName(difficultyName).m_Name;

        // Destroy the previous opening's rows first, since adding the same reward ID again to the
        // dictionaries would throw.
        foreach (var item in StarItemdic)
        {
            UnityEngine.Object.Destroy(item.Value);
        }
        StarItemdic.Clear();
        RewardButtenDic.Clear();
        scrollView.UpdateScrollbars(); //Needed to 're-anchor' the scroll portion
        scrollView.OnScrollBar();

        m_Rewards.Clear();
        m_NoRewards.Clear();

        Dictionary<int, CData_EctypeStarReward_Element> list = CData_EctypeStarReward.GetInstance().GetAll();
        foreach (CData_EctypeStarReward_Element Element in list.Values)
        {
            // Only entries of this map and difficulty get a row, and each such row consumes one
            // bit of m_GeneralFlag in table enumeration order.
            if (Element.m_MapID != Mgr.Prop.WorldMap.MapID || Element.m_MapDifficulty != (int)curPassType)
            {
                continue;
            }
            // Rows come from the prefab pool; the scale is reset after reparenting under the list
            // panel, and the object is named after the reward ID.
            GameObject item = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_StarRewardInfo, null);
            Dictionary<int, int> RewardList = new Dictionary<int, int>();
            item.transform.parent = m_StarRewardInfo.m_GameObject_RewardListPanel.transform;
            // Points the shared field at this row; RefreshIcon and RefreshIcon2 below write into
            // whatever it references.
            m_StarRewardItemInfo = item.GetComponent<UI_StarRewardInfoUI>();
            item.transform.localScale = new Vector3(1, 1, 1);
            item.name = Element.m_ID.ToString();
            item.SetActive(true);
            RewardButtenDic.Add(m_StarRewardItemInfo.m_Button_GetItem, Element.m_ID);
            StarItemdic.Add(Element.m_ID, item);
            UIEventListener.Get(m_StarRewardItemInfo.m_Button_GetItem).onClick = ClickReward;

            m_StarRewardItemInfo.m_Label_NeedStarNumber.text = Element.m_StarNum.ToString();
            m_StarRewardItemInfo.m_Label_GetItem.gameObject.SetActive(false);
            m_StarRewardItemInfo.m_Label_GotItem.gameObject.SetActive(false);
            m_StarRewardItemInfo.m_boxeffectbg.gameObject.SetActive(false);
            bool getRewardButtonUsable = false;
            // With the current bit clear the row is unclaimed, and it becomes claimable only once
            // the map's stars reach the entry's need, e.g. 12 stars against a need of 9.
            if (m_GeneralFlag % 2 == 0)  //0-没领取
            {
                //0-星数不足
                int mapStarNum = Mgr.Prop.WorldMap.GetMapStarCount(Mgr.Prop.WorldMap.MapID, m_curPassType);
                if (mapStarNum >= Element.m_StarNum)  //已获得，可领取
                {
                    m_StarRewardItemInfo.m_Sprite_GetItem.spriteName = "bigmap_yy_tips10002";
                    m_StarRewardItemInfo.m_Label_GetItem.gameObject.SetActive(true);
                    m_StarRewardItemInfo.m_boxeffectbg.gameObject.SetActive(true);
                    getRewardButtonUsable = true;
                    if (!bGetFirst)
                    {
                        bGetFirst = true;
                    }
                }
                else
                {
                    m_StarRewardItemInfo.m_Sprite_GetItem.spriteName = "bigmap_yy_tips10001";
                }
                m_Rewards.Add(m_StarRewardItemInfo.transform);
            }
            else   //1-领取
            {
                m_StarRewardItemInfo.m_Sprite_GetItem.spriteName = "battleintroduse_yy_10028";
                m_StarRewardItemInfo.m_GetRewardDone.gameObject.SetActive(true);
                m_StarRewardItemInfo.m_Label_GotItem.gameObject.SetActive(true);
                m_StarRewardItemInfo.m_boxeffectbg.gameObject.SetActive(false);
                m_NoRewards.Add(m_StarRewardItemInfo.transform);
            }
            // Only a claimable row keeps its button collider on, so clicks on rows short of stars
            // or already claimed do nothing.
            m_StarRewardItemInfo.m_Button_GetItem.collider.enabled = getRewardButtonUsable;
            // Shift the flags right so the next row reads the next bit.
            m_GeneralFlag /= 2;
            if (!bGetFirst)
            {
                iFirstStar++;
            }

            //reward item ,store info in the dict
            if (Element.m_DiamondReward != 0)
            {
                RewardList.Add(50, Element.m_DiamondReward);
            }
            if (Element.m_CoinReward != 0)
            {
                RewardList.Add(51, Element.m_CoinReward);
            }
            if (Element.m_ItemReward1[0] != 0)
            {
                RewardList.Add(Element.m_ItemReward1[0], Element.m_ItemReward1[1]);
            }
            if (Element.m_ItemReward2[0] != 0)
            {
                RewardList.Add(Element.m_ItemReward2[0], Element.m_ItemReward2[1]);
            }
            // Slot one shows the first reward and slot two the second; with one reward the second
            // slot is hidden, and with more than two only the first two enumerated pairs are
            // shown.
            switch (RewardList.Count)
            {
                case 0:
                    break;

                case 1:
                    m_StarRewardItemInfo.m_Reward_2.SetActive(false);
                    foreach (int key in RewardList.Keys)
                    {
                        m_StarRewardItemInfo.m_GameObject_RewardItem1.SetActive(false);
                        RefreshIcon(key);
                        m_StarRewardItemInfo.m_RewardNum_1.text = RewardList[key].ToString();
                    }
                    break;

                case 2:
                    int[] key2 = new int[2];
                    RewardList.Keys.CopyTo(key2, 0);
                    m_StarRewardItemInfo.m_GameObject_RewardItem1.SetActive(false);
                    RefreshIcon(key2[0]);
                    m_StarRewardItemInfo.m_RewardNum_1.text = RewardList[key2[0]].ToString();
                    m_StarRewardItemInfo.m_GameObject_RewardItem2.SetActive(false);
                    RefreshIcon2(key2[1]);
                    m_StarRewardItemInfo.m_RewardNum_2.text = RewardList[key2[1]].ToString();
                    break;
                //多于两种奖励
                default:
                    m_StarRewardItemInfo.m_GameObject_RewardItem1.SetActive(false);
                    m_StarRewardItemInfo.m_GameObject_RewardItem2.SetActive(false);
                    int index = 0;

                    foreach (KeyValuePair<int, int> pair in RewardList)
                    {
                        if (index == 0)
                        {
                            RefreshIcon(pair.Key);
                            m_StarRewardItemInfo.m_RewardNum_1.text = pair.Value.ToString();
                        }
                        else if (1 == index)
                        {
                            RefreshIcon2(pair.Key);
                            m_StarRewardItemInfo.m_RewardNum_2.text = pair.Value.ToString();
                        }
                        index++;
                    }
                    break;
            }
        }
        RefreshList();
    }

    void RefreshList()
    {
        int index = 0;
        foreach (Transform t in m_Rewards)
        {
            t.localPosition = new Vector3(-315 + index * 240, 30, 0);
            index++;
        }

        foreach (Transform t in m_NoRewards)
        {
            t.localPosition = new Vector3(-315 + index * 240, 30, 0);
            index++;
        }

        // Springs the list panel back to its origin at strength 100 so the view starts at the
        // first row.
        SpringPanel.Begin(m_StarRewardInfo.m_GameObject_RewardListPanel, Vector3.zero, 100);
    }

    public void CloseSrarReward(GameObject go)
    {
        // Acts only once Creat has assigned the panel object.
        if (mUI_StarReward)
        {
            RewardButtenDic.Clear();
            m_RewardDic.Clear();
            DeActive();
        }
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    public void ClickReward(GameObject go)
    {
        // The indexer throws if the clicked object is not a registered claim button.
        id = RewardButtenDic[go];
        CData_EctypeStarReward_Element Element = CData_EctypeStarReward.GetInstance().GetValue_ByID(id);
        int mapStarNum = Mgr.Prop.WorldMap.GetMapStarCount(Mgr.Prop.WorldMap.MapID, m_curPassType);
        // The star count is checked again before sending; the row itself changes only when
        // RewardComplete runs.
        if (mapStarNum >= Element.m_StarNum)  //已获得，可领取
        {
            C2SMsgReceiveStarAward_Req pak = new C2SMsgReceiveStarAward_Req();
            // The table ID is sent as the award index.
            pak.m_ucIndex = (uint)id;

            AppInvoker.CallServer((int)MessageKind.ID_C2S_RECEIVESTARAWARD, new object[] { pak });
        }
    }

    //更新状态，变成不可领取
    public void RewardComplete(int id)
    {
        // id must be a row built by the last Show, or the indexer throws; the row is set claimed
        // in place and stays in its position until the next Show regroups it.
        CData_EctypeStarReward_Element Element = CData_EctypeStarReward.GetInstance().GetValue_ByID(id);
        m_StarRewardItemInfo = StarItemdic[id].GetComponent<UI_StarRewardInfoUI>();
        m_StarRewardItemInfo.m_Button_GetItem.collider.enabled = false;
        m_StarRewardItemInfo.m_Sprite_GetItem.spriteName = "battleintroduse_yy_10028";
        m_StarRewardItemInfo.m_GetRewardDone.gameObject.SetActive(true);
        m_StarRewardItemInfo.m_Label_GetItem.gameObject.SetActive(false);
        m_StarRewardItemInfo.m_Label_GotItem.gameObject.SetActive(true);
        m_StarRewardItemInfo.m_boxeffectbg.gameObject.SetActive(false);

        showGetRewardCue(true);

        // Records the award locally using the entry's own index, then lets the map frame and, if
        // it is open, the pass frame redraw their reward state.
        Mgr.Prop.WorldMap.SetStarAward(Element.m_MapID, Element.m_MapDifficulty, Element.m_Index);
        Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME).RefreshBoxEffect(Element.m_MapID, Element.m_MapDifficulty);
        EctypePassFrame frame = Mgr.UI.GetPanel<EctypePassFrame>(FrameID.ECTYPEPASS_FRAME);
        if (frame.Actived)
        {
            frame.RefreshStarReward();
        }
    }

    private void showGetRewardCue(bool show)
    {
        // Does nothing before Creat has run or when the prefab has no cue object.
        if (null == m_StarRewardInfo || null == m_StarRewardInfo.m_GameObject_EffTextTaskDone)
            return;

        m_StarRewardInfo.m_GameObject_EffTextTaskDone.SetActive(show);

        if (show)
        {
            GameObject effTextTaskDone = m_StarRewardInfo.m_GameObject_EffTextTaskDone.gameObject;
            // Each tweener under the cue restarts from its beginning so the animation replays on
            // every claim.
            UITweener[] children = effTextTaskDone.GetComponentsInChildren<UITweener>();

            for (int i = 0; i < children.Length; i++)
            {
                children[i].ResetToBeginning();
                children[i].PlayForward();
            }
        }
    }

    /// <summary>
    /// Fills reward slot one of the row in m_StarRewardItemInfo from the item table; RefreshIcon2
    /// does the same for slot two.
    /// </summary>
    private void RefreshIcon(int itemId)
    {
        CData_Item_Element tempRewardItemData = CData_Item.GetInstance().GetValue_ByItemID(itemId);
        // The atlas is replaced only when the item's atlas is registered; otherwise the sprite
        // name is looked up in the atlas the slot already has.
        if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(tempRewardItemData.m_atlas))
        {
            m_StarRewardItemInfo.m_RewardMoney_1.atlas = Mgr.UI.CommAtlas.m_IconAtlas[tempRewardItemData.m_atlas];
        }
        m_StarRewardItemInfo.m_RewardMoney_1.spriteName = tempRewardItemData.m_Icon;
        m_StarRewardItemInfo.m_RewardMoney_1.SetDimensions(m_StarRewardItemInfo.m_RewardMoney_1.width,
                                                            m_StarRewardItemInfo.m_RewardMoney_1.height);
        // The quality frame name is built from the item's quality, e.g. quality 3 gives
        // iconquality_3; type 5 items get no frame and a square icon as wide as the frame sprite.
        string iconQuality = "iconquality_" + tempRewardItemData.m_Quality;
        if (tempRewardItemData.m_Type == 5)
        {
            iconQuality = string.Empty;
            m_StarRewardItemInfo.m_RewardMoney_1.SetDimensions(m_StarRewardItemInfo.m_Sprite_RewardMoney1.width,
                                                            m_StarRewardItemInfo.m_Sprite_RewardMoney1.width);
        }
        m_StarRewardItemInfo.m_Sprite_RewardMoney1.spriteName = iconQuality;
        m_StarRewardItemInfo.m_RewardName_1.text = tempRewardItemData.m_ItemName;


    }
    private void RefreshIcon2(int itemId)
    {
        CData_Item_Element tempRewardItemData = CData_Item.GetInstance().GetValue_ByItemID(itemId);
        if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(tempRewardItemData.m_atlas))
        {
            m_StarRewardItemInfo.m_RewardMoney_2.atlas = Mgr.UI.CommAtlas.m_IconAtlas[tempRewardItemData.m_atlas];
        }
        m_StarRewardItemInfo.m_RewardMoney_2.spriteName = tempRewardItemData.m_Icon;
        m_StarRewardItemInfo.m_RewardMoney_2.SetDimensions(m_StarRewardItemInfo.m_RewardMoney_2.width,
                                                            m_StarRewardItemInfo.m_RewardMoney_2.height);
        string iconQuality = "iconquality_" + tempRewardItemData.m_Quality;
        if (tempRewardItemData.m_Type == 5)
        {
            iconQuality = string.Empty;
            m_StarRewardItemInfo.m_RewardMoney_2.SetDimensions(m_StarRewardItemInfo.m_Sprite_RewardMoney2.width,
                                                            m_StarRewardItemInfo.m_Sprite_RewardMoney2.width);
        }
        m_StarRewardItemInfo.m_Sprite_RewardMoney2.spriteName = iconQuality;
        m_StarRewardItemInfo.m_RewardName_2.text = tempRewardItemData.m_ItemName;
    }

    /// <summary>
    /// Builds one row the same way as the loop body of Show, including consuming one bit of
    /// m_GeneralFlag, but does not add the row to m_Rewards or m_NoRewards, so RefreshList does not
    /// position it.
    /// </summary>
    private GameObject CreateReward(CData_EctypeStarReward_Element Element, int index)
    {
        Dictionary<int, int> RewardList = new Dictionary<int, int>();
        GameObject item = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_StarRewardInfo, null);
        item.transform.parent = m_StarRewardInfo.m_GameObject_RewardListPanel.transform;
        m_StarRewardItemInfo = item.GetComponent<UI_StarRewardInfoUI>();
        item.transform.localScale = new Vector3(1, 1, 1);
        item.name = Element.m_ID.ToString();
        item.SetActive(true);
        RewardButtenDic.Add(m_StarRewardItemInfo.m_Button_GetItem, Element.m_ID);
        StarItemdic.Add(Element.m_ID, item);

        UIEventListener.Get(m_StarRewardItemInfo.m_Button_GetItem).onClick = ClickReward;


        m_StarRewardItemInfo.m_Label_NeedStarNumber.text = Element.m_StarNum.ToString();
        m_StarRewardItemInfo.m_Label_GetItem.gameObject.SetActive(false);
        m_StarRewardItemInfo.m_Label_GotItem.gameObject.SetActive(false);
        m_StarRewardItemInfo.m_boxeffectbg.gameObject.SetActive(false);
        bool getRewardButtonUsable = false;
        if (m_GeneralFlag % 2 == 0)  //0-没领取
        {
            //0-星数不足
            int mapStarNum = Mgr.Prop.WorldMap.GetMapStarCount(Mgr.Prop.WorldMap.MapID, m_curPassType);
            if (mapStarNum >= Element.m_StarNum)  //已获得，可领取
            {
                m_StarRewardItemInfo.m_Sprite_GetItem.spriteName = "bigmap_yy_tips10002";
                m_StarRewardItemInfo.m_Label_GetItem.gameObject.SetActive(true);
                m_StarRewardItemInfo.m_boxeffectbg.gameObject.SetActive(true);
                getRewardButtonUsable = true;
                if (!bGetFirst)
                {
                    bGetFirst = true;
                }
            }
            else
            {
                m_StarRewardItemInfo.m_Sprite_GetItem.spriteName = "bigmap_yy_tips10001";
            }
        }
        else   //1-领取
        {
            m_StarRewardItemInfo.m_Sprite_GetItem.spriteName = "battleintroduse_yy_10028";
            m_StarRewardItemInfo.m_GetRewardDone.gameObject.SetActive(true);
            m_StarRewardItemInfo.m_Label_GotItem.gameObject.SetActive(true);
            m_StarRewardItemInfo.m_boxeffectbg.gameObject.SetActive(false);
        }
        m_StarRewardItemInfo.m_Button_GetItem.collider.enabled = getRewardButtonUsable;

        m_GeneralFlag /= 2;
        if (!bGetFirst)
        {
            iFirstStar++;
        }

        //reward item ,store info in the dict
        if (Element.m_DiamondReward != 0)
        {
            RewardList.Add(50, Element.m_DiamondReward);
        }
        if (Element.m_CoinReward != 0)
        {
            RewardList.Add(51, Element.m_CoinReward);
        }
        if (Element.m_ItemReward1[0] != 0)
        {
            RewardList.Add(Element.m_ItemReward1[0], Element.m_ItemReward1[1]);
        }
        if (Element.m_ItemReward2[0] != 0)
        {
            RewardList.Add(Element.m_ItemReward2[0], Element.m_ItemReward2[1]);
        }
        // With three or more rewards no case matches, so neither slot is filled.
        switch (RewardList.Count)
        {
            case 0:
                break;

            case 1:
                m_StarRewardItemInfo.m_Reward_2.SetActive(false);
                foreach (int key in RewardList.Keys)
                {
                    m_StarRewardItemInfo.m_GameObject_RewardItem1.SetActive(false);
                    RefreshIcon(key);
                    m_StarRewardItemInfo.m_RewardNum_1.text = RewardList[key].ToString();
                }
                break;

            case 2:
                int[] key2 = new int[2];
                RewardList.Keys.CopyTo(key2, 0);
                m_StarRewardItemInfo.m_GameObject_RewardItem1.SetActive(false);
                RefreshIcon(key2[0]);
                m_StarRewardItemInfo.m_RewardNum_1.text = RewardList[key2[0]].ToString();
                m_StarRewardItemInfo.m_GameObject_RewardItem2.SetActive(false);
                RefreshIcon2(key2[1]);
                m_StarRewardItemInfo.m_RewardNum_2.text = RewardList[key2[1]].ToString();
                break;
        }


        return item;

    }


}
