/*
 * Runs the victory screen shown after a won stage. On activation it reads the config row for the
 * current pass ID, resets and positions the panel widgets, then starts a timed coroutine that
 * reveals stars, experience bars, rewards and finally the exit buttons. Castle and Activity18
 * stages take a shorter path without stars or the hero model, and all other stages take the full
 * path. Resource loads finish through callbacks that attach effects and record them in lists,
 * which DeInitView and ClearEffect later destroy; DeInitView also empties the reward maps and
 * per-hero bars built during the display. Leaving through the next or main-city button loads a
 * scene, and for most stage types the matching panel is reopened once loading completes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

//战胜利界面
class BattleWinFrame : UIBasePanel
{
    /// <summary>
    /// Fetched from Script.m_Offset in Create; it holds the star sprites, condition labels and
    /// reward widgets used throughout the reveal.
    /// </summary>
    public BattleWinScript battleWinOffsetScript;
    /// <summary>
    /// Set in Create from m_HeroHead; the heads drawn for the results are clones of that object,
    /// not this component instance.
    /// </summary>
    public BattleWinHeroHeadScript heroHeadScript;
    //这一关属性
    private CData_EctypeCfg_Element m_cfgElement = null;
    /// <summary>
    /// Compared with the wanted layout in InitPos to decide whether the lists are shifted left or
    /// right.
    /// </summary>
    bool bLeftOff = false;
    /// <summary>
    /// Set by the caller before activation to request the new-hero popup; ActiveComplete zeroes
    /// m_getHeroId when this is false, and the popup step clears it after opening the panel.
    /// </summary>
    public bool m_beShowGetHero = false;
    public int m_getHeroId = 0;

    /// <summary>
    /// Looked up with GetComponent on every access; the Unity bool test returns null once FrameObj
    /// is missing or destroyed, which SetScreenAdapt and DeInitView check before touching widgets.
    /// </summary>
    private UI_EctypeResultWinUI Script
    {
        get
        {
            if (!FrameObj)
            {
                return null;
            }
            return FrameObj.GetComponent<UI_EctypeResultWinUI>();
        }
    }

    /// <summary>
    /// Number of stars earned, set before activation; ShowPass reveals that many stars
    /// (performStarEffect ignores indexes 3 and up) and plays the extra flash only when it equals
    /// 3.
    /// </summary>
    public int StarLevel { get; set; }

    public BattleWinFrame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = false;
    }

    protected override void ActiveComplete()
    {
        // Create runs before the base completion so the widgets are wired and reset first; a
        // tutorial id above zero found here also makes WinSurfaceDropItem skip the level-up panel
        // later.
        Create();
        base.ActiveComplete();
        // m_getHeroId survives only when m_beShowGetHero was set before activation, so an id left
        // over from an earlier win cannot trigger the popup.
        if (!m_beShowGetHero)
        {
            m_getHeroId = 0;
        }
        bGuideId = CTutorial.BattleCanGuide();
        if (bGuideId > 0)
        {
            CTutorial.Begin(bGuideId);
        }
    }

    /// <summary>
    /// Set the first time SetScreenAdapt gets past its early returns, so the button's base position
    /// is captured only once.
    /// </summary>
    private bool bInitScreenAdapt = false;
    /// <summary>
    /// Base local position of the main-city button; the adapt deltas are added to this stored value
    /// rather than to the current position, so repeated calls do not accumulate.
    /// </summary>
    private Vector3 m_Button_GoBackCityMainVec3 = new Vector3(0f, 0f, 0.0f);

    public void Create()
    {
        // BeCreate guards against building twice; InitFrameUI must run before Show so that stars,
        // buttons and reward groups start hidden and the reveal can turn them on.
        if (!BeCreate)
        {
            //从2014/12/12开始，所有关卡结构统一为章-节-关，配置文件修改后不会有影响，此处不会取不出这个关卡配置
            m_cfgElement = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
            battleWinOffsetScript = Script.m_Offset.GetComponent<BattleWinScript>();
            heroHeadScript = Script.m_HeroHead.GetComponent<BattleWinHeroHeadScript>();
            InitFrameUI();
            // The reveal runs as a coroutine hosted on Mgr.Instance and starts after a wait of
            // invokeTime seconds.
            Mgr.Instance.StartCoroutine(Show(invokeTime));


            UIEventListener.Get(Script.m_ButtoneNext).onClick = GoNext;
            UIEventListener.Get(Script.m_Button_GoBackCityMain).onClick = GotoMainCity;
            UIEventListener.Get(Script.m_Button_BattleData).onClick = ClickBattleData;
            SetScreenAdapt();


        }


    }

    public override void SetScreenAdapt()
    {
        if (Script == null)
        {
            return;
        }

        ScreenAdapt st = GUIRoot.Instance.GetScreenAdapt();
        // Returns without moving the button when the adapter uses the camera field of view instead
        // of the full-screen layout.
        if (!st.m_bUseFullScreen && st.m_bUseCameraFov)
        {
            return;
        }

        if (bInitScreenAdapt == false)
        {
            bInitScreenAdapt = true;
            m_Button_GoBackCityMainVec3 = Script.m_Button_GoBackCityMain.transform.localPosition;
        }

        // Example: a base of (300, -200, 0) with deltas 40 and -10 gives (340, -210, 0), whatever
        // position the button had before.
        float transformX = m_Button_GoBackCityMainVec3.x + st.m_fAdaptDeltaX;
        float transformY = m_Button_GoBackCityMainVec3.y + st.m_fAdaptDeltaY;
        float transformZ = m_Button_GoBackCityMainVec3.z;

        Script.m_Button_GoBackCityMain.transform.localPosition = new Vector3(transformX, transformY, transformZ);
    }
    //展示时间
    float[] m_showTime = { 1.4f, 0.6f, 1f, 1f };
    /// <summary>
    /// Two effect slots that DeInitView destroys and sets back to null.
    /// </summary>
    GameObject[] m_effect = new GameObject[2];

    /// <summary>
    /// One animated bar per hero id, with the account bar stored under the main hero id; Update
    /// ticks each bar every frame, and DeInitView empties the map so a later display can Add the
    /// same keys again.
    /// </summary>
    Dictionary<int, HeroBarBase> m_bar = new Dictionary<int, HeroBarBase>();
   
    /// <summary>
    /// Stage reward amounts by item id (51 coin, 50 diamond, 55 honour, 54 military merit, per the
    /// reward comments in WinSurfaceDropItem); filled with Add, so each id can be added only once
    /// until DeInitView clears the map.
    /// </summary>
    Dictionary<int, int> m_GoldDic = new Dictionary<int, int>();
    /// <summary>
    /// Hunter-stage rewards by item id (50 diamond, 51 coin, 59 hunter experience), cleared
    /// together with the other maps in DeInitView.
    /// </summary>
    Dictionary<int, int> m_HunterRewardDic = new Dictionary<int, int>();
    /// <summary>
    /// Besides the base update, advances every hero bar animation and the hunter bar fill on each
    /// frame.
    /// </summary>
    public override void Update()
    {
        base.Update();
        foreach (var item in m_bar.Values)
        {
            item.Update();
        }

        UpdateHunterExp();
    }
    /// <summary>
    /// Delay before Show chooses a display path.
    /// </summary>
    float invokeTime = 0.01f;
    //显示流程
    IEnumerator Show(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        // Castle and Activity18 stages take ShowPoint, which skips the stars and the hero model;
        // Flag and every other type take ShowPass.
        switch ((EctypeType)m_cfgElement.m_EctypeDifficulty)
        {
            case EctypeType.Castle:
            case EctypeType.Activity18:
                Mgr.Instance.StartCoroutine(ShowPoint());
                break;
            case EctypeType.Flag:
            default:
                Mgr.Instance.StartCoroutine(ShowPass());
                break;
        }
    }
    #region 关
    /// <summary>
    /// Effect resource names loaded through Game.ResourceManager; the wings go under
    /// m_Eff_VictoryWing, the three-star flash under m_Eff_3StarFlash, and m_Effect2 under the
    /// light background.
    /// </summary>
    string m_winEffectName = "common_ui_VictoryWings";
    string m_star3EffectName = "common_ui_BattleWin_3StarFlash";
    string m_Effect2 = "common_ui_shengji_02";
    private List<GameObject> m_cacheObj = new List<GameObject>();
    /// <summary>
    /// Tutorial id from CTutorial.BattleCanGuide, set in ActiveComplete; any value above zero
    /// suppresses the level-up panel.
    /// </summary>
    public int bGuideId = -1;

    /// <summary>
    /// Shows star i and enables all its tweeners, then hooks the finish callback onto the longest
    /// one so the hit effect plays when the star's animation ends. Example: with tweeners of 0.3 s
    /// and 0.5 s the callback goes on the 0.5 s one; on a tie the first one is kept, and if every
    /// duration is 0 no callback is set and that star gets no hit effect.
    /// </summary>
    private void performStarEffect(int i)
    {
        if (i >= 3)//only  3 stars
            return;
        UISprite sp = battleWinOffsetScript.Sprite_Star[i];
        if (sp==null)
        {
            return;
        }
        sp.gameObject.SetActive(true);
        //process animation for the star visible
        float animationMaxTime=0.0f;
        UITweener utween = null;
        var utweens = ((Component)sp).GetComponents<UITweener>();
        foreach(var ui in utweens)
        {
            ui.enabled = true;
            if (ui.duration>animationMaxTime)
            {
                utween = ui;
                animationMaxTime=ui.duration;
            }
        }
        if (utween!=null)
        {
            // Each index has its own callback because SetOnFinished takes a parameterless
            // delegate; all three lead to playHitEff with the matching index.
            if(i==0)
                utween.SetOnFinished(onStarActionFinished1);
            else if(i==1)
                utween.SetOnFinished(onStarActionFinished2);
            else if(i==2)
                utween.SetOnFinished(onStarActionFinished3);
        }
    }

    //hero modle anim
    private void CreateModel(UnityEngine.Object mObject)
    {
        // Called when the main hero's model resource is ready; the EctypeEliteAchieveWin panel
        // builds the model under the child named m_HeroPos, receiving star 0's object, 1.65 and
        // the two clip names, and DeActive later asks that panel to delete it.
        Mgr.UI.GetPanel<EctypeEliteAchieveWin>(FrameID.FRAME_ECTYPEELITEACHIEVEWIN)
            .CreatHeroAnimationModel(mObject, ((Component)Script).gameObject.transform.FindChild("m_HeroPos"),
                ((Component)battleWinOffsetScript.Sprite_Star[0]).gameObject,1.65f, "ectype_clear", "ectype_clear_idle");
    }

    /// <summary>
    /// Full reveal timeline: loads are started first and finish through callbacks, while fixed
    /// waits pace the steps. Example with StarLevel 3: stars appear at 1.4, 1.6 and 1.8 s, the
    /// flash and hold effects are requested at 2.6 s, the experience bars at 3.2 s and the drops at
    /// 4.2 s, plus 1 s more when the hero popup is due; the buttons come last.
    /// </summary>
    IEnumerator ShowPass()
    {
        string heroName = Data_HeroProperty.MainHeroName;
        Game.ResourceManager.Instance.TryGetResObj(heroName, CreateModel);
        Game.ResourceManager.Instance.AddTaskLoad(m_Effect2, CreateEffect2);
        Game.ResourceManager.Instance.AddTaskLoad(_keepStarStartEffectName, CreateStarStartEffect);
			
        // Condition labels are filled at once, before the first wait, while the stars are still
        // hidden.
        WinSurfacePassHead();//关通关
        Game.ResourceManager.Instance.AddTaskLoad(m_winEffectName, CreateWinEffect);
        yield return new WaitForSeconds(m_showTime[0]);
        //播放星星出现
        for(int i=0;i<StarLevel;i++)
        {
            performStarEffect(i);
            yield return new WaitForSeconds(0.2f);
        }
        yield return new WaitForSeconds(0.6f);
        // The three-star flash is requested only for a full rating; the hold effect below is
        // requested for every rating and placed per star by playKeepEff.
        if (StarLevel==3)
        {
            Game.ResourceManager.Instance.AddTaskLoad(m_star3EffectName, CreaateStar3Effect);
        }
        Game.ResourceManager.Instance.AddTaskLoad(_keepStarHoldEffectName, CreateKeepEff);
        
        yield return new WaitForSeconds(m_showTime[1]);
        // Hunter stages (Activity21) show the hunter bar and static hero heads instead of the
        // account and hero experience bars.
        if ((EctypeType)m_cfgElement.m_EctypeDifficulty == EctypeType.Activity21)
        {
            WinHunterExperienceBar();
        }
        else
        {
            WinSurfaceExperienceBar();
        }
        yield return new WaitForSeconds(m_showTime[2]);
        //掉落物品
        WinSurfaceDropItem();

        //是否弹出hero获取界面(不加战斗英雄)
        if (m_beShowGetHero && m_getHeroId != 0)
        {
            // WinSurfaceDropItem has already cancelled the level-up animation for this case; the
            // flag is cleared after the popup opens so the popup does not repeat.
            yield return new WaitForSeconds(m_showTime[3]);

            HeroGetInfo heroinfo = new HeroGetInfo();
            heroinfo.m_nHeroID = m_getHeroId;
            heroinfo.m_bIsNewHero = true;
            Mgr.UI.Active(FrameID.FRAME_GETHERO, heroinfo);
            m_beShowGetHero = false;
        }

        // The buttons appear only at the end of the timeline, so the player cannot leave in the
        // middle of the reveal.
        Script.m_ButtoneNext.SetActive(true);
        Script.m_Button_GoBackCityMain.SetActive(true);
    }

    /// <summary>
    /// Resource callback that adds a hold effect on each earned star.
    /// </summary>
    void CreateKeepEff(UnityEngine.Object effectRes)
    {
        playKeepEff(StarLevel, effectRes);
    }

    /// <summary>
    /// Resource callback that plays the opening effect at star 1's position.
    /// </summary>
    void CreateStarStartEffect(UnityEngine.Object effectRes)
    {
        PlayEffStart(effectRes);
    }

    #endregion


    #region 点
    /// <summary>
    /// Shorter path for Castle and Activity18 stages: the experience bars appear after 0.6 s and
    /// the drops after another 1 s, followed by the optional hero popup and the buttons, with no
    /// stars, condition labels or hero model.
    /// </summary>
    IEnumerator ShowPoint()
    {
        yield return new WaitForSeconds(m_showTime[1]);
        //hero经验条
        WinSurfaceExperienceBar();

        yield return new WaitForSeconds(m_showTime[2]);
        //掉落物品
        WinSurfaceDropItem();

        //是否弹出hero获取界面(不加战斗英雄)
        if (m_beShowGetHero && m_getHeroId != 0)
        {
            yield return new WaitForSeconds(m_showTime[3]);

            HeroGetInfo heroinfo = new HeroGetInfo();
            heroinfo.m_nHeroID = m_getHeroId;
            heroinfo.m_bIsNewHero = true;
            Mgr.UI.Active(FrameID.FRAME_GETHERO, heroinfo);
            m_beShowGetHero = false;
        }

        Script.m_ButtoneNext.SetActive(true);
        Script.m_Button_GoBackCityMain.SetActive(true);
    }
    //改为通天塔专用，不要乱修改
    void WinSurfacePointHead()
    {

    }

    /// <summary>
    /// Copies every widget reference from the panel script onto the head component, adding that
    /// component if it is absent, so the head object can be cloned per hero and each clone reaches
    /// its widgets through this component.
    /// </summary>
    void InitHead()
    {
        //初始化hero头部
        BattleWinHeroHeadScript headScript = Script.m_HeroHead.GetComponent<BattleWinHeroHeadScript>();
        if (headScript == null)
            headScript = Script.m_HeroHead.AddComponent<BattleWinHeroHeadScript>();
        headScript.m_ExpGroup = Script.m_ExpGroup;
        headScript.m_HeroDead = Script.m_HeroDead;
        headScript.m_HeroExp = Script.m_HeroExp;
        headScript.m_HeroHP = Script.m_HeroHP;
        headScript.m_HPGroup = Script.m_HPGroup;
        headScript.m_Label_HeroExp = Script.m_Label_HeroExp;
        headScript.m_Label_HeroHP = Script.m_Label_HeroHP;
        headScript.m_Label_HeroLv = Script.m_Label_HeroLv;
        headScript.m_Sprite_Head = Script.m_Sprite_Head;
        headScript.m_Sprite_LvS = Script.m_Sprite_LvS;
        headScript.m_Sprite_HeadQuality = Script.m_Sprite_HeadQuality;
        headScript.m_Sprite_HeroStarLV = Script.m_Sprite_HeroStarLV;
        headScript.m_LvUpText = Script.m_Label_LvupText;
        headScript.m_Label_HeroExpMax = Script.m_Label_HeroExpMax;
    }
    #endregion
    /// <summary>
    /// Difficulty values 6 and 18 hide the extra star backgrounds, the offset group, the hero
    /// experience bar and both experience labels, and any other value shows them. Each widget is
    /// switched only when its state is wrong, so repeated calls make no further changes.
    /// </summary>
    void InitBloodView()
    {
        bool bBlood = m_cfgElement.m_EctypeDifficulty == 6 || m_cfgElement.m_EctypeDifficulty == 18;
        //暂时只有巅峰试炼会有这些改变 （08 但精英关也要求了）
        if (Script.m_Sprite_starBG3.enabled == bBlood)
        {
            Script.m_Sprite_starBG3.enabled = !bBlood;
        }
        if (Script.m_Sprite_starBG4.enabled == bBlood)
        {
            Script.m_Sprite_starBG4.enabled = !bBlood;
        }
        if (Script.m_Sprite_starBG5.enabled == bBlood)
        {
            Script.m_Sprite_starBG5.enabled = !bBlood;
        }

        //巅峰试炼关才会有变化
        if (Script.m_Offset.activeSelf == bBlood)
        {
            Script.m_Offset.SetActive(!bBlood);
        }
        if (Script.m_HeroExp.gameObject.activeSelf == bBlood)
        {
            Script.m_HeroExp.gameObject.SetActive(!bBlood);
        }

        if (Script.m_Label_EXP1.enabled == bBlood)
        {
            Script.m_Label_EXP1.enabled = !bBlood;
        }
        if (Script.m_Label_HeroExp.enabled == bBlood)
        {
            Script.m_Label_HeroExp.enabled = !bBlood;
        }
    }

    /// <summary>
    /// Activity18 stages want the hero list, item list, head background and wing effect shifted 135
    /// units left. The shift is applied only when that wanted state differs from bLeftOff, and the
    /// opposite mismatch moves the same widgets 135 units right.
    /// </summary>
    void InitPos()
    {
        bool bTempLeftOff = false;
        if ((EctypeType)m_cfgElement.m_EctypeDifficulty == EctypeType.Activity18)
            bTempLeftOff = true;
        Vector3 vecOffSet = Vector3.zero;
        if (bTempLeftOff && !bLeftOff)
        {
            vecOffSet = new Vector3(-135f, 0, 0);
        }
        else if (!bTempLeftOff && bLeftOff)
        {
            vecOffSet = new Vector3(135f, 0, 0);
        }
        if (vecOffSet != Vector3.zero)
        {
            Script.m_HeroList.transform.localPosition += vecOffSet;
            Script.m_ItemList.transform.localPosition += vecOffSet;
            Script.m_WinHeadBG.transform.localPosition += vecOffSet;
            Script.m_Eff_VictoryWing.transform.localPosition += vecOffSet;
        }


    }
    /// 关通关
    void WinSurfacePassHead()
    {
        // InitFrameUI hid these labels; here each config condition index is looked up in the
        // condition table and its description is shown in the label at the same position.
        for (int a = 0; a < m_cfgElement.m_Condition.Length && a < battleWinOffsetScript.Condition.Length; a++)
        {
            // The config may list more conditions than there are label slots. A missing slot skips
            // that condition, and the loop stops at the last label slot.
            if (battleWinOffsetScript.Condition[a] == null)
                continue;
            battleWinOffsetScript.Condition[a].gameObject.SetActive(true);
            var m_conditionElement = CData_EctypeCondition.GetInstance().GetValue_ByConditionIndex(
                m_cfgElement.m_Condition[a]);
            battleWinOffsetScript.Condition[a].text = m_conditionElement.m_ConditionDescript;
        }
    }

    /// 初始化经验条
    void WinSurfaceExperienceBar()
    {
        //账号头部 
        battleWinOffsetScript.RewardObj.SetActive(true); //为了不让exp下面的内容挡住，加这个判断
        // The account bar uses the main hero id as its m_bar key; the hero loop below skips the
        // main hero, so no second Add uses that key.
        BattleWinHeroBar accountBar = new BattleWinHeroBar();

        Receive_ChangeData cData = ChangeData.getPlayerData();
        accountBar.Init(cData, Script.m_AccountExp, Script.m_Label_EXP, Script.m_AccountExp2, battleWinOffsetScript.Label_AccountLv, battleWinOffsetScript.Label_EXPPercent);
        m_bar.Add(Data_HeroProperty.MainHeroID, accountBar);
        // The gain label shows as "+N" and is hidden when the change is 0.
        battleWinOffsetScript.Label_AccountExp.text = "+" + cData.m_iChangeNum;
        battleWinOffsetScript.Label_AccountExp.gameObject.SetActive(cData.m_iChangeNum != 0);
        
        // Hero头相关
        Script.m_HeroHead.SetActive(true);
        GameObject _Hero_head = Script.m_HeroHead;
        //去掉战遗英雄头像
        List<SystemGlobal.stBattleHero> heroList = SystemGlobal.GetInstance().m_BattleHero;
        // When a companion hero is configured, the list is rebuilt to keep only heroes that are
        // present in m_heroInfos and absent from m_comBattleHero.
        if (m_cfgElement.m_ComHeroID != 0)
        {
            List<SystemGlobal.stBattleHero> tempHero = new List<SystemGlobal.stBattleHero>();
            foreach (var item in heroList)
            {
                if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(item.nHeroId) && !SystemGlobal.GetInstance().m_comBattleHero.Contains(item.nHeroId))
                {
                    tempHero.Add(item);
                }
            }
            heroList = tempHero;
        }
        // Only the first Count minus bench-size entries get a head. Example: with 4 entries and no
        // bench heroes, nHerosCount is 4 and the position index starts at 2; a count of zero or
        // less draws no heads.
        int nHerosCount = heroList.Count - SystemGlobal.s_PvpBenchHeros.Count;

        int _start_pos_index1 = nHerosCount - 2;
        for (int i = 0; i < nHerosCount; i++)
        {
            int nHeroID = heroList[i].nHeroId;
            //hero头部
            if (nHeroID != Data_HeroProperty.MainHeroID)
            {
                // Clones are placed relative to the template's world position, 0.4 units per index
                // step. Example with the index starting at 2: successive non-main heroes land at
                // +0.8, +0.4, 0 and -0.4, and the main hero is skipped without using up an index.
                GameObject _tempHero = (GameObject)Object.Instantiate(_Hero_head,
                    _Hero_head.transform.position + new Vector3(_start_pos_index1 * 0.4f, 0, 0), Quaternion.identity);
                _tempHero.SetActive(true);

                _tempHero.transform.parent = Script.m_HeroList.transform;
                _tempHero.transform.localScale = Vector3.one;

                BattleWinHeroHeadScript temHeadSript = _tempHero.GetComponent<BattleWinHeroHeadScript>();

                CData_Hero_Element heroElement = CData_Hero.GetInstance().GetValue_ByID(nHeroID);

                // Unlike InitBloodView, only difficulty 18 switches the heads to HP mode.
                bool bBlood = m_cfgElement.m_EctypeDifficulty == 18;
                //暂时只有巅峰试炼会有这些改变
                if (temHeadSript.m_ExpGroup.activeSelf == bBlood)
                {
                    temHeadSript.m_ExpGroup.SetActive(!bBlood);
                }
                if (temHeadSript.m_HPGroup.activeSelf != bBlood)
                {
                    temHeadSript.m_HPGroup.SetActive(bBlood);
                }

                if (bBlood)
                {
                    Class_HeroProperty.MaxHP(nHeroID);
                    // Remaining HP as a fraction of 1000. Example: a hurt value of 250 gives 0.75,
                    // shown as "75%"; a value of 1000 or more gives 0 or less, so the head is
                    // marked dead and its HP group is hidden.
                    float percent = 1f - UnitySystemConf.SystemData.m_heroInfos[nHeroID].m_uiBossTowerHurtHP / 1000.0f;
                    if (percent > 0f)
                    {
                        if (temHeadSript.m_HeroDead.activeSelf)
                        {
                            temHeadSript.m_HeroDead.SetActive(false);
                        }
                        if (percent > 1f)
                        {
                            percent = 1f;
                        }
                        temHeadSript.m_HeroHP.value = percent;
                        temHeadSript.m_Label_HeroHP.text = ((int)(percent * 100f)).ToString() + "%";
                    }
                    else
                    {
                        if (temHeadSript.m_HPGroup.activeSelf)
                        {
                            temHeadSript.m_HPGroup.SetActive(false);
                        }
                        if (!temHeadSript.m_HeroDead.activeSelf)
                        {
                            temHeadSript.m_HeroDead.SetActive(true);
                        }
                    }
                }
                // Each hero bar is keyed by hero id and animated from Update; heroes get no
                // experience label or second bar, unlike the account bar.
                Receive_ChangeData heroData = ChangeData.getHeroData(heroElement.m_ID);
                BattleWinHeroBar heroBar = new BattleWinHeroBar();
                heroBar.Init(heroData, temHeadSript.m_HeroExp, null, null, temHeadSript.m_Label_HeroLv, temHeadSript.m_Sprite_Head);
                m_bar.Add(nHeroID, heroBar);

                temHeadSript.m_Sprite_Head.spriteName = heroElement.m_HeadPic;
                temHeadSript.m_Sprite_LvS.spriteName = "HeroLogoStar" + heroElement.m_StarHeroLogo;
                // The stage sprite name ends with the stage minus one, so stage 3 uses
                // "battleUI_star_2".
                temHeadSript.m_Sprite_HeroStarLV.spriteName = "battleUI_star_" +
                                                              (UnitySystemConf.SystemData.m_heroInfos[heroElement.m_ID].m_heroStage - 1);
                
                temHeadSript.m_Sprite_HeadQuality.spriteName =
                    StaticMethod.QualityRimName(UnitySystemConf.SystemData.m_heroInfos[heroElement.m_ID].m_heroQuality);

                temHeadSript.m_Label_HeroExp.text = "+" + heroData.m_iChangeNum;
                temHeadSript.m_Label_HeroExp.gameObject.SetActive(heroData.m_iChangeNum != 0);

                temHeadSript.m_Label_HeroExpMax.gameObject.SetActive(heroData.m_iChangeNum == 0);//显示满级
                // The levels before and after the gain are compared, and the level-up text shows
                // only when the gain crosses at least one level.
                int oldLv = StaticMethod.GetNowLevelByExp(heroData.m_uiBaseNum, 2);
                int newLv = StaticMethod.GetNowLevelByExp(heroData.m_uiBaseNum + heroData.m_iChangeNum, 2);
                bool showLvUpLabel = oldLv < newLv;
                if (temHeadSript.m_LvUpText.gameObject.activeSelf != showLvUpLabel)
                {
                    temHeadSript.m_LvUpText.gameObject.SetActive(showLvUpLabel);
                }
                //可以降序赋值 index从大到小
                _start_pos_index1--;
            }
        }
        // The template head stays hidden, so only the clones are visible.
        _Hero_head.SetActive(false);
    }

    /// <summary>
    /// Static variant used on hunter stages: places the same filtered heroes as fixed heads showing
    /// their level, with no experience bar and no level-up text. Local x is -280 + 130 * index, so
    /// with the index starting at 2 the heads land at -20, -150, -280 and so on, all at y -100.
    /// </summary>
    void SetBattleHeroInfo()
    {
        GameObject _Hero_head = Script.m_HeroHead;
        //去掉战遗英雄头像
        List<SystemGlobal.stBattleHero> heroList = SystemGlobal.GetInstance().m_BattleHero;
        if (m_cfgElement.m_ComHeroID != 0)
        {
            List<SystemGlobal.stBattleHero> tempHero = new List<SystemGlobal.stBattleHero>();
            foreach (var item in heroList)
            {
                if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(item.nHeroId) && !SystemGlobal.GetInstance().m_comBattleHero.Contains(item.nHeroId))
                {
                    tempHero.Add(item);
                }
            }
            heroList = tempHero;
        }
        int nHerosCount = heroList.Count - SystemGlobal.s_PvpBenchHeros.Count;

        int _start_pos_index1 = nHerosCount - 2;
        for (int i = 0; i < nHerosCount; i++)
        {
            int nHeroID = heroList[i].nHeroId;
            //hero头部
            if (nHeroID != Data_HeroProperty.MainHeroID)
            {
                GameObject _tempHero = (GameObject)Object.Instantiate(_Hero_head);
                _tempHero.SetActive(true);

                _tempHero.transform.parent = Script.m_HeroList.transform;
                _tempHero.transform.localPosition = new Vector3(-280f + _start_pos_index1 * 130f, -100,0);
                _tempHero.transform.localScale = Vector3.one;

                BattleWinHeroHeadScript temHeadSript = _tempHero.GetComponent<BattleWinHeroHeadScript>();

                CData_Hero_Element heroElement = CData_Hero.GetInstance().GetValue_ByID(nHeroID);

                temHeadSript.m_Sprite_Head.spriteName = heroElement.m_HeadPic;
                temHeadSript.m_Sprite_LvS.spriteName = "HeroLogoStar" + heroElement.m_StarHeroLogo;
                temHeadSript.m_Sprite_HeroStarLV.spriteName = "battleUI_star_" + (UnitySystemConf.SystemData.m_heroInfos[heroElement.m_ID].m_heroStage - 1);

                temHeadSript.m_Sprite_HeadQuality.spriteName = StaticMethod.QualityRimName(UnitySystemConf.SystemData.m_heroInfos[heroElement.m_ID].m_heroQuality);
                temHeadSript.m_Label_HeroLv.text = UnitySystemConf.SystemData.m_heroInfos[nHeroID].m_heroLevel.ToString();

                temHeadSript.m_ExpGroup.SetActive(false);
                temHeadSript.m_LvUpText.gameObject.SetActive(false);
                //可以降序赋值 index从大到小
                _start_pos_index1--;
            }
        }
        _Hero_head.SetActive(false);
    }
    ///带掉落道具
    void WinSurfaceDropItem()
    {
        // Builds one dictionary of items to display from stage rewards, hunter rewards and server
        // drops, lays out an icon for each entry, then handles the level-up panel and the
        // tutorial.
        Dictionary<int, UnitySystemConf.SystemData.ItemShowInfo> dicItem = new Dictionary<int, UnitySystemConf.SystemData.ItemShowInfo>();
        int iteIndex = 0;
        // Spacing between icons, passed to SetIconData as the x step.
        float shopSale = 100f;
        if (SystemGlobal.m_battleAtt.m_BattleBeginWrap != null &&
            SystemGlobal.m_battleAtt.m_BattleBeginWrap.m_itemInfo.Length == 5)
        {
            shopSale = 100f;
        }
        //关卡奖励——金币
        try
        {
            if (m_cfgElement.m_CoinReward > 0)
            {
                if ((EctypeType)m_cfgElement.m_EctypeDifficulty == EctypeType.Activity18)
                {
                    // Example: a coin reward of 25 at VIP 10 or higher gives (int)37.5 = 37.
                    if (UnitySystemConf.SystemData.m_ucVipLv >= 10)
                    {
                        m_GoldDic.Add(51, (int)(m_cfgElement.m_CoinReward * 1.5));
                    }
                    else
                    {
                        m_GoldDic.Add(51, (int)(m_cfgElement.m_CoinReward));
                    }
                }
                else
                {
                    m_GoldDic.Add(51, (int)(m_cfgElement.m_CoinReward));
                }
            }

            //关卡奖励——钻石
            if (m_cfgElement.m_DiamondReward > 0)
            {
                m_GoldDic.Add(50, (int)(m_cfgElement.m_DiamondReward));
            }

            //关卡奖励——荣誉
            if (m_cfgElement.m_MedalReward > 0)
            {
                m_GoldDic.Add(55, (int)(m_cfgElement.m_MedalReward));
            }
            //关卡奖励——军功
            if (m_cfgElement.m_BrandReward > 0)
            {
                //确认每周军功双倍的天数
                int day = GameUtility.GetInstance().GetWeekDayToday();
                CData_ActiveDouble_Element e = CData_ActiveDouble.GetInstance().GetValue_ByActiveID(2);
                bool dobble = false;
                if (!e.GetError())
                {
                    for (int i = 0; i < e.m_Week.Length; i++)
                    {

                        // The reward doubles when any listed weekday of activity row 2 equals
                        // today and that row's multiple is not 1; the configured multiple is not
                        // applied itself, so a multiple of 3 still gives ×2. Example: 30 becomes
                        // 60.
                        dobble |= (e.m_Week[i] == day && e.m_Multiple != 1);
                    }
                }
                int rewardMultiple = dobble ? 2 : 1;

                m_GoldDic.Add(54, (int)(m_cfgElement.m_BrandReward * rewardMultiple));
            }
        }
        catch (Exception ex)
        {
            ILog.Warn(ex.Message);
        }

        // Each stage reward becomes an ItemShowInfo passed through BaseGenerate.AddItemShowInfo,
        // and the dictionary it returns replaces dicItem.
        foreach (int key in m_GoldDic.Keys)
        {
            int rewardNum = m_GoldDic[key];
            UnitySystemConf.SystemData.ItemShowInfo info = new UnitySystemConf.SystemData.ItemShowInfo();
            info.itemId = key;
            info.itemNum = rewardNum;
            dicItem = BaseGenerate.AddItemShowInfo(dicItem, info);
        }



        //猎人副本奖励
        if ((EctypeType)m_cfgElement.m_EctypeDifficulty == EctypeType.Activity21)
        {
            // Every hunter entry whose ectype id matches the current pass contributes the reward
            // row named by its reward index.
            for (int i = 0; i < UnitySystemConf.SystemData.m_HunterEctypeInfo.Count; i++)
            {
                if (UnitySystemConf.SystemData.m_HunterEctypeInfo[i].uiEctypeId == Mgr.Prop.WorldMap.PassID)
                {
                    int RewardIndex = (int)UnitySystemConf.SystemData.m_HunterEctypeInfo[i].uiRewardIndex;
                    CData_EctypeHunterReward_Element hunterReward = CData_EctypeHunterReward.GetInstance().GetValue_ByID(RewardIndex);
                    if (!hunterReward.GetError())
                    {
                        if (hunterReward.m_DiamondReward > 0)//钻石
                        {
                            m_HunterRewardDic.Add(50, hunterReward.m_DiamondReward);
                        }
                        if (hunterReward.m_CoinReward > 0)//银子
                        {
                            m_HunterRewardDic.Add(51, hunterReward.m_CoinReward);
                        }
                        if (hunterReward.m_HunterExp > 0)//猎人经验
                        {
                            m_HunterRewardDic.Add(59, hunterReward.m_HunterExp);
                        }
                        foreach (int key in m_HunterRewardDic.Keys)
                        {
                            int rewardNum = m_HunterRewardDic[key];
                            UnitySystemConf.SystemData.ItemShowInfo info = new UnitySystemConf.SystemData.ItemShowInfo();
                            info.itemId = key;
                            info.itemNum = rewardNum;
                            dicItem = BaseGenerate.AddItemShowInfo(dicItem, info);
                        }
                    }
                }
            }

        }

        // The server drop list from the battle start data is read for every battle type except
        // PVP.
        if (SystemGlobal.s_BattleType != BattleType.BaType_PVP)
        {//pvp战斗没有这些指引 先隔离出来
            //服务器通知掉落——道具
            AwardItemInfoWrap[] itemArray = SystemGlobal.m_battleAtt.m_BattleBeginWrap.m_itemInfo;
            for (int i = 0; i < itemArray.Length; i++)
            {
                int key = (int)itemArray[i].m_uiItemID;
                int rewardNum = (int)(itemArray[i].m_uiItemNum);

                UnitySystemConf.SystemData.ItemShowInfo info = new UnitySystemConf.SystemData.ItemShowInfo();
                info.itemId = key;
                info.itemNum = rewardNum;

                dicItem = BaseGenerate.AddItemShowInfo(dicItem, info);
            }
        }

        //道具数量>6个改缩放比例
        Script.m_ItemGroup.transform.localScale = dicItem.Count <= 6 ? Vector3.one * 0.8f : Vector3.one * 0.6f;

        // Icons are numbered in dictionary enumeration order; the group above was scaled to 0.8
        // for up to six items and to 0.6 for more.
        foreach (var dicItemData in dicItem)
        {
            SetIconData(iteIndex, shopSale, dicItemData.Value.itemId, dicItemData.Value.itemNum);
            iteIndex++;
           
        }

        // A pending new-hero popup cancels the level-up animation for this screen.
        if (m_beShowGetHero && m_getHeroId != 0)//有hero获取 暂时不加英雄的升级动画
        {
            //不加动画
            OpenLevelup.Instance().m_IsLeveUp = false;
        }

        //升级面板
        if (OpenLevelup.Instance().m_IsLeveUp)
        {
            // On a level-up, the hero model is moved through SetModelPosZ and the star hold
            // effects are hidden; the flag is cleared before the tutorial check, so an active
            // battle tutorial drops the level-up panel entirely.
            Mgr.UI.GetPanel<EctypeEliteAchieveWin>(FrameID.FRAME_ECTYPEELITEACHIEVEWIN).SetModelPosZ();

            for (int i = 0; i < m_effObjList.Count; i++)
            {
                m_effObjList[i].gameObject.SetActive(false);
            }
            OpenLevelup.Instance().m_IsLeveUp = false;
            if (bGuideId > 0)
                return;

            // The level-up panel opens offset 150 units right, and the tutorial id is looked up
            // for the current player level.
            LevelupData leveUpData = new LevelupData();
            leveUpData.m_Vc3 = new Vector3(150, 0, 0);
            Mgr.UI.Active(FrameID.FRFRAME_LEVEUP, leveUpData);
            int guideId = CTutorial.GetIdByCondition(CTutorial.OnTutorCondition.TC_LevelUP, UnitySystemConf.SystemData.m_ucLevel);
            #region 判定有没有可以继续指引的id
            Mgr.UI.GetPanel<EctypeEliteAchieveWin>(FrameID.FRAME_ECTYPEELITEACHIEVEWIN).SetModelPosZ();
            // When CheckIsDoneCondition is true, the panel stays only if the guide id is above
            // zero and at least CTutorial.GetGuideId(), in which case that guide starts; otherwise
            // the panel is closed and the sounds are skipped. When it is false, the panel stays
            // and the guide starts under the same id test.
            if (CTutorial.CheckIsDoneCondition())
            {
                //没有就关掉
                if (guideId > 0)//有就
                {
                    //本地id大于等于服务器，就播放指引动画，
                    if (guideId >= CTutorial.GetGuideId())
                    {
                        CTutorial.Begin(guideId);
                    }
                    else//否则就把等级面板关掉发协议
                    {
                        Mgr.UI.DeActive(FrameID.FRFRAME_LEVEUP);
                        return;
                    }
                }
                else//不合符就把等级面板关掉发协议
                {
                    Mgr.UI.DeActive(FrameID.FRFRAME_LEVEUP);
                    return;
                }
            }
            else
            {
                if (guideId > 0)
                {
                    if (guideId >= CTutorial.GetGuideId())
                    {
                        CTutorial.Begin(guideId);
                    }
                    
                }
            }
            #endregion
            //音效
            MusicPlayer.StartPlayMusic("playerlevelup", false);
            // The level-up sound and music play only on the paths that kept the panel open.
            MusicPlayer.PlayGameMusic(MusicPlayer.MuscicType.MT_MAINROLE_LEVELUP);
        }
    }
    /// <summary>
    /// Shows one pooled item icon under m_ItemGroup at x = index * itemGap, then scales it in from
    /// zero over 0.2 s with a 0.1 s stagger per index. Example: index 3 with a gap of 100 sits at x
    /// 300 and starts growing after 0.3 s. The object is named after the item id, and pressing it
    /// shows a tip.
    /// </summary>
    void SetIconData(int index, float itemGap, int uiItemID, int itemNum)
    {
        GameObject go_Gift = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, Script.m_ItemGroup);
        go_Gift.transform.localPosition = new Vector3(index * itemGap, 0, 0);
        go_Gift.SetActive(true);
        go_Gift.name = uiItemID.ToString();
        go_Gift.transform.localScale = Vector3.zero;

        UIEquipPro _item = go_Gift.AddComponent<UIEquipPro>();
        _item.SetItemPro(uiItemID);
        _item.ShowNum(itemNum, true);

        TweenScale ts = go_Gift.AddComponent<TweenScale>();
        ts.from = Vector3.zero;
        ts.to = Vector3.one;
        ts.duration = 0.2f;
        ts.delay = 0.1f * index;

        UIEventListener.Get(go_Gift).onPress = IconPress;
    }

    /// <summary>
    /// Reads the UIEquipPro added in SetIconData; pressing opens the item tip anchored on the icon,
    /// and releasing closes it.
    /// </summary>
    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)//按下
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    /// <summary>
    /// Button handler: starts the scene change first, then deactivates and clears this frame.
    /// </summary>
    public void GoNext(GameObject go)
    {
        GoNext();
        DeActive();
        DeInitView();
    }

    /// <summary>
    /// Marks the map frame to auto-load without the mark animation, stops the battle music object,
    /// clears the UI links and reloads the stage config for the current pass before choosing a
    /// scene. PVP-type, activity, hunter, Vortex and NomanLand stages return to the main city,
    /// Castle and ordinary Flag stages load the world map of the current map id, and unlisted types
    /// load nothing. OnSwitchComplete goes into one of two callback positions depending on the
    /// stage type.
    /// </summary>
    public void GoNext()
    {
        (Mgr.UI.GetFrame(FrameID.MAP_FRAME) as MapFrame).AutoLoad = true;
        (Mgr.UI.GetFrame(FrameID.MAP_FRAME) as MapFrame).PlayMarkAnim = false;
        BetterMain oMain = BetterMain.s_BattleInst;
        if (oMain && oMain.goMusic != null)
        {
            MusicPlayer.DestoryMusic(oMain.goMusic);
        }

        UILinkMgr.Instance.Clear();

        m_cfgElement = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
        switch ((EctypeType)m_cfgElement.m_EctypeDifficulty)
        {
            case EctypeType.PVP:
                UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true, new OnSwitchComplete(OnSwitchComplete), null);
                break;
            case EctypeType.PVPMoreHero:
                UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true, new OnSwitchComplete(OnSwitchComplete), null);
                break;
            case EctypeType.UnionPVPMoreHero:
                UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true, new OnSwitchComplete(OnSwitchComplete), null);
                break;

            // Castle turns auto-load back off after it was set above.
            case EctypeType.Castle:
                (Mgr.UI.GetFrame(FrameID.MAP_FRAME) as MapFrame).AutoLoad = false;
                UISceneLoading.Instance.StartLoadScene("worldmap_" + Mgr.Prop.WorldMap.MapID, true, new OnSwitchComplete(OnSwitchComplete), null);
                break;
            case EctypeType.Flag:
                {
                    CData_EctypeStoryCfg_Element ettt = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(m_cfgElement.m_EctypeID);
                    if (ettt.m_EctypeAbility == 3)//副本ID为1181004时，为在攻城略地中爬树爬城墙的副本，即虎牢关最后一关
                    {
                        UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true, null, new OnSwitchComplete(OnSwitchComplete));
                        return;
                    }
                    UISceneLoading.Instance.StartLoadScene("worldmap_" + Mgr.Prop.WorldMap.MapID, true, new OnSwitchComplete(OnSwitchComplete), null);
                    break;
                }
            case EctypeType.Activity14:
            case EctypeType.Activity15:
            case EctypeType.Activity16:
            case EctypeType.Activity17:
                UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true, null, new OnSwitchComplete(OnSwitchComplete));
                break;
            case EctypeType.Activity18:
                UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true, null, new OnSwitchComplete(OnSwitchComplete));
                break;
            case EctypeType.Activity21:
                UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true, null, new OnSwitchComplete(OnSwitchComplete));
                break;
            case EctypeType.UnionPvpFinal:
                UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true, new OnSwitchComplete(OnSwitchComplete), null);
                break;
            case EctypeType.Vortex:
                UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true, null, new OnSwitchComplete(OnSwitchComplete));
                break;
            case EctypeType.NomanLand:
                UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true, null, new OnSwitchComplete(OnSwitchComplete));
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Runs after the scene load and returns at once on SceneType.NONE; otherwise it reopens the
    /// panel matching the stage type, while PVP and unlisted types open nothing here.
    /// </summary>
    public void OnSwitchComplete(SceneType type)
    {
        if (type == SceneType.NONE)
            return;
        switch ((EctypeType)m_cfgElement.m_EctypeDifficulty)
        {
            case EctypeType.PVPMoreHero:
                Mgr.UI.Active(FrameID.FRAME_PVPMOREHERO);
                break;
            case EctypeType.UnionPVPMoreHero:
                Mgr.UI.Active(FrameID.FRAME_UNITIONPVP);
                break;
            case EctypeType.UnionPvpFinal:
                Mgr.UI.Active(FrameID.FRAME_UNIONPVPFINAL);
                break;
            case EctypeType.Flag:
                {
                    CData_EctypeStoryCfg_Element ettt = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(m_cfgElement.m_EctypeID);
                    if (ettt.m_EctypeAbility == 3)//副本ID为1181004时，为在攻城略地中爬树爬城墙的副本，即虎牢关最后一关
                    {
                        Mgr.UI.Active(FrameID.FRAME_HARDCHALLENGEMAIN);
                        return;
                    }
                    Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME).AutoOpenSurface(); break;
                }
            case EctypeType.Activity14:
            case EctypeType.Activity15:
            case EctypeType.Activity16:
            case EctypeType.Activity17:
                Mgr.UI.Active(FrameID.FRAME_WARACTDARKHUNTING);
                break;
            case EctypeType.Activity18:
                {
                    // Activity18 reuses the animation flag from the existing SpringHunting panel,
                    // or false when that panel does not exist.
                    bool bIsNeedPlayAnim = false;
                    SpringHunting script = Mgr.UI.GetPanel<SpringHunting>(FrameID.FRAME_SPRINGHUNTING);
                    if (script != null)
                    {
                        bIsNeedPlayAnim = script.bIsNeedPlayAnim;
                    }
                    Mgr.UI.Active(FrameID.FRAME_SPRINGHUNTING, bIsNeedPlayAnim);
                }
                break;
            case EctypeType.Castle:
                  // Castle opens the stage info panel only when the lose frame's m_bBloodFail flag
                  // is set, and clears that flag first.
                  BattleLoseFrame frame = Mgr.UI.GetPanel<BattleLoseFrame>(FrameID.BATTLELOSE_FRAME);
                  if (frame.m_bBloodFail)
                  {
                      frame.m_bBloodFail = false;
                      Mgr.UI.Active(FrameID.ECTYPEINFOGENERAL_FRAME, null, true);
                                                    break;
                  }
                break;
            case EctypeType.Activity21:
                Mgr.UI.Active(FrameID.FRAME_HUNTERHOME, 2);
                break;
            case EctypeType.Vortex:
                Mgr.UI.Active(FrameID.FRAME_VORTEX);
                break;
            case EctypeType.NomanLand:
                Mgr.UI.Active(FrameID.FRAME_ECTYPENOMANLAND);
                break;
            default:
                break;
        }
    }

    private void ClickBattleData(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_BATTLEDATA);
    }

    /// <summary>
    /// Returns straight to the main city with no completion callback; unlike GoNext, it resets
    /// isStartFight and clears the view before deactivating the frame.
    /// </summary>
    public void GotoMainCity(GameObject go)
    {
        GameAllEx.isStartFight = false;
        BetterMain oMain = BetterMain.s_BattleInst;
        if (oMain && oMain.goMusic != null)
        {
            MusicPlayer.DestoryMusic(oMain.goMusic);
        }
        DeInitView();

        DeActive();
        UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true, null, null);
    }

    /// <summary>
    /// Deletes the hero model built through EctypeEliteAchieveWin before the base deactivation.
    /// </summary>
    public override void DeActive()
    {
        Mgr.UI.GetPanel<EctypeEliteAchieveWin>(FrameID.FRAME_ECTYPEELITEACHIEVEWIN).DeleteModel();
        base.DeActive();
    }
    /// <summary>
    /// 初始化整个界面的样式
    /// </summary>
    void InitFrameUI()
    {
        //account head
        Script.m_AccountExp2.value = 0;
        // Resets the frame to its pre-reveal state: bars empty, star tweeners off and stars hidden
        // so performStarEffect can replay them, and condition labels, rewards, head template,
        // buttons and hunter group hidden. InitBloodView, InitHead and InitPos then run in that
        // order.
        Script.m_HunterExp.value = 0;

        for (int a = 0; a < battleWinOffsetScript.Sprite_Star.Length; a++)
        {
            foreach (UITweener tween in battleWinOffsetScript.Sprite_Star[a].GetComponents<UITweener>())
                tween.enabled = false;
            battleWinOffsetScript.Sprite_Star[a].gameObject.SetActive(false);
        }

        for (int a = 0; a < battleWinOffsetScript.Condition.Length; a++)
        {
            if (battleWinOffsetScript.Condition[a] != null)
                battleWinOffsetScript.Condition[a].gameObject.SetActive(false);
        }

        battleWinOffsetScript.RewardObj.SetActive(false);
        Script.m_HeroHead.SetActive(false);
        Script.m_ButtoneNext.SetActive(false);
        Script.m_Button_GoBackCityMain.SetActive(false);
        Script.m_Hunter.SetActive(false);
        //名
        Script.m_Label_Name.text = UnitySystemConf.SystemData.m_strName;

        InitBloodView();
        InitHead();
        InitPos();
    }


    /// <summary>
    /// Empties the bar and reward maps so the next display can Add the same ids again, destroys
    /// every cached effect and both m_effect slots, resets ChangeData and, while the panel script
    /// exists, destroys the star hold effects before the base teardown.
    /// </summary>
    public override void DeInitView()
    {
        m_bar.Clear();
        m_GoldDic.Clear();
        m_HunterRewardDic.Clear();
        foreach (var go in m_cacheObj)
        {
            UnityEngine.Object.Destroy(go);
        }
        m_cacheObj.Clear();
        for (int i = 0; i < m_effect.Length; i++)
        {
            if (m_effect[i] != null)
            {
                UnityEngine.Object.Destroy(m_effect[i]);
            }
            m_effect[i] = null;
        }
        ChangeData.DeInit();
        if (Script)
        {
            ClearEffect();
        }
        base.DeInitView();
    }


    /// <summary>
    /// Resource callback that ignores a null load; otherwise it adds the wings under
    /// m_Eff_VictoryWing, ordered before the victory title, and caches them for DeInitView.
    /// </summary>
    private void CreateWinEffect(UnityEngine.Object effectRes)
    {
        if (effectRes == null)
            return;
        GameObject go_Star = NGUITools.AddChild(Script.m_Eff_VictoryWing, effectRes as GameObject);


        ChangeRenderQueue.SetGoBeforeTarget(go_Star, Script.m_Label_VictoryTitle1);
        m_cacheObj.Add(go_Star);
    }
    /// <summary>
    /// Same pattern for the three-star flash, ordered before the light background.
    /// </summary>
    private void CreaateStar3Effect(UnityEngine.Object effectRes)
    {
        if (effectRes == null)
            return;
        GameObject go_Star = NGUITools.AddChild(Script.m_Eff_3StarFlash, effectRes as GameObject);

        ChangeRenderQueue.SetGoBeforeTarget(go_Star, Script.m_Sprite_lightBG);
        m_cacheObj.Add(go_Star);
    }

    /// <summary>
    /// Adds the loaded effect under the light background, ordered before it, and caches it for
    /// DeInitView.
    /// </summary>
    void CreateEffect1(UnityEngine.Object effectRes)
    {
        if (effectRes == null)
            return;
        GameObject go_Star = NGUITools.AddChild(Script.m_Sprite_lightBG.gameObject, effectRes as GameObject);
        ChangeRenderQueue.SetGoBeforeTarget(go_Star, Script.m_Sprite_lightBG);
        m_cacheObj.Add(go_Star);
    }

    /// <summary>
    /// Same as the method above, used for m_Effect2, which is requested at the start of ShowPass.
    /// </summary>
    void CreateEffect2(UnityEngine.Object effectRes)
    {
        if (effectRes == null)
            return;
        GameObject go_Star = NGUITools.AddChild(Script.m_Sprite_lightBG.gameObject, effectRes as GameObject);
        ChangeRenderQueue.SetGoBeforeTarget(go_Star, Script.m_Sprite_lightBG);
        m_cacheObj.Add(go_Star);
    }
    #region Star Active  Action
    
    /// <summary>
    /// Tween finish callbacks attached by performStarEffect, one per star index.
    /// </summary>
    public void onStarActionFinished1() {
        playHitEff(0);   
    }
    public void onStarActionFinished2() { playHitEff(1); }
    public void onStarActionFinished3() { playHitEff(2); }


    /// <summary>
    /// Requests the gun-fire effect; CreateGunFire parents the instance under m_GunEffPos with
    /// render queue 4801.
    /// </summary>
    public void PlayGunFire()
    {
        Game.ResourceManager.Instance.AddTaskLoad(m_effGunFire, CreateGunFire);
    }
	/// <summary>
	/// Names of the opening and hold effects; HideInInspector keeps them out of the Unity inspector
	/// while they remain public.
	/// </summary>
	[HideInInspector]
	public string _keepStarStartEffectName = "common_ui_zhandoujieshu";
	[HideInInspector]
	public string _keepStarHoldEffectName = "common_ui_zhandoujieshu_02";
    string m_effHitExpo = "common_ui_zhandoujieshu_03";
    string m_effGunFire = "common_ui_zhandoujieshu_GunFire";



    void CreateGunFire(UnityEngine.Object effectRes)
    {
        if (null == effectRes)
        {
            ILog.Debug("Load Model common_ui_zhandoujieshu_GunFire failed!");
            return;
        }
        UnityEngine.Object objInstance = Object.Instantiate(effectRes, Script.m_GunEffPos.transform.position, Quaternion.identity);
        GameObject anchor = objInstance as GameObject;
        anchor.transform.parent = Script.m_GunEffPos.transform;
        ChangeRenderQueue.SetTargetRenderQueue(anchor, 4801);
    }

    /// <summary>
    /// Star index for the next hit effect. playHitEff writes it before the load starts and
    /// CreateHitEff reads it when the load completes, so the callback uses whatever index is stored
    /// at that moment.
    /// </summary>
    int m_HitEffIdx;
    /// <summary>
    /// Places the hit explosion on that star, parented to it at unit scale with render queue 4800.
    /// </summary>
    void CreateHitEff(UnityEngine.Object effectRes)
    {
        if (null == effectRes)
        {
            ILog.Debug("Load Model common_ui_dachengchengjiu failed!");
            return;
        }
        GameObject hitStar = battleWinOffsetScript.Sprite_Star[m_HitEffIdx].gameObject;
        UnityEngine.Object objInstance = Object.Instantiate(effectRes, hitStar.transform.position, Quaternion.identity);
        GameObject anchor = objInstance as GameObject;
        anchor.transform.parent = battleWinOffsetScript.Sprite_Star[m_HitEffIdx].gameObject.transform;
        anchor.transform.localScale = Vector3.one;
        ChangeRenderQueue.SetTargetRenderQueue(anchor, 4800);
    }
    /// <summary>
    /// Out-of-range indexes skip the effect and the shake but still play the star sound; the
    /// ShakeCamera component is added to the 2D UI camera on first use.
    /// </summary>
    private void playHitEff(int idx)
    {
        if (idx < battleWinOffsetScript.Sprite_Star.Length)
        {
            m_HitEffIdx = idx;
            Game.ResourceManager.Instance.AddTaskLoad(m_effHitExpo, CreateHitEff);

            if (Mgr.UI.Root.ui_2D_Camera != null)
            {
                // 震动屏幕
                ShakeCamera shakeCam = Mgr.UI.Root.ui_2D_Camera.GetComponent<ShakeCamera>();
                if (shakeCam == null)
                {
                    shakeCam = Mgr.UI.Root.ui_2D_Camera.AddComponent<ShakeCamera>();
                }

                shakeCam.UICamShake = true;
                shakeCam.StartShake(2);
            }
        }
        MusicPlayer.StartPlayMusic("victorystar", false);// 播放五角星音效
        
    }
    /// <summary>
    /// Instantiated at star 1's position with render queue 5000 and left without a parent.
    /// </summary>
    public void PlayEffStart(UnityEngine.Object effectRes)
    {
        if (effectRes == null)
            return;
        UnityEngine.Object objInstance = Object.Instantiate(effectRes, battleWinOffsetScript.Sprite_Star[1].transform.position, Quaternion.identity);
        GameObject anchor = objInstance as GameObject;
        ChangeRenderQueue.SetTargetRenderQueue(anchor, 5000);
    }
    /// <summary>
    /// Hold effect per star slot, filled by playKeepEff and destroyed by ClearEffect.
    /// </summary>
    GameObject[] m_effHold = new GameObject[3];
    #endregion
    //参数一星星数，参数二特效
    public void playKeepEff(int starlv, UnityEngine.Object effectRes)
    {
        // For each earned star that has a sprite, an instance is placed at the star, recorded in
        // both m_effObjList (hidden on level-up) and m_effHold[i] (destroyed by ClearEffect), and
        // ordered before the star sprite.
        if (effectRes == null)
            return;
        for (int i = 0; i < starlv; i++)
        {
            if (battleWinOffsetScript.Sprite_Star[i] == null)
                continue;
            GameObject star = battleWinOffsetScript.Sprite_Star[i].gameObject;
            Object objInstance = Object.Instantiate(effectRes, star.transform.position, Quaternion.identity);
            GameObject anchor = objInstance as GameObject;

            m_effObjList.Add(anchor);
            m_effHold[i] = anchor;

            ChangeRenderQueue.SetGoBeforeTarget(anchor, battleWinOffsetScript.Sprite_Star[i]);

        }
    }
    //进度
    float finalValue;
    // 是否刷新
    bool isRefresh;
    /// <summary>
    /// Amount added to the hunter bar on each frame while it is below the target.
    /// </summary>
    float barPer = 0.1f;
    /// <summary>
    /// While refresh is on, raises the bar by barPer each frame as long as it is below finalValue,
    /// and turns refresh off once the value equals finalValue exactly.
    /// </summary>
    void UpdateHunterExp()
    {
        // 进度条刷新
        if (isRefresh)
        {
            // increment the progress indicator
            if (Script.m_HunterExp.value < finalValue)
            {
                Script.m_HunterExp.value += barPer;
            }
            if (Script.m_HunterExp.value == finalValue)
            {
                isRefresh = false;
            }
        }
    }
    /// <summary>
    /// Hunter-stage version of the experience step: flags the hunter home panel to refresh, swaps
    /// the account and head groups for the hunter group, and fills the bar from the level table.
    /// When the hunter's experience exceeds the current level's m_Exp, the next level row supplies
    /// the band's upper bound and, if that threshold is still above the experience, the title name.
    /// </summary>
    void WinHunterExperienceBar()
    {
        int preMaxExp = 0;
        int maxExp = 0;
        //猎人经验获取后刷新猎人界面数据
        Mgr.UI.GetPanel<UI_HunterHome>(FrameID.FRAME_HUNTERHOME).isWin = true;

        battleWinOffsetScript.RewardObj.SetActive(false);
        Script.m_HeroHead.SetActive(false);
        Script.m_Hunter.SetActive(true);
        int level = UnitySystemConf.SystemData.m_HunterLv;
        CData_EctypeHunterExp_Element hunterExpCfg = CData_EctypeHunterExp.GetInstance().GetValue_ByLevel(level);
        if (!hunterExpCfg.GetError())
        {
            preMaxExp = hunterExpCfg.m_Exp;
            string name = hunterExpCfg.m_Name;

            if (UnitySystemConf.SystemData.m_HunterExp > hunterExpCfg.m_Exp)
            {
                level += 1;
                hunterExpCfg = CData_EctypeHunterExp.GetInstance().GetValue_ByLevel(level);
                if (!hunterExpCfg.GetError())
                {
                    maxExp = hunterExpCfg.m_Exp;
                    if (hunterExpCfg.m_Exp > UnitySystemConf.SystemData.m_HunterExp)
                    {
                        name = hunterExpCfg.m_Name;
                    }
                }

            }
            // Fill ratio of the hunter bar within the current level band. Example: band 1000..1500
            // with 1200 exp gives (1200-1000)/(1500-1000) = 0.4. maxExp stays 0 unless the next
            // level row was read; without a valid band the bar is drawn full.
            finalValue = maxExp > preMaxExp ? (float)(UnitySystemConf.SystemData.m_HunterExp - preMaxExp) / (float)(maxExp - preMaxExp) : 1f;
            // A ratio of exactly 0 is drawn as a full bar.
            if (finalValue == 0)
            {
                finalValue = 1;
            }
            isRefresh = true;
            Script.m_Label_HunterTitleName.text = name;
            Script.m_Label_HunterLvNum.text = UnitySystemConf.SystemData.m_HunterLv.ToString();
            // The bar is set straight to the target, so UpdateHunterExp has nothing left to add
            // when the values match; the label shows the ratio as a whole percent, so 0.4 gives
            // "40%".
            Script.m_HunterExp.value = finalValue;
            Script.m_Label_HunterEXP.text = (int)(finalValue * 100) + "%";
        }
        // Hero heads are still shown, without experience bars.
        SetBattleHeroInfo();
    }

    /// <summary>
    /// Destroys the hold effects and empties m_effObjList; the m_effHold slots keep their
    /// references to the destroyed objects.
    /// </summary>
    public void ClearEffect()
    {
        for (int i = 0; i < m_effHold.Length; i++)
        {
            if (m_effHold[i] != null)
            {
                Object.Destroy(m_effHold[i]);
            }

        }
        m_effObjList.Clear();
    }
    /// <summary>
    /// Hold effects added by playKeepEff; they are hidden when a level-up occurs, and the list is
    /// emptied by ClearEffect.
    /// </summary>
    public List<GameObject> m_effObjList = new List<GameObject>();
}
