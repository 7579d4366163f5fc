/*
 * Shows the PVP rule and reward panel in one of two modes, ranking or points, chosen by the
 * argument passed to Active. After activation, Creat caches the panel component and ShowUI binds
 * the buttons, greys out the button for the mode already shown and rebuilds the info sub-panel
 * through AddIntroduction. AddIntroduction fills the player's own row and the rule texts, then
 * adds a reward row for each rank from 1 to 10, plus 11, 21, 31 and 41 in point mode. AddRewardUI
 * builds each row from the reward table, using GetCurRankRewardIndex to turn a rank or point value
 * into a pack id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// One reward slot: an item id and the amount shown beside its icon.
/// </summary>
public class stReward
{
    public int   nItemID;
    public int nNum;
}
internal class CIntroduction : UIBasePanel
{
    public static CIntroduction introduction;
    /// <summary>
    /// Count of rows already stacked under m_Reward2; each new row goes 90 units below the previous
    /// one.
    /// </summary>
    int m_nRewardInfoNum = 0; // reward信息的数量
    public enum IntroductionType
    {
        IT_PVPRank = 0,
        IT_PVPPoint = 1,
    }

    /// <summary>
    /// 按钮界面
    /// </summary>
    UI_IntroductionUI m_GetIntroductionInfo = null;
    /// <summary>
    /// 活动描述界面
    /// </summary>
    static UI_IntroductionInfoUI m_IntroductionInfo = null;
    /// <summary>
    /// Component of the reward row built most recently; replaced on every AddRewardUI call.
    /// </summary>
    static UI_IntroductionRewardUI m_uiIntroductionReward = null;
    public GameObject mUI_GetIntroduction;
    /// <summary>
    /// Info sub-panel instance; destroyed and recreated on every ShowUI.
    /// </summary>
    public GameObject PVPIntroductionInfo;

    /// <summary>
    /// Set by Active; Rule1 and Rule2 pass 0 and 1, which map to IT_PVPRank and IT_PVPPoint.
    /// </summary>
    public IntroductionType CurIntroductionType = IntroductionType.IT_PVPRank;



    /// <summary>
    /// Stores itself in the static field, so Instance returns the most recently constructed panel.
    /// </summary>
    public CIntroduction(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        introduction = this;  
    }

    /// <summary>
    /// arg must unbox to this enum, for example the int 0 or 1 that Rule1 and Rule2 pass; the mode
    /// is stored before base.Active runs.
    /// </summary>
    public override void Active(object arg)
    {
        CurIntroductionType = (CIntroduction.IntroductionType)arg;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        Creat();
        base.ActiveComplete();
    }

    public static CIntroduction Instance()
    {
        if (introduction == null)
        {
            introduction = new CIntroduction(FrameID.FRAME_INTRODUCTION, Enum_PrefabName.UI_Introduction);
        }

        return introduction;
    }

    /// <summary>
    /// Caches the component only on first creation, but refreshes the contents on every activation.
    /// </summary>
    public void Creat()
    {
        if (!BeCreate)
        {
            mUI_GetIntroduction = FrameObj;
            m_GetIntroductionInfo = mUI_GetIntroduction.GetComponent<UI_IntroductionUI>();
        }

        ShowUI();
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    public void ShowUI()
    {
      
        UIEventListener.Get(m_GetIntroductionInfo.m_Button_Close).onClick = Close;
        UIEventListener.Get(m_GetIntroductionInfo.m_Button_Rule1).onClick = Rule1;
        UIEventListener.Get(m_GetIntroductionInfo.m_Button_Rule2).onClick = Rule2;

        // Each rule button is enabled only when its mode is not the current one, so the button for
        // the mode on screen is greyed out.
        UIButton btn1 = m_GetIntroductionInfo.m_Button_Rule1.GetComponent<UIButton>();
        if (btn1 != null)
        {
            btn1.isEnabled = CurIntroductionType == IntroductionType.IT_PVPPoint;
        }
        UIButton btn2 = m_GetIntroductionInfo.m_Button_Rule2.GetComponent<UIButton>();
        if (btn2 != null)
        {
            btn2.isEnabled = CurIntroductionType == IntroductionType.IT_PVPRank;
        }

        // Removing the previous sub-panel keeps re-activations from stacking a new one on top of
        // it.
        UnityEngine.Object.Destroy(PVPIntroductionInfo);

        AddIntroduction();
    }

    /// <summary>
    /// Reopens the panel in ranking mode and resets the scroll bar to its start.
    /// </summary>
    void Rule1(GameObject go)
    {
		Close(null);
        Mgr.UI.Active(FrameID.FRAME_INTRODUCTION, 0);

        (m_GetIntroductionInfo.m_ScrollBar.GetComponent<UIScrollBar>()).value = 0;

    }

    /// <summary>
    /// Same as Rule1, but reopens the panel in point mode.
    /// </summary>
    void Rule2(GameObject go)
    {
        Close(null);
        Mgr.UI.Active(FrameID.FRAME_INTRODUCTION,1);
   
		(m_GetIntroductionInfo.m_ScrollBar.GetComponent<UIScrollBar>()).value = 0;
    }

    public void AddIntroduction()
    {
        PVPIntroductionInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_IntroductionInfo);
        PVPIntroductionInfo.SetActive(true);
        m_IntroductionInfo = PVPIntroductionInfo.GetComponent<UI_IntroductionInfoUI>();

        PVPIntroductionInfo.transform.parent = m_GetIntroductionInfo.m_Panel.transform;
        PVPIntroductionInfo.transform.localScale = Vector3.one;
        PVPIntroductionInfo.transform.localPosition = new Vector3(0, 0, 0);
        m_IntroductionInfo.m_Sprite_MyDan.gameObject.SetActive(false);

        // Picks the best rank to display: the historical best if set, replaced by the current rank
        // when that is nonzero and smaller. Example: history 50 and current 30 give 30; current 0
        // keeps 50.
        int nRank = 0;
        if (UnitySystemConf.SystemData.m_usPVPHistoryMaxRank > 0)
        {
            nRank = UnitySystemConf.SystemData.m_usPVPHistoryMaxRank;
        }
        if (UnitySystemConf.SystemData.m_usPVPHistoryMaxRank > CPVPRankAct.Instance().nMyRank && CPVPRankAct.Instance().nMyRank != 0)
        {
            nRank = CPVPRankAct.Instance().nMyRank;
        }
        m_IntroductionInfo.m_Label_Rank.text = nRank.ToString();
        m_IntroductionInfo.m_Label_Rank.gameObject.SetActive(CurIntroductionType == IntroductionType.IT_PVPRank && nRank > 0);
        

        // 排行赋值
        int nShowRank = 0;
        int nShowPVPPoint = 0;
        int nRewardType = 0;
        int nPackID = 0;

        // In ranking mode the player's current rank drives everything below. In point mode
        // nShowRank stays 0, so nRewardType is 4 and the pack, and with it the tier icon, is found
        // by points.
        if (CurIntroductionType == IntroductionType.IT_PVPRank)
        {
            nShowRank = CPVPRankAct.Instance().nMyRank;

        }
        else
        {
            nShowPVPPoint = (int)UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint;
            nRewardType = nShowRank == 0 ? 4 : 3;
            nPackID = GetCurRankRewardIndex(nShowRank, nRewardType, nShowPVPPoint);
            CData_PvpRankReward_Element rankRewardInfo = CData_PvpRankReward.GetInstance().GetValue_ByPackTypeAndPackId(nRewardType, nPackID);
            if (!rankRewardInfo.GetError())
            {
                m_IntroductionInfo.m_Sprite_MyDan.spriteName = rankRewardInfo.m_icon;
                m_IntroductionInfo.m_Sprite_MyDan.gameObject.SetActive(true);
            }

        }
       
        
        m_IntroductionInfo.m_Reward1.SetActive(false);
        string strRewardRuleDecText = string.Empty;
        CData_AttributeName_Element ar1 = DataHelper.GetValue_ByIndex_AttributeName("PVPRuleDec5");
        if (!ar1.GetError())
        {
            // Table texts mark line breaks as the literal /n; they become real newlines here.
            strRewardRuleDecText = ar1.m_Name.Replace("/n", "\n");
        }
        m_IntroductionInfo.m_Label_RankReward.text = strRewardRuleDecText;

        // Zero means there is no rank to show: always so in point mode, and in ranking mode when
        // the player is unranked.
        if (nShowRank == 0)
        {
            string strPvP1 = string.Empty;
            string strPvP2 = string.Empty;
            string strPvP1RuleText = string.Empty;
            if (CurIntroductionType == IntroductionType.IT_PVPRank)
            {

                CData_AttributeName_Element ar2 = DataHelper.GetValue_ByIndex_AttributeName("PVPRankIntroduction3");
                if (!ar2.GetError())
                {
                    strPvP1 = ar2.m_Name;
                }
                // Passes 10000 as the rank, so the row shows the first pack with an id of at least
                // 10000, or pack 0 when none exists.
                AddRewardUI(10000, true);
                CData_AttributeName_Element ar3 = DataHelper.GetValue_ByIndex_AttributeName("PVPRuleDec1");
                if (!ar3.GetError())
                {
                    strPvP2 = ar3.m_Name;
                }

                CData_AttributeName_Element ar4 = DataHelper.GetValue_ByIndex_AttributeName("PVPRuleDec3");
                if (!ar4.GetError())
                {
                    strPvP1RuleText = ar4.m_Name.Replace("/n", "\n");
                }

            }
            else
            {

                CData_AttributeName_Element ar5 = DataHelper.GetValue_ByIndex_AttributeName("PVPRuleDec2");
                if (!ar5.GetError())
                {
                    strPvP2 = ar5.m_Name;
                }
                CData_AttributeName_Element ar6 = DataHelper.GetValue_ByIndex_AttributeName("PVPRuleDec4");
                if (!ar6.GetError())
                {
                    strPvP1RuleText = ar6.m_Name.Replace("/n", "\n");
                }

                // With a positive point total, %d in the text is replaced by that total.
                if (nShowPVPPoint > 0)
                {
                    CData_AttributeName_Element ar7 = DataHelper.GetValue_ByIndex_AttributeName("PVPRankIntroduction7");
                    if (!ar7.GetError())
                    {
                        strPvP1 = SystemTextManager.ModifyString(ar7.m_Name, "%d", nShowPVPPoint);
                    }
                }
                else
                {
                    CData_AttributeName_Element ar8 = DataHelper.GetValue_ByIndex_AttributeName("PVPRankIntroduction6");
                    if (!ar8.GetError())
                    {
                        strPvP1 = ar8.m_Name;
                    }

                }

                
				// Rank 0 together with the point total makes AddRewardUI look up pack type 4 by
				// points.
				AddRewardUI(0, true, nShowPVPPoint);
            }
            m_IntroductionInfo.m_Label_PvP1.text = strPvP1;
            m_IntroductionInfo.m_Label_PvP2.text = strPvP2; 
            m_IntroductionInfo.m_Label_RankNum.text = strPvP1RuleText;
            m_IntroductionInfo.m_Reward1.SetActive(true);
			
        }
        else
        {
            // Finds the bracket around the rank: nMinRank is the last pack id below it and
            // nMaxRank the first at or above it, which assumes packs come in ascending id order.
            // Example: packs 1, 2, 3, 10, 20 with rank 7 give 3 and 10; rank 2 gives 1 and 2.
            int nMinRank = 1;
            int nMaxRank = 1;
            int nPackType = 1;
            if (this.CurIntroductionType == CIntroduction.IntroductionType.IT_PVPPoint)
            {
                nPackType = 3;
            }
            Dictionary<int, CData_PvpRankReward_Element> oRankRewardInfos = CData_PvpRankReward.GetInstance().GetValue_ByPackType(nPackType);

            foreach (var item in oRankRewardInfos.Values)
            {
                if (item.m_PackId >= nShowRank)
                {
                    nMaxRank = item.m_PackId;
                    break;
                }
                nMinRank = item.m_PackId;
            }


            if (CurIntroductionType == IntroductionType.IT_PVPRank)
            {
                // Equal or adjacent bounds use the single-bracket text (rank, max); wider brackets
                // use the range text (rank, min, max), for example 7, 3, 10.
                if (nMinRank == nMaxRank || nMaxRank - nMinRank == 1)
                {
                    CData_AttributeName_Element ar9 = DataHelper.GetValue_ByIndex_AttributeName("PVPRankIntroduction1");
                    m_IntroductionInfo.m_Label_PvP1.text = SystemTextManager.ModifyString(ar9.m_Name, "%d", nShowRank, nMaxRank);
                }
                else
                {
                    CData_AttributeName_Element ar10 = DataHelper.GetValue_ByIndex_AttributeName("PVPRankIntroduction2");
                    m_IntroductionInfo.m_Label_PvP1.text = SystemTextManager.ModifyString(ar10.m_Name, "%d", nShowRank, nMinRank, nMaxRank);
                }

                CData_AttributeName_Element ar11 = DataHelper.GetValue_ByIndex_AttributeName("PVPRuleDec1");
                if (!ar11.GetError())
                {
                    m_IntroductionInfo.m_Label_PvP2.text = ar11.m_Name;
                }
                CData_AttributeName_Element ar12 = DataHelper.GetValue_ByIndex_AttributeName("PVPRuleDec3");
                if (!ar12.GetError())
                {
                    m_IntroductionInfo.m_Label_RankNum.text = ar12.m_Name.Replace("/n", "\n");
                }
            }
            else
            {
                CData_AttributeName_Element ar13 = DataHelper.GetValue_ByIndex_AttributeName("PVPRankIntroduction5");
                m_IntroductionInfo.m_Label_PvP1.text = SystemTextManager.ModifyString(ar13.m_Name, "%d", nShowRank);
                CData_AttributeName_Element ar14 = DataHelper.GetValue_ByIndex_AttributeName("PVPRuleDec2");
                if (!ar14.GetError())
                {
                    m_IntroductionInfo.m_Label_PvP2.text = ar14.m_Name;
                }
                CData_AttributeName_Element ar15 = DataHelper.GetValue_ByIndex_AttributeName("PVPRuleDec4");
                if (!ar15.GetError())
                {
                    m_IntroductionInfo.m_Label_RankNum.text = ar15.m_Name;
                }
            }

            m_IntroductionInfo.m_Reward1.SetActive(true);
            AddRewardUI(nShowRank,true);
        }

        // Resets the stacking count so the list rows start at y 0 and go down 90 units each.
        m_nRewardInfoNum = 0;
        for (int i = 1; i <= 10; i++)
        {
            AddRewardUI(i, false);
        }

        if (this.CurIntroductionType == CIntroduction.IntroductionType.IT_PVPPoint)
        {
            // In point mode these extra rows use pack type 3, since their rank is nonzero.
            AddRewardUI(11, false);
            AddRewardUI(21, false);
            AddRewardUI(31, false);
            AddRewardUI(41, false);
        }
    }


    /// <summary>
    /// Targets the rank, or the point total when the rank is 0, and returns the first pack id at or
    /// above it in table order, or 0 if there is none. Example: packs 1, 2, 3, 10 with rank 5 give
    /// 10; rank 11 gives 0.
    /// </summary>
    public int GetCurRankRewardIndex(int nRank, int nRewardType, int nPVPPoint = 0)
    {
        int nAim = nRank == 0 ? nPVPPoint : nRank;
        Dictionary<int, CData_PvpRankReward_Element> oRankRewardInfos = CData_PvpRankReward.GetInstance().GetValue_ByPackType(nRewardType);
        foreach (var item in oRankRewardInfos.Values)
        {
            if (item.m_PackId >= nAim)
            {
                return item.m_PackId;
            }
        }
        return 0;
        
    }

    /// <summary>
    /// Builds one reward row: the player's own row goes under m_Reward1, while list rows stack
    /// under m_Reward2. The six sprite and label slots are later paired with reward keys 1 to 6 in
    /// the order they are added here.
    /// </summary>
    public void AddRewardUI(int nRank,bool bIsMe,int nPVPPoint = 0)
    {
        GameObject goRewardInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_IntroductionReward);
        goRewardInfo.SetActive(true);
        m_uiIntroductionReward = goRewardInfo.GetComponent<UI_IntroductionRewardUI>();
        if (bIsMe == true)
        {
            goRewardInfo.transform.parent = m_IntroductionInfo.m_Reward1.transform;
            goRewardInfo.transform.localScale = Vector3.one;
            goRewardInfo.transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            goRewardInfo.transform.parent = m_IntroductionInfo.m_Reward2.transform;
            goRewardInfo.transform.localScale = Vector3.one;
            goRewardInfo.transform.localPosition = new Vector3(0, -m_nRewardInfoNum * 90, 0);
            m_nRewardInfoNum++;
        }

        Dictionary<UISprite, UILabel> DicRewardItem = new Dictionary<UISprite, UILabel>();
        DicRewardItem.Add(m_uiIntroductionReward.m_Sprite_Reward1, m_uiIntroductionReward.m_Label_Reward1);
        DicRewardItem.Add(m_uiIntroductionReward.m_Sprite_Reward2, m_uiIntroductionReward.m_Label_Reward2);
        DicRewardItem.Add(m_uiIntroductionReward.m_Sprite_Reward3, m_uiIntroductionReward.m_Label_Reward3);
        DicRewardItem.Add(m_uiIntroductionReward.m_Sprite_Reward4, m_uiIntroductionReward.m_Label_Reward4);
        DicRewardItem.Add(m_uiIntroductionReward.m_Sprite_Reward5, m_uiIntroductionReward.m_Label_Reward5);
        DicRewardItem.Add(m_uiIntroductionReward.m_Sprite_Reward6, m_uiIntroductionReward.m_Label_Reward6);


        Dictionary<int, stReward> rewardInfo = new Dictionary<int, stReward>();
        int nRewardType = 1;

        if (CurIntroductionType == IntroductionType.IT_PVPPoint)
        {
            // In point mode, rank 0 means a lookup by points in pack type 4 and any other rank
            // uses type 3; ranking mode always uses type 1.
            nRewardType = nRank == 0 ? 4 : 3;
        }
        int nRankMinIndex = GetCurRankRewardIndex(nRank, nRewardType, nPVPPoint);

        CData_PvpRankReward_Element info = CData_PvpRankReward.GetInstance().GetValue_ByPackTypeAndPackId(nRewardType, nRankMinIndex);
        if (!info.GetError())
        {           
             int nShowRewardCount = 0;

           
            rewardInfo.Clear();
			
			
			  CData_AttributeName_Element ar =DataHelper.GetValue_ByIndex_AttributeName("PVPRankIntroduction4");
            string strRanks = string.Empty;
            // Ranks 11 to 99 show as a ten-wide span. Example: 35 gives 35 - 34 % 10 = 31, shown
            // as 31-40; 21 gives 21-30.
            if(nRank>10 && nRank < 100)
            {
                 int nSpanStart = nRank - (nRank - 1) % 10;
                 string strShowRank = nSpanStart.ToString()+"-"+(nSpanStart+9).ToString() ;
                string a = SystemTextManager.ModifyString(ar.m_Name, "%d", strShowRank);
                strRanks = a;
            }
            else if (nRank == 0 && CurIntroductionType == IntroductionType.IT_PVPPoint)
            {
                strRanks = info.m_ShowName;
            }
            else
            {
                strRanks = SystemTextManager.ModifyString(ar.m_Name, "%d", info.m_PackId); 
            }
            m_uiIntroductionReward.m_Label_RankNum.text = strRanks;


            // Keys are numbered from 1 without gaps, at most six in all. The diamond amount (item
            // id 50) is added only when positive, coin (51) and battle (53) always, then up to
            // three items with positive ids. Example: no diamonds and one item give key 1 coin,
            // key 2 battle and key 3 the item.
            if (info.m_DiamondReward > 0)
            {
                stReward reward1 = new stReward();
                reward1.nItemID = 50;
                reward1.nNum = (int)info.m_DiamondReward;
                nShowRewardCount++;
                rewardInfo.Add(nShowRewardCount, reward1);
            }

            stReward reward2 = new stReward();
            reward2.nItemID = 51;
            reward2.nNum = (int)info.m_CoinReward;
            nShowRewardCount++;
            rewardInfo.Add(nShowRewardCount, reward2);


            stReward reward3 = new stReward();
            reward3.nItemID = 53;
            reward3.nNum = (int)info.m_BattleReward;
            nShowRewardCount++;
            rewardInfo.Add(nShowRewardCount, reward3);

            if (info.m_ItemID1 > 0)
            {
                stReward reward4 = new stReward();
                reward4.nItemID = info.m_ItemID1;
                reward4.nNum = (int)info.m_ItemNums1;
                nShowRewardCount++;
                rewardInfo.Add(nShowRewardCount, reward4);
            }
            if (info.m_ItemID2 > 0)
            {
                stReward reward5 = new stReward();
                reward5.nItemID = info.m_ItemID2;
                reward5.nNum = (int)info.m_ItemNums2;
                nShowRewardCount++;
                rewardInfo.Add(nShowRewardCount, reward5);
            }
            if (info.m_ItemID3 > 0)
            {
                stReward reward6 = new stReward();
                reward6.nItemID = info.m_ItemID3;
                reward6.nNum = (int)info.m_ItemNums3;
                nShowRewardCount++;
                rewardInfo.Add(nShowRewardCount, reward6);
            }
        }
        // A slot is shown only when a reward has its key; if the pack lookup failed, rewardInfo is
        // empty and all six slots are hidden. A slot whose item lookup fails stays visible with
        // its earlier icon and text.
        int nIndex = 0;

        foreach (KeyValuePair<UISprite, UILabel> ir in DicRewardItem)
        {
            nIndex++;
            bool bState = rewardInfo.ContainsKey(nIndex);
            
            ir.Key.gameObject.SetActive(bState);
            ir.Value.gameObject.SetActive(bState);
            if (bState)
            {
                CData_Item_Element itemElement = CData_Item.GetInstance().GetValue_ByItemID(rewardInfo[nIndex].nItemID);
                if (!itemElement.GetError())
                {
                    ir.Key.spriteName = itemElement.m_Icon;
                    ir.Value.text = rewardInfo[nIndex].nNum.ToString();
                }
            }
        }
    }

    /// <summary>
    /// Closing deactivates the panel; Rule1 and Rule2 call this before reopening it.
    /// </summary>
    public void Close(GameObject go)
    {
        DeActive();
    }
}
