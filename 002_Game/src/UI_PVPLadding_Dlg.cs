/*
 * Drives the ranked ladder PvP main screen: it shows the player's tier, score progress, season
 * timer, rank and first-win rewards, and one case per mystery box slot. It also handles the server
 * replies for matching, battle begin and end, ladder info and mystery boxes. On activation
 * InitView binds the buttons and ActiveComplete calls ShowUI, which requests the mystery list,
 * redraws everything from UnitySystemConf.SystemData.m_PVPMatchInfo, copies ladder, rank and score
 * into their Temp fields and starts the Update timers. Mystery box state lives in
 * m_MysteryListData: bit n of m_ucOpenMask marks slot n as ready to take, and m_ucOpenIndex names
 * the slot counting down, with 0xFF meaning none. The battle-end reply moves the old ladder values
 * into the Temp fields before storing the new ones, and IsLadderChange and GetLadderChangeType
 * compare those two sets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Messager = System.Collections.Generic.Dictionary<int, int>;

public class UI_PVPLadding_Dlg : UIBasePanel
{
    /// <summary>
    /// Result type of GetLadderChangeType; Ladder_Null means ladder index, rank and score all equal
    /// their Temp snapshots.
    /// </summary>
    public enum PVPLaddingRankChange
    {
        Ladder_Null,
        //  胜利
        Ladder_Win,
        //  失败
        Ladder_Lose,
    }
    /// <summary>
    /// Component on the panel's root that holds every widget reference; it is assigned in InitView,
    /// and several methods return early while it is null.
    /// </summary>
    public UI_PvPLaddingUI m_UIInfo = null;
    /// <summary>
    /// Item icons created by ShowItem and ShowItemSingle, destroyed and cleared at the start of
    /// each ShowUI so icons from earlier visits do not pile up.
    /// </summary>
    private List<GameObject> ItemList = new List<GameObject>();

    /// <summary>
    /// Set by GetLaddingEndRet when the reply's win field is 0, and passed to the point-up panel by
    /// GotoNext.
    /// </summary>
    public bool bWin = false;
    /// <summary>
    /// Set when ReceiveMsgNewMysteryRet stores a new box ID.
    /// </summary>
    public bool bGetMysteryBox = false;

    GameObject goldEffect;
    GameObject RankuplightEffect;
    string _metalEffectName = "metal_light";
    string _goldEffectName = "god_light";
    string _danEffectName = "common_ui_dan";
    string _Rankup_lightEffectName = "Rankup_light";

    /// <summary>
    /// Objects destroyed by ClearUI.
    /// </summary>
    List<GameObject> m_RankListUI = new List<GameObject>();
    /// <summary>
    /// Time.time of the last CalTime5s run; Update compares it with the current time.
    /// </summary>
    private float fTimeTemp_5s = 0.0f;
    /// <summary>
    /// Reference time for the CalTime1s check in Update. It starts at 0 and is not changed in this
    /// class, so once Time.time passes 1 the check succeeds on every frame.
    /// </summary>
    private float fTimeTemp_1s = 0.0f;
    /// <summary>
    /// Time.time of the last CalTime10s run.
    /// </summary>
    private float fTimeTemp_10s = 0.0f;
    /// <summary>
    /// Gates all three timers in Update; ShowUI sets it, so nothing ticks before the screen has
    /// been shown once.
    /// </summary>
    private bool bTimeStart = false;
    /// <summary>
    /// Slot index that the model-loading chain of ShowMysteryBoxModel and CreateModel has reached;
    /// ClearModel resets it to 0.
    /// </summary>
    private int m_CurMysterymodelIndex = 0;
    /// <summary>
    /// Server time at which the box in m_ucOpenIndex finishes; 0 means no countdown, and CalTime1s
    /// then skips the case label update.
    /// </summary>
    private uint m_uiMysteryEndTime = 0;
    // 时间
    private System.DateTime m_EndTime = new System.DateTime();

    /// <summary>
    /// Current mystery box list: IDs per slot (0 for empty), open mask, opening slot, open time and
    /// ladder win counter, filled by GetMysteryListInfoRet and edited by the other mystery replies.
    /// </summary>
    public S2CMsgResGetMysteryList m_MysteryListData = new S2CMsgResGetMysteryList();
    public S2CMsgResGetMysteryList m_MysteryListDataOld = new S2CMsgResGetMysteryList();
    /// <summary>
    /// Slot index to the box model instantiated for it by CreateModel; entries are destroyed by
    /// ClearModel or when the slot's reward is taken.
    /// </summary>
    private Dictionary<int, GameObject> MysterymodelList = new Dictionary<int, GameObject>();
    /// <summary>
    /// Slot index to the model resource name from config, filled by RefMysteryBoxInfo and read by
    /// ShowMysteryBoxModel.
    /// </summary>
    private Dictionary<int, string> MysterymodeNamelList = new Dictionary<int, string>();
    /// <summary>
    /// Case GameObject to its slot index; OnSelMysteryBox and the reply handlers use it to map
    /// between clicked objects and slots.
    /// </summary>
    private Dictionary<GameObject, int> m_MysteryList = new Dictionary<GameObject, int>();
    private Dictionary<GameObject, int> m_MysteryBtn = new Dictionary<GameObject, int>();

    /// <summary>
    /// Case object of the slot that is counting down; CalTime1s and the opening replies update its
    /// timer widgets.
    /// </summary>
    private GameObject m_MysteryBox = null;

    /// <summary>
    /// Head icon from StaticMethod.ShowMyHead, destroyed before each new one is created in
    /// ShowRankRewardInfo.
    /// </summary>
    private GameObject m_MyHeadObj = null;
    //  init screen adpter
    private bool bInitScreenAdapt = false;
    private Vector3 m_TopVec3;
    private Vector3 m_TopLeftVec3;
    private Vector3 m_TopRightVec3;
    private Vector3 m_BottomVec3;
    private Vector3 m_BottomLeftVec3;
    private Vector3 m_BottomRightVec3;
    private Vector3 m_LeftVec3;
    private Vector3 m_RightVec3;
    public UI_PVPLadding_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = true;
        bFullScreenUI = true;
    }
    public override void  Active(object arg)
    {
        // The screen is drawn from ActiveComplete, not from here.
        base.Active(arg);         
    }
    public override void DeActive()
    {
        base.DeActive();
        // The PvP coin shown by RefreshView is reset to none here so other screens do not keep it.
        ClearLocalPicRes();
        ClearModel();
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);
    }

    /// <summary>
    /// Destroys all mystery box models and resets the load index so a later load chain starts again
    /// at slot 0; without the Clear, CreateModel's Add would throw for an index already present.
    /// </summary>
    void ClearModel()
    {
        this.m_CurMysterymodelIndex = 0;
        foreach (KeyValuePair<int, GameObject> pair in MysterymodelList)
        {
            Object.Destroy(pair.Value);
        }
        MysterymodelList.Clear();
    }
    /// <summary>
    /// Each completed activation redraws the whole screen through ShowUI.
    /// </summary>
    protected  override void ActiveComplete()
    {
        base.ActiveComplete();        
        ShowUI();
    }
    public  override void RefreshView() 
    {
        base.RefreshView();

        // Opens the resource bar and switches it to the PvP coin; DeActive switches it back.
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR); 
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_PVP);
    }
    public override void Update()
    {
        base.Update();

        // Each check measures Time.time against its own reference; CalTime5s and CalTime10s reset
        // theirs, so for example a 5 s timer set at t=12 fires again once t passes 17.
        if (bTimeStart && Time.time - fTimeTemp_5s > 5.0f)
        {
            CalTime5s();
        }

        if (bTimeStart && Time.time - fTimeTemp_10s > 10.0f)
        {
            CalTime10s();
        }
        if (bTimeStart && Time.time - fTimeTemp_1s > 1.0f)
        {
            CalTime1s();
        }
    }

    /// <summary>
    /// Updates the countdown of the opening box and the season timer. While the server time has not
    /// reached m_uiMysteryEndTime it shows the remaining time in green with the time sprite; once
    /// it has, it shows the ready label and moves the box from counting down to ready in the local
    /// data.
    /// </summary>
    public void CalTime1s()
    {
        // Skips the box part when no countdown is running, either because the end time is 0 or
        // because no slot is opening (0xFF).
        if (m_uiMysteryEndTime > 0 && m_MysteryListData.m_ucOpenIndex != 0xFF)
        {
            UI_PvPLaddingUI.UI_PvPLaddingGameObject_Case Case = null;
            if (m_MysteryBox != null)
            {
                Case = m_MysteryBox.GetComponent<UI_PvPLaddingUI.UI_PvPLaddingGameObject_Case>();
            }
            if (m_uiMysteryEndTime >= CTools.Instance().GetSeverTime())
            {
                // Widgets are only touched while the panel's root is active; the data change in
                // the else branch happens regardless.
                if (Case != null && FrameObj.activeSelf)
                {
                    Case.m_Label_CaseTime.gameObject.SetActive(true);
                    Case.m_Label_CaseTime.color = Color.green;
                    Case.m_Label_CaseTimeOK.gameObject.SetActive(false);
                    Case.m_Sprite_Lock.gameObject.SetActive(false);
                    Case.m_Sprite_Time.gameObject.SetActive(true);
                    Case.m_Label_CaseTime.text = CTools.Instance().GetCalTimeTextEx(m_uiMysteryEndTime, "HH:mm:ss");
                }
                        
            } else{
                if (Case != null && FrameObj.activeSelf)
                {
                    Case.m_Sprite_Time.gameObject.SetActive(false);
                    Case.m_Label_CaseTime.gameObject.SetActive(false);
                    Case.m_Label_CaseTimeOK.gameObject.SetActive(true);
                }
                // Marks the opening slot as ready; for example with m_ucOpenIndex 2 the mask gains
                // 1 << 2 = 4. Clearing the index and end time afterwards stops this branch from
                // running again.
                m_MysteryListData.m_ucOpenMask |= (byte)(1 << m_MysteryListData.m_ucOpenIndex);
                m_MysteryListData.m_ucOpenIndex = 0xFF;
                m_uiMysteryEndTime = 0;
            }
        }
        // An empty time string is taken as the season end being reached, and RefSeasonTime then
        // recomputes m_EndTime and swaps the begin and end labels.
        if (m_UIInfo != null && FrameObj.activeSelf)
        {
            var szTime = CTools.Instance().GetTimeTextEx(m_EndTime);
            this.m_UIInfo.m_Label_SeasonTime.text = szTime;
            if (string.IsNullOrEmpty(szTime))
            {
                this.RefSeasonTime();
            }
        }
    }
    /// <summary>
    /// Requests the metal effect resource and restarts the 5 s timer.
    /// </summary>
    void CalTime5s()
    {
        Game.ResourceManager.Instance.AddTaskLoad(_metalEffectName, CallBackmetalEffect);
        fTimeTemp_5s = Time.time;
    }
    
    /// <summary>
    /// Requests the dan effect resource and restarts the 10 s timer.
    /// </summary>
    void CalTime10s()
    {
        Game.ResourceManager.Instance.AddTaskLoad(_danEffectName, CallBackdanEffect);
        fTimeTemp_10s = Time.time;
    }
    /// <summary>
    /// Moves the eight edge anchors outward by the screen adapt deltas. For example, with deltaX 20
    /// and deltaY 10, TopLeft moves by (-20, 10), Bottom by (0, -10) and Right by (20, 0).
    /// </summary>
    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();

        if (null == m_UIInfo)
        {
            return;
        }
        //  get screen adapt
        ScreenAdapt stScreenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // No shift is applied when the layout is not full screen and camera FOV adaptation is used
        // instead.
        if (!stScreenAdapt.m_bUseFullScreen && stScreenAdapt.m_bUseCameraFov)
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
            m_BottomLeftVec3  = m_UIInfo.m_Anchor_BottomLeft.transform.localPosition;
            m_BottomRightVec3 = m_UIInfo.m_Anchor_BottomRight.transform.localPosition;
            m_LeftVec3 = m_UIInfo.m_Anchor_Left.transform.localPosition;
            m_RightVec3 = m_UIInfo.m_Anchor_Right.transform.localPosition;
        }
        
        m_UIInfo.m_Anchor_Top.transform.localPosition = m_TopVec3 + new Vector3(0, stScreenAdapt.m_fAdaptDeltaY); 
        m_UIInfo.m_Anchor_TopLeft.transform.localPosition = m_TopLeftVec3 + new Vector3(-stScreenAdapt.m_fAdaptDeltaX, stScreenAdapt.m_fAdaptDeltaY); 
        m_UIInfo.m_Anchor_TopRight.transform.localPosition = m_TopRightVec3 + new Vector3(stScreenAdapt.m_fAdaptDeltaX, stScreenAdapt.m_fAdaptDeltaY); 
        m_UIInfo.m_Anchor_Bottom.transform.localPosition = m_BottomVec3 + new Vector3(0, -stScreenAdapt.m_fAdaptDeltaY); 
        m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = m_BottomLeftVec3 + new Vector3(-stScreenAdapt.m_fAdaptDeltaX, -stScreenAdapt.m_fAdaptDeltaY); 
        m_UIInfo.m_Anchor_BottomRight.transform.localPosition = m_BottomRightVec3 + new Vector3(stScreenAdapt.m_fAdaptDeltaX, -stScreenAdapt.m_fAdaptDeltaY); 
        m_UIInfo.m_Anchor_Left.transform.localPosition = m_LeftVec3 + new Vector3(-stScreenAdapt.m_fAdaptDeltaX, 0, 0); 
        m_UIInfo.m_Anchor_Right.transform.localPosition = m_RightVec3 + new Vector3(stScreenAdapt.m_fAdaptDeltaX, 0, 0);     
    }
    /// <summary>
    /// Binds each button to its handler once the widget component has been found. SetScreenAdapt is
    /// called after m_UIInfo is assigned, since it returns without doing anything while m_UIInfo is
    /// null.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();
        this.m_UIInfo = FrameObj.GetComponent<UI_PvPLaddingUI>();
        UIEventListener.Get(this.m_UIInfo.m_Button_Close.gameObject).onClick = UI_PVPLadding_OnClick_Button_Close;
        UIEventListener.Get(this.m_UIInfo.m_Button_LaddingMate.gameObject).onClick = UI_PVPLadding_OnClick_Button_LaddingMate;
        UIEventListener.Get(this.m_UIInfo.m_Button_Rules.gameObject).onClick = UI_PVPLadding_OnClick_Button_Rules;
        UIEventListener.Get(this.m_UIInfo.m_Button_Rank.gameObject).onClick = UI_PVPLadding_OnClick_Button_Rank;
        UIEventListener.Get(this.m_UIInfo.m_Button_Exam.gameObject).onClick = UI_PVPLadding_OnClick_Button_Exam;
        UIEventListener.Get(this.m_UIInfo.m_Button_Result.gameObject).onClick = UI_PVPLadding_OnClick_Button_Result;
        UIEventListener.Get(this.m_UIInfo.m_Button_Shop.gameObject).onClick = UI_PVPLadding_OnClick_Button_Shop;
        // Opens the reward list panel with argument 1; the season reward icons open it with 0.
        UIEventListener.Get(this.m_UIInfo.m_Button_Advance.gameObject).onClick = UI_PvPLadding_OnClick_Button_Advance;
        SetScreenAdapt();
        m_UIInfo.m_Label_CaseTime.gameObject.SetActive(false);
        UIEventListener.Get(m_UIInfo.m_GameObject_Count).onClick = OnBtnSelStar;

    }

    private void UI_PvPLadding_OnClick_Button_Advance(GameObject go)
    {
        Mgr.UI.Active(FrameID.UI_PVPRewardList, 1);
    }

    private void UI_PVPLadding_OnClick_Button_Shop(GameObject go)
    {
        // The shop's source is set before activation so it opens on the PvP section.
        Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).m_curSelSource = UIShop.ShopSource.PvP;
        Mgr.UI.Active(FrameID.FRAME_SHOP);
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_PVP);
        Mgr.UI.GetPanel<CShopMgr>(FrameID.FRAME_SHOPMGR).ShowRed(3, true);
    }

    private void UI_PVPLadding_OnClick_Button_Result(GameObject go)
    {
        Mgr.UI.Active(FrameID.UI_PVPFightHistory);
        // Viewing the history clears the red point on this button.
        m_UIInfo.m_Sprite_RedPoint.gameObject.SetActive(false);
    }

    private void UI_PVPLadding_OnClick_Button_Exam(GameObject go)
    {
        // When this check returns true the rank-up panel is not opened.
        if (MisaVia.LittlePackage.CheckTipLitPatch())
        {
            return;
        }
        Mgr.UI.Active(FrameID.UI_PVPRankUp);
    }

    private void UI_PVPLadding_OnClick_Button_Rank(GameObject go)
    {
        Mgr.UI.Active(FrameID.UI_Rank, UI_Rank_Dlg.RankType.RT_RankNow);
    }
    private void UI_PVPLadding_OnClick_Button_ExperimentM(GameObject go)
    {

    }

    private void UI_PVPLadding_OnClick_Button_GenePool(GameObject go)
    {

    }
    /// <summary>
    /// Deactivates this panel first, then lets the UI manager return to the previous link.
    /// </summary>
    private void UI_PVPLadding_OnClick_Button_Close(GameObject go)
    {
        DeActive();
        Mgr.UI.ShowLastLinkAndClosePanel(frameID, string.Empty);
    }
    private void UI_PVPLadding_OnClick_Button_LaddingMate(GameObject go)
    {
        // If the rank-up panel still holds examiners, a give-up confirmation is shown instead of
        // sending the match request.
        if (Mgr.UI.GetPanel<UI_PVPRankUp_Dlg>(FrameID.UI_PVPRankUp).m_LadderExamInfoData.m_vecExaminer.Count > 0)
        {
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.PVPLaddingGiveupTips2);
        }
        else
        {
            SendMsgLaddingMate();
        }
        
    }

    private void UI_PVPLadding_OnClick_Button_Rules(GameObject go)
    {
        Mgr.UI.Active(FrameID.UI_PvPRankInstruction);
    }
    /// <summary>
    /// Redraws the whole screen. The mystery list request is sent first; its reply draws the boxes
    /// through GetMysteryListInfoRet. Old item icons are destroyed before the reward sections
    /// create new ones.
    /// </summary>
    private void ShowUI()
    {
        SendGetMysteryListInfo();
        RefUI();

        foreach (GameObject obj in ItemList)
        {
            Object.Destroy(obj);
        }
        ItemList.Clear();
       
        
        ShowReward();

        ShowFirstWinReward();

        // Copies the current ladder index, rank and score into the Temp fields, so IsLadderChange
        // reports false until GetLaddingEndRet stores new values.
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp = UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRankTemp = UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScoreTemp = UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore;

        // The advanced reward popup shows only when the ladder index is above the highest one
        // recorded; storing the index as the new high afterwards stops the popup from showing
        // again on the next visit at the same tier.
        if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex > UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucHistoryLadderIndex)
        {
            PopAdvancedReward();
            UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucHistoryLadderIndex = UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex;
        }
        else
        {
            GameAllEx.Instance.SendGetLadderSeasonReward();
        }

        // Starts the Update timers and runs the 5 s one right away instead of waiting for its
        // first interval.
        bTimeStart = true;
        CalTime5s();

        Object.Destroy(goldEffect);
        Game.ResourceManager.Instance.AddTaskLoad(_goldEffectName, CallBackgoldEffect);

        C2SMsgReqLadderBattleRecord cmd = new C2SMsgReqLadderBattleRecord();
        AppInvoker.CallServer((int)CommandID.MSG_REQ_LADDERBATTLERECORD, cmd);

        ShowRankRewardInfo();
        // The season tip is formatted with the tier's rank name and rank box from the arena
        // setting row for the current ladder index.
        CData_AttributeName_Element tip = CData_AttributeName.GetInstance().GetValue_ByIndex("m_Label_RankSeasonT");
        if (!tip.GetError())
        {
            CData_PVPArenaSetting_Element element = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
            m_UIInfo.m_Label_RankSeasonT.gameObject.SetActive(true);
            m_UIInfo.m_Label_RankSeasonT.text = string.Format(tip.m_Name, element.m_PVPRankName, element.m_RankBox);
        }
        // Starts the PvP guide step when the tutorial check returns a nonzero step.
        byte bTutorial = CTutorial.checkPvpHardGuide(CTutorial.ePvpHartGuidePoint.ePoint_PvpEnd);
        if ( bTutorial > 0 )
        {
            CTutorial.StartGuide( bTutorial, 1 );
        }
    }

    /// <summary>
    /// Rebuilds one case object per mystery slot from m_MysteryListData. IDs beyond the number of
    /// case positions are ignored, and empty slots with ID 0 still get a case.
    /// </summary>
    public void ShowMysteryBox()
    {
        foreach (KeyValuePair<GameObject, int> obj in m_MysteryList)
        {
            Object.Destroy(obj.Key);
        }
        m_MysteryList.Clear();
        this.MysterymodeNamelList.Clear();
        int n = 0;
        foreach (byte nVal in m_MysteryListData.m_aucMysteryIDs)
        {
            if (n >= this.m_UIInfo.m_GameObject_CasePos.Length)
            {
                break;
            }
            GameObject obj = Object.Instantiate(m_UIInfo.m_GameObject_Casexx.gameObject) as GameObject;
            obj.transform.parent = m_UIInfo.m_GameObject_CasePos[n].transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            if (!obj.activeSelf)
            {
                obj.SetActive(true);
            }
            RefMysteryBoxInfo(obj, n, nVal);
            n++;
        }
        // Win counter sprite i is lit while the counter is above i; a counter of 2 lights sprites
        // 0 and 1.
        for (int i = 0; i < m_UIInfo.m_Sprite_Count.Length; i++) {
            m_UIInfo.m_Sprite_Count[i].gameObject.SetActive(m_MysteryListData.m_ucLadderWinCounter > i);
        }
        CData_AttributeName_Element tip = CData_AttributeName.GetInstance().GetValue_ByIndex("CaseTipSimple");
        if (!tip.GetError()) {
            // The tip shows 3 minus the win counter, so a counter of 1 gives 2.
            m_UIInfo.m_Label_CaseTip.text = string.Format(tip.m_Name, (3 - m_MysteryListData.m_ucLadderWinCounter));
        }

        int boxCount = 0;
        foreach (byte nVal in m_MysteryListData.m_aucMysteryIDs)
        {
            if (nVal > 0) {
                boxCount++;
            }
        }
        // The full tip replaces the normal one only when exactly four slots hold a box and the win
        // counter is 2.
        bool isMaxBox = boxCount == 4 && m_MysteryListData.m_ucLadderWinCounter == 2;
        m_UIInfo.m_Label_CaseTip.gameObject.SetActive(!isMaxBox);
        m_UIInfo.m_Label_CaseTipFull.gameObject.SetActive(isMaxBox);
        // Runs the countdown once right away so the opening box shows its remaining time without
        // waiting for Update.
        CalTime1s();
    }
    /// <summary>
    /// Starts loading the model for the slot at m_CurMysterymodelIndex. Slots without a model name
    /// are skipped by recursing with the next index, so each call issues at most one load, and
    /// CreateModel continues the chain. For example, with names only in slots 1 and 3, a call at
    /// index 0 loads slot 1's model.
    /// </summary>
    private void ShowMysteryBoxModel()
    {
        if (this.m_CurMysterymodelIndex >= this.m_UIInfo.m_GameObject_CasePos.Length)
        {
            return;
        }
        if (this.MysterymodeNamelList.ContainsKey(this.m_CurMysterymodelIndex))
        {
            Game.ResourceManager.Instance.AddTaskLoad(this.MysterymodeNamelList[this.m_CurMysterymodelIndex], this.CreateModel);
        }
        else
        {
            m_CurMysterymodelIndex++;
            ShowMysteryBoxModel();
        }
    }

    /// <summary>
    /// Load callback of ShowMysteryBoxModel. It parents the model to the icon position of the case
    /// for the current slot, scales it by 40 and hides its skinned meshes on layer_Hide. It then
    /// advances the index and requests the next model, so models load one at a time in slot order.
    /// A null load returns without advancing, and a slot with no case advances without requesting
    /// another, so the chain stops in both cases.
    /// </summary>
    public void CreateModel(UnityEngine.Object obj)
    {
        if (obj == null)
        {

            return;
        }

        bool bCanLoad = false;
        Transform root = null;
        UI_PvPLaddingUI.UI_PvPLaddingGameObject_Case Case = null;
        foreach (KeyValuePair<GameObject, int> obj1 in m_MysteryList)
        {
            if (obj1.Value == m_CurMysterymodelIndex)
            {
                bCanLoad = true;
                Case = obj1.Key.GetComponent<UI_PvPLaddingUI.UI_PvPLaddingGameObject_Case>();
                root = Case.m_CaseIconPos.transform;
                break;
            }
        }
        if (!bCanLoad)
        {
            m_CurMysterymodelIndex++;
            return;
        }
        float fScale = 40;

        GameObject model = Object.Instantiate(obj) as GameObject;
        model.transform.parent = root;
        model.transform.localRotation = Quaternion.identity;
        model.transform.localScale = Vector3.one * fScale;
        model.transform.localPosition = new Vector3(0, 0, 0);

        MysterymodelList.Add(m_CurMysterymodelIndex, model);

        foreach(SkinnedMeshRenderer skinRenderer in model.GetComponentsInChildren<SkinnedMeshRenderer>())
        {
            skinRenderer.gameObject.layer = (int)LayerSet.layer_Hide;
        }
        // Sets the model's render order relative to the case's box sprite, so it draws in front of
        // that sprite.
        ChangeRenderQueue.SetGoBeforeTarget(model, Case.m_Sprite_Box);
        m_CurMysterymodelIndex++;
        ShowMysteryBoxModel();
    }

    /// <summary>
    /// Returns true exactly when some bit of the byte open mask is set, meaning at least one slot
    /// is ready to take, and false when the data is null.
    /// </summary>
    public bool bGetFlagCanOpenMysteryBox()
    {
        bool bCan = false;
        if (m_MysteryListData != null)
        {
            for (int n = 0; n < 0xFF; n++)
            {
                bool bFlag = (m_MysteryListData.m_ucOpenMask & (1 << n)) > 0;
                if (bFlag)
                {
                    bCan = true;
                    break;
                }
            }
        }
        return bCan;
    }
    /// <summary>
    /// Fills one case's widgets for a slot and registers it. An ID of 0, or one with no config row,
    /// leaves the case with all timer parts hidden and the slot's number label shown. A known ID
    /// shows the icon and stores the model name, then picks ready, locked or counting-down widgets
    /// from the open mask and the opening index.
    /// </summary>
    private void RefMysteryBoxInfo(GameObject go, int nIndex, int nMysteryID)
    {
        if (go == null)
        {
            return;
        }
        UI_PvPLaddingUI.UI_PvPLaddingGameObject_Case Case = go.GetComponent<UI_PvPLaddingUI.UI_PvPLaddingGameObject_Case>();
        if (Case == null)
        {
            return;
        }
        Case.m_Label_CaseTime.gameObject.SetActive(nMysteryID > 0);
        Case.m_Label_CaseTimeOK.gameObject.SetActive(false);
        Case.m_Sprite_Lock.gameObject.SetActive(false);
        Case.m_Sprite_Time.gameObject.SetActive(false);
        Case.m_Sprite_CaseIcon.gameObject.SetActive(false);
        if (nIndex < m_UIInfo.m_Label_No.Length)
        {
            m_UIInfo.m_Label_No[nIndex].gameObject.SetActive(true);
        }
        CData_MysteryBoxType_Element ele = CData_MysteryBoxType.GetInstance().GetValue_ByMysteryBoxID(nMysteryID);
        if (!ele.GetError())
        {
            bool bOpen = (m_MysteryListData.m_ucOpenMask & (1 << nIndex)) > 0;
            if (!MysterymodeNamelList.ContainsKey(nIndex))
            {
                MysterymodeNamelList.Add(nIndex, ele.m_MysteryBoxModel);
            }
            else
            {
                MysterymodeNamelList[nIndex] = ele.m_MysteryBoxModel;
            }
            Case.m_Label_CaseTimeOK.gameObject.SetActive(bOpen);
            Case.m_Label_CaseTime.gameObject.SetActive(!bOpen);
            // Shows the full open duration from config; for the opening slot CalTime1s replaces it
            // with the remaining time.
            Case.m_Label_CaseTime.text = CTools.Instance().GetTimeText_NoTimeZone(ele.m_BoxOpenNeedTime, "HH:mm:ss");
            // The lock appears only on boxes that are neither counting down nor ready.
            Case.m_Sprite_Lock.gameObject.SetActive(nIndex != m_MysteryListData.m_ucOpenIndex && !bOpen);
            Case.m_Sprite_Time.gameObject.SetActive(nIndex == m_MysteryListData.m_ucOpenIndex);
            
            // The case for the opening slot is remembered so CalTime1s and the opening replies can
            // update its timer.
            if (nIndex == m_MysteryListData.m_ucOpenIndex)
            {
                m_MysteryBox = go;
            }
            if (nIndex < this.m_UIInfo.m_Label_No.Length)
            {
                m_UIInfo.m_Label_No[nIndex].gameObject.SetActive(false);
            }

            Case.m_Sprite_CaseIcon.spriteName = ele.m_MysteryBoxModel;
            Case.m_Sprite_CaseIcon.gameObject.SetActive(true);
        }
        // Keeps the first index registered for a case object; refreshing the same object does not
        // change its entry.
        if (!m_MysteryList.ContainsKey(go)) 
        {
            m_MysteryList.Add(go, nIndex);
        }
        // The click goes to the box sprite, whose parent is the case object that m_MysteryList is
        // keyed by; OnSelMysteryBox relies on this.
        UIEventListener.Get(Case.m_Sprite_Box.gameObject).onClick = OnSelMysteryBox;
    }

    /// <summary>
    /// Returns true if the slot's mask bit is set. The second test looks only at the box being
    /// opened, not at nIndex, so it returns true for every index once that box's open time has
    /// passed.
    /// </summary>
    private bool bMysteryBoxCanOpen(int nIndex)
    {
        if ((m_MysteryListData.m_ucOpenMask & (1 << nIndex)) > 0)
        {
            return true;
        }
        else if (m_MysteryListData.m_ucOpenIndex != 0xff && m_MysteryListData.m_uiOpenTime <= CTools.Instance().GetSeverTime())
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Finds the slot through the clicked sprite's parent, falling back to slot 0 when the parent
    /// is not registered. An openable slot sends a take-reward request without forcing; otherwise
    /// the case dialog opens with the slot's box ID, and with the open time only when this slot is
    /// the one counting down.
    /// </summary>
    private void OnSelMysteryBox(GameObject go)
    {
        int nIndex = 0;
        if (m_MysteryList.ContainsKey(go.transform.parent.gameObject))
        {
            nIndex = m_MysteryList[go.transform.parent.gameObject];
        }
        bool bCanOpen = bMysteryBoxCanOpen(nIndex);
        if (bCanOpen)
        {            
            C2SMsgReqTakeMysteryReward req = new C2SMsgReqTakeMysteryReward();
            req.m_ucIndex = (byte)nIndex;
            req.m_ucForceOpen = 0;
            AppInvoker.CallServer((int)CommandID.req_take_mysteryreward, req);
        }
        else
        {
            uint uiOpenTime = 0;
            if (nIndex == m_MysteryListData.m_ucOpenIndex)
            {
                uiOpenTime = m_MysteryListData.m_uiOpenTime;
            }
            Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).SetInfo(nIndex, m_MysteryListData.m_aucMysteryIDs[nIndex], uiOpenTime);
            Mgr.UI.Active(FrameID.UI_PVPCase);
        }
    }

    public void OnBtnSelStar(GameObject go)
    {
        // Opens the case dialog with index 0xFF, the value used elsewhere for no slot, and with no
        // box ID or time.
        Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).SetInfo(0xFF, 0, 0);
        Mgr.UI.Active(FrameID.UI_PVPCase);
    }

    /// <summary>
    /// Places the rank-up glow at the exam effect position and sets its render order relative to
    /// the exam label; RefUI destroys the previous glow before requesting this one.
    /// </summary>
    void CallBackRankupEffect(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            ILog.ErrorFormat("Load Model failed!");
        }
        else
        {
            RankuplightEffect = GameObject.Instantiate(obj, m_UIInfo.m_ExamEffPos.transform.position, Quaternion.identity) as GameObject;
            ChangeRenderQueue.SetGoBehindTarget(RankuplightEffect, m_UIInfo.m_Label_Exam);
            RankuplightEffect.transform.parent = m_UIInfo.m_ExamEffPos.transform;
        }
    }
    void CallBackdanEffect(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            ILog.ErrorFormat("Load Model failed!");
        }
        else
        {
        }
    }
    void CallBackmetalEffect(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            ILog.ErrorFormat("Load Model failed!");
        }
        else
        {
        }
    }
    void CallBackgoldEffect(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            ILog.ErrorFormat("Load Model failed!");
        }
        else
        {
        }
    }

    /// <summary>
    /// Fills the tier section from the arena setting row for the current ladder index. It also
    /// handles the next-tier label, battle counts, progress bar, season labels and which of the two
    /// daily reward blocks is shown.
    /// </summary>
    private void RefUI()
    {
        CData_PVPArenaSetting_Element element = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
        if (!element.GetError())
        {
            m_UIInfo.m_Label_LaddingName.text = element.m_PVPRankName;
            m_UIInfo.m_Label_PvPPoint.text = UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore.ToString();
            m_UIInfo.m_Label_PvPPointMax.text = "/ " + element.m_RankPointsMax.ToString();
            // The max label is hidden for the 9999999 cap or when the score already exceeds the
            // tier maximum, for example score 1200 against a maximum of 1000.
            m_UIInfo.m_Label_PvPPointMax.gameObject.SetActive(!(element.m_RankPointsMax == 9999999 || (long)UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore > element.m_RankPointsMax));
            ShowLaddingPic(element.m_RankPicture);
            m_UIInfo.m_Label_RankRoma.text = element.m_RankPicRoma;

            // Rank-up is enabled once the score reaches the tier maximum and the season has not
            // ended. The old glow is always destroyed, and a new one is loaded only when rank-up
            // is possible, so at most one is requested per refresh.
            bool bCanRankUp = (long)UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore >= element.m_RankPointsMax && !CTools.Instance().IsSeasonTimeEnd(UnitySystemConf.SystemData.m_PVPMatchInfo.m_usSeasonNo);
            var btnRen = m_UIInfo.m_Button_Exam.GetComponent<UIButton>();
            if (null != btnRen)
            {
                btnRen.isEnabled = bCanRankUp;
                Object.Destroy(RankuplightEffect);
                if (bCanRankUp)
                {
                    Game.ResourceManager.Instance.AddTaskLoad(_Rankup_lightEffectName, CallBackRankupEffect);
                }
            }
        }
        m_UIInfo.m_GameObject_NextRank.SetActive(false);
        // The next-tier row is shown only when the setting table has a row for ladder index + 1,
        // so at the top tier it stays hidden.
        element = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex + 1);
        if (!element.GetError())
        {
            m_UIInfo.m_Label_NextRank.text = element.m_PVPRankName;
            m_UIInfo.m_GameObject_NextRank.SetActive(true);
        }


        m_UIInfo.m_Label_MatchTimes.text = UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiTotalBattleNum.ToString();
        m_UIInfo.m_Label_Win.text = UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiWinNum.ToString();
        m_UIInfo.m_Label_WinThrough.text = UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiWinStreakNum.ToString();

        RefBarValue();
        ShowLaddingBarPic();
        ShowSeansonPic();
        ShowBGPic();

        RefSeasonTime();

        CData_PVPAneraSeasonTime_Element element2 = CData_PVPAneraSeasonTime.GetInstance().GetValue_ByPVPSeasonID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_usSeasonNo);

        if (!element2.GetError())
        {
        }
        //根据今天有没有获得胜场来显示当天是否可以显示胜场奖励
        m_UIInfo.m_GameObject_FirstWinReward.SetActive(UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiFirstWinDaily == 0);
        // The first-win reward block shows while the daily first-win field is 0, and the plain
        // reward block shows otherwise, so only one of them is visible.
        m_UIInfo.m_GameObject_Reward.SetActive(UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiFirstWinDaily != 0);
    }

    /// <summary>
    /// Recomputes the season end time from the season number. The begin label shows when the season
    /// has ended and the end label otherwise, so only one is visible.
    /// </summary>
    private void RefSeasonTime() {
        m_EndTime = CTools.Instance().GetSeasonTimeEx(UnitySystemConf.SystemData.m_PVPMatchInfo.m_usSeasonNo);
        this.m_UIInfo.m_Label_SeasonTime.text = CTools.Instance().GetTimeTextEx(m_EndTime);
        this.m_UIInfo.m_Label_SeasonBegin.gameObject.SetActive(CTools.Instance().IsSeasonTimeEnd(UnitySystemConf.SystemData.m_PVPMatchInfo.m_usSeasonNo));
        this.m_UIInfo.m_Label_SeasonEnd.gameObject.SetActive(!CTools.Instance().IsSeasonTimeEnd(UnitySystemConf.SystemData.m_PVPMatchInfo.m_usSeasonNo));
    }
    /// <summary>
    /// Shows the season rank reward icons, or a tip with the tier's entry rank points when there is
    /// no reward to show.
    /// </summary>
    private void ShowReward()
    {
        Messager rewards = GetMyArenaReward();
        if (rewards.Count == 0) {
            CData_AttributeName_Element tip = CData_AttributeName.GetInstance().GetValue_ByIndex("SeasonRewardTip");
            if (!tip.GetError()) {
                CData_PVPArenaSetting_Element element = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
                m_UIInfo.m_Label_NoneReward.gameObject.SetActive(true);
                m_UIInfo.m_Label_NoneReward.text = string.Format(tip.m_Name, element.m_INRankPoint);
            }
        } else {
            m_UIInfo.m_Label_NoneReward.gameObject.SetActive(false);
            ShowItem(m_UIInfo.m_RewardItemPos, rewards, new Vector3(100, 0, 0));
        }
    }
    /// <summary>
    /// Builds the reward for the player's current rank from pack type 1 rows of the current ladder.
    /// Only the first row whose range from m_ArenaRankPre to m_ArenaRank contains the rank is used;
    /// for example, rank 15 matches a row covering 11 to 20. Diamonds go under key 50. Later items
    /// whose ID is already a key are skipped, so the first count wins. A rank of 0 yields an empty
    /// map.
    /// </summary>
    private Messager GetMyArenaReward() {
        Messager rewards = new Messager();
        var rewardMap = CData_PVPArenaReward.GetInstance().GetValue_ByPackTypeAndArenaID(1, UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
        if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank > 0) {
            foreach (var pair in rewardMap) {
                if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank >= pair.Value.m_ArenaRankPre && UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank <= pair.Value.m_ArenaRank) {
                    if (pair.Value.m_DiamondReward > 0) {
                        rewards.Add(50, (int)pair.Value.m_DiamondReward);
                    }
                    if (!rewards.ContainsKey(pair.Value.m_ItemID1)) {
                        rewards.Add(pair.Value.m_ItemID1, pair.Value.m_ItemNums1);
                    }
                    if (!rewards.ContainsKey(pair.Value.m_ItemID2)) {
                        rewards.Add(pair.Value.m_ItemID2, pair.Value.m_ItemNums2);
                    }
                    if (!rewards.ContainsKey(pair.Value.m_ItemID3)) {
                        rewards.Add(pair.Value.m_ItemID3, pair.Value.m_ItemNums3);
                    }
                    break;
                }
            }
        }
        return rewards;
    }


    /// <summary>
    /// 赛季奖励相关信息
    /// </summary>
    private void ShowRankRewardInfo()
    {
        //显示赛季奖励的内容
        //1先获取本赛季如果你之前没有获得过你的名次那么就显示没有名次。
        bool bRank = !(UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank == 0);//之前是否有名次
        m_UIInfo.m_Label_PvPRank.text = UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank.ToString();
        m_UIInfo.m_Label_PvPRank.gameObject.SetActive(bRank);//有名次显示名次
        m_UIInfo.m_Label_NoRank.gameObject.SetActive(!bRank);

        //获取我的排名
        int me = 3;
        // Slot (0 to 3) of the first reward row whose rank range contains the player's rank; it
        // stays 0 when no row matches, which gives the same bar as slot 0.
        int showRank = 0;
        // Fills at most four reward slots, starting with m_ItemPos[3] and counting down to
        // m_ItemPos[0], in the map's enumeration order. Slot 0 gets the PvPRankText2 label and the
        // others PvPRankText1 formatted with the row's upper rank.
        var rewardMap = CData_PVPArenaReward.GetInstance().GetValue_ByPackTypeAndArenaID(1, UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
        foreach (var pair in rewardMap) {
            if ((long)UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank <= pair.Value.m_ArenaRank &&
                 (long)UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank >= pair.Value.m_ArenaRankPre &&
                 showRank == 0) {
                showRank = me;
            }
            ShowItemSingle(m_UIInfo.m_ItemPos[me], pair.Value.m_ItemID1, pair.Value.m_ItemNums1);
            string writing = "";
            CData_AttributeName_Element element = CData_AttributeName.GetInstance().GetValue_ByIndex("PvPRankText1");
            if (!element.GetError()) {           //不是第一名的显示名词描述
                writing = string.Format(element.m_Name, pair.Value.m_ArenaRank);
            }
            if (me == 0) {
                element = CData_AttributeName.GetInstance().GetValue_ByIndex("PvPRankText2");  //第一名显示荣誉皇冠
                if (!element.GetError()) {
                    writing = element.m_Name;
                }
            }
            m_UIInfo.m_Label_RankReward[me].text = writing;
            me--;
            if (me < 0) {
                break;
            }
        }
        if (!bRank) {//没有上赛季名次
            // With no rank, me becomes 4, so 3 - me is -1 and every select and round sprite below
            // stays hidden.
            me = 4;
        }
        // After the loop me is 3 minus the number of rows shown (-1 for four rows), so the select
        // sprite lights at the index equal to the row count and the round sprites below it light
        // too.
        for (int i = 0; i < m_UIInfo.m_Sprite_SelectRound.Length && i < m_UIInfo.m_Sprite_Round.Length; i++)
        {
            m_UIInfo.m_Sprite_SelectRound[i].gameObject.SetActive(i == (3 - me));        
            m_UIInfo.m_Sprite_Round[i].gameObject.SetActive(i < (3 - me));//箭头
        }
        float fBar = 0;
        // The bar maps the slot to a fill: 0 gives 0.17, 1 gives 0.42, 2 gives 0.67 and 3 gives
        // full. A player with no rank gets 0 below.
        switch (showRank) 
        {
            case 0://第1段
                fBar = 0.17f;
                break;
            case 3:
                fBar = 1.0f;//全满
                break;
            default:
                fBar = 0.17f + 0.25f * showRank;
                break;        
        }
        if (!bRank) {
            fBar = 0.0f;
        }
        m_UIInfo.m_LaddingPointExp.value = fBar;

        //角色头像的展示
        GameObject.Destroy(m_MyHeadObj);
        m_MyHeadObj = StaticMethod.ShowMyHead(m_UIInfo.m_PlayerHeadPos);
        m_UIInfo.m_Label_Lv.text = UnitySystemConf.SystemData.m_ucLevel.ToString();
        m_UIInfo.m_Label_Name.text = UnitySystemConf.SystemData.m_strName;
        m_UIInfo.m_Label_Power.text = Data_HeroProperty.GetData().TotalAbility().ToString();
    }

    /// <summary>
    /// Shows the tier's first-win items from the arena setting row. The first item is always added;
    /// items 2 and 3 are added only with a nonzero count and an ID not already present. An ID of 0
    /// is skipped later by ShowItem.
    /// </summary>
    private void ShowFirstWinReward() {
        CData_PVPArenaSetting_Element Reward = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
        if (Reward.GetError())
        {
            return;
        }
        Messager rank1 = new Messager();
        rank1.Add(Reward.m_FirstWinItemID1, Reward.m_FirstWinItemNum1);
        if (!rank1.ContainsKey(Reward.m_FirstWinItemID2) && Reward.m_FirstWinItemNum2 != 0) {
            rank1.Add(Reward.m_FirstWinItemID2, Reward.m_FirstWinItemNum2);
        }
        if (!rank1.ContainsKey(Reward.m_FirstWinItemID3) && Reward.m_FirstWinItemNum3 != 0) {
            rank1.Add(Reward.m_FirstWinItemID3, Reward.m_FirstWinItemNum3);
        }
        ShowItem(m_UIInfo.m_FirstWinItemPos, rank1, new Vector3(100, 0, 0));
    }

    /// <summary>
    /// Builds the advanced reward for the current tier, with diamonds under key 50 and the same
    /// duplicate and zero-count rules as the first-win reward. It sets the popup's type before
    /// activating it with the map.
    /// </summary>
    private void PopAdvancedReward()
    {
        CData_PVPArenaSetting_Element Advanced = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
        if (Advanced.GetError())
        {
            return;
        }
        Messager rank1 = new Messager();
        if (Advanced.m_AdvancedDiamondReward > 0)
        {
            rank1.Add(50, (int)Advanced.m_AdvancedDiamondReward);
        }
        rank1.Add(Advanced.m_AdvancedRewardID1, Advanced.m_AdvancedRewardNum1);
        if (!rank1.ContainsKey(Advanced.m_AdvancedRewardID2) && Advanced.m_AdvancedRewardNum2 != 0)
        {
            rank1.Add(Advanced.m_AdvancedRewardID2, Advanced.m_AdvancedRewardNum2);
        }
        if (!rank1.ContainsKey(Advanced.m_AdvancedRewardID3) && Advanced.m_AdvancedRewardNum3 != 0)
        {
            rank1.Add(Advanced.m_AdvancedRewardID3, Advanced.m_AdvancedRewardNum3);
        }
        Mgr.UI.GetPanel<UI_PvPDefendWin_Dlg>(FrameID.UI_PvPDefendWin).m_CurType =  UI_PvPDefendWin_Dlg.ShowType.ST_AdvancedReward;
        Mgr.UI.Active(FrameID.UI_PvPDefendWin, rank1);
    }

    /// <summary>
    /// Creates one icon per entry under parent, skipping key 0. Positions use the count of icons
    /// created so far, so with a step of (100, 0, 0) the icons sit at x = 0, 100, 200 even when a
    /// key in between was skipped.
    /// </summary>
    void ShowItem(GameObject parent, Messager itemInfos, Vector3 posMove)
    {
        int nIndex = 0;
        foreach (KeyValuePair<int, int> fodder in itemInfos)
        {
            if (fodder.Key == 0)
            {
                continue;
            }
            Vector3 pos = posMove * nIndex;            
            GameObject CashIcon = StaticMethod.CreateItemIcon(fodder.Key, fodder.Value, parent, pos, 1.0f, true);           
            ItemList.Add(CashIcon);                        
            nIndex++;
        }
       
    }
    
    /// <summary>
    /// Creates one icon at the parent's origin whose click opens the season reward list; it is
    /// added to ItemList so the next ShowUI destroys it.
    /// </summary>
    void ShowItemSingle( GameObject parent, int nItemID, int nItemNum)
    {
        Vector3 pos =Vector3.zero;
        
        GameObject CashIcon = StaticMethod.CreateItemIcon(nItemID, nItemNum, parent, pos, 1.0f);
        UIEventListener.Get(CashIcon).onClick = OpenSeasonReward;
        ItemList.Add(CashIcon);                        
    }
    private void OpenSeasonReward(GameObject go)
    {
        
        Mgr.UI.Active(FrameID.UI_PVPRewardList, 0);
    }

    private void ShowLaddingPic(string strPic )
    {
        if (null == m_UIInfo)
        {
            return;
        }
        m_UIInfo.m_GameObject_Ladding.spriteName = strPic;
    }

    /// <summary>
    /// Loads the bar textures by file name into whichever of the two sprites are present.
    /// </summary>
    private void ShowLaddingBarPic()
    {
        if (null == m_UIInfo)
        {
            return;
        }
        if (null != m_UIInfo.m_Foreground_LaddingExp)
        {
            DynamicLoadPicRes.ReqBGPicResByFile("Progress_bar", m_UIInfo.m_Foreground_LaddingExp);
        }
        if (null != m_UIInfo.m_Background_LaddingExp)
        {
            DynamicLoadPicRes.ReqBGPicResByFile("Progress_bar_Box", m_UIInfo.m_Background_LaddingExp);
        }
    }
    private void ShowSeansonPic()
    {
        if (null == m_UIInfo)
        {
            return;
        }
    }

    private void ShowBGPic()
    {
        if (null == m_UIInfo)
        {
            return;
        }
    }
    private void ClearLocalPicRes()
    {
        if (null == m_UIInfo)
        {
            return;
        }
    }
    /// <summary>
    /// Fills the bar with 1 minus score over the tier maximum; for example, score 300 of 1000 gives
    /// 0.7.
    /// </summary>
    private void RefBarValue()
    {
        CData_PVPArenaSetting_Element element = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
        if (!element.GetError())
        {
            m_UIInfo.m_LaddingExp.value = 1 - ((float)UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore) / (float)element.m_RankPointsMax;
        }
    }

    void ClearUI()
    {
        foreach (GameObject obj in m_RankListUI)
        {
            Object.Destroy(obj);
        }
        m_RankListUI.Clear();
    }

    void ShowFriendRankList()
    {
        ClearUI();

        int nRank = 0;
        nRank = 1;
        AddMyInRank(nRank);

    }

    private void AddMyInRank(int nRank)
    {
    }
    /// <summary>
    /// True when ladder index, rank or score differs from its Temp copy, which ShowUI,
    /// GetLaddingInfoRet and GetLaddingEndRet keep.
    /// </summary>
    private bool IsLadderChange()
    {
        bool bSame = (UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex == UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp &&
                      UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank == UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRankTemp &&
                      UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore == UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScoreTemp);
        return !bSame;
    }
    /// <summary>
    /// Classifies the last change. It returns Null when all three values equal their snapshots and
    /// Win when the ladder rose. With the ladder not lower, it also returns Win when the rank grew,
    /// or when the rank is not lower and the score grew. Every other case is Lose; for example,
    /// same ladder and rank with score 120 against a Temp of 100 is Win, and 80 is Lose.
    /// </summary>
    private PVPLaddingRankChange GetLadderChangeType()
    {
        bool bLost = (UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex == UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp &&
                      UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank == UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRankTemp &&
                      UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore == UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScoreTemp);
        if (bLost)
        {
            return PVPLaddingRankChange.Ladder_Null;
        }
        if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex > UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp)
        {
            return PVPLaddingRankChange.Ladder_Win;
        }
        else if( UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex >= UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp &&
                 UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank > UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRankTemp)
        {
            return PVPLaddingRankChange.Ladder_Win;
        }
        else if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex >= UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp &&
                 UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank >= UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRankTemp &&
                 UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore > UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScoreTemp)
        {
            return PVPLaddingRankChange.Ladder_Win;
        }
        return PVPLaddingRankChange.Ladder_Lose;
    }
    /// <summary>
    /// Sends a ladder match request of the given type with no battle record.
    /// </summary>
    private void  SendMsgLaddingMate(byte ucType = 0)
    {
        C2SMsgReqLadderMatch cmd = new C2SMsgReqLadderMatch();
        cmd.m_ucType = ucType;
        cmd.m_uiBattleRecordID = 0;
        AppInvoker.CallServer((int)CommandID.LADDER_MATCH, cmd);
    }
    /// <summary>
    /// Match reply: it clears the multi-PvP globals and the box models, closes this panel and opens
    /// the match panel with the reply's type.
    /// </summary>
    public  void GetLaddingMateRet(Packet stPacket)
    {
        S2CMsgResLadderMatch cmd = (S2CMsgResLadderMatch)PackUtil.Unpack(typeof(S2CMsgResLadderMatch), stPacket);

        CPVPEnter.Instance().m_nPVPActTyp = -1;
        SystemGlobal.s_IsMorePvp = false;
        SystemGlobal.s_PvpBenchHeros.Clear();
        ClearModel();
        DeActive();
        Mgr.UI.Active(FrameID.UI_PVPLaddingMatch, cmd.m_ucType);
    }

    public void SendGetMysteryListInfo()
    {
        C2SMsgReqGetMysteryList cmd = new C2SMsgReqGetMysteryList();
        AppInvoker.CallServer((int)CommandID.req_getmysterylist, cmd);

    }
    /// <summary>
    /// Replaces the local box data and copies its open time into the countdown end time. The boxes
    /// are drawn only when the widgets exist and this panel is active; otherwise the next ShowUI's
    /// request draws them.
    /// </summary>
    public void GetMysteryListInfoRet(Packet stPacket)
    {
        m_MysteryListData.UnSerialize(stPacket);
        this.m_uiMysteryEndTime = m_MysteryListData.m_uiOpenTime;
        if (this.m_UIInfo != null && actived)
        {
            ShowMysteryBox();
        }
    }
    public void ReceiveMsgGetStartOpenMysteryRet(Packet stPacket)
    {
        S2CMsgResOpenMystery ack = (S2CMsgResOpenMystery)PackUtil.Unpack(typeof(S2CMsgResOpenMystery), stPacket);

    }
    /// <summary>
    /// On result 0, the slot is emptied locally: its ID becomes 0, any countdown on it is cleared,
    /// its ready bit is removed (slot 1 clears bit value 2), its model is destroyed and its case is
    /// redrawn as empty. Any other result changes nothing.
    /// </summary>
    public void ReceiveMsgTakeMysteryrewardRet(Packet stPacket)
    {
        S2CMsgResTakeMysteryReward ack = (S2CMsgResTakeMysteryReward)PackUtil.Unpack(typeof(S2CMsgResTakeMysteryReward), stPacket);
        if (ack.m_ucResult == 0)
        {
            if (Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).actived)
            {
                Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).DeActive();
            }
            this.m_MysteryListData.m_aucMysteryIDs[ack.m_ucIndex] = 0;
            if (this.m_MysteryListData.m_ucOpenIndex == ack.m_ucIndex)
            {
                this.m_MysteryListData.m_uiOpenTime = 0;
                this.m_uiMysteryEndTime = 0;
                this.m_MysteryListData.m_ucOpenIndex = 0xff;
            }
            this.m_MysteryListData.m_ucOpenMask &= (byte)~(1 << ack.m_ucIndex);
            if (this.MysterymodelList.ContainsKey(ack.m_ucIndex))
            {
                Object.Destroy(MysterymodelList[ack.m_ucIndex]);
            }
            this.MysterymodelList.Remove(ack.m_ucIndex);
            foreach (KeyValuePair<GameObject, int> Mystery in m_MysteryList)
            {
                if (Mystery.Value == ack.m_ucIndex)
                {
                    RefMysteryBoxInfo(Mystery.Key, ack.m_ucIndex, 0);
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Copies the server's opening slot, time and mask into the local data. Index 0xFF means no box
    /// is counting down, so the case dialog closes and the last tracked case shows its ready label.
    /// Otherwise the case dialog is updated, redrawn if open, and m_MysteryBox is pointed at the
    /// new slot's case for CalTime1s.
    /// </summary>
    public void ReceiveMsgOpeningMysteryRet(Packet stPacket)
    {
        S2CMsgNtfOpeningMystery ack = (S2CMsgNtfOpeningMystery)PackUtil.Unpack(typeof(S2CMsgNtfOpeningMystery), stPacket);
        this.m_uiMysteryEndTime = ack.m_uiOpenTime;
        this.m_MysteryListData.m_uiOpenTime = ack.m_uiOpenTime;
        this.m_MysteryListData.m_ucOpenIndex = ack.m_ucIndex;
        this.m_MysteryListData.m_ucOpenMask = ack.m_ucOpenMask;
        if (ack.m_ucIndex == 0xff)//closed
        {
            Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).DeActive();
            UI_PvPLaddingUI.UI_PvPLaddingGameObject_Case Case = m_MysteryBox != null ? m_MysteryBox.GetComponent<UI_PvPLaddingUI.UI_PvPLaddingGameObject_Case>() : null;
            if (Case != null)
            {
                Case.m_Sprite_Time.gameObject.SetActive(false);
                Case.m_Label_CaseTime.gameObject.SetActive(false);
                Case.m_Label_CaseTimeOK.gameObject.SetActive(true);
            }
            return;
        }
        
        Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).SetInfo(ack.m_ucIndex, m_MysteryListData.m_aucMysteryIDs[ack.m_ucIndex], this.m_uiMysteryEndTime);
        if (Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).actived)
        {
            Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).ShowUI();
        }
        foreach (KeyValuePair<GameObject, int> Mystery in m_MysteryList)
        {
            if (Mystery.Value == ack.m_ucIndex)
            {
                m_MysteryBox = Mystery.Key;
                break;
            }
        }
    }
    /// <summary>
    /// Same handling as ReceiveMsgOpeningMysteryRet, with an extra message when time was taken off
    /// the countdown.
    /// </summary>
    public void ReceiveMsgDecsMyMysteryOpening(Packet stPacket)
    {
        S2CMsgNtfDecsMysteryOpening ack = (S2CMsgNtfDecsMysteryOpening)PackUtil.Unpack(typeof(S2CMsgNtfDecsMysteryOpening), stPacket);
        this.m_uiMysteryEndTime = ack.m_uiOpenTime;
        this.m_MysteryListData.m_uiOpenTime = ack.m_uiOpenTime;
        this.m_MysteryListData.m_ucOpenIndex = ack.m_ucIndex;
        this.m_MysteryListData.m_ucOpenMask = ack.m_ucOpenMask;
        if (ack.m_uiDecsSecs > 0)
        {
            // Integer division keeps whole minutes only, so 150 seconds show as 2 and 59 as 0.
            int iMin = (int)ack.m_uiDecsSecs / 60;
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 14007, iMin);
        }
        if (ack.m_ucIndex == 0xff)//closed
        {
            Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).DeActive();
            UI_PvPLaddingUI.UI_PvPLaddingGameObject_Case Case = m_MysteryBox != null ? m_MysteryBox.GetComponent<UI_PvPLaddingUI.UI_PvPLaddingGameObject_Case>() : null;
            if (Case != null)
            {
                Case.m_Sprite_Time.gameObject.SetActive(false);
                Case.m_Label_CaseTime.gameObject.SetActive(false);
                Case.m_Label_CaseTimeOK.gameObject.SetActive(true);
            }
            return;
        }

        Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).SetInfo(ack.m_ucIndex, m_MysteryListData.m_aucMysteryIDs[ack.m_ucIndex], this.m_uiMysteryEndTime);
        if (Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).actived)
        {
            Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).ShowUI();
        }
        foreach (KeyValuePair<GameObject, int> Mystery in m_MysteryList)
        {
            if (Mystery.Value == ack.m_ucIndex)
            {
                m_MysteryBox = Mystery.Key;
                break;
            }
        }
    }

    /// <summary>
    /// Stores a new box ID only when the reply flags a new box and the slot index lies inside the
    /// ID list. The case objects are not redrawn here.
    /// </summary>
    public void ReceiveMsgNewMysteryRet(Packet stPacket)
    {
        S2CMsgNtfNewMystery ack = (S2CMsgNtfNewMystery)PackUtil.Unpack(typeof(S2CMsgNtfNewMystery), stPacket);
        if (ack.m_ucNewOne > 0 && this.m_MysteryListData != null && ack.m_ucIndex < this.m_MysteryListData.m_aucMysteryIDs.Count)
        {
            bGetMysteryBox = true;
            this.m_MysteryListData.m_aucMysteryIDs[ack.m_ucIndex] = ack.m_ucMysteryID;
            Mgr.UI.GetPanel<UI_PVPCaseGet_Dlg>(FrameID.UI_PVPCaseGet).m_nMysteryBoxID = ack.m_ucMysteryID;
        }
    }

    public void SendMsgLaddingInfo()
    {
        C2SMsgReqLadderInfo cmd = new C2SMsgReqLadderInfo();
        AppInvoker.CallServer((int)CommandID.LADDER_INFO, cmd);
    }
    /// <summary>
    /// Copies the server's ladder info into the shared match info. Each Temp field gets the same
    /// value, so IsLadderChange reports no change afterwards.
    /// </summary>
    public void GetLaddingInfoRet(Packet stPacket)
    {
        S2CMsgResLadderInfo cmd = (S2CMsgResLadderInfo)PackUtil.Unpack(typeof(S2CMsgResLadderInfo), stPacket);
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_usSeasonNo = cmd.m_usSeasonNo;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore = cmd.m_uiScore;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScoreTemp = cmd.m_uiScore;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank = cmd.m_uiRank;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRankTemp = cmd.m_uiRank;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex = cmd.m_ucLadderIndex;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp = cmd.m_ucLadderIndex;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiTotalBattleNum = cmd.m_uiTotalBattleNum;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiWinNum = cmd.m_uiWinNum;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiWinStreakNum = cmd.m_uiWinStreakNum;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiFirstWinDaily = cmd.m_uiFirstWinDaily;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucHistoryLadderIndex = cmd.m_ucHistoryLadderIndex;
    }

    public void SendMsgLaddingBeign()
    {
        C2SMsgReqLadderBattleBegin cmd = new C2SMsgReqLadderBattleBegin();
        AppInvoker.CallServer((int)CommandID.LADDER_BEGIN, cmd);
    }
    /// <summary>
    /// On result 0, prepares a PvP battle: it clears the multi-PvP globals, resets the pass ID,
    /// sets the battle type, starts the battle through the hero select panel and records the start
    /// time and old PvP rank. Any other result closes the match panel if it is open. The task
    /// refresh for the PvP battle condition runs in both cases.
    /// </summary>
    public void GetLaddingBeginRet(Packet stPacket)
    {
        S2CMsgResLadderBattleBegin cmd = (S2CMsgResLadderBattleBegin)PackUtil.Unpack(typeof(S2CMsgResLadderBattleBegin), stPacket);
        if (cmd.m_ucRes == 0)
        {
            CPVPEnter.Instance().m_nPVPActTyp = -1;
            SystemGlobal.s_IsMorePvp = false;
            SystemGlobal.s_PvpBenchHeros.Clear();
            Mgr.Prop.WorldMap.SetPassID(0);
            SystemGlobal.s_BattleType = BattleType.BaType_PVP;
            SelHeroFrame Helios = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
            Helios.OnBattleBegin(true);

            UnitySystemConf.SystemData.m_uiLastPVPTime = CTools.Instance().GetSeverTime();
            LanraTra.SAY("LaddingPVPBegin");
            UnitySystemConf.SystemData.m_MyOldPVPRank = UnitySystemConf.SystemData.m_PVPInfo.usRank;
            UnitySystemConf.SystemData.m_PVPWin = false;
        }
        else if (Mgr.UI.GetPanel<UI_PVPLaddingMatch_Dlg>(FrameID.UI_PVPLaddingMatch).actived)
        {
            Mgr.UI.GetPanel<UI_PVPLaddingMatch_Dlg>(FrameID.UI_PVPLaddingMatch).DeActive();
        }
        TaskFrame frame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
        if(frame!=null)
			frame.RefreshTask(new int[] {(int)ConditionType.BattlePVP}, new int[] {1},true);
    }

    /// <summary>
    /// Battle end reply. Each Temp field takes the old value before the new one is stored, so the
    /// change can be measured later. The achievement check is given the old and new ladder index
    /// before the ladder index is overwritten. The history ladder index is left alone, which lets
    /// the next ShowUI decide on the advanced reward popup.
    /// </summary>
    public void GetLaddingEndRet(Packet stPacket)
    {
        S2CMsgResLadderBattleEnd cmd = (S2CMsgResLadderBattleEnd)PackUtil.Unpack(typeof(S2CMsgResLadderBattleEnd), stPacket);        
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScoreTemp = UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore = cmd.m_uiScore;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRankTemp = UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank = cmd.m_uiRank;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp = UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex;
        CAchievementCompleteTipMgr.onAchievementValueChanged((int)ConditionType.PvPlevel, UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex, cmd.m_ucLadderIndex);

        UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex = cmd.m_ucLadderIndex;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiTotalBattleNum = cmd.m_uiTotalBattleNum;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiWinNum = cmd.m_uiWinNum;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiWinStreakNum = cmd.m_uiWinStreakNum;
        bWin = (cmd.m_ucWin == 0);
        // The point-up panel opens after a short delay through the coroutine; the match panel is
        // closed right away.
        Mgr.Instance.StartCoroutine(PlayEnd());
        if (Mgr.UI.GetPanel<UI_PVPLaddingMatch_Dlg>(FrameID.UI_PVPLaddingMatch).actived)
        {
            Mgr.UI.GetPanel<UI_PVPLaddingMatch_Dlg>(FrameID.UI_PVPLaddingMatch).DeActive();
        }
        if (bWin)
        {
            TaskFrame frame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
            if(frame!=null)
                frame.BattleWin((int)ConditionType.PvPWin);
        }
    }

    /// <summary>
    /// Waits 0.1 s before opening the point-up panel with the result in bWin.
    /// </summary>
    public IEnumerator PlayEnd()
    {
        yield return new WaitForSeconds(0.1f);
        GotoNext();
    }

    void GotoNext()
    {
        Mgr.UI.Active(FrameID.UI_PvPPointUP, bWin);
    }
}
