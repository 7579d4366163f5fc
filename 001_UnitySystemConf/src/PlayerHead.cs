/*
 * Drives the player profile panel: it shows the player's portrait, frame, name, level and
 * experience, VIP level, union, hero count, server and a live server clock, and opens sub-panels
 * for changing head, frame and name and for system settings. Instance() creates the panel once.
 * Activation then runs Creat, which binds the widgets and wires every click handler on first use,
 * then Show, which fills the labels. Head, frame and name changes are sent to the server as
 * requests, and only ChangeHeadRet writes an accepted head or frame into the shared SystemData.
 * Settings toggles update SystemData and PreformanceStrategy at once but reach PlayerPrefs only
 * when the settings sub-panel is closed. DeActive copies the final portrait and frame back to the
 * city main UI.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using UnityEngine;
using System.Security.Cryptography.X509Certificates;

/// <summary>
/// Singleton UI panel. Most members dereference m_PlayerHeadInfo without a null check, so they may
/// only run after Creat has bound the frame object.
/// </summary>
class PlayerHead : UIBasePanel
{
    /// <summary>
    /// Assigned by the constructor, so it holds whichever instance was constructed last; Instance()
    /// only constructs when it is null.
    /// </summary>
    static public PlayerHead m_PlayerHead = null;
    /// <summary>
    /// Widget component on the panel's frame object, set in Creat the first time the frame exists.
    /// </summary>
    public UI_PlayerHeadMailUI m_PlayerHeadInfo;
    /// <summary>
    /// Doubles as the "already initialized" test in Creat. Unity's bool conversion makes a
    /// destroyed frame count as missing, which triggers a full rebind.
    /// </summary>
    public GameObject m_PlayerHeadPrefab;
    /// <summary>
    /// Head ID of the last type-1 change request. It is not confirmed; the server's answer in
    /// ChangeHeadRet decides the real head.
    /// </summary>
    public int mChoseHeadID;
    /// <summary>
    /// Scratch reference to the frame item most recently built in CanChangeHeadQulity; nothing else
    /// reads it.
    /// </summary>
    public UI_PlayerHeadQualityUI mUI_PlayerHeadQualityUI;
    /// <summary>
    /// Frame ID of the last type-2 change request, set by ChoseQuilty.
    /// </summary>
    public int mChoseQuiltyID;
    public bool m_bRealTimeShadowON;

    /// <summary>
    /// Time.time of the last clock refresh, so Update can redraw the server time about once per
    /// second.
    /// </summary>
    private float fTimeTemp;

    /// <summary>
    /// Maps each clickable head item to its head ID, so the single ChoseHead handler can tell which
    /// item was clicked.
    /// </summary>
    private Dictionary<GameObject, int> HeadClickdic = new Dictionary<GameObject, int>();
    /// <summary>
    /// Same mapping for frame items; only unlocked frames get an entry, so locked ones cannot be
    /// clicked.
    /// </summary>
    private Dictionary<GameObject, int> QuiltyClickdic = new Dictionary<GameObject, int>();
    /// <summary>
    /// Unlocked frame items keyed by head ID, all parented under m_UI_HeadQualityPos1.
    /// </summary>
    private Dictionary<int, GameObject> ClearQuiltydic = new Dictionary<int, GameObject>();
    /// <summary>
    /// Locked frame items under m_UI_HeadQualityPos2. An entry is hidden and removed from here when
    /// its frame unlocks and is rebuilt in ClearQuiltydic.
    /// </summary>
    private Dictionary<int, GameObject> NoClearQuiltydic = new Dictionary<int, GameObject>();
    /// <summary>
    /// Head items that need no progress, keyed by head ID. Like the two maps below, entries are
    /// only added, so reopening the picker only appends newly unlocked heads.
    /// </summary>
    private Dictionary<int, GameObject> NomalHeroHead = new Dictionary<int, GameObject>();
    /// <summary>
    /// Heads unlocked by an owned hero's quality.
    /// </summary>
    private Dictionary<int, GameObject> QulityHeroHead = new Dictionary<int, GameObject>();
    /// <summary>
    /// Heads unlocked by command level.
    /// </summary>
    private Dictionary<int, GameObject> LordHeroHead = new Dictionary<int, GameObject>();
    /// <summary>
    /// Maps the three view-quality buttons to run-effect levels 1, 2 and 3.
    /// </summary>
    private Dictionary<GameObject, int> ViewSetBtn = new Dictionary<GameObject, int>();

    /// <summary>
    /// Local copies of the settings; these defaults are overwritten by InitSystemSetting when the
    /// panel is first created.
    /// </summary>
    public bool m_bPlayMusic = true;
    public bool m_bPlaySound = true;
    public bool m_bPushMsg = true;
    public bool m_bEnergyConserving = true;
    /// <summary>
    /// Run-effect level; each value is cast to ePreformanceLv and matches one ViewSetBtn value.
    /// </summary>
    public int m_nRunEffect = 3;

    public PlayerHead(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        :base(id, resName, impower) 
    {
        // Registering here means the singleton points at this object even when it was built
        // directly rather than through Instance().
        m_PlayerHead = this;
        bHistory = false;
    }

    public override void Active(object arg)
    {
        base.Active(arg);
        // Starts the one-second clock interval from activation time.
        fTimeTemp = Time.time;
    }
    
    protected override void ActiveComplete()
    {
        // Creat comes first so m_PlayerHeadInfo is bound before Show, CalTime and
        // freshBindBtnState dereference it.
        Creat();
        base.ActiveComplete();
        Show();
        CalTime();
        freshBindBtnState();
    }

    public override void DeActive()
    {
        // The city avatar takes this panel's head-sprite atlas, so the two display the same icon
        // set.
        UI_CityMainLogic.Instance().m_UIinfo.m_Head_Avatar.atlas = m_PlayerHeadInfo.m_Sprite_HeadIcon.atlas;
        // Head icon is looked up as head type 1 with the stored head ID. The frame on the next
        // line is type 2 with the stored frame ID.
        UI_CityMainLogic.Instance().m_UIinfo.m_Head_Avatar.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(1, UnitySystemConf.SystemData.m_ucHeadID).m_HeadIcon;
        UI_CityMainLogic.Instance().m_UIinfo.m_HeadQuality_Avatar.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, UnitySystemConf.SystemData.m_ucFrameID).m_HeadIcon;
        // The city name is refreshed too, because the name may have been changed while this panel
        // was open.
        UI_CityMainLogic.Instance().RefreshAvatName();
        base.DeActive();
    }

    static public PlayerHead Instance()
    {
        if (m_PlayerHead == null)
        {
            // Lazy creation; every later call returns the same object until m_PlayerHead is
            // replaced.
            m_PlayerHead = new PlayerHead(FrameID.FRFRAME_PlAYERHEAD, Enum_PrefabName.UI_PlayerHeadMail, eUIPrioType.Prio_Default);
        }
        return m_PlayerHead;
    }

    public void Creat()
    {
        // Binding and handler wiring happen once per frame object; later activations skip straight
        // to RefreshLordInfo.
        if (!m_PlayerHeadPrefab)
        {
            m_PlayerHeadPrefab = FrameObj;

            m_PlayerHeadInfo = m_PlayerHeadPrefab.GetComponent<UI_PlayerHeadMailUI>();
            Initialization();
        }
        RefreshLordInfo();
    }

    /// <summary>
    /// Wires every button on the frame, loads the current settings, fills ViewSetBtn and starts the
    /// VIP effect load.
    /// </summary>
    private void Initialization()
    {
              
        UIEventListener.Get(m_PlayerHeadInfo.m_Button_closebg).onClick = ClosePlayerHead;
        UIEventListener.Get(m_PlayerHeadInfo.m_Button_ChangeHead).onClick = OpenChangeHead;
        UIEventListener.Get(m_PlayerHeadInfo.m_Button_closeChangeHead).onClick = CloseChangeHead;
        UIEventListener.Get(m_PlayerHeadInfo.m_Button_ChangeHeadWide).onClick = OpenChangeQuality;
        UIEventListener.Get(m_PlayerHeadInfo.m_Button_closeChangeQuality).onClick = CloseChangeQuality;
        UIEventListener.Get(m_PlayerHeadInfo.m_Button_btChangeName).onClick = OpenChangeName;
        UIEventListener.Get(m_PlayerHeadInfo.m_Button_CheckCancel).onClick = CloseChangeName;
        UIEventListener.Get(m_PlayerHeadInfo.m_Button_systemset).onClick = OpenSystemSet;
        UIEventListener.Get(m_PlayerHeadInfo.m_Button_closeSetbg).onClick = CloseSystemSet;
        UIEventListener.Get(m_PlayerHeadInfo.m_Button_ChangeLoder).onClick = OpenKing;
        UIEventListener.Get(m_PlayerHeadInfo.m_Button_backlogin).onClick = GoBack;
        UIEventListener.Get(m_PlayerHeadInfo.m_Button_GoVIP).onClick = GoVIP;
        UIEventListener.Get(m_PlayerHeadInfo.m_Button_RankName.gameObject).onClick = RankName;
        UIEventListener.Get(m_PlayerHeadInfo.m_Button_CheckOk.gameObject).onClick = CheckOk;
        UIEventListener.Get(m_PlayerHeadInfo.m_Button_systemnotice).onClick = OpenSyStemNotice;
        UIEventListener.Get(m_PlayerHeadInfo.m_Button_musicsetbt1).onClick = OnBtnMusicSet;
        UIEventListener.Get(m_PlayerHeadInfo.m_Button_voicesetbt1).onClick = OnBtnSoundSet;
        UIEventListener.Get(m_PlayerHeadInfo.m_Button_messageset1).onClick = OnBtnPushMsgSet;
        UIEventListener.Get(m_PlayerHeadInfo.m_Button_shengdian1).onClick = OnBtnEnergyConservingSet;
        UIEventListener.Get(m_PlayerHeadInfo.m_Button_viewsetbt1).onClick = OnBtnRunEffectSet;
        // The three view buttons share one handler, which tells them apart through ViewSetBtn.
        UIEventListener.Get(m_PlayerHeadInfo.m_Button_viewsetbt2).onClick = OnBtnRunEffectSet;
        UIEventListener.Get(m_PlayerHeadInfo.m_Button_viewsetbt3).onClick = OnBtnRunEffectSet;
        UIEventListener.Get(m_PlayerHeadInfo.m_Button_ChoiceLanguage).onClick = OnBtnOpenChoiceLanguage;
        UIEventListener.Get(m_PlayerHeadInfo.m_Button_FAQ).onClick = OnBtnFAQ;// faq
        UIEventListener.Get(m_PlayerHeadInfo.m_Button_Shadow1).onClick = OnBtnRealTimeShadowSet;//阴影
        UIEventListener.Get(m_PlayerHeadInfo.m_Button_BindingFB).onClick = OnButton_BindingFB;//facebook账号绑定



        // Runs before any toggle can be clicked, so the toggle visuals start out matching the
        // stored settings.
        InitSystemSetting();

        // Cleared first because Dictionary.Add throws on a duplicate key if initialization runs
        // again for a new frame object.
        ViewSetBtn.Clear();
        ViewSetBtn.Add(m_PlayerHeadInfo.m_Button_viewsetbt1, 1);
        ViewSetBtn.Add(m_PlayerHeadInfo.m_Button_viewsetbt2, 2);
        ViewSetBtn.Add(m_PlayerHeadInfo.m_Button_viewsetbt3, 3);
        // Loads asynchronously; EffectCallBack attaches the result when it arrives.
        Game.ResourceManager.Instance.AddTaskLoad("common_ui_vip", EffectCallBack);//加载vip特效

    }

    /// <summary>
    /// Pulls the settings from shared state into the local fields, then SetSystemState writes them
    /// back and draws the toggles. Energy-saving and shadow come from PreformanceStrategy, while
    /// music, sound and push messages come from SystemData.
    /// </summary>
    private void InitSystemSetting()
    {
        m_bPlayMusic = UnitySystemConf.SystemData.m_SystemSetting.m_bPlayMusic;
        m_bPlaySound = UnitySystemConf.SystemData.m_SystemSetting.m_bPlaySound;
        m_bPushMsg = UnitySystemConf.SystemData.m_SystemSetting.m_bPushMsg;
        m_bEnergyConserving = PreformanceStrategy.Instance.m_bEnergyConserving;
        m_bRealTimeShadowON = PreformanceStrategy.Instance.m_bRealTimeShadowON;
        // The enum level becomes the 1–3 run-effect value used by the view buttons.
        m_nRunEffect = (int)PreformanceStrategy.Instance.customPreformanceLv;
        SetSystemState();
        CData_LanguageChange_Element data = CData_LanguageChange.GetInstance().GetValue_ByLanguageID(CLanguage.GetCurLanguageID());
        // When the current language has no config row, the flag sprite keeps its prefab value.
        if (!data.GetError())
        {
            m_PlayerHeadInfo.m_Sprite_CountryName.spriteName = data.m_LanguagePic;
        }

    }
    //vip特效回调
    private void EffectCallBack(UnityEngine.Object obj)
    {
        // A failed or empty load leaves the VIP area without an effect.
        if (obj == null)
        {
            return;
        }

        GameObject go = UnityEngine.Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        // Assigning transform.parent keeps the world transform, so local position and scale are
        // reset afterwards to sit the effect exactly on the anchor.
        go.transform.parent = m_PlayerHeadInfo.m_VipEffPos.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;

        // Puts the effect's render order ahead of the VIP background, when that background exists.
        if (m_PlayerHeadInfo.m_VipLevel_BG)
        {
            ChangeRenderQueue.SetGoBeforeTarget(go, m_PlayerHeadInfo.m_VipLevel_BG);
        }
    }

    /// <summary>
    /// Sets the title sprite and title name for lord level nLv. It does nothing when the level has
    /// no config row or before the panel is built.
    /// </summary>
    public void SetUserLordName(int nLv)
    {
        CData_Lords_Element lordelemet = CData_Lords.GetInstance().GetValue_ByLordLv(nLv);
        if (!lordelemet.GetError() && m_PlayerHeadInfo)
        {
            m_PlayerHeadInfo.m_ui_AvatarTitlePos.spriteName = lordelemet.m_LordNamePic;
            m_PlayerHeadInfo.m_Label_PlayerLoder.text = lordelemet.m_LordName;
        }
    }

    /// <summary>
    /// Every open starts on the main view with all four sub-panels hidden, then fills every label
    /// from SystemData.
    /// </summary>
    public void Show()
    {
        m_PlayerHeadInfo.m_UI_ChangeHeadMain.SetActive(false);
        m_PlayerHeadInfo.m_UI_ChangeHeadQualityMain.SetActive(false);
        m_PlayerHeadInfo.m_UI_ChangeNameMain.SetActive(false);
        m_PlayerHeadInfo.m_UI_SystemSetMain.SetActive(false);
        RefishHead(UnitySystemConf.SystemData.m_ucHeadID);
        m_PlayerHeadInfo.m_Sprite_HeadWide.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, UnitySystemConf.SystemData.m_ucFrameID).m_HeadIcon;
        m_PlayerHeadInfo.m_Label_PlayerName.text = UnitySystemConf.SystemData.m_strName;
        SetUserLordName(CTools.Instance().CulcCurLordLv());
        // Experience is shown relative to the current level. With a current-level NeedExp of 1000,
        // a next-level NeedExp of 1500 and 1200 total exp, the text shows 200 of 500 and the bar
        // shows 0.4.
        int lastexp = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1, UnitySystemConf.SystemData.m_ucLevel).m_NeedExp;
        CData_Exp_Element data = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1, (UnitySystemConf.SystemData.m_ucLevel + 1));
        float level_exp = UnitySystemConf.SystemData.m_uiExp - lastexp;
        int xp = (int)(data.m_NeedExp);
        float need_exp = xp - lastexp;
        string strleveexp = ParsedString.TwoValue("KingLvExp", new String[] { "%d" }, level_exp.ToString(), need_exp.ToString());
        float fBarValue = level_exp / need_exp;

        // When no row exists for the next level, the text becomes the "HeroExpMax" name and the
        // bar is drawn full.
        if (data.GetError())
        {
            CData_AttributeName_Element nametext = CData_AttributeName.GetInstance().GetValue_ByIndex("HeroExpMax");
            strleveexp = nametext.m_Name;
            fBarValue = 1.0f;
        }
        m_PlayerHeadInfo.m_PlayerExpmening.value = fBarValue;
        m_PlayerHeadInfo.m_Label_PlayerExps.text = strleveexp;
        m_PlayerHeadInfo.m_Label_PlayerLeveNum.text = UnitySystemConf.SystemData.m_ucLevel.ToString();
        // The max marker depends on command level being exactly 70, not on the player level shown
        // beside it.
        if (UnitySystemConf.SystemData.m_ucCommandLv == 70)
        {
            m_PlayerHeadInfo.m_Label_PlayerLeveMax.gameObject.SetActive(true);
        }
        else
        {
            m_PlayerHeadInfo.m_Label_PlayerLeveMax.gameObject.SetActive(false);
        }
        
    	m_PlayerHeadInfo.m_Label_VipLevel.text = UnitySystemConf.SystemData.m_ucVipLv.ToString();
        // The union label falls back to the "Nulltext" name (empty if that row is missing) and is
        // overridden only when the player has a union.
        string strGang = string.Empty;
        CData_AttributeName_Element nullname = CData_AttributeName.GetInstance().GetValue_ByIndex("Nulltext");
        if (!nullname.GetError())
        {
            strGang = nullname.m_Name;
        }

        if (UnitySystemConf.SystemData.m_UnionInfo != null)
        {
            strGang = UnitySystemConf.SystemData.m_UnionInfo.m_szName;
        }
		m_PlayerHeadInfo.m_Label_PlayerArmyName.text = strGang;
        m_PlayerHeadInfo.m_Label_HeroNums.text = UnitySystemConf.SystemData.m_heroInfos.Count.ToString();
        m_PlayerHeadInfo.m_Label_HeroMaxLv.text = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1, UnitySystemConf.SystemData.m_ucLevel).m_MaxHeroLv.ToString();
        m_PlayerHeadInfo.m_Label_AccountID.text = UnitySystemConf.SystemData.uID.ToString();
        // The server ID comes from the login panel. If the server config has no such ID, the label
        // keeps its previous text.
        int nID = Mgr.UI.GetPanel<LoginServer>(FrameID.FRAME_LOGINSERVER).GetServerID();
        if (Mgr.Instance.initServer.serverConfig.GetGameServerDic().ContainsKey(nID))
        {
            m_PlayerHeadInfo.m_Label_ServerName.text = Mgr.Instance.initServer.serverConfig.GetGameServerDic()[nID].ser_name;
        }

        ShowVIPForIOS();
    }
    //为ios渠道做特殊处理，在审核需要隐藏vip
    private void ShowVIPForIOS()
    {
        // While the iOS review flag is set, the whole VIP block is hidden.
        bool bIOSReview = InitServerConfig.bIosReview;
        m_PlayerHeadInfo.m_VipLevel_BG.gameObject.SetActive(!bIOSReview);
    }

    // 打开vip界面
    void GoVIP(GameObject go)
    {
        // The recharge panel is opened before this panel is closed.
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true);
        Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).ShowPage(true);
        ClosePlayerHead(null);
    }
    /// <summary>
    /// Builds the frame picker from every head-type-2 row. Condition type 1 compares VIP level and
    /// type 2 compares command level against m_ConditionValue1; type 3 and any other type add
    /// nothing. Met rows become clickable items under position 1, unmet rows become plain items
    /// under position 2, and existing entries are reused, so repeated opens only move newly
    /// unlocked frames.
    /// </summary>
    public void CanChangeHeadQulity()
    {
        Dictionary<int, CData_PlayerHead_Element> dic = CData_PlayerHead.GetInstance().GetValue_ByHeadType(2);
        int nQultyClear = 0;
        int nQuiltyUNClear = 0;
        foreach (CData_PlayerHead_Element iter in dic.Values)
        {
            switch (CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, iter.m_HeadID).m_ConditionType)
            {
                case 1:
                    {
                        if (UnitySystemConf.SystemData.m_ucVipLv >= CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, iter.m_HeadID).m_ConditionValue1)
                        {
                            if (!ClearQuiltydic.ContainsKey(iter.m_HeadID))
                            {
                                // A frame that was locked on an earlier open is hidden and dropped
                                // from the locked list before its clickable copy is made.
                                if (NoClearQuiltydic.ContainsKey(iter.m_HeadID))
                                {
                                    NoClearQuiltydic[iter.m_HeadID].SetActive(false);
                                    NoClearQuiltydic.Remove(iter.m_HeadID);
                                }
                                GameObject QualityObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerHeadQuality, m_PlayerHeadInfo.m_UI_HeadQualityPos1);
                                mUI_PlayerHeadQualityUI = QualityObj.GetComponent<UI_PlayerHeadQualityUI>();
                                // The label gets the literal text "LabelHeadQualityPosID" plus the
                                // ID, e.g. "LabelHeadQualityPosID4".
                                mUI_PlayerHeadQualityUI.m_Label_Qualitydoc.text = "LabelHeadQualityPosID" + iter.m_HeadID.ToString();
                                mUI_PlayerHeadQualityUI.m_Sprite_QualityWide.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, iter.m_HeadID).m_HeadIcon;
                                UIEventListener.Get(mUI_PlayerHeadQualityUI.m_Button_QualityWide).onClick = ChoseQuilty;
                                QuiltyClickdic.Add(mUI_PlayerHeadQualityUI.m_Button_QualityWide, iter.m_HeadID);
                                ClearQuiltydic.Add(iter.m_HeadID, QualityObj);
                                QualityObj.SetActive(true);
                            }
                        }
                        else
                        {
                            if (!NoClearQuiltydic.ContainsKey(iter.m_HeadID))
                            {
                                GameObject QualityObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerHeadQuality, m_PlayerHeadInfo.m_UI_HeadQualityPos2);
                                mUI_PlayerHeadQualityUI = QualityObj.GetComponent<UI_PlayerHeadQualityUI>();
                                mUI_PlayerHeadQualityUI.m_Label_Qualitydoc.text = "LabelHeadQualityPosID" + iter.m_HeadID.ToString();
                                mUI_PlayerHeadQualityUI.m_Sprite_QualityWide.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, iter.m_HeadID).m_HeadIcon;
                                NoClearQuiltydic.Add(iter.m_HeadID, QualityObj);
                                QualityObj.SetActive(true);
                            }
                        }
                    } break;
                case 2:
                    {
                        if (UnitySystemConf.SystemData.m_ucCommandLv >= CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, iter.m_HeadID).m_ConditionValue1)
                        {
                            if (!ClearQuiltydic.ContainsKey(iter.m_HeadID))
                            {
                                if (NoClearQuiltydic.ContainsKey(iter.m_HeadID))
                                {
                                    NoClearQuiltydic[iter.m_HeadID].SetActive(false);
                                    NoClearQuiltydic.Remove(iter.m_HeadID);
                                }
                                GameObject HeadObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerHeadQuality, m_PlayerHeadInfo.m_UI_HeadQualityPos1);
                                mUI_PlayerHeadQualityUI = HeadObj.GetComponent<UI_PlayerHeadQualityUI>();
                                mUI_PlayerHeadQualityUI.m_Label_Qualitydoc.text = "LabelHeadQualityPosID" + iter.m_HeadID.ToString();
                                mUI_PlayerHeadQualityUI.m_Sprite_QualityWide.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, iter.m_HeadID).m_HeadIcon;
                                UIEventListener.Get(mUI_PlayerHeadQualityUI.m_Button_QualityWide).onClick = ChoseQuilty;
                                QuiltyClickdic.Add(mUI_PlayerHeadQualityUI.m_Button_QualityWide, iter.m_HeadID);
                                ClearQuiltydic.Add(iter.m_HeadID, HeadObj);
                                HeadObj.SetActive(true);
                            }
                        }
                        else
                        {
                            if (!NoClearQuiltydic.ContainsKey(iter.m_HeadID))
                            {
                                GameObject HeadObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerHeadQuality, m_PlayerHeadInfo.m_UI_HeadQualityPos2);
                                mUI_PlayerHeadQualityUI = HeadObj.GetComponent<UI_PlayerHeadQualityUI>();
                                mUI_PlayerHeadQualityUI.m_Label_Qualitydoc.text = "LabelHeadQualityPosID" + iter.m_HeadID.ToString();
                                mUI_PlayerHeadQualityUI.m_Sprite_QualityWide.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, iter.m_HeadID).m_HeadIcon;
                                NoClearQuiltydic.Add(iter.m_HeadID, HeadObj);
                                HeadObj.SetActive(true);
                            }

                        }
                    } break;
                case 3:
                    break;
            }
        }
        // Items are stacked downward 140 units apart in dictionary enumeration order: the first at
        // 0, the second at -140, the third at -280.
        foreach (int index in ClearQuiltydic.Keys)
        {
            ClearQuiltydic[index].transform.localPosition = new Vector3(0, -nQultyClear * 140);
            nQultyClear++;
        }
        foreach (int index in NoClearQuiltydic.Keys)
        {
            NoClearQuiltydic[index].transform.localPosition = new Vector3(0, -(nQuiltyUNClear * 140));
            nQuiltyUNClear++;
        }
        Vector3 NoChooseList = m_PlayerHeadInfo.m_UI_PlayerQualityList1.transform.localPosition;
        // The locked list is placed below the unlocked list using a 150-unit step plus an 80 gap.
        // With 3 unlocked items and list 1 at y 0, it lands at y -530.
        m_PlayerHeadInfo.m_UI_PlayerQualityList2.transform.localPosition = new Vector3(0, NoChooseList.y - (nQultyClear * 150 + 80), 0);

    }
    /// <summary>
    /// Sends a type-2 change request for the clicked frame; the panel changes only when
    /// ChangeHeadRet arrives. The byte cast keeps only the low 8 bits, so ID 300 would be sent as
    /// 44.
    /// </summary>
    void ChoseQuilty(GameObject go)
    {
        mChoseQuiltyID = QuiltyClickdic[go];
        C2SMsgChangeHead_Req req = new C2SMsgChangeHead_Req();
        req.m_ucHeadType = 2;
        req.m_ucHeadID = (byte)mChoseQuiltyID;
        AppInvoker.CallServer((int)MessageKind.ID_C2S_CHANGE_HEAD_REQ, req);

    }

    /// <summary>
    /// Builds the portrait picker from head-type-1 rows. Condition type 1 with m_ConditionValue2
    /// equal to 10 goes to the normal list; otherwise the hero with that ID must be owned with
    /// quality at least m_ConditionValue2. Condition type 2 with m_ConditionValue1 of 0 goes to the
    /// normal list; otherwise command level must reach m_ConditionValue1. Rows that are not met are
    /// skipped entirely rather than shown locked.
    /// </summary>
    public void CanChangeHeroHead()
    {
        Dictionary<int, Dictionary<int, CData_PlayerHead_Element>> AllDic = CData_PlayerHead.GetInstance().GetAll();
        foreach (KeyValuePair<int, Dictionary<int, CData_PlayerHead_Element>> itor in AllDic)
        {
            if (itor.Key == 1)
            {
                foreach (KeyValuePair<int, CData_PlayerHead_Element> itor2 in itor.Value)
                {
                    int nHeadID = itor2.Key;
                    CData_PlayerHead_Element cell = itor2.Value;

                    if (itor2.Value.m_ConditionType == 1)
                    {
                        if (itor2.Value.m_ConditionValue2 == 10)
                        {
                            if (!NomalHeroHead.ContainsKey(nHeadID))
                            {
                                GameObject Head1 = PlayerHeadObj(cell);
                                Head1.transform.parent = m_PlayerHeadInfo.m_UI_HeadPos1.transform;
                                Head1.transform.localPosition = Vector3.zero;
                                Head1.transform.localScale = new Vector3(1,1,1);
                                NomalHeroHead.Add(nHeadID, Head1);
                                HeadClickdic.Add(Head1, nHeadID);
                            }
                        }
                        else if ((UnitySystemConf.SystemData.m_heroInfos.ContainsKey(nHeadID) && (itor2.Value.m_ConditionValue2 <= (UnitySystemConf.SystemData.m_heroInfos[nHeadID].m_heroQuality)))
                            && (!QulityHeroHead.ContainsKey(nHeadID)))
                        {
                            GameObject Head2 = PlayerHeadObj(cell);
                            Head2.transform.parent = m_PlayerHeadInfo.m_UI_HeadPos2.transform;
                            Head2.transform.localPosition = Vector3.zero;
                            Head2.transform.localScale = new Vector3(1, 1, 1);
                            QulityHeroHead.Add(nHeadID, Head2);
                            HeadClickdic.Add(Head2, nHeadID);
                        }
                    }
                    else if (itor2.Value.m_ConditionType == 2)
                    {
                       
                        if (itor2.Value.m_ConditionValue1 == 0)
                        {
                            if (!NomalHeroHead.ContainsKey(nHeadID))
                            {
                                GameObject Head3 = PlayerHeadObj(cell);
                                Head3.transform.parent = m_PlayerHeadInfo.m_UI_HeadPos1.transform;
                                Head3.transform.localPosition = Vector3.zero;
                                Head3.transform.localScale = new Vector3(1, 1, 1);
                                NomalHeroHead.Add(nHeadID, Head3);
                                HeadClickdic.Add(Head3, nHeadID);
                            }

                        }
                        else if ((UnitySystemConf.SystemData.m_ucCommandLv >= itor2.Value.m_ConditionValue1) && (!LordHeroHead.ContainsKey(nHeadID)))
                        {
                            GameObject Head4 = PlayerHeadObj(cell);
                            Head4.transform.parent = m_PlayerHeadInfo.m_UI_HeadPos3.transform;
                            Head4.transform.localPosition = Vector3.zero;
                            Head4.transform.localScale = new Vector3(1, 1, 1);
                            LordHeroHead.Add(nHeadID, Head4);
                            HeadClickdic.Add(Head4, nHeadID);
                        }
                    }
                }
            }
        }
        {
            int j = 0;
            int nRow1 = 0;
            foreach (int index in NomalHeroHead.Keys)
            {
                // A grid five columns wide with 120-unit spacing: item 7 lands in column 2, row 1,
                // at (240, -120).
                NomalHeroHead[index].transform.localPosition = new Vector3(j % 5 * 120, -(j / 5 * 120));
                j++;
            }
            {
                // The quality and lord sections are hidden while they have no items; activeSelf is
                // compared first so SetActive runs only on a change.
                bool bActive = QulityHeroHead.Count > 0;
                if (m_PlayerHeadInfo.m_UI_PlayerHeadList2.activeSelf != bActive)
                {
                    m_PlayerHeadInfo.m_UI_PlayerHeadList2.SetActive(bActive);
                }
                foreach (int index in QulityHeroHead.Keys)
                {
                    QulityHeroHead[index].transform.localPosition = new Vector3(nRow1 % 5 * 120, -(nRow1 / 5 * 120));
                    nRow1++;
                }
            }
            {
                bool bActive = LordHeroHead.Count > 0;
                if (m_PlayerHeadInfo.m_UI_PlayerHeadList3.activeSelf != bActive)
                {
                    m_PlayerHeadInfo.m_UI_PlayerHeadList3.SetActive(bActive);
                }
                int nRow = 0;
                foreach (int index in LordHeroHead.Keys)
                {
                    LordHeroHead[index].transform.localPosition = new Vector3(nRow % 5 * 120, -(nRow / 5 * 120));
                    nRow++;
                }
                //垂直界面控制
                int nHeroHeadList1Max;
                // Row counts round up: 10 items give 2 rows, 11 give 3.
                if (j % 5 == 0)
                {
                    nHeroHeadList1Max = j / 5;
                }
                else
                {
                    nHeroHeadList1Max = j / 5 + 1;
                }
                int nHeroHeadList2Max;
                if (nRow1 % 5 == 0)
                {
                    nHeroHeadList2Max = nRow1 / 5;
                }
                else
                {
                    nHeroHeadList2Max = nRow1 / 5 + 1;
                }
                {
                    Vector3 tempPos1 = m_PlayerHeadInfo.m_UI_PlayerHeadList1.transform.localPosition;
                    // Each section moves down by its rows times 130 plus a 60 gap. With 2 normal
                    // rows, 0 quality rows and list 1 at y 0, list 2 sits at -320 and list 3 at
                    // -380.
                    m_PlayerHeadInfo.m_UI_PlayerHeadList2.transform.localPosition = new Vector3(0, tempPos1.y - (nHeroHeadList1Max * 130 + 60), 0);
                    m_PlayerHeadInfo.m_UI_PlayerHeadList3.transform.localPosition = new Vector3(0, tempPos1.y - (nHeroHeadList1Max * 130 + 60) - (nHeroHeadList2Max * 130 + 60), 0);

                    // Handlers are reassigned to every item on each open, which covers items
                    // created in this pass.
                    foreach (GameObject iter in HeadClickdic.Keys)
                    {
                        UIEventListener.Get(iter).onClick = ChoseHead;
                    }
                }
            }
        }
        
    }
    /// <summary>
    /// Takes a pooled hero-head prefab with no parent and points its icon at an atlas chosen by the
    /// icon name: names containing "mon_" use the Icon6 atlas, names containing "HeroHead" use
    /// Icon4. The caller must parent and position the returned object.
    /// </summary>
    GameObject PlayerHeadObj(CData_PlayerHead_Element cfg)
    {
        GameObject HeadObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, null);
        HeadObj.AddComponent<UIherohead>();

        string strAtlas = string.Empty;
        if (cfg.m_HeadIcon.Contains("mon_"))
        {
            strAtlas = "newUIsource_Icon6";
        }
        else if (cfg.m_HeadIcon.Contains("HeroHead"))
        {
            strAtlas = "newUIsource_Icon4";
        }
        UISprite spri = HeadObj.GetComponent<UI_HeroHead2UI>().m_Hero_HeadIcon;
        foreach (UIAtlas itor in Mgr.UI.CommAtlas.m_IconAtlas.Values)
        {
            if (itor && itor.name == strAtlas)
            {
                spri.atlas = itor;
                break;
            }
        }
        spri.spriteName = cfg.m_HeadIcon;
        // Strips the prefab down to the portrait before the item is shown.
        CloseHeroIcon(HeadObj);
        HeadObj.SetActive(true);

        return HeadObj;
    }

    //换头像
    void ChoseHead(GameObject go)
    {

        mChoseHeadID = HeadClickdic[go];

        C2SMsgChangeHead_Req req = new C2SMsgChangeHead_Req();
        req.m_ucHeadType = 1;
        req.m_ucHeadID = (byte)mChoseHeadID;
        AppInvoker.CallServer((int)MessageKind.ID_C2S_CHANGE_HEAD_REQ, req);

    }

    //更换头像关闭没用的头像
    public void CloseHeroIcon(GameObject go)
    {
        Transform[] Child = go.GetComponentsInChildren<Transform>(true);
        string strIng = go.GetComponent<UI_HeroHead2UI>().m_Hero_HeadIcon.name;
        foreach (Transform itor in Child)
        {
            if (itor.name != go.name && itor.name != strIng && itor.gameObject.activeSelf)
            {
                itor.gameObject.SetActive(false);
            }
            
        }
    }

    /// <summary>
    /// Applies the server's answer: type 1 stores and redraws the portrait, type 2 stores and
    /// redraws the frame, and any other type changes nothing. The matching picker sub-panel is
    /// closed as part of the redraw.
    /// </summary>
    public void ChangeHeadRet(S2CMsgChangeHead_Ret temp)
    {
        switch (temp.m_ucHeadType)
        {
            case 1:
                {
                    UnitySystemConf.SystemData.m_ucHeadID = temp.m_ucHeadID;
                    RefishHead(UnitySystemConf.SystemData.m_ucHeadID);
                    break;
                }
            case 2:
                {
                    UnitySystemConf.SystemData.m_ucFrameID = temp.m_ucHeadID;
                    RefishFrame(UnitySystemConf.SystemData.m_ucFrameID);
                    break;
                }
            default:
                return;
        }
    }
    //更换头像后更新头像
    public void RefishHead(int id)
    {
        m_PlayerHeadInfo.m_UI_ChangeHeadMain.SetActive(false);
        StaticMethod.SetPlayHeadPic(m_PlayerHeadInfo.m_Sprite_HeadIcon, id);
    }
    public void RefishFrame(int id)
    {
        m_PlayerHeadInfo.m_UI_ChangeHeadQualityMain.SetActive(false);
        m_PlayerHeadInfo.m_Sprite_HeadWide.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, id).m_HeadIcon;
    }

    // 返回登入界面
    void GoBack(GameObject go)
    {
        // The login music starts as soon as the dialog opens, before the player confirms.
        MusicPlayer.PlayGameMusic(MusicPlayer.MuscicType.MT_LOGINVIEW);
        Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.BackLogin, true);
    }

    void OpenKing(GameObject go)
    {
        // When the lord function is not yet open, the click returns early and this panel stays
        // open.
        if (FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_LordButton, true) == false)
        {
            return;
        }
        Mgr.UI.Active(FrameID.FRAME_ROlEFRAME, eRoleFrameSubType.Type_Lord, true);
        ClosePlayerHead(null);
    }

    /// <summary>
    /// Ignores go, so other handlers can call it with null.
    /// </summary>
    void ClosePlayerHead(GameObject go)
    {
        DeActive();
    }

    void OpenChangeHead(GameObject go)
    {
        m_PlayerHeadInfo.m_UI_ChangeHeadMain.SetActive(true);
        // The picker is shown first, then filled or extended by CanChangeHeroHead.
        CanChangeHeroHead();
    }

    void CloseChangeHead(GameObject go)
    {
        m_PlayerHeadInfo.m_UI_ChangeHeadMain.SetActive(false);
    }

    void OpenChangeQuality(GameObject go)
    {
        m_PlayerHeadInfo.m_UI_ChangeHeadQualityMain.SetActive(true);
        CanChangeHeadQulity();
    }

    void CloseChangeQuality(GameObject go)
    {
        m_PlayerHeadInfo.m_UI_ChangeHeadQualityMain.SetActive(false);
    }

    void OpenChangeName(GameObject go)
    {
        m_PlayerHeadInfo.m_UI_ChangeNameMain.SetActive(true);

        {
            // Exactly one of the two labels is visible: BG1 when m_ucFreeTalkCount is above 0, BG9
            // when it is 0.
            m_PlayerHeadInfo.m_Label_ChangeNameMainBG1.gameObject.SetActive(UnitySystemConf.SystemData.m_ucFreeTalkCount > 0);
            m_PlayerHeadInfo.m_Label_ChangeNameMainBG9.gameObject.SetActive(0 == UnitySystemConf.SystemData.m_ucFreeTalkCount);
        }
    }

    /// <summary>
    /// Goes through Instance() rather than this, and does nothing unless the frame exists. It
    /// increments m_ucFreeTalkCount, closes the name sub-panel and redraws the name from
    /// SystemData.
    /// </summary>
    public void RefreshPlayerName()
    {

        {
            if (Instance().m_PlayerHeadPrefab)
            {
                UnitySystemConf.SystemData.m_ucFreeTalkCount++;

                Instance().m_PlayerHeadInfo.m_UI_ChangeNameMain.SetActive(false);
                Instance().m_PlayerHeadInfo.m_Label_PlayerName.text = UnitySystemConf.SystemData.m_strName;

            }
        }
    }

    void CloseChangeName(GameObject go)
    {
        m_PlayerHeadInfo.m_UI_ChangeNameMain.SetActive(false);
    }

    void OpenSystemSet(GameObject go)
    {
        m_PlayerHeadInfo.m_UI_SystemSetMain.SetActive(true);
    }

    void CloseSystemSet(GameObject go)
    {
        // PlayerPrefs are written only here. Toggles clicked before the panel is closed some other
        // way stay applied in memory but are not saved.
        m_PlayerHeadInfo.m_UI_SystemSetMain.SetActive(false);

        SaveSetting();
    }

    void RankName(GameObject go)
    {
        // CheckOk sends this label's text, not the input field's value.
        m_PlayerHeadInfo.m_Label_InChangeName.text = CreatePlayer.GetInstance().RandomName();
        m_PlayerHeadInfo.m_Input_InChangeName.GetComponent<UIInput>().value = CreatePlayer.GetInstance().RandomName();
    }

    void OpenSyStemNotice(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_NOTICE, null, false, eUIPrioType.Prio_Panel);
    }

    void SaveSetting()
    {
        // Booleans are stored as 1 or 0, and the run-effect level is stored as its raw 1–3 value.
        PlayerPrefs.SetInt(JsonHashIDs.PlayMusic, m_bPlayMusic ? 1 : 0);
        PlayerPrefs.SetInt(JsonHashIDs.PlaySound, m_bPlaySound ? 1 : 0);
        PlayerPrefs.SetInt(JsonHashIDs.PushMsg, m_bPushMsg ? 1 : 0);
        PlayerPrefs.SetInt(PreformanceStrategy.EnergyConserving, m_bEnergyConserving ? 1 : 0);
        PlayerPrefs.SetInt(PreformanceStrategy.RealTimeShadowON, m_bRealTimeShadowON ? 1 : 0);
        PlayerPrefs.SetInt(JsonHashIDs.RunEffect, m_nRunEffect);
    }


    /// <summary>
    /// Writes the local fields into shared settings and redraws each toggle as a pair of
    /// backgrounds, one shown and one hidden. The shadow flag is only drawn here, because its
    /// handler writes PreformanceStrategy itself.
    /// </summary>
    private void SetSystemState()
    {
        UnitySystemConf.SystemData.m_SystemSetting.m_bPlayMusic = m_bPlayMusic;
        UnitySystemConf.SystemData.m_SystemSetting.m_bPlaySound = m_bPlaySound;
        UnitySystemConf.SystemData.m_SystemSetting.m_bPushMsg = m_bPushMsg;
        PreformanceStrategy.Instance.m_bEnergyConserving = m_bEnergyConserving;
        // The run-effect level reaches PreformanceStrategy only through the callers'
        // SetPreformanceLv calls, not here.
        UnitySystemConf.SystemData.m_SystemSetting.m_nRunEffect = m_nRunEffect;

        m_PlayerHeadInfo.m_Background_musicsetbt1.gameObject.SetActive(m_bPlayMusic);
        m_PlayerHeadInfo.m_Background_musicsetbt2.gameObject.SetActive(!m_bPlayMusic);
        m_PlayerHeadInfo.m_Background_voicesetbt1.gameObject.SetActive(m_bPlaySound);
        m_PlayerHeadInfo.m_Background_voicesetbt2.gameObject.SetActive(!m_bPlaySound);
        m_PlayerHeadInfo.m_Background_messageset1.gameObject.SetActive(m_bPushMsg);
        m_PlayerHeadInfo.m_Background_messageset2.gameObject.SetActive(!m_bPushMsg);
        m_PlayerHeadInfo.m_Background_shengdian1.gameObject.SetActive(m_bEnergyConserving);
        m_PlayerHeadInfo.m_Background_shengdian2.gameObject.SetActive(!m_bEnergyConserving);
        // Only the background matching the level is shown; a level of 2 leaves just viewsetbt2
        // visible.
        m_PlayerHeadInfo.m_Background_viewsetbt1.gameObject.SetActive(1 == m_nRunEffect);
        m_PlayerHeadInfo.m_Background_viewsetbt2.gameObject.SetActive(2 == m_nRunEffect);
        m_PlayerHeadInfo.m_Background_viewsetbt3.gameObject.SetActive(3 == m_nRunEffect);

        m_PlayerHeadInfo.m_Background_Shadow1.gameObject.SetActive(m_bRealTimeShadowON);
        m_PlayerHeadInfo.m_Background_Shadow2.gameObject.SetActive(!m_bRealTimeShadowON);
    }

    public void RefreshLordInfo()
    {
        // Uses command level, while Show passes CTools' computed lord level to SetUserLordName for
        // the same sprite.
        CData_Lords_Element lordelemet = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv);
        if (m_PlayerHeadInfo && m_PlayerHeadInfo.m_ui_AvatarTitlePos)
        {
            m_PlayerHeadInfo.m_ui_AvatarTitlePos.spriteName = lordelemet.m_LordNamePic;
        }
    }
    private void OnBtnMusicSet(GameObject go)
    {
        m_bPlayMusic = !m_bPlayMusic;
        // The music toggle passes false as the first argument and the sound toggle passes true.
        MusicPlayer.SetMusicPlay(false, m_bPlayMusic);
        SetSystemState();
    }
    private void OnBtnSoundSet(GameObject go)
    {
        m_bPlaySound = !m_bPlaySound;
        MusicPlayer.SetMusicPlay(true, m_bPlaySound);
        SetSystemState();
    }
    //打开语言选择界面
    private void OnBtnOpenChoiceLanguage(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_LANGUAGECHOICE, null, true);
    }
    private void OnBtnPushMsgSet(GameObject go)
    {
        m_bPushMsg = !m_bPushMsg;
        SetSystemState();
    }

    private void OnBtnEnergyConservingSet(GameObject go)
    {
        m_bEnergyConserving = !m_bEnergyConserving;
        // SetSystemState stores the new energy flag in PreformanceStrategy before the current
        // level is reapplied, so that call sees the new value.
        SetSystemState();
        PreformanceStrategy.Instance.SetPreformanceLv((ePreformanceLv)m_nRunEffect);

    }
    private void OnBtnRealTimeShadowSet(GameObject go)
    {
        m_bRealTimeShadowON = !m_bRealTimeShadowON;
        // The shadow flag is written directly here before the level is reapplied.
        PreformanceStrategy.Instance.m_bRealTimeShadowON = m_bRealTimeShadowON;
        SetSystemState();
        PreformanceStrategy.Instance.SetPreformanceLv((ePreformanceLv)m_nRunEffect);
    }

    private void OnButton_BindingFB(GameObject go)
    {
        // Binding may start only for guest accounts or an account type of 0. Any other type hides
        // the button and stops.
        if (!(SdkConector.g_AccountType == eAccountType.eAccount_Guest || (int)SdkConector.g_AccountType == 0))
        {
            m_PlayerHeadInfo.m_Button_BindingFB.SetActive(false);
            return;
        }
        // The bind flag is set before the bind login starts.
        SdkConector.g_IsBindAccount = true;
        SdkConector.SdkBindLogin();
    }

    //请求发起账号绑定
    public void SendRequestBindAccount(string strNewAccount)
    {
        CCSMsgRequestBindAccount pak = new CCSMsgRequestBindAccount();
        pak.m_strToken = SdkConector.g_strReqBindToken;
        pak.m_strNewUserIdentity = strNewAccount;
        ILog.Warn("vallanor request bind account :" + strNewAccount);
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_BIND_ACCOUNT, pak);
    }
   
    /// <summary>
    /// Null checks let this run before the panel is built. The bind button is shown for guest and
    /// test accounts, and the completed label for third-party accounts.
    /// </summary>
    public void freshBindBtnState() 
    {
        if (null == m_PlayerHeadInfo)
        {
            return;
        }

        if (null != m_PlayerHeadInfo.m_Button_BindingFB)
        {
            m_PlayerHeadInfo.m_Button_BindingFB.SetActive(
            SdkConector.g_AccountType == eAccountType.eAccount_Guest || SdkConector.g_AccountType == eAccountType.eAccount_Test);
        }
        if (null != m_PlayerHeadInfo.m_Label_BindingComplete)
        {
            m_PlayerHeadInfo.m_Label_BindingComplete.gameObject.SetActive(SdkConector.g_AccountType == eAccountType.eAccount_3rdPlat);
        }
    }

    private void OnBtnRunEffectSet(GameObject go)
    {
        // Clicks from objects not in ViewSetBtn leave the level unchanged, but the toggles are
        // still redrawn.
        if (ViewSetBtn.ContainsKey(go))
        {
            m_nRunEffect = ViewSetBtn[go];
            PreformanceStrategy.Instance.SetPreformanceLv((ePreformanceLv)m_nRunEffect);
        }
        SetSystemState();

    }

    void OnBtnFAQ(GameObject go)
    {
        // On other platforms the FAQ button does nothing.
        if (SdkConector.g_useAndroidAndIos)
        {
            SdkConector.SdkHelpshiftShowFAQs();
        }
    }


    void CheckOk(GameObject go)
    {

        SendChangeNameMsg(m_PlayerHeadInfo.m_Label_InChangeName.text);
    }
    
    //发送改名消息
    public void SendChangeNameMsg(string strName)
    {
        C2SMsgRegisterName pak = new C2SMsgRegisterName();
        if (GameUtility.GetInstance().HaveUndueWord(strName))
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.NameInvalid);
            return;
        }

        byte[] bNew = Encoding.UTF8.GetBytes(strName);
        if (bNew.Length < 4 || bNew.Length > ClientComm.m_MAXNAMELENGTH)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.NameLengthWrong);
            return;
        }

        // The name is copied into a fixed buffer of the maximum length, and the unused tail stays
        // zero.
        pak.m_Username = new byte[ClientComm.m_MAXNAMELENGTH];
        bNew.CopyTo(pak.m_Username, 0);
        AppInvoker.CallServer((int)MessageKind.ID_C2S_RegisterName, pak);
    }

    //显示界面时间
    void CalTime()
    {
        DateTime serverTime = CTools.Instance().GetServerTm();
        // Formats the server time with two spaces between date and time.
        string strtime = serverTime.ToString("yyyy/MM/dd  HH:mm:ss");
        m_PlayerHeadInfo.m_Label_SeverTime.text = strtime;

    }
    public override void Update()
    {
        // Redraws once more than a second has passed, then restarts from the current frame time.
        // If fTimeTemp is 10.0 and Time.time is 11.02, the clock redraws and fTimeTemp becomes
        // 11.02.
        if (Time.time - fTimeTemp > 1.0f)
        {
            CalTime();
            fTimeTemp = Time.time;
        }
    }
    
}
