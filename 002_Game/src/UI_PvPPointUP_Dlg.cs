/*
 * Runs the result dialog shown after a PvP ladder match: it shows victory or defeat, animates the
 * ladder score and rank changes, and hands out the daily first-win reward. Active stores the win
 * flag and ActiveComplete calls ShowUI. ShowUI either plays a tier-change sequence, when the
 * ladder index rose, or sets up step sizes so that Update calls CalTime every 0.1 seconds until
 * the old score reaches the new one. All values are read from
 * UnitySystemConf.SystemData.m_PVPMatchInfo, where the Temp fields hold the state before the match
 * and the plain fields hold the state after it. Closing either opens the first-win reward page or
 * leaves through CloseView, which opens the mystery-box panel or loads the main city scene.
 */
using System.Collections;
using System.Collections.Generic;
using Game;
using Game.UI;
using UnityEngine;

public class UI_PvPPointUP_Dlg : UIBasePanel 
{
    /// <summary>
    /// Fetched from the frame object in InitView; most methods below use it without a null check,
    /// so they must run after InitView.
    /// </summary>
    public UI_PvPPointUPUI m_UIInfo;
    /// <summary>
    /// Set in ShowUI to the signed score change, for example "+12" or "-5", and to "+0" or "-0" by
    /// the win flag when the score did not change.
    /// </summary>
    private string   strAddEx = string.Empty;

    //是否开始进度条计时
    private bool bTimeStart = false;
    //原来的排位积分
    private int nOldPoint = 0;
    //原来积分的进度条百分比
    private float fOldPointBar = 0;
    //新的排位积分
    private int nNewPoint = 0;
    //每次刷新的时间
    private float fTimeTemp = 0;
    //进度条的每次刷新加的积分数量
    private int nAddVaule;
    //进度条的每次刷新加的进度条百分比
    private float fAddVauleBar = 0;
    //每个段位的总积分
    private int nMaxVaule;

    //小背景特效
    private GameObject apertureEffect;
    //进度条背景特效
    private GameObject turepsEffect;

    //设置大小背景特效名称
    private string _apertureEffectName = "common_ui_aperture";
    /// <summary>
    /// Both names are passed to ResourceManager.AddTaskLoad in ShowUI; the loaded objects arrive in
    /// CallBackapertureEffect and CallBackturepsEffect.
    /// </summary>
    private string _turepsEffectName = "common_ui_tureps";

    //是否胜利
    private bool m_bWin;
    //开始名次
    private int m_nRankStart;
    //结束名次
    private int m_nRankEnd;

    //是否已经初始化适配
    private bool bInitScreenAdapt = false;

    //回传的初始物品出现的位置
    private Vector3 m_TopVec3;
    /// <summary>
    /// The anchors' layout positions are recorded once, so every SetScreenAdapt call offsets from
    /// them instead of adding to an offset already applied.
    /// </summary>
    private Vector3 m_TopLeftVec3;
    private Vector3 m_TopRightVec3;
    private Vector3 m_BottomVec3;
    private Vector3 m_BottomLeftVec3;
    private Vector3 m_BottomRightVec3;
    private Vector3 m_LeftVec3;
    private Vector3 m_RightVec3;

    //创建出的物品列表
    private List<GameObject> ItemList = new List<GameObject>();

    /// <summary>
    /// Only forwards the frame id, prefab name and priority to UIBasePanel.
    /// </summary>
    public UI_PvPPointUP_Dlg(FrameID id, Enum_PrefabName resName,
                            eUIPrioType impower = eUIPrioType.Prio_Mid)
        : base(id, resName, impower)
    {
    }

    // UI Active Completly
    public override void Active(object arg)
    {
        //判断是否是胜利界面
        if (arg != null)
        {
            // A non-null argument must be a boxed bool or the cast throws; a null argument keeps
            // the flag from the previous activation.
            m_bWin = (bool)arg;
        }

        base.Active(arg);
    }

    // UI DeActive
    public override void DeActive()
    {
        base.DeActive();
        GameObject.Destroy(apertureEffect);
        GameObject.Destroy(turepsEffect);
        // Releases the bar textures that ShowLaddingBarPic requested, so the next showing loads
        // them again.
        ClearLocalPicRes();

    }

    // Active Complete
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // Runs after base activation, so m_UIInfo from InitView is available to ShowUI.
        ShowUI();        
    }

    // UI Refresh Data
    public override void RefreshView()
    {
        base.RefreshView();
    }

    // Update
    // 当Active完成后才会调用
    public override void Update()
    {
        base.Update();

        // The bar advances one step every 0.1 seconds once StartCountAfterDelay or ShowState2 sets bTimeStart.
        // With the usual ten steps the fill takes about one second.
        if (bTimeStart && Time.time - fTimeTemp > 0.1f)
        {
            CalTime();
        }
    }

    /// <summary>
    /// Each call moves the displayed score one step by nAddVaule and the bar fraction by
    /// fAddVauleBar. It stops once the target is reached, checking upward for a win and downward
    /// for a loss. Example: old 100 and new 125 give a step of 2, so the thirteenth step reaches
    /// 126 and the animation stops.
    /// </summary>
    private void CalTime()
    {
        if(bTimeStart)
        {
            nOldPoint += nAddVaule;
            fOldPointBar += fAddVauleBar;
            
            bool bJudgeOne = m_bWin ?   nOldPoint >= nNewPoint : nOldPoint <= nNewPoint;
             if (bJudgeOne)
             {
                 bTimeStart = false;

                 // On finishing, the exact target is written, and RefBarValue recomputes the bar
                 // from the real score, so overshoot from the truncated step (126 in the example)
                 // is never shown.
                 m_UIInfo.m_Label_LaddingGrade.text = nNewPoint.ToString();
                 RefBarValue();

                 //----------------------段位提升---------------------
                 if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex == UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp &&
                     UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank != UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRankTemp)
                 {
                     // Reached only when the ladder index did not change but the rank number did,
                     // so a rank panel is shown for a change within the same tier.
                     m_UIInfo.m_GameObject_RankUp.SetActive(true);
                     m_UIInfo.m_OutOfRank.SetActive(false);
                     m_UIInfo.m_InRank.SetActive(false);

                     m_UIInfo.m_RankWin.SetActive(false);
                     m_UIInfo.m_RankLose.SetActive(false);
                     // Temp is the rank before the match and m_uiRank the rank after; PlayRankAA
                     // counts from the first to the second.
                     m_nRankStart = (int)UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRankTemp;
                     m_nRankEnd = (int)UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank;

                     if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRankTemp == 0)
                     {
                         // A rank of 0 before the match counts as unranked, so the player is shown
                         // entering the ranking with its number and intro tweens.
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
                         // A rank of 0 after the match means the player dropped out of the
                         // ranking; any other pair animates the number change.
                         m_UIInfo.m_OutOfRank.SetActive(true);

                     }
                     else
                     {
                         Mgr.Instance.StartCoroutine(PlayRankAA());
                     }
                 }
                 // Returning here skips the per-step label, bar and timer writes below, so the
                 // final values set above stay on screen and Update stops calling.
                 return;
             }
        }

        // The progress widget is filled inversely: 300 points of a 1000 maximum gives fOldPointBar
        // 0.3, a value of 0.7 and a rotation of 252 degrees. The rotation is applied only while
        // the value stays within 0 to 1.
        m_UIInfo.m_Label_LaddingGrade.text = nOldPoint.ToString();
        m_UIInfo.m_LaddingPointExp.value = 1 - fOldPointBar;
        if(1 - fOldPointBar>=0 && 1 - fOldPointBar<=1f)
        {
            m_UIInfo.m_Sprite_PointEff.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 360 * (1-fOldPointBar)));
        }

        // Restarting the timer makes Update wait another 0.1 seconds before the next step.
        fTimeTemp = Time.time;
    }

    //段位差名次UI增长
    public IEnumerator PlayRankAA()
    {
        // Shows the win or the loss version of the rank counter; both versions get the same
        // numbers below.
        m_UIInfo.m_RankWin.SetActive(m_bWin);
        m_UIInfo.m_RankLose.SetActive(!m_bWin);

        // Ten steps from start to end: start 50 and end 30 give -2 per step. The caller only
        // starts this when the two ranks differ, and with a zero step neither break condition
        // below would ever hold.
        float fRankAdd = (m_nRankEnd - m_nRankStart) / 10.0f;
        float fRank = m_nRankStart;

        m_UIInfo.m_Label_RankAddNumLose.text = Mathf.Abs(m_nRankEnd - m_nRankStart).ToString();
        m_UIInfo.m_Label_RankAddNumWin.text = Mathf.Abs(m_nRankEnd - m_nRankStart).ToString();
        while (true)
        {
            fRank += fRankAdd;
            // The counter shows the truncated running value, and the last step is replaced by the
            // exact end rank.
            m_UIInfo.m_Label_RankNumWin.text = ((int)fRank).ToString();
            m_UIInfo.m_Label_RankNumLose.text = ((int)fRank).ToString();

            if (fRankAdd > 0 && fRank >= m_nRankEnd)
            {
                m_UIInfo.m_Label_RankNumWin.text = m_nRankEnd.ToString();
                m_UIInfo.m_Label_RankNumLose.text = m_nRankEnd.ToString();
                break;
            }
            else if(fRankAdd < 0 && fRank <= m_nRankEnd)
            {
                m_UIInfo.m_Label_RankNumWin.text = m_nRankEnd.ToString();
                m_UIInfo.m_Label_RankNumLose.text = m_nRankEnd.ToString();
                break;
            }
            // One step every 0.1 seconds, so the count takes about one second.
            yield return new WaitForSeconds(0.1f);
        }
    }

    //设置适配
    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
        // Guards calls made before InitView has found the UI component.
        if (null == m_UIInfo)
        {
            return;
        }

        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // In windowed mode that adapts through camera field of view, anchors are left where they
        // are.
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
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
        // Each edge anchor is pushed outward by the adapt deltas: with deltaX 20 and deltaY 10,
        // TopLeft moves by (-20, 10) and Bottom by (0, -10).
        m_UIInfo.m_Anchor_Top.transform.localPosition = m_TopVec3 + new Vector3(0, screenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopLeft.transform.localPosition = m_TopLeftVec3 + new Vector3(-screenAdapt.m_fAdaptDeltaX, screenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopRight.transform.localPosition = m_TopRightVec3 + new Vector3(screenAdapt.m_fAdaptDeltaX, screenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_Bottom.transform.localPosition = m_BottomVec3 + new Vector3(0, -screenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = m_BottomLeftVec3 + new Vector3(-screenAdapt.m_fAdaptDeltaX, -screenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomRight.transform.localPosition = m_BottomRightVec3 + new Vector3(screenAdapt.m_fAdaptDeltaX, -screenAdapt.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_Left.transform.localPosition = m_LeftVec3 + new Vector3(-screenAdapt.m_fAdaptDeltaX, 0, 0);
        m_UIInfo.m_Anchor_Right.transform.localPosition = m_RightVec3 + new Vector3(screenAdapt.m_fAdaptDeltaX, 0, 0);
    }


    //查找UI组件并挂载相应的响应事件
    protected override void InitView()
    {
        base.InitView();
        // If the frame lacks this component, the listener setup that follows fails on a null
        // reference.
        m_UIInfo = FrameObj.GetComponent<UI_PvPPointUPUI>();

        UIEventListener.Get(m_UIInfo.m_Button_Close.gameObject).onClick   = UI_PvPPointUP_OnClick_Button_Close;

        //测试
        UIEventListener.Get(m_UIInfo.m_Button_TweenA.gameObject).onClick = UI_PvPPointUP_OnClick_Button_TweenA;
        // These handlers are empty; the four buttons act as holders of UIPlayTween components,
        // which PlayTierChange and PlayRankChangeInTier fire through PlayTweens.
        UIEventListener.Get(m_UIInfo.m_Button_TweenB.gameObject).onClick = UI_PvPPointUP_OnClick_Button_TweenB;
        UIEventListener.Get(m_UIInfo.m_Button_TweenC.gameObject).onClick = UI_PvPPointUP_OnClick_Button_TweenC;
        UIEventListener.Get(m_UIInfo.m_Button_TweenD.gameObject).onClick = UI_PvPPointUP_OnClick_Button_TweenD;
        
        //段位提升页面关闭
        UIEventListener.Get(m_UIInfo.m_Button_RankClose.gameObject).onClick   = UI_PvPPointUP_OnClick_Button_RankClose;
        UIEventListener.Get(m_UIInfo.m_Button_FirstWinClose.gameObject).onClick = UI_PvPPointUP_OnClick_Button_FirstWinClose;


        // Called only after m_UIInfo is assigned, because SetScreenAdapt returns early without it.
        SetScreenAdapt();


    }



    //首次胜利页面关闭
    void UI_PvPPointUP_OnClick_Button_FirstWinClose(GameObject go)
    {
        // The first-win page closes the whole dialog; ShowReward has already marked the first win
        // as claimed.
        CloseView();
    }

    //段位提升页面关闭
    void UI_PvPPointUP_OnClick_Button_RankClose(GameObject go)
    {
        // Hides only the rank panel; the score result underneath stays open.
        m_UIInfo.m_GameObject_RankUp.SetActive(false);
    }

    //测试代码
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

    //奖励页面关闭
    private void UI_PvPPointUP_OnClick_Button_Close(GameObject go)
    {
        // A zero m_uiFirstWinDaily means today's first win is unclaimed. A win then swaps the
        // stars for the first-win page, and ShowReward sets the flag to 1, so a later close goes
        // to CloseView.
        bool bFst = UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiFirstWinDaily == 0 ? true : false;

        if (bFst && m_bWin)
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

    void CloseView()
    {
        // The dialog is deactivated before the next panel or scene is opened.
        DeActive();

        bool bGetMysteryBox = Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).bGetMysteryBox;

        if (m_bWin && bGetMysteryBox)
        {
            //给UI_PVPCaseGet_Dlg传值
            Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).bGetMysteryBox = false;
            // The ladder panel's flag is cleared before the case panel opens, so the mystery box
            // is offered once per earned box.
            Mgr.UI.GetPanel<UI_PVPCaseGet_Dlg>(FrameID.UI_PVPCaseGet).bGetMysteryBoxUI = true;
            Mgr.UI.Active(FrameID.UI_PVPCaseGet);
        }
        else
        {
            // Any loss, or a win without a pending mystery box, returns to the main city scene.
            UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true, null, CTools.Instance().OnSwitchComplete);
        }
    }

    //显示UI框体显现具体内容
    //显示胜负文字
    //初始化积分，段位
    private void ShowUI() 
    {
        // Each showing resets the sub-pages: the rank and first-win pages are hidden and the stars
        // are shown.
        m_UIInfo.m_GameObject_RankUp.SetActive(false);
        m_UIInfo.m_GameObject_Stars.SetActive(true);
        m_UIInfo.m_GameObject_FirstWin.SetActive(false);

        m_UIInfo.m_Vectory.SetActive(m_bWin);
        m_UIInfo.m_Lose.SetActive(!m_bWin);

        //加载背景特效
        GameObject.Destroy(apertureEffect);
        GameObject.Destroy(turepsEffect);
        Game.ResourceManager.Instance.AddTaskLoad(_apertureEffectName, CallBackapertureEffect);
        GameObject.Destroy(turepsEffect);
        Game.ResourceManager.Instance.AddTaskLoad(_turepsEffectName, CallBackturepsEffect);

         //排位积分增长
        if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex > UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp)
        {
            // Reached when the ladder index rose. Tiers that share a rank picture get the
            // within-tier sequence, and a new picture gets the tier-change sequence. Both
            // sequences end in ShowState2, which counts up to the new tier's minimum.
            CData_PVPArenaSetting_Element stOldSetting = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp);
            CData_PVPArenaSetting_Element stNewSetting = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
            if (stOldSetting.m_RankPicture == stNewSetting.m_RankPicture)
            {
                Mgr.Instance.StartCoroutine(PlayRankChangeInTier());
            }
            else
            {
                Mgr.Instance.StartCoroutine(PlayTierChange());
            }
            // Clears the examiner list held by the RankUp dialog after a promotion.
            Mgr.UI.GetPanel<UI_PVPRankUp_Dlg>(FrameID.UI_PVPRankUp).m_LadderExamInfoData.m_vecExaminer.Clear();
        }
         else
         {
             // The ladder index stayed the same or dropped, so the score animates within the
             // current tier from the pre-match score to the new one.
             nOldPoint = (int)UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScoreTemp;
             nNewPoint = (int)UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore;
             // Integer division truncates toward zero: a difference of -25 gives -2, and a
             // difference of 7 gives 0, which is replaced below by 1 so the count takes 7 steps.
             nAddVaule = (nNewPoint - nOldPoint) / 10;
             strAddEx = ((nNewPoint - nOldPoint) > 0 ? "+" : string.Empty) + (nNewPoint - nOldPoint);

             //增加判定相等的情况,这样，显示出来的就是+0，或者是-0
             if (nNewPoint == nOldPoint)
             {
                 strAddEx = m_bWin ? "+0" : "-0";
             }

             //保证程序正常运行
             if (nAddVaule == 0 && nNewPoint != nOldPoint)
             {
                 // A step of 0 would leave CalTime unable to reach the target; equal scores keep 0
                 // and finish on the first CalTime call.
                 nAddVaule = nNewPoint > nOldPoint ? 1 : -1;
             }

             CData_PVPArenaSetting_Element stSetting = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
             if (!stSetting.GetError())
             {
                 m_UIInfo.m_Label_LaddingName.text = stSetting.m_PVPRankName;
                 m_UIInfo.m_Label_LaddingGrade.text = nOldPoint.ToString();
                 nMaxVaule = (int)stSetting.m_RankPointsMax;
                 // Both fractions are relative to the tier's maximum points, in the same inverted
                 // form that CalTime and RefBarValue use.
                 fOldPointBar = (float)nOldPoint / (float)nMaxVaule;
                 fAddVauleBar = (float)nAddVaule / (float)nMaxVaule;

                 ShowLaddingPic(stSetting.m_RankPicture);
                 m_UIInfo.m_Label_RankRoma.text = stSetting.m_RankPicRoma;
             }

             // StartCountAfterDelay starts the timed steps after half a second. The direct CalTime call draws
             // the first step immediately.
             Mgr.Instance.StartCoroutine(StartCountAfterDelay());
             CalTime();
         }


        // The point and streak labels are kept hidden on this dialog.
        m_UIInfo.m_Label_Con.gameObject.SetActive(false);
        m_UIInfo.m_Label_Point.gameObject.SetActive(false);

        ShowLaddingBarPic();
        ShowBGPic();
        ShowBattleNum();
    }
    
    /// <summary>
    /// bFst picks the first-win reward slots when true and the per-game reward slots when false.
    /// The slots come from the tier the player held before the match.
    /// </summary>
    private void ShowReward(bool bFst=true)
    {
        if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiFirstWinDaily == 0)
        {
            // Marks the daily first win as claimed locally, which changes the Close button's next
            // action.
            UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiFirstWinDaily = 1;
        }

        Dictionary<int, int> GetItemDic = new System.Collections.Generic.Dictionary<int, int>();
        CData_PVPArenaSetting_Element stSetting = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp);
        if (!stSetting.GetError())
        {
            if (bFst)
            {
                // A slot with count 0 is skipped. ContainsKey keeps a repeated item id from making
                // Dictionary.Add throw, so the earliest slot with that id is the one kept.
                if (stSetting.m_FirstWinItemNum1 != 0)
                {
                    GetItemDic.Add(stSetting.m_FirstWinItemID1, stSetting.m_FirstWinItemNum1);
                }

                if (!GetItemDic.ContainsKey(stSetting.m_FirstWinItemID2))
                {
                    if (stSetting.m_FirstWinItemNum2 != 0)
                    {
                        GetItemDic.Add(stSetting.m_FirstWinItemID2, stSetting.m_FirstWinItemNum2);
                    }
                }

                if (!GetItemDic.ContainsKey(stSetting.m_FirstWinItemID3))
                {
                    if (stSetting.m_FirstWinItemNum3 != 0)
                    {
                        GetItemDic.Add(stSetting.m_FirstWinItemID3, stSetting.m_FirstWinItemNum3);
                    }
                }
            }
            else
            {
                if (stSetting.m_PerGameRewardNum1 != 0)
                {
                    GetItemDic.Add(stSetting.m_PerGameRewardID1, stSetting.m_PerGameRewardNum1);
                }

                if (!GetItemDic.ContainsKey(stSetting.m_PerGameRewardID2))
                {
                    if (stSetting.m_PerGameRewardNum2 != 0)
                    {
                        GetItemDic.Add(stSetting.m_PerGameRewardID2, stSetting.m_PerGameRewardNum2);
                    }
                }

                if (!GetItemDic.ContainsKey(stSetting.m_PerGameRewardID3))
                {
                    if (stSetting.m_PerGameRewardNum3 != 0)
                    {
                        GetItemDic.Add(stSetting.m_PerGameRewardID3, stSetting.m_PerGameRewardNum3);
                    }
                }
            }
        }

        int nCount = 0;
        Vector3 v3CoinPos = new Vector3(100f, 0, 0);
        // Icons from an earlier call are destroyed before new ones are created.
        for (int i = 0; i < ItemList.Count; i++)
        {
            GameObject.Destroy(ItemList[i]);
        }

        ItemList.Clear();
        foreach (KeyValuePair<int, int> kvp in GetItemDic)
        {
            //kvp.Key不能为0
            if (kvp.Key == 0)
            {
                // Item id 0 stands for an empty slot and gets no icon.
                continue;
            }
            // Icons are placed 100 units apart along X; nCount counts only placed icons, so the
            // third icon sits at (200, 0, 0) with no gaps.
            Vector3 v3Scale = v3CoinPos * nCount;
            GameObject go = StaticMethod.CreateItemIcon(kvp.Key, kvp.Value, m_UIInfo.m_FirstWinItemPos, v3Scale);
            ItemList.Add(go);
            nCount++;
        }
    }

    //显示
    public void ShowBattleNum()
    {
        // Box data comes from the ladder panel, which must already exist with its mystery list
        // loaded.
        S2CMsgResGetMysteryList s2cMsgResGetMysteryList = Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).m_MysteryListData;

        int CaseCount = 0;
        // Nonzero ids are the boxes held; all four held together with a win counter of 2 means no
        // further box can be earned.
        foreach (byte ucMysteryId in s2cMsgResGetMysteryList.m_aucMysteryIDs)
        {
            if (ucMysteryId > 0)
            {
                CaseCount++;
            }
        }

        bool bAllOpen = (CaseCount == 4) && (s2cMsgResGetMysteryList.m_ucLadderWinCounter == 2);

        //已经开启的宝箱个数
        int i1 = (int)s2cMsgResGetMysteryList.m_ucLadderWinCounter;

        //表示玩家胜利本场之后能开启的宝箱个数
        int i2 = i1;
        // A win lights one more sprite than the stored counter unless every box is already earned.
        if (m_bWin && !bAllOpen)
        {
            i2++;
        }

        for (int i = 0; i < m_UIInfo.m_Sprite_Count.Length; i++)
        {
            // Sprites with an index below i2 are shown: counter 1 plus a win gives i2 of 2, so
            // sprites 0 and 1 are shown and sprite 1 gets the tween below.
            m_UIInfo.m_Sprite_Count[i].gameObject.SetActive(i2 > i);
        }

        // The newly earned sprite is animated only if its index exists in the array.
        if (i1 < m_UIInfo.m_Sprite_Count.Length && m_bWin && !bAllOpen)
        {
            StaticMethod.SafePlayUITweener(m_UIInfo.m_Sprite_Count[i1].transform, true);
        }
    }

    //加载小背景特效
    private void CallBackapertureEffect(UnityEngine.Object obj)
    {
        // A failed load logs an error and leaves the field unchanged, so no effect appears.
        if (null == obj)
        {
            ILog.ErrorFormat("Load Model failed!");
            return;
        }

        apertureEffect = GameObject.Instantiate(obj, m_UIInfo.m_LaddingPointFloadEffPos.transform.position, Quaternion.identity) as GameObject;
        // Drawn behind the point sprite and parented to the anchor, so the effect follows the
        // anchor.
        ChangeRenderQueue.SetGoBehindTarget(apertureEffect, m_UIInfo.m_Sprite_PointEffFload);
        apertureEffect.transform.parent = m_UIInfo.m_LaddingPointFloadEffPos.transform;
    }

    //加载进度条背景特效
    private void CallBackturepsEffect(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            ILog.ErrorFormat("Load Model failed!");
            return;
        }

        turepsEffect = GameObject.Instantiate(obj, m_UIInfo.m_LaddingPointExpEffPos.transform.position, Quaternion.identity) as GameObject;
        // Like the aperture effect, but placed behind the progress point sprite.
        ChangeRenderQueue.SetGoBehindTarget(turepsEffect, m_UIInfo.m_Sprite_PointEff);
        turepsEffect.transform.parent = m_UIInfo.m_LaddingPointExpEffPos.transform;
    }

    public IEnumerator StartCountAfterDelay()
    {
        // Half a second passes before Update begins stepping; ShowUI has already drawn the first
        // step directly.
        yield return new WaitForSeconds(0.5f);
        bTimeStart = true;
        fTimeTemp = Time.time;

    }

    //可以胜利升级时的特效
    public IEnumerator PlayTierChange()
    {
        // The old tier's picture stays for two seconds while the first tween set plays, then
        // ShowState2 switches to the new tier and starts the count.
        ShowState1();
        PlayTweens(m_UIInfo.m_Button_TweenA);
        yield return new WaitForSeconds(2f);
        ShowState2();
        PlayTweens(m_UIInfo.m_Button_TweenB);
        
    }

    //可以胜利时的特效
    public IEnumerator PlayRankChangeInTier()
    {
        // The same two-stage sequence with the second pair of tween holders, used when old and new
        // tiers share a picture.
        ShowState1();
        PlayTweens(m_UIInfo.m_Button_TweenC);
        yield return new WaitForSeconds(2f);
        ShowState2();
        PlayTweens(m_UIInfo.m_Button_TweenD);
    }

    //状态一 
    public void ShowState1()
    {
        // Shows the pre-match tier's picture and roman numeral.
        CData_PVPArenaSetting_Element stSetting = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp);
        if (!stSetting.GetError())
        {
            ShowLaddingPic(stSetting.m_RankPicture);

            m_UIInfo.m_Label_RankRoma.text = stSetting.m_RankPicRoma;
        }
    }

    //状态二
    public void ShowState2()
    {
        CData_PVPArenaSetting_Element stSetting = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
        if (!stSetting.GetError())
        {
            ShowLaddingPic(stSetting.m_RankPicture);
            m_UIInfo.m_Label_LaddingName.text = stSetting.m_PVPRankName;
            m_UIInfo.m_Label_RankRoma.text = stSetting.m_RankPicRoma;

            // The count restarts from 0 up to the new tier's minimum at 5 points per step: a
            // minimum of 100 takes 20 steps, about two seconds. Stepping begins at once because
            // the timer flag is set here rather than after a delay.
            nOldPoint = 0;
            nNewPoint = (int)stSetting.m_RankPointsMin;
            nMaxVaule = (int)stSetting.m_RankPointsMax;
            nAddVaule = 5;
            fOldPointBar = (float)nOldPoint / (float)nMaxVaule;
            fAddVauleBar = (float)nAddVaule / (float)nMaxVaule;
            bTimeStart = true;
            fTimeTemp = Time.time;

            CalTime();

        }
    }

    public void PlayTweens(GameObject go)
    {
        // Every UIPlayTween component on the holder is played forward.
        UIPlayTween[] ts = go.GetComponents<UIPlayTween>();
        foreach (UIPlayTween t in ts)
        {
            t.Play(true);
        }
    }

    //使用TweenAlpha
    private void Play()
    {
        CData_PVPArenaSetting_Element stSetting = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp);
        if (!stSetting.GetError())
        {
            ShowLaddingPic(stSetting.m_RankPicture);
        }

        // Shows the old tier picture, then fades the tier sprite over one second; PlayEnd runs on
        // completion.
        TweenAlpha tweenAlpha = m_UIInfo.m_GameObject_Ladding.GetComponent<TweenAlpha>();
        if (tweenAlpha != null)
        {
            tweenAlpha.ResetToBeginning();
            tweenAlpha.duration = 1f;
            tweenAlpha.PlayForward();
            tweenAlpha.SetOnFinished(PlayEnd);
        }

    }

    private void PlayEnd()
    {
        // Swaps in the new tier's picture, name and minimum points, then plays the fade in reverse
        // to bring the sprite back.
        CData_PVPArenaSetting_Element stSetting = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
        if (!stSetting.GetError())
        {
            ShowLaddingPic(stSetting.m_RankPicture);
            m_UIInfo.m_Label_LaddingName.text = stSetting.m_PVPRankName;
            m_UIInfo.m_Label_LaddingGrade.text = stSetting.m_RankPointsMin.ToString();
        }

        TweenAlpha tweenAlpha = m_UIInfo.m_GameObject_Ladding.GetComponent<TweenAlpha>();
        if (tweenAlpha != null)
        {
            tweenAlpha.PlayReverse();
            tweenAlpha.duration = 2f;
        }
    }

    //显示Ladding
    private void ShowLaddingPic(string strPic)
    {
        if (null == m_UIInfo || null == m_UIInfo.m_GameObject_Ladding)
        {
            return;
        }

        m_UIInfo.m_GameObject_Ladding.spriteName= strPic;
        // Alpha is reset to 1 so a picture set after a fade is visible.
        m_UIInfo.m_GameObject_Ladding.alpha = 1f;
    }

    //显示进度条
    private void ShowLaddingBarPic()
    {
        if (null == m_UIInfo)
        {
            return;
        }

        //获得Bar的资源
        //  /Source/atlas/progress_bar/progress_bar.png
        if (null != m_UIInfo.m_Foreground_LaddingPointExp)
        {
            // Requests the bar textures by resource key; the loaded images go into the two
            // UITexture widgets.
            DynamicLoadPicRes.ReqBGPicResByFile("Progress_bar", m_UIInfo.m_Foreground_LaddingPointExp);
        }

        //获得BarBox的资源
        //  /Source/atlas/progress_bar/progress_bar_Box.png
        if (null != m_UIInfo.m_Background_LaddingPointExp)
        {
            DynamicLoadPicRes.ReqBGPicResByFile("Progress_bar_Box", m_UIInfo.m_Background_LaddingPointExp);
        }
    }

    //Clear进度条的缓存
    private void ClearLocalPicRes()
    {
        if (null == m_UIInfo)
        {
            return;
        }
        CTools.Instance().DestroyPic(m_UIInfo.m_Foreground_LaddingPointExp);
        CTools.Instance().DestroyPic(m_UIInfo.m_Background_LaddingPointExp);
    }

    //显示进度条的具体值
    private void RefBarValue()
    {
        CData_PVPArenaSetting_Element stSetting = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
        if (!stSetting.GetError())
        {
            // Recomputes the bar from the post-match score, in the same inverted form: 450 points
            // of a 1000 maximum gives 0.55.
            m_UIInfo.m_LaddingPointExp.value = 1 - (float)UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore / stSetting.m_RankPointsMax;
        }
    }

    //进度条的回调字节操作
    public void OnBarPicLoaded(byte[] bytes, string strResKey)
    {

        // Null or empty data is ignored, and the widget keeps its current texture.
        if ((null == bytes) || (bytes.Length < 1))
        {
            return;
        }

        UpdatePic(m_UIInfo.m_Foreground_LaddingPointExp, bytes);
    }

    //进度条的背景回调字节操作
    public void OnBarBoxPicLoaded(byte[] bytes, string strResKey)
    {

        if ((null == bytes) || (bytes.Length < 1))
        {
            return;
        }

        UpdatePic(m_UIInfo.m_Background_LaddingPointExp, bytes);
    }

    //显示BG
    private void ShowBGPic()
    {
    }

    //BG的回调字节操作
    public void OnBGPicLoaded(byte[] bytes, string strResKey)
    {
    }

    //更新图片读取的单位图片大小
    public void UpdatePic(UITexture Pic, byte[] bytes)
    {
        if (null == Pic)
        {
            return;
        }

        // The texture starts at the widget's size; LoadImage then resizes it to the image data,
        // which SetDimensions below applies to the widget.
        Texture2D texture = new Texture2D(Pic.width, Pic.height, TextureFormat.RGB24, false);
        if (null == texture)
        {
            return;
        }
        texture.LoadImage(bytes);

        if (null != Pic && null != Pic.mainTexture)
        {
            // The previous texture is destroyed at once, before the new one is assigned, so
            // replaced textures do not linger.
            GameObject.DestroyImmediate(Pic.mainTexture);
            Pic.mainTexture = null;
        }
        Pic.mainTexture = texture;
        Pic.SetDimensions(texture.width, texture.height);
        if (Pic != null)
        {
            Pic.gameObject.SetActive(true);
        }
    }

}
