/*
 * Shows the end-of-match PvP result panel: Active takes a bool win flag, and ActiveComplete calls
 * ShowUI, which compares the before values (the Temp fields of m_PVPMatchInfo) with the current
 * ones. If the ladder index did not rise, Update calls CalTime every 0.1 s to step the ladder
 * points from the old score to the new one; if it rose, a coroutine shows the old tier, then the
 * new one. When the point count ends, CalTime may open the rank-change panel. The Close button
 * first shows the daily first-win rewards once, and a later close hands off to the mystery-box
 * panel or reloads the main city.
 */
using Game;
using ICSharpCode.SharpZipLib.Zip;
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_PvPPointUP_Dlg : UIBasePanel
{
    /// <summary>
    /// View component fetched in InitView; every method that touches widgets depends on it.
    /// </summary>
    public UI_PvPPointUPUI m_UIInfo;

    /// <summary>
    /// Set by StartCountAfterDelay or ShowState2; while true, Update drives CalTime and CalTime
    /// clears it when the target is reached.
    /// </summary>
    private bool bTimeStart;
    /// <summary>
    /// Score currently displayed; CalTime adds nAddVaule to it each tick until it reaches
    /// nNewPoint.
    /// </summary>
    private int nOldPoint;
    private float fOldPointBar;
    /// <summary>
    /// Target score for the count, from m_uiScore or, after a tier change, the new tier's minimum
    /// points.
    /// </summary>
    private int nNewPoint;
    private float fTimeTemp;
    /// <summary>
    /// Signed points per tick, e.g. 120 to 147 gives 27 / 10 = 2; a gap under 10 is forced to +1 or
    /// -1.
    /// </summary>
    private int nAddVaule;
    /// <summary>
    /// Same step as nAddVaule expressed as a fraction of nMaxVaule, so the bar moves in line with
    /// the number.
    /// </summary>
    private float fAddVauleBar;
    private int nMaxVaule;
    //UI特效
    private GameObject apertureEffect;
    private GameObject turepsEffect;
    //光圈特效与增减点特效
    private string _apertureEffectName = "common_ui_aperture";
    private string _turepsEffectName = "common_ui_tureps";
    //奖励物品图标
    private List<GameObject> ItemList = new List<GameObject>();

    /// <summary>
    /// Win flag passed to Active; it decides the count direction, the victory or loss visuals and
    /// the first-win reward.
    /// </summary>
    private bool m_bWin;

    //排名变化
    private int m_nRankStart;
    /// <summary>
    /// Rank values captured by CalTime before it starts PlayRankAA, which counts from start to end.
    /// </summary>
    private int m_nRankEnd;

    //屏幕适配-图片拉升
    private bool bInitScreenAdapt = false;
    private Vector3 m_TopVec3;
    private Vector3 m_TopLeftVec3;
    private Vector3 m_TopRightVec3;
    private Vector3 m_BottomVec3;
    private Vector3 m_BottomLeftVec3;
    private Vector3 m_BottomRightVec3;
    private Vector3 m_LeftVec3;
    private Vector3 m_RightVec3;

    /// <summary>
    /// Signed score change as text, e.g. "+27"; an unchanged score gives "+0" on a win and "-0" on
    /// a loss.
    /// </summary>
    private string strAddEx = string.Empty;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="id">帧的id</param>
    /// <param name="impower">优先度</param>
    public UI_PvPPointUP_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    /// <summary>
    /// A null arg keeps the m_bWin value from the previous activation.
    /// </summary>
    public override void Active(object arg)
    {
        if (arg != null)
        {
            m_bWin = (bool)arg;
        }
        base.Active(arg);
    }


    /// <summary>
    /// Removes the two instantiated effects and the bar textures requested in ShowUI, so the next
    /// ShowUI starts clean.
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
        UnityEngine.Object.Destroy(apertureEffect);
        UnityEngine.Object.Destroy(turepsEffect);
        ClearLocalPicRes();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ShowUI();
    }

    /// <summary>
    /// 刷新UI
    /// </summary>
    public override void RefreshView()
    {
        base.RefreshView();
    }

    public override void Update()
    {
        base.Update();
        // Throttles the point count to one step per 0.1 s; fTimeTemp is reset at the end of each
        // CalTime.
        if (bTimeStart && Time.time - fTimeTemp > 0.1f)
        {
            CalTime();
        }
    }

    /// <summary>
    /// Steps the count one tick and redraws the number, bar and dial. With bTimeStart false it only
    /// redraws, which is how ShowUI shows the start value. Example: 120 to 147, step 2, max 200:
    /// the 14th tick reaches 148, is clamped to 147, and the bar is refilled from the saved score.
    /// </summary>
    void CalTime()
    {
        if (bTimeStart)
        {
            nOldPoint += nAddVaule;
            fOldPointBar += fAddVauleBar;
            // On a win the count rises and stops at or above the target; on a loss it falls and
            // stops at or below it, so overshoot is clamped on the next line.
            if ((m_bWin ? nOldPoint >= nNewPoint : nOldPoint <= nNewPoint) )
            {
                bTimeStart = false;
                nOldPoint = nNewPoint;
                m_UIInfo.m_Label_LaddingGrade.text = nOldPoint.ToString();
                RefBarValue();

                // The rank panel only opens when the ladder index is unchanged and the rank number
                // changed; a tier change is handled by ShowUI's other branch.
                if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex == UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp &&
                    UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank != UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRankTemp)
                {
                    m_UIInfo.m_GameObject_RankUp.SetActive(true);
                    m_UIInfo.m_OutOfRank.SetActive(false);
                    m_UIInfo.m_InRank.SetActive(false);
                    m_UIInfo.m_RankWin.SetActive(false);
                    m_UIInfo.m_RankLose.SetActive(false);
                    m_nRankStart = (int)UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRankTemp;
                    m_nRankEnd = (int)UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank;
                    // A previous rank of 0 means the player just entered the ranking, so the new
                    // rank is shown with the entry tweens instead of a counted change.
                    if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRankTemp == 0)
                    {
                        m_UIInfo.m_InRank.SetActive(true);
                        m_UIInfo.m_Label_InRankNum.text = UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank.ToString();
                        StaticMethod.SafePlayUITweener(m_UIInfo.m_Label_InRankNum.transform, true);
                        StaticMethod.SafePlayUITweener(m_UIInfo.m_Sprite_ShowBG.transform, true);
                        StaticMethod.SafePlayUITweener(m_UIInfo.m_Label_ShowInfo.transform, true);
                        StaticMethod.SafePlayUITweener(m_UIInfo.m_Sprite_ShowTitleline1.transform, true);
                        StaticMethod.SafePlayUITweener(m_UIInfo.m_Sprite_ShowTitleline2.transform, true);
                        StaticMethod.SafePlayUITweener(m_UIInfo.m_Label_Title.transform, true);
                        StaticMethod.SafePlayUITweener(m_UIInfo.m_Sprite_ShowTitleBG.transform, true);
                    }
                    else if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank == 0)
                    {
                        m_UIInfo.m_OutOfRank.SetActive(true);
                    }
                    else
                    {
                        // Both ranks are nonzero and differ here, so PlayRankAA always has a
                        // nonzero step and its loop ends.
                        Mgr.Instance.StartCoroutine(PlayRankAA());
                    }
                }
                return;
            }
        }

        m_UIInfo.m_Label_LaddingGrade.text = nOldPoint.ToString();
        // The slider is driven as 1 minus the fill fraction, e.g. 120 of 200 gives 0.6 and the
        // slider value 0.4.
        m_UIInfo.m_LaddingPointExp.value = 1 - fOldPointBar;
        // The dial is only rotated while the value is between 0 and 1; e.g. 0.4 turns it 144
        // degrees.
        if (1 - fOldPointBar >= 0 && 1 - fOldPointBar <= 1)
        {
            m_UIInfo.m_Sprite_PointEff.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 360 * (1 - fOldPointBar)));
        }
        fTimeTemp = Time.time;
    }

    /// <summary>
    /// Counts the shown rank from m_nRankStart to m_nRankEnd in ten steps 0.1 s apart. Example: 50
    /// to 30 steps by -2 through 48, 46 and so on, and the last step writes exactly 30 in case
    /// float steps overshoot.
    /// </summary>
    public System.Collections.IEnumerator PlayRankAA()
    {
        m_UIInfo.m_RankWin.SetActive(m_bWin);
        m_UIInfo.m_RankLose.SetActive(!m_bWin);
        float fRankAdd = (float)(m_nRankEnd - m_nRankStart) / 10f;
        float fRank = m_nRankStart;
        // The change label shows the absolute difference in both the win and the lose layout; only
        // one layout is visible.
        m_UIInfo.m_Label_RankAddNumLose.text = System.Math.Abs(m_nRankEnd - m_nRankStart).ToString();
        m_UIInfo.m_Label_RankAddNumWin.text = System.Math.Abs(m_nRankEnd - m_nRankStart).ToString();
        while (true)
        {
            fRank += fRankAdd;
            m_UIInfo.m_Label_RankNumWin.text = ((int)fRank).ToString();
            m_UIInfo.m_Label_RankNumLose.text = ((int)fRank).ToString();
            if (fRankAdd > 0 && fRank >= m_nRankEnd)
            {
                m_UIInfo.m_Label_RankNumWin.text = ((int)m_nRankEnd).ToString();
                m_UIInfo.m_Label_RankNumLose.text = ((int)m_nRankEnd).ToString();
                break;
            }
            else if (fRankAdd < 0 && fRank <= m_nRankEnd)
            {
                m_UIInfo.m_Label_RankNumWin.text = ((int)m_nRankEnd).ToString();
                m_UIInfo.m_Label_RankNumLose.text = ((int)m_nRankEnd).ToString();
                break;
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Moves the eight edge anchors outward by the adapt deltas, e.g. deltaX 20 and deltaY 10 move
    /// TopLeft by (-20, 10) and Bottom by (0, -10).
    /// </summary>
    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
        // Returns early while InitView has not yet assigned m_UIInfo.
        if (m_UIInfo == null)
        {
            return;
        }
        ScreenAdapt ScreenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // No offset is applied in camera-FOV mode without full screen.
        if (!ScreenAdapt.m_bUseFullScreen && ScreenAdapt.m_bUseCameraFov)
        {
            return;
        }
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopVec3 = m_UIInfo.m_Anchor_Top.transform.localPosition;
            m_TopLeftVec3 = m_UIInfo.m_Anchor_TopLeft.transform.localPosition;
            m_TopRightVec3 = m_UIInfo.m_Anchor_TopRight.transform.localPosition;
            m_BottomVec3 = m_UIInfo.m_Anchor_Bottom.transform.localPosition;
            m_BottomLeftVec3 = m_UIInfo.m_Anchor_BottomLeft.transform.localPosition;
            m_BottomRightVec3 = m_UIInfo.m_Anchor_BottomRight.transform.localPosition;
            m_LeftVec3 = m_UIInfo.m_Anchor_Left.transform.localPosition;
            m_RightVec3 = m_UIInfo.m_Anchor_Right.transform.localPosition;
        }
        m_UIInfo.m_Anchor_Top.transform.localPosition = m_TopVec3 + new Vector3(0, ScreenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopLeft.transform.localPosition = m_TopLeftVec3 + new Vector3(-ScreenAdapt.m_fAdaptDeltaX, ScreenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopRight.transform.localPosition = m_TopRightVec3 + new Vector3(ScreenAdapt.m_fAdaptDeltaX, ScreenAdapt.m_fAdaptDeltaY, 0);

        m_UIInfo.m_Anchor_Bottom.transform.localPosition = m_BottomVec3 + new Vector3(0, -ScreenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = m_BottomLeftVec3 + new Vector3(-ScreenAdapt.m_fAdaptDeltaX, -ScreenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomRight.transform.localPosition = m_BottomRightVec3 + new Vector3(ScreenAdapt.m_fAdaptDeltaX, -ScreenAdapt.m_fAdaptDeltaY, 0);

        m_UIInfo.m_Anchor_Left.transform.localPosition = m_LeftVec3 + new Vector3(-ScreenAdapt.m_fAdaptDeltaX, 0, 0);
        m_UIInfo.m_Anchor_Right.transform.localPosition = m_RightVec3 + new Vector3(ScreenAdapt.m_fAdaptDeltaX, 0, 0);

    }


    /// <summary>
    /// Binds the panel's buttons and applies screen adaptation once the view component is present.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_PvPPointUPUI>();
        UIEventListener.Get(m_UIInfo.m_Button_Close.gameObject).onClick = UI_PvPPointUP_OnClick_Button_Close;
        UIEventListener.Get(m_UIInfo.m_Button_TweenA.gameObject).onClick = UI_PvPPointUP_OnClick_Button_TweenA;
        UIEventListener.Get(m_UIInfo.m_Button_TweenB.gameObject).onClick = UI_PvPPointUP_OnClick_Button_TweenB;
        UIEventListener.Get(m_UIInfo.m_Button_TweenC.gameObject).onClick = UI_PvPPointUP_OnClick_Button_TweenC;
        UIEventListener.Get(m_UIInfo.m_Button_TweenD.gameObject).onClick = UI_PvPPointUP_OnClick_Button_TweenD;
        UIEventListener.Get(m_UIInfo.m_Button_RankClose.gameObject).onClick = UI_PvPPointUP_OnClick_Button_RankClose;
        UIEventListener.Get(m_UIInfo.m_Button_FirstWinClose.gameObject).onClick = UI_PvPPointUP_OnClick_Button_FirstWinClose;
        SetScreenAdapt();
    }

    void UI_PvPPointUP_OnClick_Button_FirstWinClose(GameObject go)
    {
        CloseView();
    }
    /// <summary>
    /// Hides only the rank-change panel; the result panel stays open.
    /// </summary>
    void UI_PvPPointUP_OnClick_Button_RankClose(GameObject go)
    {
        m_UIInfo.m_GameObject_RankUp.SetActive(false);
    }
    void UI_PvPPointUP_OnClick_Button_TweenA(GameObject go)
    {
    }
    void UI_PvPPointUP_OnClick_Button_TweenB(GameObject go)
    {
    }
    void UI_PvPPointUP_OnClick_Button_TweenC(GameObject go)
    {
    }
    void UI_PvPPointUP_OnClick_Button_TweenD(GameObject go)
    {
    }
    /// <summary>
    /// On a win with the daily first-win flag still 0, the first click shows the reward instead of
    /// closing. ShowReward sets the flag to 1, so the next click goes to CloseView.
    /// </summary>
    void UI_PvPPointUP_OnClick_Button_Close(GameObject go)
    {
        if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiFirstWinDaily == 0 && m_bWin)
        {
            m_UIInfo.m_GameObject_Stars.SetActive(false);
            m_UIInfo.m_GameObject_FirstWin.SetActive(true);
            ShowReward();
        }
        else
        {
            CloseView();
        }
    }

    /// <summary>
    /// DeActive runs first, so effects and bar textures are released before the next panel or
    /// scene. The mystery-box flag on the ladder panel is consumed here: on a win it is cleared and
    /// the case-get panel opens; otherwise the main city scene is loaded.
    /// </summary>
    void CloseView()
    {
        this.DeActive();

        bool bGet = Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).bGetMysteryBox;
        if (m_bWin && bGet)
        {
            Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).bGetMysteryBox = false;
            Mgr.UI.GetPanel<UI_PVPCaseGet_Dlg>(FrameID.UI_PVPCaseGet).bGetMysteryBoxUI = true;
            Mgr.UI.Active(FrameID.UI_PVPCaseGet);
        }
        else
        {
            //返回主城
            UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true
                , null, new OnSwitchComplete(CTools.Instance().OnSwitchComplete));
        }

    }

    /// <summary>
    /// Resets the sub-panels, reloads both effects asynchronously, then picks the point count or
    /// the tier-change animation from the two ladder indexes.
    /// </summary>
    void ShowUI()
    {
        m_UIInfo.m_GameObject_RankUp.SetActive(false);
        m_UIInfo.m_GameObject_Stars.SetActive(true);
        m_UIInfo.m_GameObject_FirstWin.SetActive(false);
        m_UIInfo.m_Vectory.SetActive(m_bWin);
        m_UIInfo.m_Lose.SetActive(!m_bWin);

        // The old effects are destroyed before reloading so repeated activations do not leave
        // copies under the anchors.
        UnityEngine.Object.Destroy(apertureEffect);
        UnityEngine.Object.Destroy(turepsEffect);
        Game.ResourceManager.Instance.AddTaskLoad(_apertureEffectName, CallBackapertureEffect);
        UnityEngine.Object.Destroy(turepsEffect);
        Game.ResourceManager.Instance.AddTaskLoad(_turepsEffectName, CallBackturepsEffect);

        if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex <= UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp)
        {
            nOldPoint = (int)UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScoreTemp;
            nNewPoint = (int)UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore;
            // Integer division truncates toward zero: a change of -27 gives -2 per tick.
            nAddVaule = (nNewPoint - nOldPoint) / 10;
            strAddEx = (nNewPoint - nOldPoint > 0 ? "+" : "") + (nNewPoint - nOldPoint).ToString();
            if (nNewPoint == nOldPoint)
            {
                strAddEx = m_bWin ? "+0" : "-0";
            }
            // Guards a change smaller than 10, where the division gives 0 and the count would
            // never move.
            if (nAddVaule == 0 && nNewPoint != nOldPoint)
            {
                nAddVaule = nNewPoint > nOldPoint ? 1 : -1;
            }

            CData_PVPArenaSetting_Element element = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
            // If the ladder setting lookup fails, the name, bar fraction and picture stay unset,
            // but the count still runs.
            if (!element.GetError())
            {
                m_UIInfo.m_Label_LaddingName.text = element.m_PVPRankName;
                m_UIInfo.m_Label_LaddingGrade.text = nOldPoint.ToString();
                nMaxVaule = element.m_RankPointsMax;
                fOldPointBar = (1.0f * nOldPoint) / nMaxVaule;
                fAddVauleBar = (1.0f * nAddVaule) / nMaxVaule;

                ShowLaddingPic(element.m_RankPicture);
                m_UIInfo.m_Label_RankRoma.text = element.m_RankPicRoma;
            }

            // The coroutine runs on the global manager, not on this panel, so it completes even if
            // the panel closes first.
            Mgr.Instance.StartCoroutine(StartCountAfterDelay());
            // The first call draws the starting value right away. StartCountAfterDelay then starts the timed
            // steps after 0.5 seconds.
            CalTime();
        }
        else
        {
            CData_PVPArenaSetting_Element elementOld = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp);
            CData_PVPArenaSetting_Element elementNew = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
            // The same picture means the rank moved within one tier (tweens C and D); a different
            // picture means a new tier (tweens A and B).
            if (elementOld.m_RankPicture == elementNew.m_RankPicture)
            {
                Mgr.Instance.StartCoroutine(PlayRankChangeInTier());
            }
            else
            {
                Mgr.Instance.StartCoroutine(PlayTierChange());
            }

            // Clears the examiner list held by the rank-up panel once the ladder change has been
            // shown.
            Mgr.UI.GetPanel<UI_PVPRankUp_Dlg>(FrameID.UI_PVPRankUp).m_LadderExamInfoData.m_vecExaminer.Clear();
        }

        m_UIInfo.m_Label_Con.gameObject.SetActive(false);
        m_UIInfo.m_Label_Point.gameObject.SetActive(false);

        ShowLaddingBarPic();
        ShowBGPic();
        ShowBattleNum();
    }

    /// <summary>
    /// Builds an item-to-count map from the first-win or per-game reward columns of the previous
    /// ladder index, then replaces the icons. A zero count is skipped, and an ID that repeats an
    /// earlier one is skipped so Add cannot throw.
    /// </summary>
    void ShowReward(bool bFst = true)
    {
        // Marks the daily first win as shown, which changes what the next Close click does.
        if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiFirstWinDaily == 0)
        {
            UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiFirstWinDaily = 1;
        }
        Dictionary<int, int> dictReward = new Dictionary<int, int>();
        CData_PVPArenaSetting_Element element = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp);
        if (!element.GetError())
        {
            if (bFst)
            {
                if (element.m_FirstWinItemNum1 != 0) dictReward.Add(element.m_FirstWinItemID1, element.m_FirstWinItemNum1);
                if (!dictReward.ContainsKey(element.m_FirstWinItemID2) && element.m_FirstWinItemNum2 != 0) dictReward.Add(element.m_FirstWinItemID2, element.m_FirstWinItemNum2);
                if (!dictReward.ContainsKey(element.m_FirstWinItemID3) && element.m_FirstWinItemNum3 != 0) dictReward.Add(element.m_FirstWinItemID3, element.m_FirstWinItemNum3);
            }
            else
            {
                if (element.m_PerGameRewardNum1 != 0) dictReward.Add(element.m_PerGameRewardID1, element.m_PerGameRewardNum1);
                if (!dictReward.ContainsKey(element.m_PerGameRewardID2) && element.m_PerGameRewardNum2 != 0) dictReward.Add(element.m_PerGameRewardID2, element.m_PerGameRewardNum2);
                if (!dictReward.ContainsKey(element.m_PerGameRewardID3) && element.m_PerGameRewardNum3 != 0) dictReward.Add(element.m_PerGameRewardID3, element.m_PerGameRewardNum3);
            }
        }


        // nJ only advances for nonzero item IDs, so icons are laid out with no gaps, 100 units
        // apart: 0, 100, 200.
        int nJ = 0;
        Vector3 vAdd = new Vector3(100, 0, 0);
        // Icons from an earlier call are destroyed before new ones are made.
        for (int i = 0; i < ItemList.Count; ++i)
        {
            UnityEngine.Object.Destroy(ItemList[i]);
        }
        ItemList.Clear();
        foreach (KeyValuePair<int, int> kv in dictReward)
        {
            if (kv.Key != 0)
            {
                Vector3 vCurrent = vAdd * nJ;
                GameObject objItem = StaticMethod.CreateItemIcon(kv.Key, kv.Value, m_UIInfo.m_FirstWinItemPos, vCurrent);
                ItemList.Add(objItem);
                ++nJ;
            }
        }
    }

    /// <summary>
    /// Lights one counter sprite per win in the ladder's win counter, adding one for this match on
    /// a win. Example: counter 1 and a win give finalCount 2, so sprites 0 and 1 show and sprite 1
    /// plays its tween.
    /// </summary>
    public void ShowBattleNum()
    {
        S2CMsgResGetMysteryList Message = Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).m_MysteryListData;
        int filledMysteryCount = 0;
        // Counts the nonzero entries in the mystery ID array.
        foreach (byte i in Message.m_aucMysteryIDs)
        {
            if (i > 0)
            {
                filledMysteryCount++;
            }
        }
        // With exactly 4 filled entries and a win counter of 2, this win is not added and no
        // sprite is tweened.
        bool skipWinStreak = (filledMysteryCount == 4 && Message.m_ucLadderWinCounter == 2);
        int count = Message.m_ucLadderWinCounter;
        int finalCount = count;
        if (m_bWin && !skipWinStreak)
        {
            finalCount++;
        }


        for (int i = 0; i < m_UIInfo.m_Sprite_Count.Length; ++i)
        {
            m_UIInfo.m_Sprite_Count[i].gameObject.SetActive(finalCount > i);
        }
        // The index check keeps a full counter from tweening past the end of the sprite array.
        if (count < m_UIInfo.m_Sprite_Count.Length && m_bWin && !skipWinStreak)
        {
            StaticMethod.SafePlayUITweener(m_UIInfo.m_Sprite_Count[count].transform, true);
        }
    }

    /// <summary>
    /// 加载光圈UIEffect
    /// </summary>
    /// <param name="effectRes"></param>
    void CallBackapertureEffect(UnityEngine.Object effectRes)
    {
        // A failed load only logs, leaving apertureEffect unset; Destroy is later called on that
        // field.
        if (null == effectRes)
        {
            ILog.ErrorFormat("Load Model failed!");
            return;
        }

        apertureEffect = GameObject.Instantiate(effectRes, m_UIInfo.m_LaddingPointFloadEffPos.transform.position, Quaternion.identity) as GameObject;
        // Puts the effect's render order behind the given sprite so the sprite stays visible on
        // top.
        ChangeRenderQueue.SetGoBehindTarget(apertureEffect, m_UIInfo.m_Sprite_PointEffFload);
        apertureEffect.transform.parent = m_UIInfo.m_LaddingPointFloadEffPos.transform;
    }

    /// <summary>
    /// 加载太极UIEffect
    /// </summary>
    /// <param name="effectRes"></param>
    void CallBackturepsEffect(UnityEngine.Object effectRes)
    {
        if (null == effectRes)
        {
            ILog.ErrorFormat("Load Model failed!");
            return;
        }

        turepsEffect = GameObject.Instantiate(effectRes, m_UIInfo.m_LaddingPointExpEffPos.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBehindTarget(turepsEffect, m_UIInfo.m_Sprite_PointEff);
        turepsEffect.transform.parent = m_UIInfo.m_LaddingPointExpEffPos.transform;
    }

    /// <summary>
    /// After 0.5 s it starts the timed count; resetting fTimeTemp makes the first step come 0.1 s
    /// later.
    /// </summary>
    public System.Collections.IEnumerator StartCountAfterDelay()
    {
        yield return new UnityEngine.WaitForSeconds(0.5f);
        //开启paoping倒計時
        bTimeStart = true;
        fTimeTemp = Time.time;
    }
    /// <summary>
    /// Shows the old tier with tween A, then after 2 s the new tier with tween B and a fresh point
    /// count.
    /// </summary>
    public System.Collections.IEnumerator PlayTierChange()
    {
        ShowState1();
        PlayTweens(m_UIInfo.m_Button_TweenA);
        yield return new WaitForSeconds(2);
        ShowState2();
        PlayTweens(m_UIInfo.m_Button_TweenB);
    }
    public System.Collections.IEnumerator PlayRankChangeInTier()
    {
        ShowState1();
        PlayTweens(m_UIInfo.m_Button_TweenC);
        yield return new WaitForSeconds(2);
        ShowState2();
        PlayTweens(m_UIInfo.m_Button_TweenD);
    }
    /// <summary>
    /// Shows the previous ladder index's picture and numeral, used as the first half of both tier
    /// animations.
    /// </summary>
    public void ShowState1()
    {
        CData_PVPArenaSetting_Element element = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp);
        if (!element.GetError())
        {
            ShowLaddingPic(element.m_RankPicture);
            m_UIInfo.m_Label_RankRoma.text = element.m_RankPicRoma;
        }
    }
    /// <summary>
    /// Shows the new tier and restarts the count at 0 toward that tier's minimum points, 5 per
    /// tick. bTimeStart is already true for the immediate CalTime call, so the first value drawn is
    /// 5.
    /// </summary>
    public void ShowState2()
    {
        CData_PVPArenaSetting_Element element = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
        if (!element.GetError())
        {
            ShowLaddingPic(element.m_RankPicture);
            m_UIInfo.m_Label_LaddingName.text = element.m_PVPRankName;
            m_UIInfo.m_Label_RankRoma.text = element.m_RankPicRoma;
            nOldPoint = 0;
            nNewPoint = element.m_RankPointsMin;
            nMaxVaule = element.m_RankPointsMax;
            nAddVaule = 5;
            fOldPointBar = (1.0f * nOldPoint) / nMaxVaule;
            fAddVauleBar = (1.0f * nAddVaule) / nMaxVaule;
            bTimeStart = true;
            fTimeTemp = Time.time;
            CalTime();
        }
    }
    /// <summary>
    /// Plays forward every UIPlayTween on the given button's object, which is how the four tween
    /// buttons are used without being clicked.
    /// </summary>
    public void PlayTweens(GameObject go)
    {
        UIPlayTween[] ArrayTween = go.GetComponents<UIPlayTween>();
        foreach (UIPlayTween tween in ArrayTween)
        {
            tween.Play(true);
        }
    }
    /// <summary>
    /// Fades the ladder picture over 1 s on the previous tier's picture; PlayEnd runs when the fade
    /// ends and swaps in the new tier.
    /// </summary>
    void Play()
    {
        CData_PVPArenaSetting_Element element = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp);
        if (!element.GetError())
        {
            ShowLaddingPic(element.m_RankPicture);
        }
        TweenAlpha alphatween = m_UIInfo.m_GameObject_Ladding.GetComponent<TweenAlpha>();
        if (alphatween != null)
        {
            alphatween.ResetToBeginning();
            alphatween.duration = 1f;
            alphatween.PlayForward();
            alphatween.SetOnFinished(PlayEnd);
        }
    }
    /// <summary>
    /// Switches to the new tier's picture, name and minimum points, then plays the same alpha tween
    /// in reverse.
    /// </summary>
    void PlayEnd()
    {
        CData_PVPArenaSetting_Element element = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
        if (!element.GetError())
        {
            ShowLaddingPic(element.m_RankPicture);
            m_UIInfo.m_Label_LaddingName.text = element.m_PVPRankName;
            m_UIInfo.m_Label_LaddingGrade.text = element.m_RankPointsMin.ToString();
        }
        TweenAlpha alphatween = m_UIInfo.m_GameObject_Ladding.GetComponent<TweenAlpha>();
        if (alphatween != null)
        {
            alphatween.PlayReverse();
            alphatween.duration = 2f;
        }
    }
    /// <summary>
    /// Alpha is reset to 1 so a picture faded by the alpha tween is visible again after a swap.
    /// </summary>
    void ShowLaddingPic(String strPic)
    {
        if (null == m_UIInfo || null == m_UIInfo.m_GameObject_Ladding)
        {
            return;
        }
        m_UIInfo.m_GameObject_Ladding.spriteName = strPic;
        m_UIInfo.m_GameObject_Ladding.alpha = 1f;
    }
    /// <summary>
    /// Requests the bar's fill and frame textures by file name; DeActive releases them through
    /// ClearLocalPicRes.
    /// </summary>
    void ShowLaddingBarPic()
    {
        if (null == m_UIInfo)
        {
            return;
        }
        if(null != m_UIInfo.m_Foreground_LaddingPointExp)
        {
            DynamicLoadPicRes.ReqBGPicResByFile("Progress_bar", m_UIInfo.m_Foreground_LaddingPointExp, null);
        }

        if(null != m_UIInfo.m_Background_LaddingPointExp)
        {
            DynamicLoadPicRes.ReqBGPicResByFile("Progress_bar_Box", m_UIInfo.m_Background_LaddingPointExp, null);
        }
    }
    void ClearLocalPicRes()
    {
        if (null == m_UIInfo)
        {
            return;
        }
        CTools.Instance().DestroyPic(m_UIInfo.m_Foreground_LaddingPointExp);
        CTools.Instance().DestroyPic(m_UIInfo.m_Background_LaddingPointExp);
    }
    /// <summary>
    /// Sets the final bar from the saved score of the current ladder index rather than the stepped
    /// float, so rounding in the stepped bar is not carried over.
    /// </summary>
    void RefBarValue()
    {
        CData_PVPArenaSetting_Element element = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
        if (!element.GetError())
        {
            m_UIInfo.m_LaddingPointExp.value = 1 - (1.0f * UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore) / element.m_RankPointsMax;
        }
    }
    /// <summary>
    /// Empty or missing data is ignored and the bar texture stays as it was.
    /// </summary>
    public void OnBarPicLoaded(byte[] bytes, string strResKey)
    {
        if (bytes == null || bytes.Length < 1)
        {
            return;
        }

        UpdatePic(m_UIInfo.m_Foreground_LaddingPointExp, bytes);
    }
    public void OnBarBoxPicLoaded(byte[] bytes, string strResKey)
    {
        if (bytes == null || bytes.Length < 1)
        {
            return;
        }

        UpdatePic(m_UIInfo.m_Background_LaddingPointExp, bytes);
    }
    void ShowBGPic()
    {
    }
    public void OnBGPicLoaded(byte[] bytes, string strResKey)
    {
    }
    /// <summary>
    /// Builds a texture from encoded image bytes and swaps it onto the widget. The previous texture
    /// is destroyed right away so it does not linger, and the widget is resized to the loaded
    /// image's size.
    /// </summary>
    public void UpdatePic(UITexture Pic, byte[] bytes)
    {
        if (null == Pic)
        {
            return;
        }

        // The size is only a start value; LoadImage replaces it with the image's own dimensions,
        // which the resize below then uses.
        Texture2D texture2D = new Texture2D(Pic.width,Pic.height, TextureFormat.RGB24, false);
        if (null == texture2D)
        {
            return;
        }

        texture2D.LoadImage(bytes);
        if (null != Pic && null != Pic.mainTexture)
        {
            GameObject.DestroyImmediate(Pic.mainTexture);
            Pic.mainTexture = null;
        }
        Pic.mainTexture = texture2D;
        Pic.SetDimensions(texture2D.width, texture2D.height);

        if (Pic != null)
        {
            Pic.gameObject.SetActive(true);
        }
    }
}
