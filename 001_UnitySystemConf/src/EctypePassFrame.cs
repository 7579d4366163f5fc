/*
 * Shows one chapter's stages as a row of buttons, fills a detail area for the selected stage, and
 * lets the player enter it, sweep it or buy extra entries. RefreshView reads the current stage
 * from Mgr.Prop.WorldMap, destroys the old row and rebuilds it through LoadPassItem and ItemList.
 * ChangeEctypeID then moves the highlight and calls AddOrUpdateInfo, which redraws rewards,
 * enemies and sweep labels. PassID and the three button dictionaries are shared state: ItemList
 * must fill them before ChangeEctypeID, OpenTargetEctype or the unlock coroutines look ids up.
 * Entering passes through IsReadyToEctype, and sweeping passes through Sweep, which caps the count
 * by remaining entries and fatigue before sending the request.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;

// 关卡选择界面
class EctypePassFrame : UIBasePanel
{
    // 脚本
    private EctypePassFrameUI Script;

    // 章节一行的长度
    private float columnLength;

    //是否开启了成就
    private bool m_achievementState;

    // 菜单 <页签id，页签对象>
    private Dictionary<int, GameObject> menuDic = new Dictionary<int, GameObject>();
    /// <summary>
    /// Reward icons built by AddOrUpdateInfo; ClearList destroys them before the next stage's
    /// details are drawn.
    /// </summary>
    private List<GameObject> itemList = new List<GameObject>();
    /// <summary>
    /// Enemy head icons for the selected stage, destroyed and cleared together with itemList.
    /// </summary>
    private List<GameObject> enemylineupList = new List<GameObject>();
    /// <summary>
    /// Currency rewards keyed by item id, filled with Add, so ClearList must empty it before each
    /// AddOrUpdateInfo or a repeated key would throw.
    /// </summary>
    private Dictionary<int, int> mGoldDic = new Dictionary<int, int>();
    /// <summary>
    /// Two sprite names per stage type, picked by index 0 or 1 in GetMenuState depending on
    /// WorldMap.PassType.
    /// </summary>
    private string[] m_menuGeneralState = new string[2] { "battleintroduse_nomalectype1", "battleintroduse_nomalectype2" };
    private string[] m_menuEliteState = new string[2] { "battleintroduse_hardectype1", "battleintroduse_hardectype2" };
    // 打开指定的关卡
    public int m_openTargetPassId = 0;
    /// <summary>
    /// Stage selected in this panel; -1 until RefreshView, so the first ChangeEctypeID finds no
    /// previous highlight to hide.
    /// </summary>
    public int PassID = -1;
    /// <summary>
    /// Group id taken from the story config in RefreshView and pushed to WorldMap.
    /// </summary>
    private int GridID = -1;
    // <章节显示控件,章节id>  
    private Dictionary<GameObject, int> m_PassButton = new Dictionary<GameObject, int>();

    /// <summary>
    /// Reverse of m_PassButton, from stage id to button; ItemList keeps only the first button for
    /// an id.
    /// </summary>
    private Dictionary<int, GameObject> m_ButtonById = new Dictionary<int, GameObject>();

    /// <summary>
    /// Scale tween on the parent of the enemy lineup group, restarted on every refresh.
    /// </summary>
    private TweenScale m_tweenScale;
    /// <summary>
    /// Set from Active's argument and cleared once RefreshView has started the unlock animation, so
    /// a plain refresh does not replay it.
    /// </summary>
    private bool _beUnlockNewEctype = false; //默认是false
    /// <summary>
    /// Id of the stage listed just before the current one, found by LoadPassItem; 0 means none,
    /// which skips the unlock animation.
    /// </summary>
    private int _proPassId = 0;
    /// <summary>
    /// Loaded star effect prefab, set by the CreateShowStarEffect callback and cloned once per
    /// revealed star.
    /// </summary>
    private GameObject __effectShowStar = null;
    private string _effectNameShowStar = "EctypeUIStarShowLight";
    private string _effectNameUnlock = "EctypeUiUnlock";
    /// <summary>
    /// Effect instances made by the unlock animation; DeActive destroys them all.
    /// </summary>
    private List<GameObject> _effectPool = new List<GameObject>();

    /// <summary>
    /// Resource name requested once for the first-win reward effect held in m_objEffect.
    /// </summary>
    private string _strEffect = "common_ui_firstclane";
    private string m_starWardEffName = "common_ui_starreward1";

    /// <summary>
    /// Lets SetScreenAdapt record the title's starting position only once.
    /// </summary>
    bool bInitScreenAdapt = false;
    private Vector3 m_TopTitleVec3;

    /// <summary>
    /// First-win effect instance; while it is set, AddOrUpdateInfo does not request the resource
    /// again.
    /// </summary>
    private GameObject m_objEffect = null;
    //是否是第一次不够体力
    private bool IsFirstNoFoot = false;

    //动画
    private GameObject m_boxEffect;
    public EctypePassFrame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        // Marks the panel for the base class's history and full-screen handling.
        bHistory = true;
        bFullScreenUI = true;
    }

    /// <summary>
    /// Moves the top title vertically by the adapter's delta, always from its first recorded
    /// position, so repeated calls do not add up: recorded y 300 and delta 40 give 340 on every
    /// call, not 380 on the second.
    /// </summary>
    public override void SetScreenAdapt()
    {
        // Before InitView has bound Script there is no title to move.
        if (Script == null)
            return;
        ScreenAdapt adapt = GUIRoot.Instance.GetScreenAdapt();
        // A camera-FOV adaptation without full screen leaves the title where it is.
        if ((adapt.m_bUseFullScreen == false && adapt.m_bUseCameraFov))
            return;


        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            // The unadjusted position is stored on the first pass only; later calls reuse it as
            // the base.
            m_TopTitleVec3 = Script.m_TopTitle.transform.localPosition;
        }

        float newX = m_TopTitleVec3.x;
        float newY = m_TopTitleVec3.y + adapt.m_fAdaptDeltaY;
        float newZ = m_TopTitleVec3.z;
        Script.m_TopTitle.transform.localPosition = new Vector3(newX, newY, newZ);
    }
    protected override void InitView()
    {
        Script = frameObj.GetComponent<EctypePassFrameUI>();
        // The close button plays the back sound itself, so the listener's default click sound is
        // turned off.
        UIEventListener.Get(Script.m_Close).bPlayBtnMusic = false;
        // Closing tells the map frame to play its return animation and re-enable its trigger, then
        // goes back to the previously linked panel.
        UIEventListener.Get(Script.m_Close).onClick = delegate(GameObject o)
        {
            MapFrame mapFrame = (MapFrame)Mgr.UI.GetFrame(FrameID.MAP_FRAME);
            mapFrame.OnSetReturnAnim();
            mapFrame.OnSetTrigger(true);
            Mgr.UI.ShowLastLinkAndClosePanel(frameID);
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false, 1f);
        };
        UIEventListener.Get(Script.m_Enter).onClick = OnBtnClickEnter;
        UIEventListener.Get(Script.m_sweepTimes).onClick = SweepMul;
        UIEventListener.Get(Script.m_Onesweep).onClick = SweepOne;
        // Resetting both ids makes the next ChangeEctypeID treat the selection as new.
        PassID = -1;
        GridID = -1;
        m_tweenScale = Script.m_EnemylineupGroup.transform.parent.GetComponent<TweenScale>();

        // Needs Script, which is assigned above.
        SetScreenAdapt();

        // ItemList reads PassItemGUI from every created item, so the template must carry it with
        // all sprite references set here.
        PassItemGUI itemGui = Script.m_Button_PassItem.GetComponent<PassItemGUI>();

        if (itemGui == null)
        {
            itemGui = Script.m_Button_PassItem.AddComponent<PassItemGUI>();
        }
        itemGui.BG_Sprite = Script.m_Sprite_EctypeOn;
        itemGui.Sprite_AchievementDonePicList = Script.m_Sprite_AchievementDonePicList;
        itemGui.Sprite_EctypeBG = Script.m_Sprite_EctypeBG;
        itemGui.Sprite_EctypeHead = Script.m_Sprite_EctypeHead;
        itemGui.Sprite_lock = Script.m_Sprite_lock;
        itemGui.Sprite_MapShaderLeft = Script.m_Sprite_MapShaderLeft;
        itemGui.Sprite_MapShaderRight = Script.m_Sprite_MapShaderRight;
        itemGui.Sprite_starlost = Script.m_Sprite_starlost;
        // Star sprites in order; StarState hides them by index from the star count up to 2.
        itemGui.Sprite_starSprite = new UISprite[3] { Script.m_Sprite_star1, Script.m_Sprite_star2, Script.m_Sprite_star3 };
        itemGui.TitleLabel = Script.m_Title;
        itemGui.m_Sprite_EctypeBossLogo = Script.m_Sprite_EctypeBossLogo;

        // The chest sprite opens the star reward panel.
        UIEventListener.Get(Script.m_Sprite_baoxiang.gameObject).onClick = OpenStarReward;

        // Requests the star effect early; the callback may fill __effectShowStar later, and
        // PlayUnlockNewEctype asks again if it is still null.
        __effectShowStar = Game.ResourceManager.Instance.TryGetResObj(_effectNameShowStar, CreateShowStarEffect, null, true, true, ResMgr.Resource.UFResUseType.RUT_Temporary) as GameObject;
    }

    /// <summary>
    /// 打开星数奖励界面
    /// </summary>
    /// <param name="go"></param>
    private void OpenStarReward(GameObject go)
    {
        // Opens the star reward frame; nothing else happens here.
        Mgr.UI.Active(FrameID.STARREWARD_FRAME);


    }

    /// <summary>
    /// 扫荡一次
    /// </summary>
    /// <param name="go"></param>
    private void SweepOne(GameObject go)
    {
        // One sweep; Sweep may still refuse it.
        Sweep(1);
    }

    /// <summary>
    /// 扫荡10次
    /// </summary>
    /// <param name="go"></param>
    private void SweepMul(GameObject go)
    {
        // Asks for ten sweeps; Sweep lowers this to what entries and fatigue allow.
        Sweep(10);
    }

    /// <summary>
    /// 发送扫荡消息
    /// </summary>
    /// <param name="count">次数</param>
    private void Sweep(int count)
    {
        // Set for multi-sweeps when VIP level is below 1 and player level below 20; the count is
        // still worked out so the tip can show it.
        bool isLimitVip = false;//VIP限制判断
        //消耗体力
        if (UnitySystemConf.SystemData.m_ucLevel < 10)
        {
            // Below level 10 no sweep is possible at all.
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10038);
            return;
        }

        if (count > 1)
        {
            if (UnitySystemConf.SystemData.m_ucVipLv < 1 && UnitySystemConf.SystemData.m_ucLevel < 20)
            {
                    isLimitVip = true;
            }
        }

        // Entries left today, and below it how many runs the current fatigue pays for, using
        // integer division; a stage costing no power counts as 10.
        int canCount = StaticMethod.GetEctypeCanEnterCount(Mgr.Prop.WorldMap.PassID);        //可进去的次数
        CData_EctypeCfg_Element ectypeCfg = Mgr.Prop.WorldMap.GetConfig(Mgr.Prop.WorldMap.PassID);
        int powerCount = ectypeCfg.m_NeedPower == 0 ? 10 : UnitySystemConf.SystemData.m_ucFatigue / ectypeCfg.m_NeedPower;         //可进次数
        CData_EctypeStoryCfg_Element cfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(ectypeCfg.m_EctypeID);

        // For ability-2 stages, having fatigue but no entries left shows a tip and stops.
        if (cfg.m_EctypeAbility == 2)
        {
            if (canCount <= 0 && powerCount > 0)
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10025);
                return;
            }
        }

        //体力可以进的次数和今日剩余次数比较
        if ((canCount) >= (powerCount))
        {
            if (powerCount <= 0)
            {
                Mgr.UI.Active(FrameID.FRFRAME_BUYCONFIRM, 50);
                return;
            }

            canCount = powerCount;
        }
        // Caps by the requested amount: canCount 2 with count 10 stays 2, while count 1 gives 1.
        canCount = Mathf.Clamp(canCount, 0, count);
        if (isLimitVip)
        {
            object[] arg = new object[] { canCount };
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10039, arg);
            return;
        }
        // The count is stored in WorldMap before the request so later code can read what was asked
        // for.
        Mgr.Prop.WorldMap.SweepCount = canCount;
        Mgr.RPC.Remote.reqSweep(Mgr.Prop.WorldMap.SweepCount, Mgr.Prop.WorldMap.PassID);
        SweepInfo sweepInfoUI = Mgr.UI.GetPanel<SweepInfo>(FrameID.FRAME_ECTYPESWEEPINFO);
        // The sweep result panel, when it exists, is flagged before the reply arrives.
        if (sweepInfoUI != null)
            sweepInfoUI.GetItemFlag = true;

        return;
    }

    /// <summary>
    /// Click handler that drops the bool result.
    /// </summary>
    public void OnBtnClickEnter(GameObject go)
    {
        OnEnterEctypeClicked(go);
    }

    /// <summary>
    /// Uses this panel's PassID, which ChangeEctypeID keeps equal to WorldMap.PassID read by
    /// IsReadyToEctype.
    /// </summary>
    public bool OnEnterEctypeClicked(GameObject go)
    {
        CData_EctypeCfg_Element _EctypeCfg = (CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(PassID));

        // Stops without a message when the stage's scene resource does not validate.
        if (!MisaVia.LittlePackage.isResSceneValidateByEctypeID(PassID))
        {
            return false;
        }

        if (IsReadyToEctype())
        {
            // The panel closes before the pass id is committed and hero selection opens.
            DeActive();

            Mgr.Prop.WorldMap.SetPassID(PassID);
            // Sends an SDK event only for entering the stage with index 9 of map 1 while progress
            // stands at index 8, then stores state 9 as "1" so it is sent once.
            if (SdkConector.g_useAndroidAndIos && SdkConector.GetAdustState(9).Equals("0") && UnitySystemConf.SystemData.m_ucNowOrdinaryMapID == 1
            && _EctypeCfg.m_index == 9 && UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex == 8)
            {
                SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken9);
                SdkConector.SetAdustState(9, "1");
            }


            CPVPEnter.Instance().m_nPVPActTyp = -1;
            Mgr.UI.Active(FrameID.SELHERO_FRAME);
            return true;
        }
        return false;
    }


    // 是否已经配置
    public bool IsReadyToEctype()
    {
        // 章
        CData_EctypeCfg_Element curEctypeCfg = Mgr.Prop.WorldMap.GetConfig(Mgr.Prop.WorldMap.PassID);
        // An invalid stage config refuses entry without showing a message.
        if (curEctypeCfg.GetError())
        {
            return false;
        }
        CData_EctypeStoryCfg_Element localEctypeCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(curEctypeCfg.m_EctypeID);

        // 等级限制
        if (UnitySystemConf.SystemData.m_ucLevel < curEctypeCfg.m_EctypeLvLimit)
        {
            // Level below the stage's limit shows a tip and refuses.
            MessageTip.Instance().Creat(Enum_MessageTipType.EnterEctypeLeveNotEnought);
            return false;
        }

        int[] mConditions = curEctypeCfg.m_Condition;
        // Cleared before the entry conditions are checked, so no value from an earlier stage is
        // left.
        Mgr.Prop.WorldMap.MustSelHeroID = 0;
        if (EctypeCondCheckRes.ECChkOk != EctypeCondition.checkCon_Enter(mConditions, null))
        {
            // A failed condition shows a tip only when the check produced error text, but refuses
            // either way.
            if (!string.IsNullOrEmpty(EctypeCondition.s_ErrMsg))
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.EctypeEnterCondErr);
            }
            return false;
        }

        // 次数
        bool isHaveCount = true;
        // Both entry count and fatigue are checked before deciding, so a player short of both sees
        // the entries tip and the buy dialog.
        bool isHavePower = true;
        // Ability-2 stages limit entries: 3 allowed with 3 used leaves 0 and blocks entry.
        if (localEctypeCfg.m_EctypeAbility == 2)
        {
            int resEntermCount = Mgr.Prop.WorldMap.GetEctypeEnterNum(Mgr.Prop.WorldMap.PassID);
            int currEntermCount = Mgr.Prop.WorldMap.GetEctypeEnterCount(Mgr.Prop.WorldMap.PassID);
            if (resEntermCount - currEntermCount <= 0)
            {
                isHaveCount = false;
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10041);
            }
        }

        // 体力
        if (curEctypeCfg.m_NeedPower != 0 && UnitySystemConf.SystemData.m_ucFatigue / curEctypeCfg.m_NeedPower <= 0)
        {
            // Integer division: fatigue 5 with cost 6 gives 0, so the buy dialog opens; a zero
            // cost skips this check.
            isHavePower = false;
            MusicPlayer.PlayGameMusic(MusicPlayer.MuscicType.MT_FOOT5);

            Mgr.UI.Active(FrameID.FRFRAME_BUYCONFIRM, 50);
            // The fatigue tutorial is tried once per panel instance, and only starts if its id is
            // beyond the player's rookie step.
            if (!IsFirstNoFoot)
            {
                IsFirstNoFoot = true;

                int id = CTutorial.GetIdByCondition(CTutorial.OnTutorCondition.TC_PhysicalPower, 0);
                if (id > 0 && UnitySystemConf.SystemData.m_ucRookieStep < id)
                    CTutorial.Begin(id);
            }

        }

        if (!(isHaveCount && isHavePower))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Rebuilds the panel for WorldMap's current stage: the stage type goes to the static
    /// m_PassType and to WorldMap, old buttons are destroyed, the row is rebuilt, then a pending
    /// target stage and the unlock animation run in that order.
    /// </summary>
    public override void RefreshView()
    {
        if (m_tweenScale != null)
        {
            m_tweenScale.ignoreTimeScale = false;
            m_tweenScale.ResetToBeginning();
            m_tweenScale.Play(true);
        }

        PassID = Mgr.Prop.WorldMap.PassID;
        CData_EctypeCfg_Element curEctypeCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(PassID);

        CData_EctypeStoryCfg_Element localEctypeCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(curEctypeCfg.m_EctypeID);
        GridID = localEctypeCfg.m_EctypeGID;
        Mgr.Prop.WorldMap.SetGridID(GridID);
        m_PassType = (PassTypeEnmu)localEctypeCfg.m_EctypeAbility;
        Mgr.Prop.WorldMap.PassType = m_PassType;

        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);

        TalkTriggerPoint eTalkTriggerPoint = TalkTriggerPoint.ClickChapter;

        ChapterHeroTalK.Instance().ShowChapterTalk(PassID, eTalkTriggerPoint, GridID, null, null);

        // All three button maps are cleared before rebuilding because ItemList uses Add, which
        // throws on ids already present.
        foreach (GameObject go in menuDic.Values)
        {
            GameObject.Destroy(go);
        }
        menuDic.Clear();
        m_PassButton.Clear();
        m_ButtonById.Clear();

        m_achievementState = false;

        LoadPassItem();
        // Runs after LoadPassItem, since it needs the freshly filled m_ButtonById.
        OpenTargetEctype();

        if (_beUnlockNewEctype)
        {
            // The coroutine runs on Script's component, so DeActive's StopAllCoroutines can halt
            // it.
            Script.StartCoroutine(PlayUnlockNewEctype());
            _beUnlockNewEctype = false;
        }

        MapEctypeMenu _MapEctypeMenu = Mgr.UI.Active(FrameID.FRAME_ECTYPEMENU) as MapEctypeMenu;
        // The shortcut menu is placed relative to this panel's depth; DeActive resets it to 0.
        _MapEctypeMenu.SetShortcutsParent(FrameObj.GetComponent<UIPanel>().depth);
    }

    /// <summary>
    /// Plays only when a previous stage is on the row: hides that stage's stars, shows the current
    /// stage locked, starts the unlock effect after 0.5 s, then reveals the previous stage's earned
    /// stars one every 0.1 s, each with its own effect.
    /// </summary>
    private IEnumerator PlayUnlockNewEctype()
    {
        if (_proPassId != 0 && m_ButtonById.ContainsKey(_proPassId))
        {
            // Asks again for the star effect if the load from InitView has not delivered it.
            if (null == __effectShowStar)
            {
                __effectShowStar = Game.ResourceManager.Instance.TryGetResObj(_effectNameShowStar, CreateShowStarEffect, null, true, true, ResMgr.Resource.UFResUseType.RUT_Temporary) as GameObject;
                if (null == __effectShowStar)
                {
                    yield return null;
                }
            }

            GameObject goProv = m_ButtonById[_proPassId];
            PassItemGUI passProv = goProv.GetComponent<PassItemGUI>();

            // A count of 0 hides all three stars so they can be revealed one by one.
            StarState(passProv, 0);

            GameObject go = m_ButtonById[PassID];
            PassItemGUI pass = go.GetComponent<PassItemGUI>();

            // The current stage starts with the lock on and the highlight off; CreateUnlockEffect
            // reverses both.
            if (!pass.Sprite_lock.gameObject.activeSelf)
                pass.Sprite_lock.gameObject.SetActive(true);
            if (pass.BG_Sprite.gameObject.activeSelf)
                pass.BG_Sprite.gameObject.SetActive(false);

            yield return new WaitForSeconds(0.5f);

            Script.StartCoroutine(CreateUnlockEffect());

            int count = Mgr.Prop.WorldMap.GetEctypeStarCount(_proPassId);

            UISprite[] starSprite = passProv.Sprite_starSprite;

            // With 2 stars earned, stars 0 and 1 get shown with an effect each and star 2 stays
            // hidden.
            for (int i = 0; i < starSprite.Length; ++i)
            {
                UISprite starImage = starSprite[i];
                if (count > 0)
                {
                    starImage.gameObject.SetActive(true);
                    count -= 1;
                    if (null != __effectShowStar)
                    {
                        GameObject effect = GameObject.Instantiate(__effectShowStar, starImage.transform.position, Quaternion.identity) as GameObject;
                        ChangeRenderQueue.SetGoBeforeTarget(effect, starImage);
                        _effectPool.Add(effect);
                    }
                    yield return new WaitForSeconds(0.1f);
                }
            }
        }
        yield return null;
    }

    /// <summary>
    /// Requests the unlock effect, whose callback places it on the current button, and after
    /// another 0.5 s removes the lock and shows the highlight, about 1 s after the animation
    /// starts.
    /// </summary>
    IEnumerator CreateUnlockEffect()
    {
        Game.ResourceManager.Instance.AddTaskLoad(_effectNameUnlock, CreateUnlockEffect);
        yield return new WaitForSeconds(0.5f);
        GameObject curGo = m_ButtonById[PassID];
        PassItemGUI curPass = curGo.GetComponent<PassItemGUI>();
        curPass.Sprite_lock.gameObject.SetActive(false);
        curPass.BG_Sprite.gameObject.SetActive(true);
    }

    /// <summary>
    /// Load callback that stores the star effect prefab for later cloning.
    /// </summary>
    private void CreateShowStarEffect(UnityEngine.Object effectRes)
    {
        __effectShowStar = effectRes as GameObject;
    }

    /// <summary>
    /// Load callback that spawns the unlock effect on the current stage's button, drawn before its
    /// lock sprite and pooled for DeActive.
    /// </summary>
    private void CreateUnlockEffect(UnityEngine.Object effectRes)
    {
        if (effectRes == null)
            return;
        GameObject go = m_ButtonById[PassID];
        PassItemGUI pass = go.GetComponent<PassItemGUI>();
        GameObject effect = GameObject.Instantiate(effectRes, go.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(effect, pass.Sprite_lock);
        _effectPool.Add(effect);
    }

    /// <summary>
    /// Static, so every instance shares it; RefreshView sets it from the story config's ability
    /// value.
    /// </summary>
    public static PassTypeEnmu m_PassType = PassTypeEnmu.Elite;

    /// <summary>
    /// Load callback that creates the first-win effect once and parents it to its anchor so it
    /// moves with it.
    /// </summary>
    private void FstWinRewardEffect(UnityEngine.Object effectRes)
    {
        if (effectRes == null)
            return;

        m_objEffect = GameObject.Instantiate(effectRes, Script.m_Effect_miniTitle3.transform.position, Quaternion.identity) as GameObject;

        ChangeRenderQueue.SetGoBeforeTarget(m_objEffect, Script.m_Effect_miniTitle3);
        //为当前this加入特效
        m_objEffect.transform.parent = Script.m_Effect_miniTitle3.transform;
    }

    /// <summary>
    /// The chest follows the map frame's bHaveStarWard flag; the sound plays when a reward is
    /// waiting, no box effect exists and the player is above level 10.
    /// </summary>
    public void RefreshStarReward()
    {
        MapFrame frame = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);

        if (Script.m_Sprite_baoxiang.gameObject.activeSelf != frame.bHaveStarWard)
        {
            Script.m_Sprite_baoxiang.gameObject.SetActive(frame.bHaveStarWard);
        }

        if (frame.bHaveStarWard && !m_boxEffect && UnitySystemConf.SystemData.m_ucLevel > 10)
        {
            MusicPlayer.PlayGameMusic(MusicPlayer.MuscicType.MT_SUMSTAR);
        }
    }

    /// <summary>
    /// Load callback that skips a missing resource or a hidden panel, then centres the effect under
    /// the light sprite.
    /// </summary>
    private void CreateBoxEffect(UnityEngine.Object effectRes)
    {
        if (!effectRes || !FrameObj.activeSelf)
            return;

        m_boxEffect = GameObject.Instantiate(effectRes) as GameObject;
        m_boxEffect.transform.parent = Script.m_Sprite_light1.transform;

        m_boxEffect.transform.localPosition = Vector3.zero;

        ChangeRenderQueue.SetGoBeforeTarget(m_boxEffect, Script.m_Sprite_light1);
    }

    /// <summary>
    /// The argument must be null or a boxed bool; true asks RefreshView for the unlock animation,
    /// and any other type makes the cast throw.
    /// </summary>
    public override void Active(object arg)
    {
        _beUnlockNewEctype = (arg != null && (bool)arg);
        base.Active(arg);
        // Money info moves only once InitView has bound Script.
        if (Script)
        {
            ShowMoneyUI();
        }
    }

    /// <summary>
    /// Moves the shared money display under this panel's transform.
    /// </summary>
    public void ShowMoneyUI()
    {
        UI_CityMainLogic.Instance().MoveMoneyInfo(Script.transform);
    }

    /// <summary>
    /// Returns at once when inactive, so cleanup runs once per showing; it destroys effects, closes
    /// the resource bar outside the main city unless the map's main list is open, and hides the
    /// stage menu outside the map scene.
    /// </summary>
    public override void DeActive()
    {
        if (Actived == false) return;
        if (m_boxEffect)
        {
            GameObject.Destroy(m_boxEffect);
            m_boxEffect = null;
        }

        foreach (GameObject go in _effectPool)
        {
            GameObject.Destroy(go);
        }
        _effectPool.Clear();
        MapFrame mapFra = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
        if (UISceneLoading.Instance.m_SceneType != SceneType.mainCity && !mapFra.m_mainlistOpend)
        {
            Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
        }

        MapEctypeMenu _MapEctypeMenu = Mgr.UI.GetPanel<MapEctypeMenu>(FrameID.FRAME_ECTYPEMENU);
        _MapEctypeMenu.SetShortcutsParent(0);

        // Halts an unfinished unlock animation so it does not continue after the panel is hidden.
        Script.StopAllCoroutines();
        if (UISceneLoading.Instance.m_SceneType != SceneType.map)
        {
            Mgr.UI.DeActive(FrameID.FRAME_ECTYPEMENU);
        }

        base.DeActive();
    }




    /// <summary>
    /// 加载章节的所有关
    /// </summary>
    private void LoadPassItem()
    {

        // Builds the row: index counts stages in the dictionary's order and sets each button's x
        // position.
        int index = 0;
        int passID = Mgr.Prop.WorldMap.PassID;

        CData_EctypeCfg_Element curEctypeCfg = Mgr.Prop.WorldMap.GetShowFlagPass(passID);
        // A displayed stage whose difficulty is not 1 deactivates the panel.
        if (curEctypeCfg.m_EctypeDifficulty != 1)
        {
            DeActive();
        }

        Dictionary<int, CData_EctypeCfg_Element> passDict = Mgr.Prop.WorldMap.GetFlagDictById(passID);

        // The template is active only while ItemList builds the row and is hidden again
        // afterwards, so only the clones show.
        Script.m_Button_PassItem.SetActive(true);

        float allLength = 500f;

        // Float division: 5 stages give 100, placing buttons at x 10, 210, 410, 610, 810; an empty
        // dictionary gives infinity rather than an exception.
        columnLength = allLength / passDict.Count;

        _proPassId = 0;
        int[] passes = new int[passDict.Count];
        // Keys and Values enumerate in the same order, so passes[index - 1] is the id listed just
        // before the current entry.
        passDict.Keys.CopyTo(passes, 0);
        foreach (CData_EctypeCfg_Element elem in passDict.Values)
        {
            // The first stage in the row has no predecessor; if the current stage is third,
            // _proPassId becomes passes[1].
            if (_proPassId == 0 && elem.m_EctypeID == passID && index > 0)
            {
                _proPassId = passes[index - 1];
            }
            ItemList(elem.m_EctypeID, index);
            index++;
        }

        Script.m_Button_PassItem.SetActive(false);

        // The stage from GetShowFlagPass must be on the row or the lookup throws.
        GameObject clone = m_ButtonById[curEctypeCfg.m_EctypeID];
        ChangeEctypeID(clone);
    }

    /// <summary>
    /// 添加初始信息
    /// </summary>
    private void ItemList(int passID, int index)
    {
        GameObject item = BaseGenerate.CreateObject(Script.m_Button_PassItem.gameObject,
            new Vector3(columnLength * index * 2 + 10, 0, 0), Script.m_PassItemGroup.transform);

        CData_EctypeCfg_Element EctypeCfg = Mgr.Prop.WorldMap.GetConfig(passID);
        CData_EctypeStoryCfg_Element cfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passID);
        PassItemGUI itemGui = item.GetComponent<PassItemGUI>();

        // Progress is encoded as map times 1000 plus stage index: map 3, index 4 gives 3004, so
        // the next playable stage is 3005.
        int schedule = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID * 1000 + UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex;
        // The boss logo goes on item 4 for ability-1 stages and on item 2 for the rest, counting
        // from 0.
        bool isBoss = (index == 4);
        if (cfg.m_EctypeAbility != 1)
        {
            schedule = UnitySystemConf.SystemData.m_ucNowEliteMapID * 1000 + UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex;
            isBoss = (index == 2);
        }
        int nextSchedule = schedule + 1;

        // Compared with schedule: up to it means cleared, equal to nextSchedule means open, above
        // means locked. Chapter 3 index 5 against 3004 is the open stage, highlighted with no
        // stars.
        int passIndex = cfg.m_ChapterID * 1000 + EctypeCfg.m_index;

        itemGui.Sprite_AchievementDonePicList.gameObject.SetActive(false);
        itemGui.Sprite_lock.gameObject.SetActive(false);
        itemGui.Sprite_EctypeBG.spriteName = cfg.m_EctypePic;
        itemGui.Sprite_EctypeHead.spriteName = cfg.m_EctypePic2;
        itemGui.m_Sprite_EctypeBossLogo.gameObject.SetActive(isBoss);
        // The name is wrapped in an NGUI colour tag closed by [-]; elite stages use another colour
        // and may show the achievement mark.
        string color = "[f7f2e8]";
        if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.Elite)
        {
            if (Mgr.Prop.WorldMap.GetEliteAchFinish(passID))
            {
                itemGui.Sprite_AchievementDonePicList.gameObject.SetActive(true);
            }
            color = "[d70ff0]";
        }

        itemGui.TitleLabel.text = color + EctypeCfg.m_EctypName + "[-]";

        if (passIndex <= schedule)
        {
            itemGui.BG_Sprite.gameObject.SetActive(false);
            StarState(itemGui, Mgr.Prop.WorldMap.GetEctypeStarCount(passID));

            // Among cleared stages only the current one gets its details drawn and the highlight
            // on.
            if (passID == Mgr.Prop.WorldMap.PassID)
            {
                AddOrUpdateInfo(passID);
                itemGui.BG_Sprite.gameObject.SetActive(true);
                itemGui.Sprite_lock.gameObject.SetActive(false);
            }
        }
        else if (passIndex == nextSchedule)
        {
            StarState(itemGui, 0);
            itemGui.BG_Sprite.gameObject.SetActive(true);
            itemGui.Sprite_lock.gameObject.SetActive(false);
        }
        else
        {
            StarState(itemGui, 0);
            itemGui.Sprite_lock.gameObject.SetActive(true);
            // Locked stages show the lock and have their picture tinted black.
            itemGui.Sprite_EctypeBG.color = Color.black;
        }

        // Add throws on a repeated stage id, which is why RefreshView clears the maps first.
        menuDic.Add(passID, item);
        m_PassButton.Add(itemGui.gameObject, passID);
        if (!m_ButtonById.ContainsKey(passID))
            m_ButtonById.Add(passID, itemGui.gameObject);

        // The handler captures this stage's passIndex and nextSchedule; clicks on stages beyond
        // the next playable one do nothing.
        UIEventListener.Get(itemGui.gameObject).onClick = delegate(GameObject o)
            {
                if (passIndex > nextSchedule)
                    return;

                ChangeEctypeID(o);
            };
    }


    /// <summary>
    /// 打开指定的关卡
    /// </summary>
    public void OpenTargetEctype()
    {
        // 0 means no target; the id is cleared only after it was found and selected, so an id not
        // on this row waits for a later refresh.
        if (m_openTargetPassId == 0)
        {
            return;
        }
        if (!m_ButtonById.ContainsKey(m_openTargetPassId))
        {
            return;
        }

        GameObject targetButton = m_ButtonById[m_openTargetPassId];

        ChangeEctypeID(targetButton);
        m_openTargetPassId = 0;
    }

    //更改当前章ID
    private void ChangeEctypeID(GameObject go)
    {

        // Throws if the button was not registered by ItemList.
        int passID = m_PassButton[go];

        // Hides the old highlight; on the first call PassID is -1, not in menuDic, and this is
        // skipped.
        if (menuDic.ContainsKey(PassID))
        {
            GameObject preBGSprite = menuDic[PassID].GetComponent<PassItemGUI>().BG_Sprite.gameObject;
            if (preBGSprite.activeSelf)
            {
                preBGSprite.SetActive(false);
            }
        }

        PassID = passID;

        GameObject curBgSprite = menuDic[PassID].GetComponent<PassItemGUI>().BG_Sprite.gameObject;
        if (!curBgSprite.activeSelf)
        {
            curBgSprite.SetActive(true);
        }
        // Keeps WorldMap's pass id equal to the selection, which Sweep and IsReadyToEctype read.
        Mgr.Prop.WorldMap.SetPassID(passID);
        m_achievementState = false;
        AddOrUpdateInfo(PassID);
    }

    //更新菜单的状态图片
    private string GetMenuState(int stateIndex)
    {
        // Returns an empty string for stage types other than General and Elite; stateIndex must be
        // 0 or 1.
        string allString = string.Empty;
        if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.General)
        {

            allString = m_menuGeneralState[stateIndex];
        }
        else if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.Elite)
        {
            allString = m_menuEliteState[stateIndex];
        }

        return allString;
    }

    public void AddOrUpdateInfo(int passID)
    {
        // Must run first, because the currency rewards below are added with Add into mGoldDic.
        ClearList();

        CData_EctypeCfg_Element curEctypeCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passID);
        CData_EctypeStoryCfg_Element localEctypeCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passID);
        // The chapter title comes from the world config found by the story config's group id.
        CData_EctypeWorldCfg_Element LocalWorldCfg = (CData_EctypeWorldCfg.GetInstance().GetValue_ByID(localEctypeCfg.m_EctypeGID));

        Script.m_Label_LevelTitle.text = LocalWorldCfg.m_EctypeGName;
        Script.m_Label_Descript.text = curEctypeCfg.m_EctypeGroupDescript;
        Script.m_Label_NeedPower.text = curEctypeCfg.m_NeedPower.ToString();
        Script.m_Label_FlagTitle.text = curEctypeCfg.m_EctypName;


        Script.m_Sprite_AchievementDonePicInfo.gameObject.SetActive(false);
        Script.m_GameObject_Sweep.SetActive(true);
        Script.m_GameObject_TodayLeft.SetActive(false);

        if (m_achievementState)
        {
            Script.m_Sprite_AchievementDonePicInfo.gameObject.SetActive(true);
        }

        // 显示Gold
        if (curEctypeCfg.m_ExpAward > 0)
        {
            // Only currencies with a positive amount are listed, keyed by item id, and shown with
            // the item rewards.
            mGoldDic.Add((int)Enum_ItemID.Exp, curEctypeCfg.m_ExpAward);
        }
        if (curEctypeCfg.m_CoinReward > 0)
        {
            mGoldDic.Add((int)Enum_ItemID.Coim, curEctypeCfg.m_CoinReward);
        }
        if (curEctypeCfg.m_DiamondReward > 0)
        {
            mGoldDic.Add((int)Enum_ItemID.Diamond, curEctypeCfg.m_DiamondReward);
        }
        if (curEctypeCfg.m_MedalReward > 0)
        {
            mGoldDic.Add((int)Enum_ItemID.Medal, curEctypeCfg.m_MedalReward);
        }
        if (curEctypeCfg.m_BrandReward > 0)
        {
            mGoldDic.Add((int)Enum_ItemID.Brand, curEctypeCfg.m_BrandReward);
        }


        // A temporary head prefab serves as the template for LoadGoods and is destroyed once the
        // icons are made; it gets UIMonsterhead because the loop below reads it from every icon.
        GameObject Head = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MonsterHead);

        Head.AddComponent<UIMonsterhead>();

        // The last entry of m_MonsterCfg chooses the monster group; an empty array would throw
        // here.
        int k = curEctypeCfg.m_MonsterCfg[curEctypeCfg.m_MonsterCfg.Length - 1];
        var _cfg = CData_EctypeMonster.GetInstance().GetValue_ByIndex(k);
        enemylineupList = BaseGenerate.LoadGoods(_cfg.m_EnumAttr, null, 120, Script.m_EnemylineupGroup.transform, Head, DescTipType.Monster);



        GameObject.Destroy(Head);

        for (int i = 0; i < enemylineupList.Count; i++)
        {
            int curId = enemylineupList[i].GetComponent<UIMonsterhead>().m_MonsterID;
            // The boss mark shows only for heads of middle-boss monsters.
            enemylineupList[i].GetComponent<UIMonsterhead>().m_UIInfo.m_Sprite_BossMark.gameObject.SetActive((int)MonsterTypeID.MonType_MiddleBoss == CData_Monster.GetInstance().GetValue_ByID(curId).m_MonsterType);
        }

        //掉落

        var _Item = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
        _Item.AddComponent<UIEquipPro>();

        int starCount = Mgr.Prop.WorldMap.GetEctypeStarCount(passID);
        // First-pass rewards apply when no stars are earned and the array length is a multiple of
        // 3: 0 stars and 6 entries qualify, 1 star does not.
        bool isFirstPass = starCount == 0 && curEctypeCfg.m_FirstPassReward.Length % 3 == 0;

        // Copies are used so the configuration arrays are not changed.
        int[] passArr = isFirstPass ? curEctypeCfg.m_FirstPassReward.Clone() as int[] : curEctypeCfg.m_EctypeAward.Clone() as int[];

        if (CTools.Instance().IsSpecialAct((int)Enum_SpecialActivity.SA_ReturnFriend))
        {
            // During the special activity, holiday awards followed by normal awards replace the
            // choice above.
            passArr = GetEctypeAward(curEctypeCfg.m_EctypeHolidayAward, curEctypeCfg.m_EctypeAward);
        }

        if (m_objEffect == null)
            Game.ResourceManager.Instance.AddTaskLoad(_strEffect, FstWinRewardEffect);



        // Only one of the two reward titles shows, depending on whether the stage has stars yet.
        Script.m_Label_miniTitle2.gameObject.SetActive(starCount != 0);
        Script.m_Label_miniTitle3.gameObject.SetActive(starCount == 0);
        itemList = BaseGenerate.LoadGoods(passArr, mGoldDic, 100, Script.m_RewardItemGroup.transform, _Item, DescTipType.Item);

        GameObject.Destroy(_Item);


        Script.m_GameObject_HardType.SetActive(localEctypeCfg.m_EctypeAbility
             == 2);

        // Runs fatigue allows, using integer division: fatigue 50 at cost 6 gives 8; free stages
        // count as 10.
        int times = curEctypeCfg.m_NeedPower == 0 ? 10 : UnitySystemConf.SystemData.m_ucFatigue / curEctypeCfg.m_NeedPower;
        if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.Elite)
        {
            bool _bhavetodayleft = false;
            // Elite entries left today; at 0 the sweep area is replaced by the buy-entries area
            // with its current price.
            int count = StaticMethod.GetEctypeCanEnterCount(Mgr.Prop.WorldMap.PassID);
            if (count <= 0)
            {
                _bhavetodayleft = true;
                Script.m_GameObject_Sweep.SetActive(false);
                Script.m_GameObject_TodayLeft.SetActive(true);
                UIEventListener.Get(Script.m_Button_TodayLeftBuy).onClick = BuyEliteCount;
                int buyPrice = GetBuyPassMoney(Mgr.Prop.WorldMap.PassID);
                Script.m_Label_TodayLeftPrice.text = buyPrice.ToString();
            }

            var row = DataHelper.GetValue_ByIndex_AttributeName("EctypePassFrameTodayLeft");
            Script.m_Label_TodayLeft.text = SystemTextManager.ModifyString(row.m_Name, "%d", count, 3);

            // The sweep label shows the smaller of entries and fatigue runs: 3 entries with 8 runs
            // shows 3; 5 entries with 0 runs shows the add-power text.
            if (count > times)
                count = times;
            //UI层做限制处理了，不再发送消息为0的扫荡

            if (count != 0)
            {
                var row1 = DataHelper.GetValue_ByIndex_AttributeName("EctypePassFrameSweep10");
                Script.m_Label_sweepTimes.text = SystemTextManager.ModifyString(row1.m_Name, "%d", count);

            }
            else
            {
                if (_bhavetodayleft)
                {
                    Script.m_GameObject_Sweep.SetActive(false);
                }
                var row1 = DataHelper.GetValue_ByIndex_AttributeName("EctypePassAddPower");
                Script.m_Label_sweepTimes.text = row1.m_Name;
            }

            if (!Script.m_GameObject_LeftTime.activeSelf)
            {
                Script.m_GameObject_LeftTime.SetActive(true);
            }
        }
        else if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.General)
        {


            // General stages have no daily limit here, so the label starts from 10 and is capped
            // only by fatigue.
            int count = 10;

            if (count > times)
                count = times;
            //UI层做限制处理了，不再发送消息为0的扫荡

            if (count != 0)
            {
                var row1 = DataHelper.GetValue_ByIndex_AttributeName("EctypePassFrameSweep10");
                Script.m_Label_sweepTimes.text = SystemTextManager.ModifyString(row1.m_Name, "%d", count);
                
            }
            else
            {
                var row1 = DataHelper.GetValue_ByIndex_AttributeName("EctypePassAddPower");
                Script.m_Label_sweepTimes.text = row1.m_Name;
            }

            if (Script.m_GameObject_LeftTime.activeSelf)
            {
                Script.m_GameObject_LeftTime.SetActive(false);
            }
        }
        // Sweep buttons work only on a three-star stage; the unlock hint text shows only from
        // level 10.
        bool isUnlock = Mgr.Prop.WorldMap.GetEctypeStarCount(passID) == 3;
        Script.m_GameObject_LockSweep.SetActive(!isUnlock);
        if (Script.m_GameObject_LockSweep.activeSelf)
            Script.m_Label_unlockSweep.enabled = UnitySystemConf.SystemData.m_ucLevel >= 10;
        Script.m_sweepTimes.GetComponent<UIButton>().isEnabled = isUnlock;
        Script.m_Onesweep.GetComponent<UIButton>().isEnabled = isUnlock;
    }

    /// <summary>
    /// Concatenates two arrays, first then second: [1,2,3] and [4,5,6] give six entries with the
    /// first three leading.
    /// </summary>
    private int[] GetEctypeAward(int[] arrA, int[] arrB)
    {
        int size = arrA.Length + arrB.Length;
        int[] mergedAward = new int[size];

        for (int i = 0; i < arrA.Length; i++)
        {
            mergedAward[i] = arrA[i];
        }

        for (int i = 0; i < arrB.Length; i++)
        {
            mergedAward[arrA.Length + i] = arrB[i];
        }

        return mergedAward;
    }

    /// <summary>
    /// Picks the dialog message: bought entries at or over the VIP level's allowance give NotCount
    /// when no next VIP level exists, otherwise NotEnougVIP; too few diamonds give NotEnougMoney;
    /// otherwise the purchase confirmation.
    /// </summary>
    private void BuyEliteCount(GameObject go)
    {
        Enum_RechargeRemind remind = Enum_RechargeRemind.Null;

        CData_Vip_Element PriceID = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv);
        CData_Vip_Element PriceIDNext = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv + 1);
        bool NextP = false;
        if (PriceIDNext.GetError())
        {
            NextP = true;
        }

        int count = PriceID.m_BuyEctype;
        int eliteCount = Mgr.Prop.WorldMap.GetEliteBuyCount(Mgr.Prop.WorldMap.PassID);
        if (eliteCount >= count)
        {
            if (NextP)
            {
                remind = Enum_RechargeRemind.BuyEliteCount_NotCount;
            }
            else
            {
                remind = Enum_RechargeRemind.BuyEliteCount_NotEnougVIP;
            }
        }
        else if (UnitySystemConf.SystemData.m_uiDamond < GetBuyPassMoney(Mgr.Prop.WorldMap.PassID))
        {
            remind = Enum_RechargeRemind.BuyEliteCount_NotEnougMoney;
        }
        else
        {
            remind = Enum_RechargeRemind.BuyEliteCount;
        }
        Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, remind);
    }

    /// <summary>
    /// Compares the money of the type-1 price config's currency with the current price and sends
    /// the buy request only when it covers it.
    /// </summary>
    public void BuyEctypeEnterCount()
    {
        CData_BuyPrice_Element priceCfg = CData_BuyPrice.GetInstance().GetValue_ByType(1);
        int ownedMoney = StaticMethod.GetMoneyNumById(priceCfg.m_MoneyID);
        int buyPrice = GetBuyPassMoney(Mgr.Prop.WorldMap.PassID);
        if (ownedMoney < buyPrice)
        {
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney);
            return;
        }
        Mgr.RPC.Remote.BuyResEctypeCount(Mgr.Prop.WorldMap.PassID);
    }

    /// <summary>
    /// m_Price is read as triples whose second value is the highest buy count for that tier and
    /// third the price. For [a,2,10, b,5,20, c,9,50], 3 buys give 20; 12 buys match no tier and
    /// fall back to the last element, 50.
    /// </summary>
    public int GetBuyPassMoney(int passId)
    {
        int eliteCount = Mgr.Prop.WorldMap.GetEliteBuyCount(passId);
        CData_BuyPrice_Element priceCfg = CData_BuyPrice.GetInstance().GetValue_ByType(1);

        int eliteBuyCount = eliteCount;

        int resPrice = -1;
        // Fewer than three entries means no tier, and the price is 0.
        if (priceCfg.m_Price.Length < 3)
            return 0;
        for (int i = 0; i < priceCfg.m_Price.Length; i = i + 3)
        {
            if (eliteBuyCount <= priceCfg.m_Price[i + 1])
            {
                resPrice = priceCfg.m_Price[i + 2];
                break;
            }
        }
        if (resPrice == -1)
            resPrice = priceCfg.m_Price[priceCfg.m_Price.Length - 1];
        return resPrice;
    }

    /// <summary>
    /// Hides stars from index count up to 2 and shows none: count 3 hides nothing, 0 hides all;
    /// count is expected in 0 to 3.
    /// </summary>
    private void StarState(PassItemGUI itemGui, int count)
    {
        for (int i = count; i < 3; i++)
        {
            NGUITools.SetActive(itemGui.Sprite_starSprite[i].gameObject, false);
        }
    }

    /// <summary>
    /// Destroys reward and enemy icons and empties mGoldDic, readying AddOrUpdateInfo to draw
    /// another stage.
    /// </summary>
    private void ClearList()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            GameObject.Destroy(itemList[i]);
        }
        for (int i = 0; i < enemylineupList.Count; i++)
        {
            GameObject.Destroy(enemylineupList[i]);
        }
        itemList.Clear();
        enemylineupList.Clear();
        mGoldDic.Clear();
    }
}
