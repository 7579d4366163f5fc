/*
 * Shows the result screen after a union PvP final win: both player names, then the reward items
 * for the area just won. InitView caches the UI component and binds the OK button, which Active
 * hides. RefreshView fills the names and starts PlayRandomReward on Mgr.Instance; after one second
 * that builds pooled reward icons and shows OK. OK passes control to BattleWinFrame.GoNext, and
 * DeActive destroys the icons this panel created.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnitySystemConf;

class CUnionPvpFinalWin : UIBasePanel
{
    public UI_UnionPvPFinalWinUI m_UIInfo;
    /// <summary>
    /// Icons created by RefrehItem, kept so DeActive can destroy them.
    /// </summary>
    public List<GameObject> mItemUIInfos = new List<GameObject>();

    public CUnionPvpFinalWin(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        base.Active(arg);      
		m_UIInfo.m_ButtoneOK.SetActive(false);
    }

    /// <summary>
    /// The one-second wait runs before the icons are built and OK is shown, so OK cannot be pressed
    /// until the rewards are visible.
    /// </summary>
    public IEnumerator PlayRandomReward()
    {
        yield return new WaitForSeconds(1.0f);
        RefrehItem();
        m_UIInfo.m_ButtoneOK.SetActive(true);
    }

    public override void DeActive()
    {
        base.DeActive();
        for (int i = 0; i < mItemUIInfos.Count; i++)
        {
            UnityEngine.Object.Destroy(mItemUIInfos[i]);
        }
        mItemUIInfos.Clear();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_UnionPvPFinalWinUI>();

        UIEventListener.Get(m_UIInfo.m_ButtoneOK).onClick = OnBtnClosed;
    }

    //确定
    private void OnBtnClosed(GameObject go)
    {
        // This panel does not close itself; the next step is left to the battle win frame.
        BattleWinFrame uiWinFram = Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME);
        uiWinFram.GoNext();
    }

    public override void RefreshView()
    {
        base.RefreshView();
       
        RefrehsShow();
    }
    
    /// <summary>
    /// Reads the config row for the current area type and gathers its rewards by item ID; the first
    /// count for an ID wins, so if item IDs 1 and 2 are equal, only m_ItemNums1 is used. The
    /// diamond and coin amounts go under keys 50 and 51 only if no listed item already uses that
    /// ID.
    /// </summary>
    private void RefrehItem()
    {
        int winnerAreaType = (int)CUnionPvpFinalState.Instance().m_curAreaType;
        CData_UnionFinalMatchMain_Element winAreaType = CData_UnionFinalMatchMain.GetInstance().GetValue_ByAreaType(winnerAreaType);

        m_UIInfo.m_Label_PointScoreNum.text = winAreaType.m_PointValue.ToString();

        Dictionary<int, int> winAreaTypeDatas = new Dictionary<int, int>();
        winAreaTypeDatas.Add(winAreaType.m_ItemID1, winAreaType.m_ItemNums1);
        if (!winAreaTypeDatas.ContainsKey(winAreaType.m_ItemID2))
        {
            winAreaTypeDatas.Add(winAreaType.m_ItemID2, winAreaType.m_ItemNums2);
        }
        if (!winAreaTypeDatas.ContainsKey(winAreaType.m_ItemID3))
        {
            winAreaTypeDatas.Add(winAreaType.m_ItemID3, winAreaType.m_ItemNums3);
        }
        if (!winAreaTypeDatas.ContainsKey(50))
        {
            winAreaTypeDatas.Add(50, (int)winAreaType.m_DiamondReward);
        }
        if (!winAreaTypeDatas.ContainsKey(51))
        {
            winAreaTypeDatas.Add(51, winAreaType.m_CoinReward);
        }
        
        int i = 0;
        foreach (var item in winAreaTypeDatas)
        {
            // Rewards with ID 0 or count 0 are skipped, and i counts only the icons shown, so
            // visible icons sit 100 apart with no gaps: 0, 100, 200.
            if (item.Key != 0 && item.Value != 0)
            {
                GameObject uiInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
                uiInfo.transform.parent = m_UIInfo.m_RewardPos.transform;
                float fScale = 0.9f;
                uiInfo.transform.localScale = new Vector3(fScale, fScale, fScale);
                uiInfo.transform.localPosition = new Vector3(uiInfo.transform.position.x + 100 * i, uiInfo.transform.position.y, 0);
                uiInfo.SetActive(true);

                mItemUIInfos.Add(uiInfo);
                uiInfo.AddComponent<UIEquipPro>().SetItemPro(item.Key);
                uiInfo.GetComponent<UIEquipPro>().ShowNum(item.Value, true);

                TweenScale scale = uiInfo.GetComponent<TweenScale>();
                if (scale != null)
                {
                    scale.ResetToBeginning();
                    scale.PlayForward();
                }
                UIEventListener.Get(uiInfo).onPress = IconPress;
                // Assumes the icon prefab has a child named m_name with a UILabel and that the
                // item ID exists in CData_Item.
                uiInfo.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(item.Key).m_ItemName;
                i++;
            }
        }
    }
    private void RefrehsShow()
    {
        string myName = CTools.Instance().GetStrTextTrim(UnitySystemConf.SystemData.m_strName);
        m_UIInfo.m_Label_PlayerName1.text = myName;
        PoolHeroDataDB enemyInfo = CPVPEnter.Instance().m_CompetitorInfo_MoreHero;
        string enemyName = CTools.Instance().GetStrTextTrim(enemyInfo.m_szSrcName);
        m_UIInfo.m_Label_PlayerName2.text = enemyName;
        // Names are filled at once, while the rewards wait for the coroutine.
        Mgr.Instance.StartCoroutine(PlayRandomReward());
    }
   
    /// <summary>
    /// Pressing an icon shows the tip for that icon's item; releasing it closes the tip.
    /// </summary>
    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item,go.transform ,true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }
}
