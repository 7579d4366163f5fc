/*
 * Shows the player's ladder PvP standing: tier, score, season countdown, rank and first-win reward
 * previews, and a row of timed mystery boxes. It also handles the ladder and mystery box server
 * messages. ActiveComplete calls ShowUI, which requests the mystery list, fills labels from
 * UnitySystemConf.SystemData.m_PVPMatchInfo and the config tables, and starts the Update timers;
 * the server reply then reaches GetMysteryListInfoRet, which builds the box slots. Box state lives
 * in m_MysteryListData: slot IDs, a ready bitmask, the index being opened (255 for none) and its
 * open time. Notification handlers and CalTime1s change that state in place, and the ladder
 * handlers keep the previous values in the *Temp fields so before and after can be compared.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;

public class UI_PVPLadding_Dlg : UIBasePanel {
    /// <summary>
    /// Result of GetLadderChangeType, which compares the current ladder index, rank and score with
    /// their *Temp copies.
    /// </summary>
    public enum PVPLaddingRankChange
    {
        Ladder_Null,
        Ladder_Win,
        Ladder_Lose,
    }

    public UI_PvPLaddingUI m_UIInfo;

    /// <summary>
    /// Reward icons created by ShowItem and ShowItemSingle. ShowUI destroys and clears them before
    /// the reward rows are rebuilt, so icons never pile up across openings.
    /// </summary>
    private List<GameObject> ItemList = new List<GameObject>();

    private string _metalEffectName = "metal_light";
    private string _goldEffectName = "god_light";
    private string _danEffectName = "common_ui_dan";
    private string _Rankup_lightEffectName = "Rankup_light";
    private GameObject goldEffect;
    /// <summary>
    /// Created by CallBackRankupEffect under the exam effect anchor; RefUI destroys it before
    /// deciding whether to load a new one, so at most one copy exists.
    /// </summary>
    private GameObject RankuplightEffect;

    private List<GameObject> m_RankListUI = new List<GameObject>();

    public bool bWin;
    public bool bGetMysteryBox;
    /// <summary>
    /// Time.time of the last run of each periodic handler; Update compares these against 5, 10 and
    /// 1 second intervals.
    /// </summary>
    private float fTimeTemp_5s;
    private float fTimeTemp_1s;
    private float fTimeTemp_10s;
    /// <summary>
    /// Set by ShowUI; until then Update runs none of the timed handlers.
    /// </summary>
    private bool bTimeStart;
    /// <summary>
    /// Season end time from RefSeasonTime; CalTime1s formats it into the season label every time it
    /// runs.
    /// </summary>
    private DateTime m_EndTime = new DateTime();

    /// <summary>
    /// Server snapshot of the mystery boxes, filled by UnSerialize and then patched in place by the
    /// notification handlers and by CalTime1s.
    /// </summary>
    public S2CMsgResGetMysteryList m_MysteryListData = new S2CMsgResGetMysteryList();
    public S2CMsgResGetMysteryList m_MysteryListDataOld = new S2CMsgResGetMysteryList();

    /// <summary>
    /// Cursor for sequential model loading in ShowMysteryBoxModel and CreateModel; ClearModel
    /// resets it to 0 so loading restarts at the first slot.
    /// </summary>
    private int m_CurMysterymodelIndex;

    /// <summary>
    /// Server time at which the box being opened becomes ready. CalTime1s runs its countdown only
    /// while this is above 0, and sets it to 0 when the time has passed.
    /// </summary>
    private uint m_uiMysteryEndTime;
    /// <summary>
    /// Slot object of the box being opened, whose countdown labels CalTime1s updates; set by
    /// RefMysteryBoxInfo and by the opening notifications.
    /// </summary>
    private GameObject m_MysteryBox;
    private GameObject m_MyHeadObj;

    /// <summary>
    /// Slot index to instantiated 3D box model. Entries are destroyed by ClearModel, or
    /// individually when a box reward is taken.
    /// </summary>
    private Dictionary<int, GameObject> MysterymodelList = new Dictionary<int, GameObject>();
    /// <summary>
    /// Slot index to the MysteryBoxModel resource name. It holds only slots whose ID has a valid
    /// MysteryBoxType entry, and ShowMysteryBoxModel skips any slot that is missing.
    /// </summary>
    private Dictionary<int, string> MysterymodeNamelList = new Dictionary<int, string>();
    private bool bInitScreenAdapt = false;
    /// <summary>
    /// Slot root object to slot index. Used to map a click, or an index from the server, back to
    /// the slot on screen.
    /// </summary>
    private Dictionary<GameObject, int> m_MysteryList = new Dictionary<GameObject, int>();
    private Dictionary<GameObject, int> m_MysteryBtn = new Dictionary<GameObject, int>();

    /// <summary>
    /// Design-time anchor positions, captured once so each SetScreenAdapt call offsets from the
    /// same base instead of adding to the previous offset.
    /// </summary>
    private Vector3 m_TopVec3;
    private Vector3 m_TopLeftVec3;
    private Vector3 m_TopRightVec3;
    private Vector3 m_BottomVec3;
    private Vector3 m_BottomLeftVec3;
    private Vector3 m_BottomRightVec3;
    private Vector3 m_LeftVec3;
    private Vector3 m_RightVec3;

    /// <summary>
    /// Sets the base panel's history and full-screen flags before any activation.
    /// </summary>
    public UI_PVPLadding_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower) {
        bHistory = true;
        bFullScreenUI = true;
    }

    public override void Active(object arg) {
        base.Active(arg);
    }

    /// <summary>
    /// Reverts the resource bar's special coin set by RefreshView and destroys the loaded box
    /// models, so the next activation starts with no models.
    /// </summary>
    public override void DeActive() {
        base.DeActive();
        ClearLocalPicRes();
        ClearModel();
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);
    }

    /// <summary>
    /// Resetting the index first means any later ShowMysteryBoxModel chain starts from slot 0
    /// again.
    /// </summary>
    private void ClearModel() {
        m_CurMysterymodelIndex = 0;

        foreach(KeyValuePair<int, GameObject> item in  MysterymodelList) {
            GameObject.Destroy(item.Value);
        }
        MysterymodelList.Clear();
    }

    protected override void ActiveComplete() {
        base.ActiveComplete();
        ShowUI();
    }

    /// <summary>
    /// Makes sure the resource bar is active and switches it to the PvP coin; DeActive switches it
    /// back to CT_NULL.
    /// </summary>
    public override void RefreshView() {
        base.RefreshView();
		Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_PVP);
    }

    /// <summary>
    /// The three checks are independent, and each handler (or, for the 1 s case, nothing shown
    /// here) resets its own timestamp. Because the timestamps start at 0, a handler fires on the
    /// first frame once Time.time exceeds its interval.
    /// </summary>
    public override void Update() {
        base.Update();

        if (bTimeStart && (Time.time - fTimeTemp_5s) > 5.0f) {
            CalTime5s();
        }
        if (bTimeStart && (Time.time - fTimeTemp_10s) > 10.0f) {
            CalTime10s();
        }

        if (bTimeStart && (Time.time - fTimeTemp_1s) > 1.0f) {
            CalTime1s();
        }
    }

    /// <summary>
    /// Two jobs. The first is the countdown of the box being opened. While the server end time is
    /// still ahead it shows a green HH:mm:ss countdown; once passed, it marks that slot ready in
    /// the mask and clears the opening state, so this branch stops running. The second is
    /// refreshing the season countdown label.
    /// </summary>
    public void CalTime1s() {
        if (m_uiMysteryEndTime > 0 && m_MysteryListData.m_ucOpenIndex != 255) {
            UI_PvPLaddingUI.UI_PvPLaddingGameObject_Case case_Info = null;
            if (m_MysteryBox != null) {
                case_Info = m_MysteryBox.GetComponent<UI_PvPLaddingUI.UI_PvPLaddingGameObject_Case>();
            }

            // The comparison uses >=, so the countdown stays visible during the exact end second
            // and the switch to ready happens on the next tick after it.
            if (m_uiMysteryEndTime >= CTools.Instance().GetSeverTime()) {
                if( case_Info != null && FrameObj.activeSelf) {
                    case_Info.m_Label_CaseTime.gameObject.SetActive(true);
                    case_Info.m_Label_CaseTime.color = Color.green;
                    case_Info.m_Label_CaseTimeOK.gameObject.SetActive(false);
                    case_Info.m_Sprite_Lock.gameObject.SetActive(false);
                    case_Info.m_Sprite_Time.gameObject.SetActive(true);
                    case_Info.m_Label_CaseTime.text = CTools.Instance().GetCalTimeTextEx(m_uiMysteryEndTime, "HH:mm:ss");
                }
            } else {
                if (case_Info != null && FrameObj.activeSelf) {
                    case_Info.m_Sprite_Time.gameObject.SetActive(false);
                    case_Info.m_Label_CaseTime.gameObject.SetActive(false);
                    case_Info.m_Label_CaseTimeOK.gameObject.SetActive(true);
                }
                // Marks the opening slot as ready. With m_ucOpenIndex 2 and mask 0b0001, the mask
                // becomes 0b0101. Index 255 with end time 0 then means no box is being opened.
                m_MysteryListData.m_ucOpenMask |= (byte)(1 << (int)(m_MysteryListData.m_ucOpenIndex));
                m_MysteryListData.m_ucOpenIndex = 255;
                m_uiMysteryEndTime = 0;
            }
        }

        if (m_UIInfo != null && FrameObj.activeSelf) {
            string strEndTime = CTools.Instance().GetTimeTextEx(m_EndTime, true);
            m_UIInfo.m_Label_SeasonTime.text = strEndTime;

            // When the formatted season text comes back empty, RefSeasonTime recomputes m_EndTime
            // and the begin/end labels from the current season number.
            if(string.IsNullOrEmpty(strEndTime)) {
                RefSeasonTime();
            }
        }
    }

    void CalTime5s() {
        // Queues a load of the metal effect resource; CallBackmetalEffect receives the loaded
        // object. The timestamp is reset right after, so the next load is queued 5 seconds later.
        Game.ResourceManager.Instance.AddTaskLoad(_metalEffectName, CallBackmetalEffect);
        fTimeTemp_5s = Time.time;
    }

    void CalTime10s() {
        // Same pattern as CalTime5s for the dan effect, on a 10 second cycle.
        Game.ResourceManager.Instance.AddTaskLoad(_danEffectName, CallBackdanEffect);
        fTimeTemp_10s = Time.time;
    }

    /// <summary>
    /// Moves the eight edge anchors outward by the screen adapt deltas. It returns early when
    /// full-screen mode is off but camera FOV adaption is on, and when the view is not yet bound.
    /// Example: a TopLeft base of (-500, 300, 0) with deltaX 20 and deltaY 10 is placed at (-520,
    /// 310, 0).
    /// </summary>
    public override void SetScreenAdapt() {
        base.SetScreenAdapt();
        if (m_UIInfo == null) {
            return;
        }

        ScreenAdapt screenInfo = GUIRoot.Instance.GetScreenAdapt();
        if (screenInfo.m_bUseFullScreen == false && screenInfo.m_bUseCameraFov == true) {
            return;
        }

        //第一次初始化锚点
        if (bInitScreenAdapt == false) {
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

        m_UIInfo.m_Anchor_Top.transform.localPosition = m_TopVec3 + screenInfo.m_fAdaptDeltaY * Vector3.up;
        m_UIInfo.m_Anchor_TopLeft.transform.localPosition = m_TopLeftVec3 + screenInfo.m_fAdaptDeltaX * Vector3.left + screenInfo.m_fAdaptDeltaY * Vector3.up;
        m_UIInfo.m_Anchor_TopRight.transform.localPosition = m_TopRightVec3 + screenInfo.m_fAdaptDeltaX * Vector3.right + screenInfo.m_fAdaptDeltaY * Vector3.up;
        m_UIInfo.m_Anchor_Bottom.transform.localPosition = m_BottomVec3 + screenInfo.m_fAdaptDeltaY * Vector3.down;
        m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = m_BottomLeftVec3 + screenInfo.m_fAdaptDeltaX * Vector3.left + screenInfo.m_fAdaptDeltaY * Vector3.down;
        m_UIInfo.m_Anchor_BottomRight.transform.localPosition = m_BottomRightVec3 + screenInfo.m_fAdaptDeltaX * Vector3.right + screenInfo.m_fAdaptDeltaY * Vector3.down;
        m_UIInfo.m_Anchor_Left.transform.localPosition = m_LeftVec3 + screenInfo.m_fAdaptDeltaX * Vector3.left;
        m_UIInfo.m_Anchor_Right.transform.localPosition = m_RightVec3 + screenInfo.m_fAdaptDeltaX * Vector3.right;
    }

    /// <summary>
    /// Binds m_UIInfo from the frame object and wires the buttons. Nearly every other method
    /// dereferences m_UIInfo, so this must run before them.
    /// </summary>
    protected override void InitView() {
        base.InitView();

        m_UIInfo = FrameObj.GetComponent<UI_PvPLaddingUI>();
        UIEventListener.Get(m_UIInfo.m_Button_Close.gameObject).onClick = UI_PVPLadding_OnClick_Button_Close;
        UIEventListener.Get(m_UIInfo.m_Button_LaddingMate.gameObject).onClick = UI_PVPLadding_OnClick_Button_LaddingMate;

        UIEventListener.Get(m_UIInfo.m_Button_Rules.gameObject).onClick = UI_PVPLadding_OnClick_Button_Rules;
        UIEventListener.Get(m_UIInfo.m_Button_Rank.gameObject).onClick = UI_PVPLadding_OnClick_Button_Rank;
        UIEventListener.Get(m_UIInfo.m_Button_Exam.gameObject).onClick = UI_PVPLadding_OnClick_Button_Exam;
        UIEventListener.Get(m_UIInfo.m_Button_Result.gameObject).onClick = UI_PVPLadding_OnClick_Button_Result;
        UIEventListener.Get(m_UIInfo.m_Button_Shop.gameObject).onClick = UI_PVPLadding_OnClick_Button_Shop;
        UIEventListener.Get(m_UIInfo.m_Button_Advance.gameObject).onClick = UI_PvPLadding_OnClick_Button_Advance;

        // Runs the anchor adaption once the view is bound, since SetScreenAdapt returns early
        // while m_UIInfo is null.
        SetScreenAdapt();
        m_UIInfo.m_Label_CaseTime.gameObject.SetActive(false);

        UIEventListener.Get(m_UIInfo.m_GameObject_Count).onClick = OnBtnSelStar;
    }

    void UI_PvPLadding_OnClick_Button_Advance(GameObject go) {
        // Opens the reward list with argument 1; OpenSeasonReward opens the same panel with 0.
        Mgr.UI.Active(FrameID.UI_PVPRewardList, 1);
    }

    void UI_PVPLadding_OnClick_Button_Shop(GameObject go) {
        // The shop source is set before activation so that the shop opens on its PvP source.
        Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).m_curSelSource = UIShop.ShopSource.PvP;
        Mgr.UI.Active(FrameID.FRAME_SHOP);
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_PVP);
        Mgr.UI.GetPanel<CShopMgr>(FrameID.FRAME_SHOPMGR).ShowRed(3,true);
    }

    void UI_PVPLadding_OnClick_Button_Result(GameObject go) {
        Mgr.UI.Active(FrameID.UI_PVPFightHistory);
        // Hides the battle history red point once history has been opened.
        m_UIInfo.m_Sprite_RedPoint.gameObject.SetActive(false);
    }

    void UI_PVPLadding_OnClick_Button_Exam(GameObject go) {
        // When CheckTipLitPatch(true) returns true, the rank-up exam panel is not opened.
        if (MisaVia.LittlePackage.CheckTipLitPatch(true)) {
            return;
        }

        Mgr.UI.Active(FrameID.UI_PVPRankUp);
    }

    void UI_PVPLadding_OnClick_Button_Rank(GameObject go) {
        Mgr.UI.Active(FrameID.UI_Rank, UI_Rank_Dlg.RankType.RT_RankNow);
    }

    void UI_PVPLadding_OnClick_Button_ExperimentM(GameObject go) {
    }

    void UI_PVPLadding_OnClick_Button_GenePool(GameObject go) {
    }

    void UI_PVPLadding_OnClick_Button_Close(GameObject go) {
        // Deactivates this panel first, then lets the UI manager show the previously linked panel.
        DeActive();
        Mgr.UI.ShowLastLinkAndClosePanel(frameID);
    }

    void UI_PVPLadding_OnClick_Button_LaddingMate(GameObject go) {
        // If the rank-up panel's exam data lists any examiners, a give-up confirmation is shown
        // instead of matching right away; otherwise a match request of type 0 goes out.
        if (Mgr.UI.GetPanel<UI_PVPRankUp_Dlg>(FrameID.UI_PVPRankUp).m_LadderExamInfoData.m_vecExaminer.Count > 0) {
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.PVPLaddingGiveupTips2);
        } else {
            SendMsgLaddingMate();
        }
    }

    void UI_PVPLadding_OnClick_Button_Rules(GameObject go) {
        Mgr.UI.Active(FrameID.UI_PvPRankInstruction);
    }

    /// <summary>
    /// Rebuilds the whole view each time the panel finishes activating. The mystery list request
    /// goes first; its reply arrives later through GetMysteryListInfoRet. The reward icons are
    /// destroyed before ShowReward and ShowFirstWinReward recreate them.
    /// </summary>
    void ShowUI() {
        SendGetMysteryListInfo();
        RefUI();
        foreach (GameObject item in ItemList) {
            GameObject.Destroy(item);
        }
        ItemList.Clear();
        ShowReward();
        ShowFirstWinReward();
        // Copies the current ladder index, rank and score into the *Temp fields so IsLadderChange
        // is false from here until a battle end updates them.
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp = UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRankTemp = UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScoreTemp = UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore;

        // Tier advance popup. Example: ladder index 5 with a historical best of 4 shows the
        // advanced reward and records 5, so reopening the panel does not pop it again; otherwise a
        // season reward request is sent.
        if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex > UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucHistoryLadderIndex) {
            PopAdvancedReward();
            UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucHistoryLadderIndex = UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex;
        } else {
            GameAllEx.Instance.SendGetLadderSeasonReward();
        }

        // Enables the Update timers. CalTime5s is called directly so the first metal effect load
        // does not wait 5 seconds.
        bTimeStart = true;
        CalTime5s();
        GameObject.Destroy(goldEffect);
        Game.ResourceManager.Instance.AddTaskLoad(_goldEffectName, this.CallBackgoldEffect);

        // Requests the ladder battle records; the reply is handled elsewhere.
        C2SMsgReqLadderBattleRecord req = new C2SMsgReqLadderBattleRecord();
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_LADDER_BATTLE_RECORD, req);
        ShowRankRewardInfo();

        // The season tip is formatted with the current tier's rank name and rank box when the
        // "m_Label_RankSeasonT" text entry exists.
        CData_AttributeName_Element tipResourceTip = CData_AttributeName.GetInstance().GetValue_ByIndex("m_Label_RankSeasonT");
        if (tipResourceTip.GetError() == false) {
            CData_PVPArenaSetting_Element setting = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
            m_UIInfo.m_Label_RankSeasonT.gameObject.SetActive(true);
            m_UIInfo.m_Label_RankSeasonT.text = string.Format(tipResourceTip.m_Name, setting.m_PVPRankName, setting.m_RankBox);
        }

        // A guide ID of 0 means no PvP guide is due at this point; any other value starts that
        // guide at step 1.
        byte byGuideID = CTutorial.checkPvpHardGuide(CTutorial.ePvpHartGuidePoint.ePoint_PvpEnd);
        if (byGuideID > 0) {
            CTutorial.StartGuide(byGuideID, 1, null);
        }
    }

    /// <summary>
    /// Rebuilds the box slots from m_MysteryListData. It destroys the old slot objects and model
    /// names, then clones the case template once for each ID, stopping at the number of slot
    /// positions. Slots with ID 0 are still created and shown empty.
    /// </summary>
    public void ShowMysteryBox() {
        foreach (KeyValuePair<GameObject, int> item in m_MysteryList) {
            GameObject.Destroy(item.Key);
        }
        m_MysteryList.Clear();
        MysterymodeNamelList.Clear();

        int nIndex = 0;
        foreach (byte item in m_MysteryListData.m_aucMysteryIDs) {
            if (nIndex >= m_UIInfo.m_GameObject_CasePos.Length) {
                break;
            }

            GameObject modelInfo = GameObject.Instantiate(m_UIInfo.m_GameObject_Casexx.gameObject) as GameObject;
            modelInfo.transform.parent = m_UIInfo.m_GameObject_CasePos[nIndex].transform;
            modelInfo.transform.localScale = Vector3.one;
            modelInfo.transform.localPosition = Vector3.zero;
            // The clone is activated in case the template object is inactive.
            if (modelInfo.activeSelf == false) {
                modelInfo.SetActive(true);
            }
            RefMysteryBoxInfo(modelInfo, nIndex, item);
            nIndex += 1;
        }

        // Win counter pips: sprite i is shown while the counter is above i. A counter of 2 shows
        // sprites 0 and 1.
        for (int i = 0; i < m_UIInfo.m_Sprite_Count.Length; ++i) {
            m_UIInfo.m_Sprite_Count[i].gameObject.SetActive(m_MysteryListData.m_ucLadderWinCounter > i);
        }

        CData_AttributeName_Element tipResourceTip = CData_AttributeName.GetInstance().GetValue_ByIndex("CaseTipSimple");
        if (tipResourceTip.GetError() == false) {
            // The tip shows 3 minus the win counter. A counter of 1 gives 2.
            m_UIInfo.m_Label_CaseTip.text = string.Format(tipResourceTip.m_Name, (3 - m_MysteryListData.m_ucLadderWinCounter));
        }

        int nCount = 0;
        foreach (byte item in m_MysteryListData.m_aucMysteryIDs) {
            if (item > 0)
                ++nCount;
        }

        // Only exactly 4 non-zero box IDs together with a win counter of 2 switch to the full tip.
        // Any other combination keeps the normal tip.
        bool bFullRewardCase = (nCount == 4 && m_MysteryListData.m_ucLadderWinCounter == 2);
        m_UIInfo.m_Label_CaseTip.gameObject.SetActive(!bFullRewardCase);
        m_UIInfo.m_Label_CaseTipFull.gameObject.SetActive(bFullRewardCase);

        // Refreshes the countdown at once instead of waiting for the next timer tick.
        CalTime1s();
    }

    /// <summary>
    /// Loads box models one slot at a time. If the slot at the cursor has a model name, its load is
    /// queued with CreateModel as the callback, and CreateModel advances the cursor and calls back
    /// here. Otherwise the cursor skips ahead. Example: names for slots 0 and 2 load slot 0, skip
    /// 1, load 2, then stop at the position count.
    /// </summary>
    void ShowMysteryBoxModel() {
        if (m_CurMysterymodelIndex >= m_UIInfo.m_GameObject_CasePos.Length) {
            return;
        }

        if(MysterymodeNamelList.ContainsKey(m_CurMysterymodelIndex)) {
            Game.ResourceManager.Instance.AddTaskLoad(MysterymodeNamelList[m_CurMysterymodelIndex], CreateModel);
        } else {
            m_CurMysterymodelIndex += 1;
            ShowMysteryBoxModel();
        }
    }

    /// <summary>
    /// Callback for ShowMysteryBoxModel. A null object returns without advancing the cursor, which
    /// ends the chain. A cursor with no matching slot advances once and returns, which also ends
    /// it.
    /// </summary>
    public void CreateModel(UnityEngine.Object obj) {
        if (obj == null) {
            return;
        }

        bool bFindTrans = false;
        Transform tfModelContain = null;
        UI_PvPLaddingUI.UI_PvPLaddingGameObject_Case case_Info = null;
        foreach (KeyValuePair<GameObject, int> item in m_MysteryList) {
            if (item.Value == m_CurMysterymodelIndex) {
                bFindTrans = true;
                case_Info = item.Key.GetComponent<UI_PvPLaddingUI.UI_PvPLaddingGameObject_Case>();
                tfModelContain = case_Info.m_CaseIconPos.transform;
                break;
            }
        }

        if (bFindTrans == false) {
            ++m_CurMysterymodelIndex;
            return;
        }

        // The model is scaled 40 times inside its slot's icon anchor and drawn in front of the box
        // sprite.
        float nScala = 40;
        GameObject modelInfo = GameObject.Instantiate(obj) as GameObject;
        modelInfo.transform.parent = tfModelContain;
        modelInfo.transform.localRotation = Quaternion.identity;
        modelInfo.transform.localScale = Vector3.one * nScala;
        modelInfo.transform.localPosition = Vector3.zero;
        // Dictionary.Add throws on an existing key, so a slot must be cleared (ClearModel, or
        // removal after a reward is taken) before its model is loaded again.
        MysterymodelList.Add(m_CurMysterymodelIndex, modelInfo);

        SkinnedMeshRenderer[] sms = modelInfo.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (SkinnedMeshRenderer sm in sms) {
            sm.gameObject.layer = 11;
        }

        ChangeRenderQueue.SetGoBeforeTarget(modelInfo, case_Info.m_Sprite_Box);
        // Advances the cursor and continues the chain with the next slot.
        m_CurMysterymodelIndex += 1;
        ShowMysteryBoxModel();
    }

    /// <summary>
    /// True when any bit of m_ucOpenMask is set, meaning at least one box is ready to claim. False
    /// when the mask is 0 or the data object is null.
    /// </summary>
    public bool bGetFlagCanOpenMysteryBox() {
        bool bVisible = false;

        if (m_MysteryListData != null) {
            for (int nindex = 0; nindex < 255; ++nindex) {
                bool bOpen = (m_MysteryListData.m_ucOpenMask & (1 << nindex)) > 0;
                if (bOpen) {
                    bVisible = true;
                    break;
                }
            }
        }
        return bVisible;
    }

    /// <summary>
    /// Draws one slot. It first resets everything to the empty state. An ID of 0, or one with no
    /// MysteryBoxType entry, stays empty with its number label shown; RefMysteryBoxInfo is called
    /// with ID 0 after a reward is taken. A valid ID fills in the icon and the ready, countdown and
    /// lock states.
    /// </summary>
    void RefMysteryBoxInfo(GameObject go, int nIndex, int nMysteryID) {
        if (go == null) {
            return;
        }

        UI_PvPLaddingUI.UI_PvPLaddingGameObject_Case case_Info = go.GetComponent<UI_PvPLaddingUI.UI_PvPLaddingGameObject_Case>();
        if (case_Info == null) {
            return;
        }

        case_Info.m_Label_CaseTime.gameObject.SetActive(nMysteryID > 0);
        case_Info.m_Label_CaseTimeOK.gameObject.SetActive(false);
        case_Info.m_Sprite_Lock.gameObject.SetActive(false);
        case_Info.m_Sprite_Time.gameObject.SetActive(false);
        case_Info.m_Sprite_CaseIcon.gameObject.SetActive(false);
        if (nIndex < m_UIInfo.m_Label_No.Length) {
            m_UIInfo.m_Label_No[nIndex].gameObject.SetActive(true);
        }

        CData_MysteryBoxType_Element resourceTip = CData_MysteryBoxType.GetInstance().GetValue_ByMysteryBoxID(nMysteryID);
        if (resourceTip.GetError() == false) {
            // Readiness comes from the slot's bit in the mask. Example: with mask 0b0010 and open
            // index 0, slot 0 shows its timer, slot 1 shows ready, and slot 2 shows the lock.
            bool bOpen = (m_MysteryListData.m_ucOpenMask & (1 << nIndex)) > 0;
            if (!MysterymodeNamelList.ContainsKey(nIndex)) {
                MysterymodeNamelList.Add(nIndex, resourceTip.m_MysteryBoxModel);
            } else {
                MysterymodeNamelList[nIndex] = resourceTip.m_MysteryBoxModel;
            }

            case_Info.m_Label_CaseTimeOK.gameObject.SetActive(bOpen);
            case_Info.m_Label_CaseTime.gameObject.SetActive(!bOpen);
            // Before opening starts, the label shows the full time the box type needs to open;
            // CalTime1s replaces it with the live countdown for the slot being opened.
            case_Info.m_Label_CaseTime.text = CTools.Instance().GetTimeText_NoTimeZone((int)resourceTip.m_BoxOpenNeedTime, "HH:mm:ss");

            // The lock shows only on boxes that are neither being opened nor ready.
            case_Info.m_Sprite_Lock.gameObject.SetActive(nIndex != m_MysteryListData.m_ucOpenIndex && !bOpen);
            case_Info.m_Sprite_Time.gameObject.SetActive(nIndex == m_MysteryListData.m_ucOpenIndex);
            if (nIndex == m_MysteryListData.m_ucOpenIndex) {
                m_MysteryBox = go;
            }

            if (nIndex < m_UIInfo.m_Label_No.Length) {
                m_UIInfo.m_Label_No[nIndex].gameObject.SetActive(false);
            }
            case_Info.m_Sprite_CaseIcon.spriteName = resourceTip.m_MysteryBoxModel;
            case_Info.m_Sprite_CaseIcon.gameObject.SetActive(true);
        }

        // Each slot root is registered once so clicks and server indexes can find its index.
        if (!m_MysteryList.ContainsKey(go)) {
            m_MysteryList.Add(go, nIndex);
        }

        UIEventListener.Get(case_Info.m_Sprite_Box.gameObject).onClick = OnSelMysteryBox;
    }

    /// <summary>
    /// A box can be claimed when its bit in the ready mask is set, or when some box is being opened
    /// and the server time has reached its open time.
    /// </summary>
    bool bMysteryBoxCanOpen(int nIndex) {
        if ((m_MysteryListData.m_ucOpenMask & (1 << nIndex)) > 0) {
            return true;
        }

        if (m_MysteryListData.m_ucOpenIndex != 255 && m_MysteryListData.m_uiOpenTime <= CTools.Instance().GetSeverTime()) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The click arrives on the box sprite, and the lookup uses that sprite's parent, so it matches
    /// only when the sprite is a direct child of the registered slot root. With no match the index
    /// stays 0.
    /// </summary>
    void OnSelMysteryBox(GameObject go) {
        int nIndex = 0;
        if (m_MysteryList.ContainsKey(go.transform.parent.gameObject)) {
            nIndex = m_MysteryList[go.transform.parent.gameObject];
        }

        bool bOpen = bMysteryBoxCanOpen(nIndex);
        if (bOpen) {
            C2SMsgReqTakeMysteryReward req = new C2SMsgReqTakeMysteryReward();
            req.m_ucIndex = (byte)nIndex;
            req.m_ucForceOpen = 0;
            AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_TAKE_MYSTERYREWARD, req);
        } else {
            // The case dialog receives the open time only for the slot being opened; every other
            // slot gets 0.
            uint nTime = (nIndex == m_MysteryListData.m_ucOpenIndex) ? m_MysteryListData.m_uiOpenTime : 0;
            Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).SetInfo(nIndex, m_MysteryListData.m_aucMysteryIDs[nIndex], nTime);
            Mgr.UI.Active(FrameID.UI_PVPCase);
        }
    }

    public void OnBtnSelStar(GameObject go) {
        // Opens the case dialog with slot 255, the value the mystery data uses for no slot, and
        // with ID and time 0.
        Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).SetInfo(255, 0, 0);
        Mgr.UI.Active(FrameID.UI_PVPCase);
    }

    void CallBackRankupEffect(UnityEngine.Object obj) {
        if (null == obj) {
            ILog.ErrorFormat("Load Model failed!");
            return;
        }

        // Spawned at the exam effect anchor, drawn behind the exam label, then parented to the
        // anchor so it moves with it.
        RankuplightEffect = (GameObject)GameObject.Instantiate(obj, m_UIInfo.m_ExamEffPos.transform.position, Quaternion.identity);
        ChangeRenderQueue.SetGoBehindTarget(RankuplightEffect, m_UIInfo.m_Label_Exam);
        RankuplightEffect.transform.parent = m_UIInfo.m_ExamEffPos.transform;
    }

    void CallBackdanEffect(UnityEngine.Object obj) {
        if (null == obj) {
            ILog.ErrorFormat("Load Model failed!");
            return;
        }
    }

    void CallBackmetalEffect(UnityEngine.Object obj) {
        if (null == obj) {
            ILog.ErrorFormat("Load Model failed!");
            return;
        }
    }

    void CallBackgoldEffect(UnityEngine.Object obj) {
        if (null == obj) {
            ILog.ErrorFormat("Load Model failed!");
            return;
        }
    }

    /// <summary>
    /// Fills the tier section from the PVPArenaSetting row for the current ladder index. The exam
    /// button and its glow depend on the score and the season state, and the next tier name shows
    /// only when a row exists for index + 1, so it is hidden at the last configured tier.
    /// </summary>
    void RefUI() {
        CData_PVPArenaSetting_Element resourceTip = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
        if (resourceTip.GetError() == false) {
            m_UIInfo.m_Label_LaddingName.text = resourceTip.m_PVPRankName;
            m_UIInfo.m_Label_PvPPoint.text = UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore.ToString();

            m_UIInfo.m_Label_PvPPointMax.text = "/ " + resourceTip.m_RankPointsMax.ToString();
            // The "/ max" label is hidden when the max is 9999999 or the score is above it.
            // Example: score 1200 with max 1000 hides it.
            m_UIInfo.m_Label_PvPPointMax.gameObject.SetActive(!(resourceTip.m_RankPointsMax == 9999999 || ((UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore > resourceTip.m_RankPointsMax))));

            ShowLaddingPic(resourceTip.m_RankPicture);

            m_UIInfo.m_Label_RankRoma.text = resourceTip.m_RankPicRoma;

            // The exam unlocks when the score has reached the max and the season has not ended.
            // Example: score 1000 with max 1000 enables it, while 999 does not.
            bool bEnable = !(UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore < resourceTip.m_RankPointsMax) && !CTools.Instance().IsSeasonTimeEnd(UnitySystemConf.SystemData.m_PVPMatchInfo.m_usSeasonNo);
            UIButton obj = m_UIInfo.m_Button_Exam.GetComponent<UIButton>();
            if (obj != null) {
                obj.isEnabled = bEnable;
                GameObject.Destroy(RankuplightEffect);
                if (bEnable) {
                    Game.ResourceManager.Instance.AddTaskLoad(_Rankup_lightEffectName, this.CallBackRankupEffect);
                }
            }
        }

        m_UIInfo.m_GameObject_NextRank.SetActive(false);
        resourceTip = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex + 1);
        if (resourceTip.GetError() == false) {
            m_UIInfo.m_Label_NextRank.text = resourceTip.m_PVPRankName;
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

        CData_PVPAneraSeasonTime_Element timeItem = CData_PVPAneraSeasonTime.GetInstance().GetValue_ByPVPSeasonID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_usSeasonNo);
        timeItem.GetError();

        // A m_uiFirstWinDaily of 0 shows the first-win reward group; any other value shows the
        // season reward group instead.
        m_UIInfo.m_GameObject_FirstWinReward.SetActive(UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiFirstWinDaily == 0);
        m_UIInfo.m_GameObject_Reward.SetActive(UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiFirstWinDaily != 0);
    }

    /// <summary>
    /// Recomputes the season end time. Exactly one of the begin and end labels is visible, chosen
    /// by whether the season has ended.
    /// </summary>
    private void RefSeasonTime() {
        m_EndTime = CTools.Instance().GetSeasonTimeEx(UnitySystemConf.SystemData.m_PVPMatchInfo.m_usSeasonNo);
        m_UIInfo.m_Label_SeasonTime.text = CTools.Instance().GetTimeTextEx(m_EndTime, true);
        m_UIInfo.m_Label_SeasonBegin.gameObject.SetActive(CTools.Instance().IsSeasonTimeEnd(UnitySystemConf.SystemData.m_PVPMatchInfo.m_usSeasonNo));
        m_UIInfo.m_Label_SeasonEnd.gameObject.SetActive(!CTools.Instance().IsSeasonTimeEnd(UnitySystemConf.SystemData.m_PVPMatchInfo.m_usSeasonNo));
    }

    /// <summary>
    /// An empty reward set (unranked, or no bracket containing the rank) shows a tip with the
    /// current tier's m_INRankPoint instead of icons. Otherwise the icons are laid out 100 units
    /// apart along x.
    /// </summary>
    void ShowReward() {
        Dictionary<int, int> rewardInfos = GetMyArenaReward();
        if (rewardInfos.Count == 0) {
            CData_AttributeName_Element resourceTip = CData_AttributeName.GetInstance().GetValue_ByIndex("SeasonRewardTip");
            if (resourceTip.GetError() == false) {
                CData_PVPArenaSetting_Element arenaSetting = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
                m_UIInfo.m_Label_NoneReward.gameObject.SetActive(true);
                m_UIInfo.m_Label_NoneReward.text = string.Format(resourceTip.m_Name, arenaSetting.m_INRankPoint);
            }
        } else {
            m_UIInfo.m_Label_NoneReward.gameObject.SetActive(false);
            ShowItem(m_UIInfo.m_RewardItemPos, rewardInfos, new Vector3(100, 0, 0));
        }
    }

    /// <summary>
    /// Builds item ID to count for the first pack-type-1 bracket whose range [m_ArenaRankPre,
    /// m_ArenaRank] contains the player's rank. Example: rank 37 with brackets 1–10 and 11–50 picks
    /// 11–50. A rank of 0 returns an empty dictionary.
    /// </summary>
    Dictionary<int, int> GetMyArenaReward() {
        Dictionary<int, int> rewardInfos = new Dictionary<int, int>();

        Dictionary<int, CData_PVPArenaReward_Element> data = CData_PVPArenaReward.GetInstance().GetValue_ByPackTypeAndArenaID(1, UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
        if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank > 0) {
            foreach (KeyValuePair<int, CData_PVPArenaReward_Element> item in data) {
                if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank >= item.Value.m_ArenaRankPre && UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank <= item.Value.m_ArenaRank) {
                    if(item.Value.m_DiamondReward > 0) {
                        // The diamond reward is stored under key 50 alongside the item entries.
                        rewardInfos.Add(50, (int)item.Value.m_DiamondReward);
                    }

                    // Duplicate item IDs keep their first count. An ID of 0 can be added here, and
                    // ShowItem skips it later.
                    if (!rewardInfos.ContainsKey(item.Value.m_ItemID1)) {
                        rewardInfos.Add(item.Value.m_ItemID1, item.Value.m_ItemNums1);
                    }

                    if (!rewardInfos.ContainsKey(item.Value.m_ItemID2)) {
                        rewardInfos.Add(item.Value.m_ItemID2, item.Value.m_ItemNums2);
                    }

                    if (!rewardInfos.ContainsKey(item.Value.m_ItemID3)) {
                        rewardInfos.Add(item.Value.m_ItemID3, item.Value.m_ItemNums3);
                    }
                    break;
                }
            }
        }

        return rewardInfos;
    }

    /// <summary>
    /// Shows the rank label and up to four bracket rewards. The first bracket goes to slot 3, the
    /// next to slot 2, and so on down to slot 0. nRankIndex records the slot of the first bracket
    /// that contains the rank; 0 covers both no match and a match in slot 0. Slot 0's caption uses
    /// the fixed PvPRankText2 text instead of the formatted bound.
    /// </summary>
    void ShowRankRewardInfo() {
        bool bRank = (UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank != 0);
        m_UIInfo.m_Label_PvPRank.text = UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank.ToString();
        m_UIInfo.m_Label_PvPRank.gameObject.SetActive(bRank);
        m_UIInfo.m_Label_NoRank.gameObject.SetActive(!bRank);

       Dictionary<int, CData_PVPArenaReward_Element> data = CData_PVPArenaReward.GetInstance().GetValue_ByPackTypeAndArenaID(1, UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);

        int nIndex = 3;
        int nRankIndex = 0;
        foreach (KeyValuePair<int, CData_PVPArenaReward_Element> item in data) {
            if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank <= item.Value.m_ArenaRank && UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank >= item.Value.m_ArenaRankPre) {
                if (nRankIndex == 0) {
                    nRankIndex = nIndex;
                }
            }

            ShowItemSingle(m_UIInfo.m_ItemPos[nIndex], item.Value.m_ItemID1, item.Value.m_ItemNums1);

            string strRank = string.Empty;
            CData_AttributeName_Element resourceTip = CData_AttributeName.GetInstance().GetValue_ByIndex("PvPRankText1");
            if (resourceTip.GetError() == false) {
                strRank = string.Format(resourceTip.m_Name, item.Value.m_ArenaRank);
            }

            if (nIndex == 0) {
                resourceTip = CData_AttributeName.GetInstance().GetValue_ByIndex("PvPRankText2");
                if (resourceTip.GetError() == false) {
                    strRank = resourceTip.m_Name;
                }
            }
            m_UIInfo.m_Label_RankReward[nIndex].text = strRank;

            nIndex -= 1;
            if (nIndex < 0) {
                break;
            }
        }

        // After the loop nIndex is 3 minus the number of brackets shown (-1 when all four were
        // filled). An unranked player forces 4.
        if(!bRank) {
            nIndex = 4;
        }

        // Round markers: the marker at 3 - nIndex is selected and the ones before it are shown.
        // Two brackets give nIndex 1, so marker 2 is selected and 0 and 1 are shown. Unranked
        // gives -1, so no marker is selected or shown.
        for (int i = 0; i < m_UIInfo.m_Sprite_SelectRound.Length && i < m_UIInfo.m_Sprite_Round.Length ; ++i) {
            m_UIInfo.m_Sprite_SelectRound[i].gameObject.SetActive((i == 3 - nIndex));
            m_UIInfo.m_Sprite_Round[i].gameObject.SetActive((i < 3 - nIndex));
        }

        float fBarValue = 0;
        // Bar fill from the matched slot: 0 → 0.17, 1 → 0.42, 2 → 0.67, 3 → 1. It is forced to 0
        // when unranked.
        switch (nRankIndex) {
            case 0:
                fBarValue = 0.17f;
                break;
            case 3:
                fBarValue = 1f;
                break;
            default:
                fBarValue = 0.17f + 0.25f * (nRankIndex);
                break;
        }

        if (bRank == false) {
            fBarValue = 0;
        }

        m_UIInfo.m_LaddingPointExp.value = fBarValue;

        // Replaces the previous head object so repeated ShowUI calls keep only one head.
        GameObject.Destroy(m_MyHeadObj);
        m_MyHeadObj = StaticMethod.ShowMyHead(m_UIInfo.m_PlayerHeadPos);

        m_UIInfo.m_Label_Lv.text = UnitySystemConf.SystemData.m_ucLevel.ToString();
        m_UIInfo.m_Label_Name.text = UnitySystemConf.SystemData.m_strName;
        m_UIInfo.m_Label_Power.text = Data_HeroProperty.GetData().TotalAbility().ToString();
    }

    /// <summary>
    /// Lists the current tier's first-win items. ID1 is always added. ID2 and ID3 are added only
    /// with a non-zero count and an ID not already present. Returns without icons when the tier has
    /// no config row.
    /// </summary>
    void ShowFirstWinReward() {
        CData_PVPArenaSetting_Element arenaSetting = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
        if (arenaSetting.GetError() == true) {
            return;
        }
        Dictionary<int, int> rewardInfos = new Dictionary<int, int>();

        rewardInfos.Add(arenaSetting.m_FirstWinItemID1, arenaSetting.m_FirstWinItemNum1);
        if (!rewardInfos.ContainsKey(arenaSetting.m_FirstWinItemID2) && arenaSetting.m_FirstWinItemNum2 != 0) {
            rewardInfos.Add(arenaSetting.m_FirstWinItemID2, arenaSetting.m_FirstWinItemNum2);
        }
        if (!rewardInfos.ContainsKey(arenaSetting.m_FirstWinItemID3) && arenaSetting.m_FirstWinItemNum3 != 0) {
            rewardInfos.Add(arenaSetting.m_FirstWinItemID3, arenaSetting.m_FirstWinItemNum3);
        }
        ShowItem(m_UIInfo.m_FirstWinItemPos, rewardInfos, new Vector3(100, 0, 0));
    }

    /// <summary>
    /// Builds the advanced reward list the same way as the first-win list, with a non-zero diamond
    /// reward under key 50. It then sets the show type on the result panel before activating it
    /// with that list.
    /// </summary>
    void PopAdvancedReward() {
        CData_PVPArenaSetting_Element arenaSetting = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
        if (arenaSetting.GetError() == true) {
            return;
        }

        Dictionary<int, int> rewardInfos = new Dictionary<int, int>();
        if (arenaSetting.m_AdvancedDiamondReward > 0) {
            rewardInfos.Add(50, (int)arenaSetting.m_AdvancedDiamondReward);
        }

        rewardInfos.Add(arenaSetting.m_AdvancedRewardID1, arenaSetting.m_AdvancedRewardNum1);
        if (!rewardInfos.ContainsKey(arenaSetting.m_AdvancedRewardID2) && arenaSetting.m_AdvancedRewardNum2 != 0) {
            rewardInfos.Add(arenaSetting.m_AdvancedRewardID2, arenaSetting.m_AdvancedRewardNum2);
        }
        if (!rewardInfos.ContainsKey(arenaSetting.m_AdvancedRewardID3) && arenaSetting.m_AdvancedRewardNum3 != 0) {
            rewardInfos.Add(arenaSetting.m_AdvancedRewardID3, arenaSetting.m_AdvancedRewardNum3);
        }

        Mgr.UI.GetPanel<UI_PvPDefendWin_Dlg>(FrameID.UI_PvPDefendWin).m_CurType = UI_PvPDefendWin_Dlg.ShowType.ST_AdvancedReward;
        Mgr.UI.Active(FrameID.UI_PvPDefendWin, rewardInfos);
    }

    /// <summary>
    /// 显示物品
    /// </summary>
    /// <param name="parent">需要显示物品的排版容器</param>
    /// <param name="itemInfos">物品id和数量</param>
    /// <param name="posMove">物品偏移</param>
    void ShowItem(GameObject parent, Dictionary<int, int> itemInfos,Vector3 posMove) {
        int index = 0;
        foreach (KeyValuePair<int, int> item in itemInfos) {
            if (item.Key == 0) {
                continue;
            }

            Vector3 pos = posMove * index;
            GameObject itemicon = StaticMethod.CreateItemIcon(item.Key, item.Value, parent, pos);
            ItemList.Add(itemicon);
            ++index;
        }
    }

    /// <summary>
    /// Rank reward icons open the season reward list (argument 0) when clicked, and are tracked in
    /// ItemList like the others.
    /// </summary>
    void ShowItemSingle(GameObject parent, int nItemID, int nItemNum) {
        Vector3 pos = Vector3.zero;
        GameObject itemicon = StaticMethod.CreateItemIcon(nItemID, nItemNum, parent, pos, 1.0f ,false);
        UIEventListener.Get(itemicon).onClick = OpenSeasonReward; 
        ItemList.Add(itemicon);
    }

    void OpenSeasonReward(GameObject go) {
        Mgr.UI.Active(FrameID.UI_PVPRewardList, 0);
    }

    void ShowLaddingPic(string strPic) {
        if (null == m_UIInfo) {
            return;
        }
        m_UIInfo.m_GameObject_Ladding.spriteName = strPic;
    }

    void ShowLaddingBarPic() {
        if (null == m_UIInfo) {
            return;
        }

        if (null != m_UIInfo.m_Foreground_LaddingExp) {
            // Loads the bar foreground and background images by file name, skipping any widget
            // that is not bound.
            DynamicLoadPicRes.ReqBGPicResByFile("Progress_bar", m_UIInfo.m_Foreground_LaddingExp);
        }
        if (null != m_UIInfo.m_Background_LaddingExp) {
            DynamicLoadPicRes.ReqBGPicResByFile("Progress_bar_Box", m_UIInfo.m_Background_LaddingExp);
        }
    }

    void ShowSeansonPic() {
        if (null == m_UIInfo) {
            return;
        }
    }

    void ShowBGPic() {
        if (null == m_UIInfo) {
            return;
        }
    }

    void ClearLocalPicRes() {
        if (null == m_UIInfo) {
            return;
        }
    }

    /// <summary>
    /// The fill is 1 minus score over the tier max. Example: score 300 with max 1000 gives 0.7. A
    /// score above the max gives a negative value, and m_RankPointsMax must be non-zero for the
    /// float division to give a number.
    /// </summary>
    void RefBarValue() {
        CData_PVPArenaSetting_Element resourceTip = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
        if (resourceTip.GetError() == false) {
            m_UIInfo.m_LaddingExp.value = 1 - (float)UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore / (float)resourceTip.m_RankPointsMax;
        }
    }

    /// <summary>
    /// Destroys and forgets the objects tracked in m_RankListUI.
    /// </summary>
    void ClearUI() {
        foreach (GameObject item in m_RankListUI) {
            GameObject.Destroy(item);
        }
        m_RankListUI.Clear();
    }

    void ShowFriendRankList() {
        ClearUI();
        int nRanking = 0;
        nRanking = 1;
        AddMyInRank(nRanking);
    }

    void AddMyInRank(int nRank) {
    }

    /// <summary>
    /// True when any of ladder index, rank or score differs from its *Temp copy. After ShowUI or
    /// GetLaddingInfoRet synchronise them it stays false until GetLaddingEndRet writes new values.
    /// </summary>
    bool IsLadderChange() {
        bool bChange = !(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex == UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp && UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank == UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRankTemp && UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore == UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScoreTemp);
        return bChange;
    }

    /// <summary>
    /// Checked in order: no change gives Ladder_Null; a higher ladder index gives Win; a ladder not
    /// lower with a larger m_uiRank value gives Win; ladder and rank not lower with a higher score
    /// gives Win; anything else is Lose. Example: same ladder and rank with score 500 → 480 gives
    /// Lose.
    /// </summary>
    PVPLaddingRankChange GetLadderChangeType() {
        if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex == UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp && UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank == UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRankTemp && UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore == UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScoreTemp) {
            return PVPLaddingRankChange.Ladder_Null;
        } else if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex > UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp) {
            return PVPLaddingRankChange.Ladder_Win;
        } else if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex >= UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp && UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank > UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRankTemp) {
            return PVPLaddingRankChange.Ladder_Win;
        } else if (UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex >= UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp && UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank >= UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRankTemp && UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore > UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScoreTemp) {
            return PVPLaddingRankChange.Ladder_Win;
        } else {
            return PVPLaddingRankChange.Ladder_Lose;
        }
    }

    /// 通知服务器匹配
    void SendMsgLaddingMate(byte ucType = 0) {
        C2SMsgReqLadderMatch msgReqLadderInfo = new C2SMsgReqLadderMatch();
        msgReqLadderInfo.m_ucType = ucType;
        msgReqLadderInfo.m_uiBattleRecordID = 0;
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_LADDER_MATCH, msgReqLadderInfo);
    }

    /// 收到服务器匹配信息
    public void GetLaddingMateRet(Packet stPacket) {
        // Resets the shared PvP globals (activity type -1, single PvP, no bench heroes), drops the
        // box models, closes this panel and opens the match panel with the type from the reply.
        S2CMsgResLadderMatch leddingMateInfoRes = (S2CMsgResLadderMatch)PackUtil.Unpack(typeof(S2CMsgResLadderMatch), stPacket);
        CPVPEnter.Instance().m_nPVPActTyp = -1;
        SystemGlobal.s_IsMorePvp = false;
        SystemGlobal.s_PvpBenchHeros.Clear();
        ClearModel();
        DeActive();
        Mgr.UI.Active(FrameID.UI_PVPLaddingMatch, leddingMateInfoRes.m_ucType);
    }

    public void SendGetMysteryListInfo() {
        C2SMsgReqGetMysteryList req = new C2SMsgReqGetMysteryList();
        // The reply is handled by GetMysteryListInfoRet.
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_MYSTERYLIST, req);
    }

    public void GetMysteryListInfoRet(Packet stPacket) {
        // Deserializes into the existing object, so other holders of m_MysteryListData see the new
        // values. The open time seeds the countdown.
        m_MysteryListData.UnSerialize(stPacket);
        m_uiMysteryEndTime = m_MysteryListData.m_uiOpenTime;
		// Slots are built only while the view exists and the panel is active; otherwise the data
		// is kept and the slots are built from a later reply.
		if (m_UIInfo != null && actived) {
			ShowMysteryBox();
		}
    }

    public void ReceiveMsgGetStartOpenMysteryRet(Packet stPacket) {
        S2CMsgResOpenMystery res = (S2CMsgResOpenMystery)PackUtil.Unpack(typeof(S2CMsgResOpenMystery), stPacket);
    }

    /// <summary>
    /// On result 0 the reward was taken. It closes the case dialog, empties the slot's ID, clears
    /// the opening state if this was the slot being opened, clears its ready bit, destroys its
    /// model and redraws it as empty.
    /// </summary>
    public void ReceiveMsgTakeMysteryrewardRet(Packet stPacket) {
        S2CMsgResTakeMysteryReward Res = (S2CMsgResTakeMysteryReward)PackUtil.Unpack(typeof(S2CMsgResTakeMysteryReward), stPacket);
        if (Res.m_ucResult == 0) {
            if (Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).actived) {
                Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).DeActive();
            }

            m_MysteryListData.m_aucMysteryIDs[Res.m_ucIndex] = 0;

            if (m_MysteryListData.m_ucOpenIndex == Res.m_ucIndex) {
                m_MysteryListData.m_uiOpenTime = 0;
                m_uiMysteryEndTime = 0;
                m_MysteryListData.m_ucOpenIndex = 255;
            }

            // Clears only this slot's bit. Example: index 1 with mask 0b0011 gives 0b0001.
            m_MysteryListData.m_ucOpenMask &= (byte)~(1 << Res.m_ucIndex);
            if (MysterymodelList.ContainsKey(Res.m_ucIndex) == true) {
                GameObject.Destroy(MysterymodelList[Res.m_ucIndex]);
            }

            // Remove is harmless when the slot had no model.
            MysterymodelList.Remove(Res.m_ucIndex);

            foreach (KeyValuePair<GameObject, int> item in m_MysteryList) {
                if (item.Value == Res.m_ucIndex) {
                    RefMysteryBoxInfo(item.Key, Res.m_ucIndex, 0);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Overwrites the opening state from the server notification. Index 255 means nothing is
    /// opening: the case dialog closes and the previously tracked slot shows ready. Otherwise the
    /// case dialog gets the new slot and time, and m_MysteryBox moves to that slot so CalTime1s
    /// ticks its countdown.
    /// </summary>
    public void ReceiveMsgOpeningMysteryRet(Packet stPacket) {
        S2CMsgNtfOpeningMystery Res = (S2CMsgNtfOpeningMystery)PackUtil.Unpack(typeof(S2CMsgNtfOpeningMystery), stPacket);
        m_uiMysteryEndTime = Res.m_uiOpenTime;
        m_MysteryListData.m_uiOpenTime = Res.m_uiOpenTime;
        m_MysteryListData.m_ucOpenIndex = Res.m_ucIndex;
        m_MysteryListData.m_ucOpenMask = Res.m_ucOpenMask;

        if (Res.m_ucIndex == 255) {
            Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).DeActive();
            UI_PvPLaddingUI.UI_PvPLaddingGameObject_Case case_Info = m_MysteryBox != null ? m_MysteryBox.GetComponent<UI_PvPLaddingUI.UI_PvPLaddingGameObject_Case>() : null;
            if (case_Info != null) {
                case_Info.m_Sprite_Time.gameObject.SetActive(false);
                case_Info.m_Label_CaseTime.gameObject.SetActive(false);
                case_Info.m_Label_CaseTimeOK.gameObject.SetActive(true);
            }
            return;
        }

        Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).SetInfo(Res.m_ucIndex, m_MysteryListData.m_aucMysteryIDs[Res.m_ucIndex], m_uiMysteryEndTime);
        if (Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).actived) {
            Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).ShowUI();
        }

        foreach (KeyValuePair<GameObject, int> item in m_MysteryList) {
            if (item.Value == Res.m_ucIndex) {
                m_MysteryBox = item.Key;
                break;
            }
        }
    }

    /// <summary>
    /// Same update as the opening notification, for a time reduction. When seconds were removed, a
    /// tip shows them as whole minutes. Example: 1800 shows 30 and 90 shows 1, because of integer
    /// division.
    /// </summary>
    public void ReceiveMsgDecsMyMysteryOpening(Packet stPacket) {
        S2CMsgNtfDecsMysteryOpening Res = (S2CMsgNtfDecsMysteryOpening)PackUtil.Unpack(typeof(S2CMsgNtfDecsMysteryOpening), stPacket);
        m_uiMysteryEndTime = Res.m_uiOpenTime;
        m_MysteryListData.m_uiOpenTime = Res.m_uiOpenTime;
        m_MysteryListData.m_ucOpenIndex = Res.m_ucIndex;
        m_MysteryListData.m_ucOpenMask = Res.m_ucOpenMask;
        if (Res.m_uiDecsSecs > 0) {
            int nMin = (int)Res.m_uiDecsSecs / 60;
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, (ushort)14007, nMin);
        }
        if (Res.m_ucIndex == 255) {
            Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).DeActive();
            UI_PvPLaddingUI.UI_PvPLaddingGameObject_Case case_Info = m_MysteryBox != null ? m_MysteryBox.GetComponent<UI_PvPLaddingUI.UI_PvPLaddingGameObject_Case>() : null;
            if (case_Info != null) {
                case_Info.m_Sprite_Time.gameObject.SetActive(false);
                case_Info.m_Label_CaseTime.gameObject.SetActive(false);
                case_Info.m_Label_CaseTimeOK.gameObject.SetActive(true);
            }
            return;
        }

        Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).SetInfo(Res.m_ucIndex, m_MysteryListData.m_aucMysteryIDs[Res.m_ucIndex], m_uiMysteryEndTime);
        if (Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).actived) {
            Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).ShowUI();
        }

        foreach (KeyValuePair<GameObject, int> item in m_MysteryList) {
            if (item.Value == Res.m_ucIndex) {
                m_MysteryBox = item.Key;
                break;
            }
        }
    }

    /// <summary>
    /// Accepted only when it flags a new box and the index fits the current ID list. It stores the
    /// new ID, raises bGetMysteryBox and passes the ID to the case-get dialog. The slots on screen
    /// are not redrawn here.
    /// </summary>
    public void ReceiveMsgNewMysteryRet(Packet stPacket) {
        S2CMsgNtfNewMystery Res = (S2CMsgNtfNewMystery)PackUtil.Unpack(typeof(S2CMsgNtfNewMystery), stPacket);
        if (Res.m_ucNewOne > 0 && m_MysteryListData != null && Res.m_ucIndex < m_MysteryListData.m_aucMysteryIDs.Count) {
            bGetMysteryBox = true;
            m_MysteryListData.m_aucMysteryIDs[Res.m_ucIndex] = Res.m_ucMysteryID;
            Mgr.UI.GetPanel<UI_PVPCaseGet_Dlg>(FrameID.UI_PVPCaseGet).m_nMysteryBoxID = Res.m_ucMysteryID;
        }
    }

    /// <summary>
    /// The reply is handled by GetLaddingInfoRet.
    /// </summary>
    public void SendMsgLaddingInfo() {
        C2SMsgReqLadderInfo msgReqLadderInfo = new C2SMsgReqLadderInfo();
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_LADDER_INFO, msgReqLadderInfo);
    }

    /// <summary>
    /// Writes both the current and *Temp values from the server, so IsLadderChange reports no
    /// change right after.
    /// </summary>
    public void GetLaddingInfoRet(Packet stPacket) {
        S2CMsgResLadderInfo info = (S2CMsgResLadderInfo)PackUtil.Unpack(typeof(S2CMsgResLadderInfo), stPacket);
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_usSeasonNo = info.m_usSeasonNo;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore = info.m_uiScore;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScoreTemp = info.m_uiScore;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank = info.m_uiRank;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRankTemp = info.m_uiRank;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex = info.m_ucLadderIndex;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp = info.m_ucLadderIndex;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiTotalBattleNum = info.m_uiTotalBattleNum;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiWinNum = info.m_uiWinNum;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiWinStreakNum = info.m_uiWinStreakNum;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiFirstWinDaily = info.m_uiFirstWinDaily;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucHistoryLadderIndex = info.m_ucHistoryLadderIndex;
    }

    public void SendMsgLaddingBeign() {
        C2SMsgReqLadderBattleBegin msgReqLadderInfo = new C2SMsgReqLadderBattleBegin();
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_LADDER_BATTLE_BEGIN, msgReqLadderInfo);
    }

    public void GetLaddingBeginRet(Packet stPacket) {
        S2CMsgResLadderBattleBegin leddingBegininfo = (S2CMsgResLadderBattleBegin)PackUtil.Unpack(typeof(S2CMsgResLadderBattleBegin), stPacket);
        // m_ucRes 0 means the battle may start: the PvP globals are reset, the battle type is set
        // to PvP, hero selection starts the battle, and the start time and previous PvP rank are
        // recorded. Any other result only closes the match panel. The task refresh runs in both
        // cases.
        if (leddingBegininfo.m_ucRes == 0) {
            CPVPEnter.Instance().m_nPVPActTyp = -1;
            SystemGlobal.s_IsMorePvp = false;
            SystemGlobal.s_PvpBenchHeros.Clear();

            Mgr.Prop.WorldMap.SetPassID(0);

            SystemGlobal.s_BattleType = BattleType.BaType_PVP;
            SelHeroFrame pSelHeroframe = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
            pSelHeroframe.OnBattleBegin(true);

            UnitySystemConf.SystemData.m_uiLastPVPTime = CTools.Instance().GetSeverTime();

            LanraTra.SAY("LaddingPVPBegin");

            UnitySystemConf.SystemData.m_MyOldPVPRank = UnitySystemConf.SystemData.m_PVPInfo.usRank;
            UnitySystemConf.SystemData.m_PVPWin = false;
        } else {
            if (Mgr.UI.GetPanel<UI_PVPLaddingMatch_Dlg>(FrameID.UI_PVPLaddingMatch).actived) {
                Mgr.UI.GetPanel<UI_PVPLaddingMatch_Dlg>(FrameID.UI_PVPLaddingMatch).DeActive();
            }
        }

        TaskFrame pTaskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
        if (pTaskFrame != null) {
            pTaskFrame.RefreshTask(new int[] { 8 }, new int[] { 1 }, true);
        }
    }

    /// <summary>
    /// Applies a battle result. Each field is copied to its *Temp before being overwritten, so
    /// GetLadderChangeType compares pre- and post-battle values.
    /// </summary>
    public void GetLaddingEndRet(Packet stPacket) {
        S2CMsgResLadderBattleEnd leddingEndinfo = (S2CMsgResLadderBattleEnd)PackUtil.Unpack(typeof(S2CMsgResLadderBattleEnd), stPacket);

        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScoreTemp = UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiScore = leddingEndinfo.m_uiScore;

        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRankTemp = UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiRank = leddingEndinfo.m_uiRank;

        UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndexTemp = UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex;
        // Called before the assignment below so the achievement check receives the old and new
        // ladder index in that order.
        CAchievementCompleteTipMgr.onAchievementValueChanged(18, UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex, leddingEndinfo.m_ucLadderIndex);
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex = leddingEndinfo.m_ucLadderIndex;

        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiTotalBattleNum = leddingEndinfo.m_uiTotalBattleNum;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiWinNum = leddingEndinfo.m_uiWinNum;
        UnitySystemConf.SystemData.m_PVPMatchInfo.m_uiWinStreakNum = leddingEndinfo.m_uiWinStreakNum;
        // A m_ucWin of 0 counts as a win.
        bWin = (leddingEndinfo.m_ucWin == 0);

        // The result panel opens through the PlayEnd coroutine, started on Mgr.Instance, after a
        // 0.1 second delay.
        Mgr.Instance.StartCoroutine(PlayEnd());
        if (Mgr.UI.GetPanel<UI_PVPLaddingMatch_Dlg>(FrameID.UI_PVPLaddingMatch).actived) {
            Mgr.UI.GetPanel<UI_PVPLaddingMatch_Dlg>(FrameID.UI_PVPLaddingMatch).DeActive();
        }

        if (bWin) {
            TaskFrame pTaskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
            if (pTaskFrame != null) {
                pTaskFrame.BattleWin(0);
            }
        }
    }

    /// <summary>
    /// Waits 0.1 seconds, then GotoNext opens the point-up panel with the stored bWin.
    /// </summary>
    public IEnumerator PlayEnd() {
        yield return new WaitForSeconds(0.1f);
        GotoNext();
    }

    void GotoNext() {
        Mgr.UI.Active(FrameID.UI_PvPPointUP, bWin);
    }
}
