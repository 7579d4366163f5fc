/*
 * Runs the hard-challenge panel. Create runs once: it binds five model slots, each with a glow
 * effect, loads the stage groups, and InitPanel turns each group into a flag button spaced by a
 * configured gap. On every activation the old models are cleared and OpenPanel refreshes the
 * counters, badge gold, red points and flag lock sprites, then reselects the flag saved in
 * PlayerPrefs under a key built from the player name. ClickButton checks the lock, highlights the
 * flag and plays the curtain fade, and ChangeMode builds an HC_Model for each slot of the selected
 * group. m_ButtonDic, m_HardChallengeData, m_ModelBtn and m_PosToID are the shared state these
 * steps read and rebuild.
 */
using System.Collections.Generic;
using UnityEngine;
using Game;

class UIHardChallengeMain : UIBasePanel
{
	/// <summary>
	/// Set on the first adapt so the layout positions of the title and flag area are captured once;
	/// later calls offset from these saved values instead of compounding the shifts.
	/// </summary>
	bool bInitScreenAdapt = false;
	Vector3 m_TopTitleVec3;
	Vector3 m_FlagSelAreaVec3;
	
    public UI_HardChallengeMainUI m_HardChallengeScript = null;
    public GameObject m_Button_Flag = null;
    public GameObject m_Sprite_MapChangeCurtain = null;
    public UILabel m_Label_TimeLeftNum = null;
    /// <summary>
    /// The selected flag button, null until ClickButton accepts one and reset by OpenPanel;
    /// ChangeMode and SetButtonMiddle do nothing while it is null.
    /// </summary>
    public GameObject m_curBtn = null;
    /// <summary>
    /// Maps each visible model slot object to the ectype ID of its stage; ChangeMode fills it,
    /// ClickModel reads it, and OnRemoveAllModel clears it.
    /// </summary>
    public Dictionary<GameObject, int> m_PosToID = new Dictionary<GameObject, int>();
    public List<stModel> m_ModelPos = new List<stModel>();
    /// <summary>
    /// Live models paired with their ectype ID; OnRemoveAllModel destroys each one before clearing
    /// the dictionary.
    /// </summary>
    public Dictionary<HC_Model, int> m_ModelBtn = new Dictionary<HC_Model, int>();
    /// <summary>
    /// One of the five fixed slots: the clickable position object, its name label and win marker
    /// taken from the UI_Point_All prefab, and the glow effect created under it.
    /// </summary>
    public class stModel
    {
        public GameObject m_PosObj = null;
        public UILabel m_Name = null;
        public HC_EffectObject m_EffectObject = null;
        public GameObject m_GameObject_WinGroup = null;
    }
    /// <summary>
    /// Per flag button: m_Num is its 1-based position in creation order, and m_EctypeGID is its key
    /// into m_HardChallengeData.
    /// </summary>
    public class Mapping
    {
        public int m_Num = -1;
        public int m_EctypeGID = -1;
    }
    public Dictionary<GameObject, Mapping> m_ButtonDic = new Dictionary<GameObject, Mapping>();
    public Dictionary<int, List<CData_EctypeCfg_Element>> m_HardChallengeData = new Dictionary<int, List<CData_EctypeCfg_Element>>();
    /// <summary>
    /// Stage lists keyed by map ID, used only to find the player's current elite stage (NowE) in
    /// OpenPanel and ClickButton.
    /// </summary>
    public Dictionary<int, List<CData_EctypeCfg_Element>> m_CheckData = new Dictionary<int, List<CData_EctypeCfg_Element>>();

    /// <summary>
    /// Daily challenge limit; the remaining count is this minus the bought count from the activity
    /// data.
    /// </summary>
    int m_AllChallengeNum = 5;

    public UIHardChallengeMain(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        // Close hands control back through ShowLastLinkAndClosePanel.
        bHistory = true;
        bFullScreenUI = true;
    }

    public override void Active(System.Object arg)
    {
        base.Active(arg);
    }

    /// <summary>
    /// Returns early before Create has bound the script, and when the adapter uses camera FOV
    /// without full screen. Otherwise the title y is raised and the flag area y lowered by
    /// m_fAdaptDeltaY. For example, a delta of 40 with saved y values of 300 and -200 gives 340 and
    /// -240.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (null == m_HardChallengeScript) return;

        ScreenAdapt tScreenAdapt = GUIRoot.Instance.GetScreenAdapt();
        if (!tScreenAdapt.m_bUseFullScreen && tScreenAdapt.m_bUseCameraFov) return;

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopTitleVec3 = m_HardChallengeScript.m_TopTitle.transform.localPosition;
            m_FlagSelAreaVec3 = m_HardChallengeScript.m_FlagSelArea.transform.localPosition;
        }

        {
            float x = m_TopTitleVec3.x;
            float y = m_TopTitleVec3.y + tScreenAdapt.m_fAdaptDeltaY;
            float z = m_TopTitleVec3.z;
            m_HardChallengeScript.m_TopTitle.transform.localPosition = new Vector3(x, y, z);
        }

        {
            float x = m_FlagSelAreaVec3.x;
            float y = m_FlagSelAreaVec3.y - tScreenAdapt.m_fAdaptDeltaY;
            float z = m_FlagSelAreaVec3.z;
            m_HardChallengeScript.m_FlagSelArea.transform.localPosition = new Vector3(x, y, z);
        }
    }

    /// <summary>
    /// Create must run before OpenPanel, which uses the script references and m_ButtonDic it sets
    /// up. Models are cleared first so ChangeMode starts with empty dictionaries, because Add
    /// throws on a duplicate key.
    /// </summary>
    protected override void ActiveComplete()
    {
        Create();
        base.ActiveComplete();
        OnRemoveAllModel();
        OpenPanel();
    }
    /// <summary>
    /// Models are destroyed whenever the panel deactivates, including through Close.
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
        OnRemoveAllModel();
    }
    
    /// <summary>
    /// The body runs only while BeCreate is false. It returns without building anything if the
    /// frame object or its UI_HardChallengeMainUI is missing.
    /// </summary>
    void Create()
    {
        if (BeCreate == false)
        {
            if (frameObj == null)
                return;

            m_HardChallengeScript = frameObj.GetComponent<UI_HardChallengeMainUI>();
            if (m_HardChallengeScript == null)
                return;

            m_Button_Flag = m_HardChallengeScript.m_Button_Flag;
            m_Sprite_MapChangeCurtain = m_HardChallengeScript.m_Sprite_MapChangeCurtain.gameObject;
            m_Label_TimeLeftNum = m_HardChallengeScript.m_Label_TimeLeftNum;

            // Slot order here (ModelPos1 to ModelPos5) is the index ChangeMode pairs with the i-th
            // stage of the selected group, so at most five stages per group are shown.
            m_ModelPos.Clear();
            stModel m1 = new stModel();
            m1.m_PosObj = m_HardChallengeScript.m_ModelPos1.gameObject;
            m_ModelPos.Add(m1);
            stModel m2 = new stModel();
            m2.m_PosObj = m_HardChallengeScript.m_ModelPos2.gameObject;
            m_ModelPos.Add(m2);
            stModel m3 = new stModel();
            m3.m_PosObj = m_HardChallengeScript.m_ModelPos3.gameObject;
            m_ModelPos.Add(m3);
            stModel m4 = new stModel();
            m4.m_PosObj = m_HardChallengeScript.m_ModelPos4.gameObject;
            m_ModelPos.Add(m4);
            stModel m5 = new stModel();
            m5.m_PosObj = m_HardChallengeScript.m_ModelPos5.gameObject;
            m_ModelPos.Add(m5);

            for (int i = 0; i < m_ModelPos.Count; ++i)
            {
                UIEventListener.Get(m_ModelPos[i].m_PosObj).onClick = ClickModel;
                // Each slot gets a UI_Point_All instance for its name label and win marker, with
                // only the hard-challenge name part enabled.
                GameObject tEffectObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_Point_All, m_ModelPos[i].m_PosObj);
                UI_Point_AllUI tPoint_AllScript = tEffectObj.GetComponent<UI_Point_AllUI>();
                if (tPoint_AllScript != null)
                {
                    tPoint_AllScript.m_SpringHunting_Name.SetActive(false);
                    tPoint_AllScript.m_SpringHunting_ChestName.SetActive(false);
                    tPoint_AllScript.m_HardChallenge_Name.SetActive(true);
                    m_ModelPos[i].m_Name = tPoint_AllScript.m_Label_HardChallenge_Name;
                    m_ModelPos[i].m_GameObject_WinGroup = tPoint_AllScript.m_GameObject_WinGroup;
                }
                UIWidget BaseUIWidget = m_ModelPos[i].m_PosObj.GetComponent<UIWidget>();
                // The glow loads asynchronously and starts hidden; HC_Model later turns it on for
                // unfinished stages.
                m_ModelPos[i].m_EffectObject = new HC_EffectObject(m_ModelPos[i].m_PosObj, BaseUIWidget, Vector3.zero, Vector3.one, Vector3.zero, "common_ui_HardChallengeBaseLight");
            }

            UIEventListener.Get(m_HardChallengeScript.m_Close_HardChallengeMain).onClick = Close;
            UIEventListener.Get(m_HardChallengeScript.m_Button_Shop).onClick = ClickHardChallengeShop;

            m_HardChallengeData.Clear();
            // Each group returned here becomes one flag in InitPanel, in the dictionary's
            // enumeration order.
            m_HardChallengeData = DataHelper.GetEctypeCfgDataByEctypeAbility(3);

            m_CheckData.Clear();
            m_CheckData = DataHelper.GetEctypeCfgDataByEctypeAbility_ChapterID(2);
			
			// Screen adapt runs here because the script references it needs have just been bound.
			SetScreenAdapt();

            InitPanel();
        }
    }

    /// <summary>
    /// The template m_Button_Flag itself becomes flag 1, and each further group gets a clone under
    /// the same parent, offset along x by gap times (flag number - 1). With a gap of 186 the third
    /// flag sits 372 to the right of the template.
    /// </summary>
    void InitPanel()
    {
        m_ButtonDic.Clear();

        int flagNo = 0;
        int gap = 186;
        // The gap comes from the ChallengeFlagGap parameter when it is present, and is 186
        // otherwise; SetButtonMiddle reads the same value so flag positions and scrolling agree.
        CData_ParameterConfig_Element tGapElem = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ChallengeFlagGap");
        if(!tGapElem.GetError())
            gap = int.Parse(tGapElem.m_Value);

        // The template text is read before the loop because flag 1 is the template itself and its
        // label is overwritten on the first pass; clones copy the template after that, so every
        // label is built from this saved text with %d replaced by the flag number.
        string lableText = m_Button_Flag.GetComponentInChildren<UILabel>().text;

        foreach(KeyValuePair<int, List<CData_EctypeCfg_Element>> pair in m_HardChallengeData)
        {
            ++flagNo;

            GameObject tClone = null;
            if (flagNo == 1)
            {
                tClone = m_Button_Flag;
            }
            else
            {
            tClone = Object.Instantiate(m_Button_Flag) as GameObject;
            tClone.transform.parent = m_Button_Flag.transform.parent;
            tClone.transform.localScale = m_Button_Flag.transform.localScale;
            }
            Vector3 v = new Vector3(gap * (flagNo-1), 0f, 0f) + m_Button_Flag.transform.localPosition;
            tClone.transform.localPosition = v;
    
            //name
            UILabel tLabel = tClone.GetComponentInChildren<UILabel>();
            tLabel.text = lableText.Replace("%d", flagNo.ToString());
            UIEventListener.Get(tClone).onClick = ClickButton;

            Mapping tMap = new Mapping();
            tMap.m_EctypeGID = pair.Key;
            tMap.m_Num = flagNo;
            // m_Num records the 1-based order that is saved in PlayerPrefs and used for scrolling.
            m_ButtonDic.Add(tClone, tMap);
        }
    }
    /// <summary>
    /// Destroys every live model; a destroyed HC_Model also ignores a load that completes later.
    /// Clearing m_PosToID stops ClickModel from opening stages of the old selection.
    /// </summary>
    void OnRemoveAllModel()
    {
        foreach (KeyValuePair<HC_Model, int> pair in m_ModelBtn)
        {
            HC_Model tModel = pair.Key;
            tModel.DestroyModel();
            tModel = null;
        }
        m_ModelBtn.Clear();
        m_PosToID.Clear();
    }

    /// <summary>
    /// 打开界面
    /// </summary>
    public void OpenPanel()
    {
        // Reset so ClickButton below does not skip the saved flag as already selected.
        m_curBtn = null;

        // Scrolling is reset to the start; SetButtonMiddle repositions the area after the saved
        // flag is selected.
        UIPanel tPanel = m_HardChallengeScript.m_SelAreaPanel.GetComponent<UIPanel>();
        if (tPanel != null)
        {
            tPanel.transform.localPosition = Vector3.zero;
            tPanel.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        }

        //UI Info
        SetChallengeNum();
        SetBadgeGold();
        CheckRedPoints();

        //Sprite_Flag_DifficultyUnlockLeft
        string deSprite = "heromain_yy__20001b";
        string unSprite = "heromain_yy__20000";

        // NowE is the ectype ID of the player's current elite stage: the entry in the current
        // map's list whose index matches, or the first entry when the stored index is 0. It stays
        // -1 when the map has no list.
        int NowE = -1;
        if (m_CheckData.ContainsKey((int)UnitySystemConf.SystemData.m_ucNowEliteMapID))
        {
            foreach (CData_EctypeCfg_Element tElem in m_CheckData[(int)UnitySystemConf.SystemData.m_ucNowEliteMapID])
            {
                if (tElem.m_index == UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex || UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex == 0)
                {
                    NowE = tElem.m_EctypeID;
                    break;
                }
            }
        }

        //Button_Flag icon
        foreach (KeyValuePair<GameObject, Mapping> pair in m_ButtonDic)
        {
            List<CData_EctypeCfg_Element> tList = m_HardChallengeData[pair.Value.m_EctypeGID];
            bool canPlay = true;
            foreach (CData_EctypeCfg_Element tItem in tList)
            {
                CData_EctypeStoryCfg_Element tEleCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(tItem.m_EctypeID);
                if (tEleCfg.m_AchieveEctype > NowE)
                {
                    canPlay = false;
                    break;
                }
            }

            UIButton btn = pair.Key.GetComponent<UIButton>();
            if (btn != null)
            {
                if (canPlay == false)
                {
                    btn.normalSprite = deSprite;
                    btn.disabledSprite = deSprite;
                    btn.hoverSprite = deSprite;
                    btn.pressedSprite = deSprite;
                    GameObject tRedObj = pair.Key.transform.FindChild("Sprite_FlagRedPoint").gameObject;
                    if (tRedObj != null)
                    {
                        tRedObj.SetActive(false);
                    }
                }
                else
                {
                    btn.normalSprite = unSprite;
                    btn.disabledSprite = unSprite;
                    btn.hoverSprite = unSprite;
                    btn.pressedSprite = deSprite;
                }
            }
        }

        // The last selected flag number is stored per player name; when it is absent it defaults
        // to 1 and is written back. If the stored number matches no flag, nothing is selected and
        // no models are built.
        int tchangeNum = 1;
        {
            string tKey = "HardChallengeButton-" + UnitySystemConf.SystemData.m_strName;
            if (PlayerPrefs.HasKey(tKey))
            {
                tchangeNum = PlayerPrefs.GetInt(tKey);
            }
            else
            {
                PlayerPrefs.SetInt(tKey, tchangeNum);
            }
        }

        foreach (KeyValuePair<GameObject, Mapping> pair in m_ButtonDic)
        {
            if (pair.Value.m_Num == tchangeNum)
            {
                // If the saved flag is locked, ClickButton refuses it, m_curBtn stays null and
                // ChangeMode returns at once. Otherwise the curtain is hidden and ChangeMode is
                // called directly, so models are built as the panel opens.
                ClickButton(pair.Key);
                SetButtonMiddle();
                m_Sprite_MapChangeCurtain.SetActive(false);
                ChangeMode();
            }
        }

        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_Badge);
    }
    //已购买次数
    public void SetChallengeNum()
    {
        // Remaining = limit - bought. For example, 5 - 2 = 3 is shown plainly, while 5 - 5 = 0, or
        // any negative result, is wrapped in the red color tag.
        int numRestTimes = m_AllChallengeNum - SystemGlobal.m_activity.m_ucBuyResEctypeCount;
        string Msg = numRestTimes.ToString();
        if (numRestTimes <= 0)
        {
            m_Label_TimeLeftNum.text = "[ff0000]" + Msg + "[-]";
        }
        else
        {
            m_Label_TimeLeftNum.text = Msg;
        }
    }
    public void SetBadgeGold()
    {
        if (m_HardChallengeScript == null)
            return;
        // Parsing the value back as a decimal lets ToString("n0") add group separators, so 12345
        // shows as 12,345 under a culture that uses commas.
        m_HardChallengeScript.m_Label_BadgeCoinNum.text = decimal.Parse(UnitySystemConf.SystemData.m_uiMedalGold.ToString()).ToString("n0");
        TweenScale tweenScale = m_HardChallengeScript.m_Label_BadgeCoinNum.GetComponent<TweenScale>();
        if (tweenScale != null)
        {
            tweenScale.GetComponent<TweenScale>().PlayForward();
        }
        


    }

    /// <summary>
    /// A flag shows its red point when any of the first five stages of its group has hard-challenge
    /// config and is not yet elite-achieved; otherwise the finish-all label shows. Stages without
    /// config are skipped, and a group with no such stage counts as finished.
    /// </summary>
    public void CheckRedPoints()
    {
        foreach (KeyValuePair<GameObject, Mapping> pair in m_ButtonDic)
        {
            GameObject tButton = pair.Key;

            bool bshowRed = false;
            List<CData_EctypeCfg_Element> data = m_HardChallengeData[m_ButtonDic[tButton].m_EctypeGID];
            for (int i = 0; i < m_ModelPos.Count; ++i)
            {
                if (i < data.Count)
                {
                    CData_HardChallengeCfg_Element cfgelem =
                        CData_HardChallengeCfg.GetInstance().GetValue_ByEctypeID(data[i].m_EctypeID);
                    if (cfgelem != null)
                    {
                        bool bPass = Mgr.Prop.WorldMap.GetEliteAchFinish(cfgelem.m_EctypeID);
                        if (bPass == false)
                        {
                            bshowRed = true;
                            break;
                        }
                    }
                }
            }

            //Hint:当有红点时播红点，无红点时显示全部完成拉，备份字段原先用于已完成显示通关人数
            GameObject tRedObj = tButton.transform.FindChild("Sprite_FlagRedPoint").gameObject;
            GameObject tFinishObj = tButton.transform.FindChild("Label_FinishAll").gameObject;

            if (tRedObj != null && tFinishObj != null)
            {
                tRedObj.SetActive(bshowRed);
                tFinishObj.SetActive(!bshowRed);
            }
        }
    }

    /// <summary>
    /// Ignores clicks on the current flag, on unknown buttons and on groups missing from the data.
    /// The lock check matches OpenPanel: the first stage whose m_AchieveEctype exceeds NowE stops
    /// the selection and shows tip 10086 with that stage's world name, leaving the current
    /// selection unchanged.
    /// </summary>
    public void ClickButton(GameObject flagButton)
    {
        if (m_curBtn == flagButton)
            return;

        if (!m_ButtonDic.ContainsKey(flagButton))
            return;

        if (!m_HardChallengeData.ContainsKey(m_ButtonDic[flagButton].m_EctypeGID))
            return;

        int NowE = -1;
        if (m_CheckData.ContainsKey((int)UnitySystemConf.SystemData.m_ucNowEliteMapID))
        {
            foreach (CData_EctypeCfg_Element tElem in m_CheckData[(int)UnitySystemConf.SystemData.m_ucNowEliteMapID])
            {
                if (tElem.m_index == UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex || UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex == 0)
                {
                    NowE = tElem.m_EctypeID;
                    break;
                }
            }
        }

        List<CData_EctypeCfg_Element> data = m_HardChallengeData[m_ButtonDic[flagButton].m_EctypeGID];
        foreach (CData_EctypeCfg_Element tItem in data)
        {
            CData_EctypeStoryCfg_Element tEleCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(tItem.m_EctypeID);
            if (tEleCfg.m_AchieveEctype > NowE)
            {
                CData_EctypeCfg_Element tCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(tEleCfg.m_AchieveEctype);
                CData_EctypeWorldCfg_Element tWorldCfg = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(tCfg.m_EctypeWorldCfgID);

                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, (ushort)10086/*[菜单按钮下方提示文字][%s]以后开放"*/, tWorldCfg.m_EctypeGName);
                return;
            }
        }
        
        //把其他的按钮调暗
        foreach (KeyValuePair<GameObject, Mapping> pair in m_ButtonDic)
        {
            GameObject tOtherButton = pair.Key;
            GameObject tOtherFlag = tOtherButton.transform.FindChild("Sprite_FlagOn").gameObject;
            if (tOtherFlag != null)
            {
                tOtherFlag.SetActive(false);
            }
        }
        //保存新按钮
        GameObject tSaveButton = flagButton.transform.FindChild("Sprite_FlagOn").gameObject;
        if (tSaveButton != null)
        {
            tSaveButton.SetActive(true);
        }
        m_curBtn = flagButton;

        // Every alpha tween on the curtain restarts. With two or more tweens, ChangeMode is
        // attached to whichever of the first two has the smaller delay, index 0 on a tie; delays
        // of 0 and 0.3 pick index 0. With fewer than two tweens, ChangeMode is not scheduled here.
        m_Sprite_MapChangeCurtain.SetActive(true);
        TweenAlpha[] tAlpha = m_Sprite_MapChangeCurtain.GetComponents<TweenAlpha>();
        for (int i = 0; i < tAlpha.Length; ++i)
        {
            tAlpha[i].ResetToBeginning();
            tAlpha[i].PlayForward();
        }

        if (tAlpha.Length >= 2)
        {
            if (tAlpha[0].delay > tAlpha[1].delay)
                tAlpha[1].SetOnFinished(ChangeMode);
            else
                tAlpha[0].SetOnFinished(ChangeMode);
        }

        //记录上次的位置
        {
            // The selection is saved immediately so OpenPanel restores this flag next time.
            string tKey = "HardChallengeButton-" + UnitySystemConf.SystemData.m_strName;
            PlayerPrefs.SetInt(tKey, m_ButtonDic[flagButton].m_Num);
        }
    }

    /// <summary>
    /// Needs a selected flag. It clears all models, hides every slot, then shows slot i only when
    /// the group has an i-th stage with hard-challenge config, so unused slots stay hidden.
    /// </summary>
    public void ChangeMode()
    {
        if (null == m_curBtn) return;
        OnRemoveAllModel();

        List<CData_EctypeCfg_Element> data = m_HardChallengeData[m_ButtonDic[m_curBtn].m_EctypeGID];
        for (int i = 0; i < m_ModelPos.Count; ++i)
        {
            m_ModelPos[i].m_PosObj.SetActive(false);
            if (i < data.Count)
            {
                CData_HardChallengeCfg_Element celem =
                    CData_HardChallengeCfg.GetInstance().GetValue_ByEctypeID(data[i].m_EctypeID);
                if (celem != null)
                {
                    string state = string.Empty;
                    // The pass flag picks the animation state name and tells HC_Model to hide the
                    // slot's glow for passed stages.
                    bool bPass = Mgr.Prop.WorldMap.GetEliteAchFinish(celem.m_EctypeID);
                    if (bPass)
                    {
                        state = celem.m_PassState;
                    }
                    else
                    {
                        state = celem.m_NoPassState;
                    }

                    m_ModelPos[i].m_GameObject_WinGroup.SetActive(bPass);  //根据是否通关显示是否失败标记

                    m_ModelPos[i].m_PosObj.SetActive(true);

                    UIWidget BaseUIWidget = m_ModelPos[i].m_PosObj.GetComponent<UIWidget>();

                    Vector3 Pos = new Vector3(0f, 0f, 0f);
                    // The config size scales all three axes by 320, so an m_Size of 0.5 gives 160
                    // on each axis; m_Forward supplies the local Euler angles.
                    Vector3 Scale = new Vector3(celem.m_Size, celem.m_Size, celem.m_Size) * 320f;
                    Vector3 Forward = new Vector3(celem.m_Forward[0], celem.m_Forward[1], celem.m_Forward[2]);
                    m_ModelBtn.Add(new HC_Model(m_ModelPos[i], BaseUIWidget, bPass, Pos, Scale, Forward, celem.m_Model, state), celem.m_EctypeID);
                    // Keyed by slot object; ClickModel passes this ID to the elite achieve frame.
                    m_PosToID.Add(m_ModelPos[i].m_PosObj, data[i].m_EctypeID);
                    m_ModelPos[i].m_Name.text = data[i].m_EctypName;
                }
            }
        }
    }

    /// <summary>
    /// Once the bought count reaches the limit, tip 10081 is shown and nothing opens. Otherwise a
    /// slot registered by ChangeMode opens the elite achieve frame with its ectype ID, and clicks
    /// on unregistered slots do nothing.
    /// </summary>
    public void ClickModel(GameObject modelObj)
    {
        if (SystemGlobal.m_activity.m_ucBuyResEctypeCount >= m_AllChallengeNum)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10081, null); /*[菜单按钮下方提示文字][今日挑战次数已满]*/
            return;
        }
        
        if (m_PosToID.ContainsKey(modelObj))
        {
            int ctypeID = m_PosToID[modelObj];
            Mgr.UI.Active(FrameID.FRAME_ECTYPEELITEACHIEVE, ctypeID);
        }
    }

    /// <summary>
    /// Deactivates first so the models are destroyed, then hands back to the previous linked panel
    /// and clears the special coin that OpenPanel showed.
    /// </summary>
    public void Close(GameObject obj)
    {
        DeActive();
        Mgr.UI.ShowLastLinkAndClosePanel(frameID);
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);
    }

    /// <summary>
    /// Walks the flags in dictionary order and clicks the one after the current flag. On the last
    /// flag, or with no flag selected, nothing is clicked; the area is recentred either way.
    /// </summary>
    public void ClickRight(GameObject obj)
    {
        bool bfind = false;
        GameObject nextButton = null;
        foreach (GameObject TButton in m_ButtonDic.Keys)
        {
            if (bfind)
            {
                nextButton = TButton;
                ClickButton(nextButton);
                break;
            }

            if (TButton == m_curBtn)
                bfind = true;
        }

        SetButtonMiddle();
    }
    /// <summary>
    /// Uses the same dictionary order as ClickRight. With no flag selected the loop never breaks,
    /// so the last flag is clicked.
    /// </summary>
    public void ClickLeft(GameObject obj)
    {
        GameObject prevButton = null;
        // Selects the flag before the current one; on the first flag prevButton stays null and nothing is
        // clicked.
        foreach (GameObject TButton in m_ButtonDic.Keys)
        {
            if (TButton == m_curBtn)
                break;

            prevButton = TButton;
        }

        if (prevButton != null)
            ClickButton(prevButton);
        SetButtonMiddle();
    }

    //设置按钮自动居中
    public void SetButtonMiddle()
    {
        int gap = 186;
        CData_ParameterConfig_Element tGapElem = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ChallengeFlagGap");
        if (!tGapElem.GetError())
            gap = int.Parse(tGapElem.m_Value);

        // The offset comes from ChallengeFlagOffsetRadio when it is present, and is 580 otherwise.
        int radio = 580;
        tGapElem = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ChallengeFlagOffsetRadio");
        if (!tGapElem.GetError())
            radio = int.Parse(tGapElem.m_Value);

        UIPanel tPanel = m_HardChallengeScript.m_SelAreaPanel.GetComponent<UIPanel>();
        if (tPanel != null && null != m_curBtn)
        {
            int flagNo = m_ButtonDic[m_curBtn].m_Num;
            float width = tPanel.finalClipRegion.z;
            float dis = gap * flagNo - radio;
            if (dis < 0)
                dis = 0;
            else if (dis > m_ButtonDic.Count * gap - width)
                dis = m_ButtonDic.Count * gap - width;

            // Moving the panel and its clip offset by opposite amounts scrolls the flags while the
            // visible window stays in place.
            tPanel.transform.localPosition = new Vector3(-dis, 0, 0);
            tPanel.clipOffset = new Vector2(dis, 0);
        }
    }

    /// <summary>
    /// Sets the shop's source to HardChallengeShop before activating the shop frame, then calls
    /// ShowRed with 5 and true on the shop manager.
    /// </summary>
    public void ClickHardChallengeShop(GameObject obj)
    {
        Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).m_curSelSource = UIShop.ShopSource.HardChallengeShop;
        Mgr.UI.Active(FrameID.FRAME_SHOP);
        Mgr.UI.GetPanel<CShopMgr>(FrameID.FRAME_SHOPMGR).ShowRed(5/*英雄试炼商城*/, true);
    }
}
