/*
 * Plays the result sequence after an elite challenge battle: a win or lose banner, then each
 * challenge condition in turn, then the rewards. Active takes the win flag. ActiveComplete runs
 * Creat for one-time wiring and RefreshShow, which resets the panel and sets the first step.
 * Update then drives the steps through m_EnumShowWinType. The title waits for the
 * m_fFinalTriggDelayTm countdown, ShowCondition runs every frame with its own per-row timers, and
 * ShowItem ends the sequence on a win. Effects load asynchronously into m_finishEffect and are
 * destroyed on DeActive, while reward icons and the hero model are removed by DeInitView.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

class EctypeEliteAchieveWin : UIBasePanel
{
    public UI_HardChallengeWinUI m_UIInfo;
    /// <summary>
    /// Seconds left before Update runs ShowTitle. Show loads it from m_showTime for the current
    /// step, and Update counts it down.
    /// </summary>
    private float m_fFinalTriggDelayTm;

    private EnumShowWinType m_EnumShowWinType;
    /// <summary>
    /// The label, tick and mark arrays are indexed by condition row 0 to 2. Creat fills them from
    /// the frame component.
    /// </summary>
    public UILabel[] m_LableConditions = new UILabel[3];
    //奖励道具字典
    private Dictionary<int, int> m_GoldDic = new Dictionary<int, int>();
    public UISprite[] m_conMark;
    public UISprite[] m_ConGou1 = new UISprite[3];
    public UISprite[] m_conUnfinishMark;
    private List<GameObject> m_itemIcon = new List<GameObject>();
    private bool bWin;
    /// <summary>
    /// Delays that Show loads for ShowTitle, ShowCondition and ShowItem, in that order. Only the
    /// ShowTitle step waits on its countdown in Update.
    /// </summary>
    private float[] m_showTime = new float[] { 0.2f, 1f, 1.8f };
    /// <summary>
    /// Set by RefreshShow so the first ShowCondition frame performs its one-time setup.
    /// </summary>
    private bool m_BeInitTime = false;
    /// <summary>
    /// Elapsed seconds per shown condition row. Only the row at m_curCondition advances.
    /// </summary>
    private float[] m_curTime;
    private int[] nConditions;
    /// <summary>
    /// Row currently being animated by ShowCondition. Rows before it are finished.
    /// </summary>
    private int m_curCondition;
    private string m_winEffectName = "common_ui_VictoryWings";
    private string m_finishEffectName = "common_ui_ChallengeFinish";
    private List<GameObject> m_finishEffect = new List<GameObject>();
    private float m_delayTime = 0.5f;//显示分页标题延时
    private float m_delayTime2 = 0.2f;//识别成功条件 分页条长度渐变时间
    public int m_PassID;
    public GameObject m_Model;

    public EctypeEliteAchieveWin(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
	{
		
        bHistory = false;
    }
    public override void Active(System.Object arg)
    {
        // The argument must be a boxed bool win flag.
        bWin = (bool)arg;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        Creat();
        base.ActiveComplete();
        RefreshShow();
    }
    public override void DeActive()
    {
        base.DeActive();
        // Effects are destroyed after the base DeActive, including the win wings loaded in
        // RefreshShow.
        DestroyEffect();
    }

    #region UI初始化
    public void Creat()
    {
        if (!BeCreate)
        {
            m_UIInfo = FrameObj.GetComponent<UI_HardChallengeWinUI>();
            m_LableConditions[0] = m_UIInfo.m_Label_ChallengeCon1;
            m_LableConditions[1] = m_UIInfo.m_Label_ChallengeCon2;
            m_LableConditions[2] = m_UIInfo.m_Label_ChallengeCon3;

            m_conMark = new UISprite[] { m_UIInfo.m_Sprite_ConMark1, m_UIInfo.m_Sprite_ConMark2, m_UIInfo.m_Sprite_ConMark3 };
            m_ConGou1 = new UISprite[] { m_UIInfo.m_Sprite_ConGou1, m_UIInfo.m_Sprite_ConGou2, m_UIInfo.m_Sprite_ConGou3 };
            m_conUnfinishMark = new UISprite[] { m_UIInfo.m_Sprite_ConUnFinishMark1, m_UIInfo.m_Sprite_ConUnFinishMark2, m_UIInfo.m_Sprite_ConUnFinishMark3 };

            UIEventListener.Get(m_UIInfo.m_ButtoneNext).onClick = GoNext;
            UIEventListener.Get(m_UIInfo.m_Button_GoBackCityMain).onClick = GotoMainCity;
        }
    }

    private void RefreshShow()
    {
        // Resetting m_BeInitTime and m_curCondition lets a reused panel replay the conditions from
        // row 0.
        m_BeInitTime = true;
        m_curCondition = 0;
        // The pass id is read from the world map, so it is the pass that was set there before the
        // panel opened.
        m_PassID = Mgr.Prop.WorldMap.PassID;
        
        if (bWin)
        {
            // On a win the wings effect loads asynchronously, and the Next button stays hidden
            // until ShowItem calls ShowNextButton.
            Game.ResourceManager.Instance.AddTaskLoad(m_winEffectName, CreateWinEffect);
            m_UIInfo.m_ButtoneNext.SetActive(false);
        }
        
        m_EnumShowWinType = EnumShowWinType.ShowTitle;

        // The banners, the condition group and the reward-got object start hidden. ShowTitle then
        // turns on the banner that matches bWin.
        if (m_UIInfo.m_BattleWinBG.activeSelf==true)
        {
            m_UIInfo.m_BattleWinBG.SetActive(false);
        } 
        if (m_UIInfo.m_BattleLoseBG.activeSelf == true)
        {
            m_UIInfo.m_BattleLoseBG.SetActive(false);
        }

        m_UIInfo.m_ChallengeCon.gameObject.SetActive(false);
        if (m_UIInfo.m_RewardGot.activeSelf == true)
        {
            m_UIInfo.m_RewardGot.SetActive(false);
        } 
        Show();
    }
    #endregion

    #region 各种显示动画

    public void Show()
    {

        // Only reloads the countdown; the step itself runs from Update. For ShowTitle, Update
        // waits 0.2 s. For Null the countdown is 0 and no step runs.
        switch (m_EnumShowWinType)
        {
            case EnumShowWinType.ShowTitle:
                {
                    m_fFinalTriggDelayTm = m_showTime[0];
                }
                break;
            case EnumShowWinType.ShowCondition:
                {
                    m_fFinalTriggDelayTm = m_showTime[1];
                }
                break;
            case EnumShowWinType.ShowItem:
                {
                    m_fFinalTriggDelayTm = m_showTime[2];
                }
                break;
            default:
                {
                    m_fFinalTriggDelayTm = 0f;
                }
                break;
        }
    }

    // 胜利横幅显示完毕后 显示后面的文字 每个0.5s
    public void ShowTitle()
    {
        // The next step is set before the tweens start, so the following Update frame already runs
        // ShowCondition.
        m_EnumShowWinType = EnumShowWinType.ShowCondition;

        // Only the banner matching bWin ends up active. SetActive is skipped when the state
        // already matches.
        if (m_UIInfo.m_BattleWinBG.activeSelf != bWin)
            m_UIInfo.m_BattleWinBG.SetActive(bWin);

        if (m_UIInfo.m_BattleLoseBG.activeSelf == bWin)
            m_UIInfo.m_BattleLoseBG.SetActive(!bWin);

        GameObject spriteBg = bWin ? m_UIInfo.m_BattleWinBG : m_UIInfo.m_BattleLoseBG;
        UITweener[] tws = spriteBg.GetComponentsInChildren<UITweener>();
        foreach (UITweener tw in tws)
        {
            // The tweens follow the game time scale and restart from the beginning each time the
            // result is shown.
            tw.ignoreTimeScale = false;
            tw.ResetToBeginning();
            tw.PlayForward();
        }

        Show();
    }

    // 逐条显示识别条件是否成功
    public void ShowCondition()
    {
        // One-time setup on the first frame. It reads the conditions for m_PassID, sizes the
        // timers to at most three rows, hides the labels and empties the ticks.
        if (m_BeInitTime)
        {
            m_BeInitTime = false;

            m_UIInfo.m_ChallengeCon.gameObject.SetActive(true);
            nConditions = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_PassID).m_Condition;
            m_curTime = new float[System.Math.Min(nConditions.Length, m_ConGou1.Length)];

            for (int i = 0; i < m_LableConditions.Length; i++)
            {
                if (m_LableConditions[i].gameObject.activeSelf == true)
                {
                    m_LableConditions[i].gameObject.SetActive(false);
                }
            }

            // Only as many conditions as m_ConGou1's three ticks are shown.
            for (int i = 0; i < m_curTime.Length; i++)
            {
                m_ConGou1[i].fillAmount = 0;
            }
        }
        
        // Only the row at m_curCondition is animated. At 0 s its label, marks and finish effect
        // are set up, and until 0.5 s it waits. From 0.5 s to 0.7 s a win fills the tick by
        // deltaTime / 0.2 per frame. After that the next row starts, and after the last row the
        // step moves to ShowItem.
        for (int i = 0; i < m_curTime.Length; i++)
        {
            if (m_curCondition == i)
            {
                // The timer is exactly zero only on the row's first frame, because it is advanced
                // at the end of this iteration.
                if (m_curTime[i] == 0.0f)
                {
                    m_LableConditions[i].gameObject.SetActive(true);

                    // On a win every condition counts as met. On a loss
                    // EctypeCondition.IsGoalReached decides, and unmet conditions get the second
                    // colour tag.
                    bool bComplete = true;
                    string color = "[74E551]";
                    CData_EctypeCondition_Element eectypeCondition =
                        CData_EctypeCondition.GetInstance().GetValue_ByConditionIndex(nConditions[i]);
                    if (!bWin)
                    {
                        bComplete = EctypeCondition.IsGoalReached((byte)eectypeCondition.m_ConditionType);
                        if (!bComplete)
                        {
                            color = "[EB5A57]";
                        }
                    }
                    string desc = eectypeCondition.m_ConditionDescript;
                    // The text is wrapped in an NGUI colour tag that [-] closes.
                    m_LableConditions[i].text = color + desc + "[-]";

                    if (m_conMark[i].gameObject.activeSelf != bComplete)
                        m_conMark[i].gameObject.SetActive(bComplete);
                    if (m_conUnfinishMark[i].gameObject.activeSelf == bComplete)
                        m_conUnfinishMark[i].gameObject.SetActive(!bComplete);

                    // The loader passes only the loaded object, so each row has its own callback
                    // that fixes which mark the effect attaches to.
                    if (bWin)
                    {
                       switch(i)
                        {
                            case 0: Game.ResourceManager.Instance.AddTaskLoad(m_finishEffectName, CreaateFinishEffect1); break;
                            case 1: Game.ResourceManager.Instance.AddTaskLoad(m_finishEffectName, CreaateFinishEffect2); break;
                            case 2: Game.ResourceManager.Instance.AddTaskLoad(m_finishEffectName, CreaateFinishEffect3); break;
                            default: break;
                        }
                    }

                }
                else if (m_curTime[i] < m_delayTime)
                {

                }
                else if (m_curTime[i] >= m_delayTime && m_curTime[i] < (m_delayTime + m_delayTime2))
                {
                    if (bWin)
                    {
                        m_ConGou1[i].fillAmount += Time.deltaTime / m_delayTime2;
                    }
                }
                else
                {
                    // Moving past this row means the next frame's loop picks up the following row,
                    // whose timer starts at 0.
                    m_curCondition++;

                    if (i == (m_curTime.Length - 1))
                    {
                        m_EnumShowWinType = EnumShowWinType.ShowItem;
                        Show();
                    }
                }
                // Uses scaled deltaTime, unlike the title countdown in Update.
                m_curTime[i] += Time.deltaTime;
            }
        }
    }

    public void ShowItem()
    {
        // A loss shows no rewards and leaves the step at ShowItem.
        if (!bWin)
        {
            return;
        }

        MapFrame mf = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
        //如果是第一次完成精英挑战，就不显示奖励道具栏
        if (mf.m_bFirstEctypeAch)
        {
            // The separate reward frame receives the pass id. This panel then ends its sequence
            // without icons or the Next button.
            Mgr.UI.Active(FrameID.FRAME_HARDCHALLENGEREWARD, m_PassID);
        }
        else
        {
            ShowNextButton();
            m_GoldDic.Clear();
            CData_EctypeCfg_Element eectypeCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_PassID);


            // Positive rewards go under fixed ids 51, 55 and 54, and each becomes an icon.
            if (eectypeCfg.m_CoinReward > 0)
            {
                m_GoldDic.Add(51, eectypeCfg.m_CoinReward);
            }
            if (eectypeCfg.m_MedalReward > 0)
            {
                m_GoldDic.Add(55, eectypeCfg.m_MedalReward);
            }

            if (eectypeCfg.m_BrandReward > 0)
            {
                m_GoldDic.Add(54, eectypeCfg.m_BrandReward);
            }

            m_EnumShowWinType = EnumShowWinType.Null;

            // offsetCount runs across both loops, so icons sit 100 units apart and pop in 0.1 s
            // apart. With three currency icons, the first battle item is at x = 300 with a 0.3 s
            // delay.
            int offsetCount = 0;
            foreach (int goldType in m_GoldDic.Keys)
            {
                GameObject icon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_UIInfo.m_ItemGroup);
                m_itemIcon.Add(icon);
                icon.transform.localPosition = new Vector3(offsetCount * 100, 0f, 0f);
                icon.name = goldType.ToString();
                UIEquipPro equip = icon.AddComponent<UIEquipPro>();
                equip.SetItemPro(goldType);
                equip.ShowNum(m_GoldDic[goldType], true);
                UIEventListener.Get(icon).onPress = Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME).IconPress;

                TweenScale ts = icon.AddComponent<TweenScale>();
                // Scale starts at zero so the icon stays invisible until its TweenScale grows it
                // to full size.
                icon.transform.localScale = Vector3.zero;
                ts.from = Vector3.zero;
                ts.to = Vector3.one;
                ts.duration = 0.2f;
                ts.delay = 0.1f * offsetCount;

                offsetCount++;
            }

            // Battle items come from the item list in SystemGlobal's battle-begin data and follow
            // the currency icons.
            AwardItemInfoWrap[] itemInfo = SystemGlobal.m_battleAtt.m_BattleBeginWrap.m_itemInfo;
            for (int i = 0; i < itemInfo.Length; i++)
            {
                int itemID = (int)itemInfo[i].m_uiItemID;
                int itemCount = (int)itemInfo[i].m_uiItemNum;
                GameObject icon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_UIInfo.m_ItemGroup);
                m_itemIcon.Add(icon);
                icon.transform.localPosition = new Vector3(offsetCount * 100, 0f, 0f);
                icon.name = itemID.ToString();
                UIEquipPro equip = icon.AddComponent<UIEquipPro>();
                equip.SetItemPro(itemID);
                equip.ShowNum(itemCount, true);
                equip.itemNumber = itemCount;
                UIEventListener.Get(icon).onPress = Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME).IconPress;

                TweenScale ts = icon.AddComponent<TweenScale>();
                icon.transform.localScale = Vector3.zero;
                ts.from = Vector3.zero;
                ts.to = Vector3.one;
                ts.duration = 0.2f;
                ts.delay = 0.1f * offsetCount;

                offsetCount++;
            }
        } // !m_bFirstEctypeAch
        
        // Null stops Update from calling any step, and Show sets the countdown to 0.
        m_EnumShowWinType = EnumShowWinType.Null;
        Show();
    }

    #endregion

    public void ShowNextButton()
    {
        // Uses Unity's object truth test, so a destroyed component also returns early.
        if (!m_UIInfo)
            return;

        if (!m_UIInfo.m_ButtoneNext.activeSelf)
            m_UIInfo.m_ButtoneNext.SetActive(true);
    }

    public void GoNext(GameObject go)
    {
        // Icons and the model are cleared and the panel deactivated before control passes to
        // BattleWinFrame.
        DeInitView();
        Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME).GoNext();
    }
    private void GotoMainCity(GameObject go)
    {
        DeInitView();
        // Loads the main city scene after the same cleanup.
        UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true);
    }
    public void DeInitView()
    {
        m_GoldDic.Clear();
        foreach (GameObject item in m_itemIcon)
        {
            GameObject.Destroy(item);
        }
        m_itemIcon.Clear();
        DeleteModel();
        DeActive();
    }


    /// <summary>
    /// Spawns obj at Tran's position, plays AnimationName1 once and queues AnimationName2 to loop.
    /// If either clip is missing it returns early, but m_Model stays set so DeleteModel still
    /// removes it. In that case the model is left unscaled, unrotated, on its own layer, without
    /// the render-queue change and without the gun sound.
    /// </summary>
    public void CreatHeroAnimationModel(Object obj, Transform Tran, GameObject RenderQueueTar, float Scale, string AnimationName1, string AnimationName2)
    {
        if (obj == null)
        {
            return;
        }
        m_Model = Object.Instantiate(obj, Tran.position, Quaternion.identity) as GameObject;
        AnimationState temAnimationState = m_Model.animation[AnimationName1];
        if (!temAnimationState)
        {
            return;
        }
        temAnimationState.wrapMode = WrapMode.Once;
        m_Model.animation.Stop();
        m_Model.animation.Play(AnimationName1);
        temAnimationState = m_Model.animation[AnimationName2];
        if (!temAnimationState)
        {
            return;
        }
        temAnimationState.wrapMode = WrapMode.Loop;
        m_Model.animation.PlayQueued(AnimationName2);
        // Scale multiplies the prefab's own scale, so 0.5 halves it.
        m_Model.transform.localScale = m_Model.transform.localScale * Scale;
        m_Model.transform.Rotate(0, 105, 0);
        // Includes inactive children, so every part of the model moves to layer 11.
        Transform[] transforms = m_Model.GetComponentsInChildren<Transform>(true);
        foreach (Transform _tr in transforms)
        {
            _tr.gameObject.layer = 11;
        }
        ChangeRenderQueue.SetGoBeforeTarget(m_Model, RenderQueueTar.GetComponent<UIWidget>());
        // Started on Mgr.Instance. After 1.416 s it plays the sound and asks BattleWinFrame to
        // fire.
        Mgr.Instance.StartCoroutine(PlayGunMusic());
    }

    public void DeleteModel()
    {
        // Clearing the reference lets SetModelPosZ return early once the model is gone.
        Object.Destroy(m_Model);
        m_Model = null;
    }

    public IEnumerator PlayGunMusic()
    {
        float fTime = 1.416f;
        yield return new WaitForSeconds(fTime);
        MusicPlayer.StartPlayMusic("victorypeng", false);
        Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME).PlayGunFire();
    }

    public override void Update()
    {
        // A step runs only while the frame object exists.
        if (FrameObj)
        {
            switch (m_EnumShowWinType)
            {
                case EnumShowWinType.ShowTitle:
                    {
                        // ShowTitle fires once the countdown reaches zero, while ShowCondition and
                        // ShowItem run on every frame that they are the current step.
                        if (m_fFinalTriggDelayTm <= 0.0f)
                            ShowTitle();
                    }
                    break;
                case EnumShowWinType.ShowCondition:
                    {
                        ShowCondition();
                    }
                    break;
                case EnumShowWinType.ShowItem:
                    {
                        ShowItem();
                    }
                    break;
            }
            // Dividing by timeScale counts real seconds. At timeScale 0.5, a frame with 0.01
            // scaled seconds removes 0.02.
            m_fFinalTriggDelayTm -= (Time.deltaTime / Time.timeScale);
        }
    }

    public void SetModelPosZ()
    {
        if (m_Model == null)
        {
            return;
        }
        // Keeps x and y and sets world z to -1.
        m_Model.transform.position = new Vector3(m_Model.transform.position.x, m_Model.transform.position.y, -1.0f);
    }

    //显示胜利写字动画
    private void CreateWinEffect(Object obj)
    {
        // The wings are tracked in m_finishEffect so DestroyEffect removes them along with the
        // condition effects.
        GameObject winEffect = NGUITools.AddChild(m_UIInfo.m_Eff_VictoryWing, obj as GameObject);
        ChangeRenderQueue.SetGoBehindTarget(winEffect, m_UIInfo.m_Sprite_lightBG);
        m_finishEffect.Add(winEffect);
    }

    private void CreaateFinishEffect1(Object obj)
    {
        // Each wrapper ignores a failed load and passes its fixed row index.
        if (!obj)
            return;

        CreaateFinishEffect(0, obj);
    }

    private void CreaateFinishEffect2(Object obj)
    {
        if (!obj)
            return;

        CreaateFinishEffect(1, obj);
    }

    private void CreaateFinishEffect3(Object obj)
    {
        if (!obj)
            return;
        
        CreaateFinishEffect(2, obj);
    }

    private void CreaateFinishEffect(int index, Object obj)
    {
        if (obj == null)
        {
            return;
        }
        
        // Parents the effect to the row's mark sprite at its origin, orders it behind that sprite
        // and tracks it for DestroyEffect.
        UISprite[] sprites = new UISprite[] { m_UIInfo.m_Sprite_ConMark1, m_UIInfo.m_Sprite_ConMark2, m_UIInfo.m_Sprite_ConMark3 };
        GameObject finish_effect = Object.Instantiate(obj) as GameObject;
        finish_effect.transform.parent = sprites[index].transform;
        finish_effect.transform.localPosition = Vector3.zero;
        ChangeRenderQueue.SetGoBehindTarget(finish_effect, sprites[index]);
        m_finishEffect.Add(finish_effect);
    }
    private void DestroyEffect()
    {
        foreach (GameObject item in m_finishEffect)
        {
            GameObject.Destroy(item);
        }
        m_finishEffect.Clear();
    }
}
