/*
 * Shows the level-up panel: it fills in level, stamina and unlock info from the experience table,
 * plays the panel's tweens and particle effects, and reports level milestones to the platform SDK.
 * Active stores the LevelupData passed in, and ActiveComplete calls Creat, which binds the UI once
 * and then calls Show. Show fills the labels, turns on the unlock slots and then calls
 * ShowFunctionInt, which fills only the slots now active, so this order must hold. Close destroys
 * the effects, chooses a follow-up path from whichever frame is active, may open the unlock panel,
 * and deactivates this panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

internal class OpenLevelup : UIBasePanel
{
    /// <summary>
    /// Set by the constructor, so Instance returns the most recently built panel, not only the one
    /// it created.
    /// </summary>
    public static OpenLevelup m_OpenLevelup;
    public GameObject m_UI_Levelup;
    public UI_LevelupUI m_LevelupInfo;
    public int m_NowLv;
    public bool m_IsLeveUp = false;
    public int m_IsWin = 0;
    public GameObject m_Effect;
    public string m_EffectName;
    public LevelupData m_LevelupData;
    public List<GameObject> mEffectlist = new List<GameObject>();

    public OpenLevelup(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        m_OpenLevelup = this;
        this.bHistory = false;
    }

    private Vector3 vc;
    public override void Active(object arg)
    {
        // The arg must be a non-null LevelupData; its m_Vc3 is kept as the panel's local position
        // for Show.
        m_LevelupData = (LevelupData)arg;
        vc = m_LevelupData.m_Vc3;
        base.Active(arg);
    }
    protected override void ActiveComplete()
    {
        Creat();
        base.ActiveComplete();
    }
    public override void DeInitView()
    {
        base.DeInitView();
    }
    public static OpenLevelup Instance()
    {
        if (m_OpenLevelup == null)
        {
            m_OpenLevelup = new OpenLevelup(FrameID.FRFRAME_LEVEUP, Enum_PrefabName.UI_Levelup, eUIPrioType.Prio_Default);
        }
        return m_OpenLevelup;
    }
    public void Creat()
    {
        // The frame object and its UI_LevelupUI are bound only on the first call, so the share
        // click handler is also registered only once.
        if (!m_UI_Levelup)
        {
            m_UI_Levelup = FrameObj;
            m_LevelupInfo = m_UI_Levelup.GetComponent<UI_LevelupUI>();

            UIEventListener.Get(m_LevelupInfo.m_Button_Share).onClick = OnShare;
        }

        CData_ParameterConfig_Element elemet = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ShareSettingOpen");
        if (!elemet.GetError())
        {
            // The share button is visible only when the config value parses to a non-zero integer,
            // the player level is at least 30, and bIosReview is false. Int32.Parse throws on a
            // value that is not an integer.
            m_LevelupInfo.m_Button_Share.SetActive(Int32.Parse(elemet.m_Value) != 0 && UnitySystemConf.SystemData.m_ucLevel>=30&&InitServerConfig.bIosReview==false);
        }

        Show();
    }
    void OnShare(GameObject go)
    {
        GameAllEx.Instance.GetShareText(30002, (int)UnitySystemConf.SystemData.m_ucLevel, 0);
    }
    public void CreatEff(String Name)
    {
        m_EffectName = Name;
        // Loading is asynchronous; CreateEffect runs later with the loaded object.
        Game.ResourceManager.Instance.AddTaskLoad(m_EffectName, CreateEffect);
    }

    void CreateEffect(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            ILog.Debug("Load Model " + m_EffectName + " failed!");
            return;
        }

        m_Effect = GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        // Every instantiated effect goes into mEffectlist so that Close can destroy it.
        mEffectlist.Add(m_Effect);
        m_Effect.transform.parent = m_LevelupInfo.m_Sprite_Levelup.transform;

        // The effect sits 45 units above the centre of the level-up sprite, and SetGoBehindTarget
        // then sets its render order relative to that sprite.
        m_Effect.transform.localPosition = new Vector3(0, 45, 0);

        if (m_LevelupInfo && m_LevelupInfo.m_Sprite_Levelup)
        {
            ChangeRenderQueue.SetGoBehindTarget(m_Effect, m_LevelupInfo.m_Sprite_Levelup);
        }
    }

    public void Show()
    {
        m_UI_Levelup.gameObject.SetActive(true);
        if (vc != m_UI_Levelup.transform.localPosition)
        {
            m_UI_Levelup.transform.localPosition = vc;
        }
        // Two effects are loaded on each show, and both end up in mEffectlist.
        CreatEff("common_ui_shengji_01");
        CreatEff("common_ui_shengji_02");
        m_NowLv = (int)(UnitySystemConf.SystemData.m_ucLevel);

        CData_Exp_Element tmpExpData = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1, m_NowLv);
        // The row for the previous level gives the "before" values shown beside the current
        // level's "after" values.
        CData_Exp_Element tmpExpLastData = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1, m_NowLv - 1);

        UIEventListener.Get(m_LevelupInfo.m_Button_Close).onClick    = Close;

        m_LevelupInfo.m_Label_LevelNum.text = m_NowLv.ToString();
        m_LevelupInfo.m_Label_LevelNum.transform.FindChild("Label_LevelNumB").GetComponent<UILabel>().text = m_NowLv.ToString();

        m_LevelupInfo.m_Label_Level1.text = (m_NowLv - 1).ToString();

        m_LevelupInfo.m_Label_Level2.text = m_NowLv.ToString();

        // Each shown maximum is the table's m_MaxFatigue plus 80; a value of 100 shows as 180.
        m_LevelupInfo.m_Label_MaxHplup1.text = (tmpExpLastData.m_MaxFatigue + 80).ToString();
        m_LevelupInfo.m_Label_MaxHplup2.text = (tmpExpData.m_MaxFatigue + 80).ToString();
        m_LevelupInfo.m_Label_Hp1.text = ((int)UnitySystemConf.SystemData.m_ucFatigue).ToString();
        // The second stamina value is the current m_ucFatigue plus this level's m_FatiguePrize;
        // for example 50 plus 20 shows 70.
        m_LevelupInfo.m_Label_Hp2.text = ((int)UnitySystemConf.SystemData.m_ucFatigue + tmpExpData.m_FatiguePrize).ToString();

        // In the experience table, "0" means no unlock in that slot. A second slot shows only when
        // the first one is set, so a row with only icon2 set shows neither.
        if (tmpExpData.m_UnlockSysIcon1 == "0")
        {
            m_LevelupInfo.m_GameObject_FunctionInt1.SetActive(false);
            m_LevelupInfo.m_GameObject_FunctionInt2.SetActive(false);
        }
        else if (tmpExpData.m_UnlockSysIcon1 != "0" && tmpExpData.m_UnlockSysIcon2 == "0")
        {
            m_LevelupInfo.m_GameObject_FunctionInt1.SetActive(true);
            m_LevelupInfo.m_GameObject_FunctionInt2.SetActive(false);
        }
        else if (tmpExpData.m_UnlockSysIcon1 != "0" && tmpExpData.m_UnlockSysIcon2 != "0")
        {
            m_LevelupInfo.m_GameObject_FunctionInt1.SetActive(true);
            m_LevelupInfo.m_GameObject_FunctionInt2.SetActive(true);
        }

        // ShowFunctionInt reads the activeSelf states just set above, so the visibility must be
        // decided first.
        ShowFunctionInt();
        PlayAnim();
        // On mobile builds, levels 10, 20, 30, 40 and 50 each send their SDK key event once: the
        // stored state at the given index is checked for "0" and then set to "1". Levels 13, 15
        // and 18 send theirs on every show. The level is reported to the SDK each time.
        if (SdkConector.g_useAndroidAndIos)
        {
            if (UnitySystemConf.SystemData.m_ucLevel == 10)
            {
                if (SdkConector.GetAdustState(3).Equals("0"))
                {
                    SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken3);
                    SdkConector.SetAdustState(3, "1");
                }
            }
            else if (UnitySystemConf.SystemData.m_ucLevel == 20)
            {
                if (SdkConector.GetAdustState(8).Equals("0"))
                {
                    SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken8);
                    SdkConector.SetAdustState(8, "1");
                }
            }
            else if (UnitySystemConf.SystemData.m_ucLevel == 30)
            {
                if (SdkConector.GetAdustState(10).Equals("0"))
                {
                    SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken10);
                    SdkConector.SetAdustState(10, "1");
                }
            }
            else if (UnitySystemConf.SystemData.m_ucLevel == 40)
            {
                if (SdkConector.GetAdustState(7).Equals("0"))
                {
                    SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken7);
                    SdkConector.SetAdustState(7, "1");
                }
            }
            else if (UnitySystemConf.SystemData.m_ucLevel == 50)
            {
                if (SdkConector.GetAdustState(12).Equals("0"))
                {
                    SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken12);
                    SdkConector.SetAdustState(12, "1");
                }
            }
            else if (UnitySystemConf.SystemData.m_ucLevel == 13)
            {
                SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken105);
            }
            else if (UnitySystemConf.SystemData.m_ucLevel == 15)
            {
                SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken106);
            }
            else if (UnitySystemConf.SystemData.m_ucLevel == 18)
            {
                SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken107);
            }
            SdkConector.SdkSetLevel(UnitySystemConf.SystemData.m_ucLevel + "");
        }
    }

    public void ShowFunctionInt()
    {
        CData_Exp_Element Value = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1, m_NowLv);
        if (m_LevelupInfo.m_GameObject_FunctionInt1.activeSelf)
        {
            m_LevelupInfo.m_Label_FunctionTitle1.text = Value.m_UnlockSysName1;
            m_LevelupInfo.m_Label_FunctionInt1.text = Value.m_UnlockSysInfo1;
            m_LevelupInfo.m_Label_LevelNum1.text = Value.m_UnlockSysLevel1.ToString();
            m_LevelupInfo.m_Sprite_FunctionIcon1.spriteName = Value.m_UnlockSysIcon1;

            // The unlock level is compared with the current level: equal marks the slot new, lower
            // shows it unlocked, and higher shows the lock.
            if (m_NowLv == Value.m_UnlockSysLevel1)
            {
                m_LevelupInfo.m_Sprite_New1.gameObject.SetActive(true);
                m_LevelupInfo.m_Sprite_lock1.gameObject.SetActive(false);
            }
            else if (Value.m_UnlockSysLevel1 < m_NowLv)
            {
                m_LevelupInfo.m_Sprite_New1.gameObject.SetActive(false);
                m_LevelupInfo.m_Sprite_lock1.gameObject.SetActive(false);
            }
            else if (Value.m_UnlockSysLevel1 > m_NowLv)
            {
                m_LevelupInfo.m_Sprite_New1.gameObject.SetActive(false);
                m_LevelupInfo.m_Sprite_lock1.gameObject.SetActive(true);
            }
        }


        if (m_LevelupInfo.m_GameObject_FunctionInt2.activeSelf)
        {
            m_LevelupInfo.m_Label_FunctionTitle2.text = Value.m_UnlockSysName2;
            m_LevelupInfo.m_Label_FunctionInt2.text = Value.m_UnlockSysInfo2;
            m_LevelupInfo.m_Label_LevelNum2.text = Value.m_UnlockSysLevel2.ToString();
            m_LevelupInfo.m_Sprite_FunctionIcon2.spriteName = Value.m_UnlockSysIcon2;

            // Slot 2 also switches between the "open" label and the level-number label; the label
            // appears only while the feature is still locked.
            if (m_NowLv == Value.m_UnlockSysLevel2)
            {
                m_LevelupInfo.m_Sprite_New2.gameObject.SetActive(true);
                m_LevelupInfo.m_Sprite_lock2.gameObject.SetActive(false);
                m_LevelupInfo.m_Label_FunctionOpen2.gameObject.SetActive(true);
                m_LevelupInfo.m_Label_LevelNum2.gameObject.SetActive(false);
            }
            else if (Value.m_UnlockSysLevel2 < m_NowLv)
            {
                m_LevelupInfo.m_Sprite_New2.gameObject.SetActive(false);
                m_LevelupInfo.m_Sprite_lock2.gameObject.SetActive(false);
                m_LevelupInfo.m_Label_FunctionOpen2.gameObject.SetActive(true);
                m_LevelupInfo.m_Label_LevelNum2.gameObject.SetActive(false);
            }
            else if (Value.m_UnlockSysLevel2 > m_NowLv)
            {
                m_LevelupInfo.m_Sprite_New2.gameObject.SetActive(false);
                m_LevelupInfo.m_Sprite_lock2.gameObject.SetActive(true);
                m_LevelupInfo.m_Label_FunctionOpen2.gameObject.SetActive(false);
                m_LevelupInfo.m_Label_LevelNum2.gameObject.SetActive(true);
            }
        }
    }
    public void Close(GameObject go)
    {
        for(int i=0;i<mEffectlist.Count;i++)
        {
            GameObject.Destroy(mEffectlist[i].gameObject);
        }
        mEffectlist.Clear();

        // type tells the unlock panel what was active when this panel closed: 1 for the battle-win
        // frame, 2 for the map frame, and 0 otherwise.
        int type = 0;
        BattleWinFrame tmpFrame = Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME);
        if (tmpFrame.Actived)
        {
            for (int i = 0; i < tmpFrame.m_effObjList.Count; i++)
            {
                // The battle-win frame's effects are shown again, and the tutorial may send the
                // player from that frame to the main city.
                tmpFrame.m_effObjList[i].gameObject.SetActive(true);
            }
            type = 1;
            if (CTutorial.LvlupToCityGuide(UnitySystemConf.SystemData.m_ucLevel))
            {
                tmpFrame.GotoMainCity(null);
            }
        }
        else
        {
            MapFrame tmpMapFrame = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
            if (tmpMapFrame != null && tmpMapFrame.Actived)
            {
                type = 2;
                if (CTutorial.LvlupToCityGuide(UnitySystemConf.SystemData.m_ucLevel))
                {
                    tmpMapFrame.OnEnterCity(null);
                }
                // The argument tells the tutorial whether neither the battle-win frame nor the map
                // frame was active.
                CTutorial.MapOrCityFrameOpenPanel(false);
            }
            else
            {
                CTutorial.MapOrCityFrameOpenPanel(true);
            }
        }

        CData_Exp_Element tmpExpData = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1, UnitySystemConf.SystemData.m_ucLevel);
        // The unlock panel opens only when the current level's row has m_ISView equal to 1, and it
        // is activated before SetInfo is called.
        if (tmpExpData.m_ISView == 1)
        {
            Mgr.UI.Active(FrameID.FRAME_LEVELUPUNLOCK, null, true, eUIPrioType.Prio_Default);
            Mgr.UI.GetPanel<LevelupUnlock>(FrameID.FRAME_LEVELUPUNLOCK).SetInfo(UnitySystemConf.SystemData.m_ucLevel, type);
        }
        this.DeActive();
    }
    public void PlayAnim()
    {
        // Every tweener on the level-limit sprite is reset before playing, so the animation
        // restarts from the start on each show.
        UITweener[] forS = m_LevelupInfo.m_Sprite_LevelLimit1ef.GetComponents<UITweener>();
        foreach (UITweener s in forS)
        {
            s.ResetToBeginning();
            s.PlayForward();
        }
    }

}
