/*
 * Drives a victory panel that reveals its parts in three timed steps after each refresh.
 * RefreshView calls InitData, which hides the title background, reward box and buttons, resets the
 * step counter and starts the sequence. Update then advances one step each time the time gathered
 * from frames reaches that step's delay: first the title with its wing effect, then rewards drawn
 * by the UIHardChallengeReward panel into this panel's item group, then the exit buttons. Effects
 * made here are kept in m_cacheObj and destroyed on DeActive, which also makes the reward panel
 * drop its own effects and icons.
 */
using UnityEngine;
using System.Collections.Generic;
using ResMgr;
using Game;

class UIBloodPartyWin:UIBasePanel
{
    //UI info
    UI_BloodFeastWinUI m_UIInfo;
    int m_passId;

    /// <summary>
    /// Delay in seconds before each step, indexed by m_curStep; its length sets the number of
    /// steps. With {1,1,1} the title shows 1 s after refresh, the rewards at 2 s and the buttons at
    /// 3 s. Refresh's switch handles steps 0 to 2 only.
    /// </summary>
    float[] m_delayTime = { 1,1,1};
    float m_curTime=0;
    int m_curStep = 0;
    /// <summary>
    /// True while the reveal sequence runs; InitData sets it and Refresh clears it after the last
    /// step.
    /// </summary>
    bool m_beRefresh = false;
    string m_winEffectName = "common_ui_VictoryWings";

    /// <summary>
    /// Instances created by CreateWinEffect, destroyed and cleared in DeActive.
    /// </summary>
    List<GameObject> m_cacheObj = new List<GameObject>();
    public UIBloodPartyWin(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower){ }

    public override void Active(object arg)
    {
        // arg must be a boxed int pass id; unboxing null or another type throws here, before the
        // base activation runs.
        m_passId =  (int)arg;
        base.Active(arg);
    }

    public override void DeActive()
    {
        base.DeActive();
        //销毁相关
        foreach (var item in m_cacheObj)
        {
            GameObject.Destroy(item);
        }
        m_cacheObj.Clear();

        // The reward panel placed its icons and effects under this panel's item group in
        // ShowReward, so they are removed along with this panel's own effects.
        UIHardChallengeReward reward = Mgr.UI.GetPanel<UIHardChallengeReward>(FrameID.FRAME_HARDCHALLENGEREWARD);
        reward.DestroyEffect();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
    }

    protected override void InitView()
    {
        base.InitView();

        m_UIInfo = FrameObj.GetComponent<UI_BloodFeastWinUI>();

        UIEventListener.Get(m_UIInfo.m_Button_GoBackCityMain).onClick = GotoMainCity;
        UIEventListener.Get(m_UIInfo.m_ButtoneNext).onClick = GoNext;
        UIEventListener.Get(m_UIInfo.m_Button_BattleData).onClick = ClickBattleData;

    }
    void ClickBattleData(GameObject go)
     {
         Mgr.UI.Active(FrameID.FRAME_BATTLEDATA, null, true, eUIPrioType.Prio_Default);
     }
    void GotoMainCity(GameObject go)
    {
        // Closes this panel first, then hands navigation to the BattleWinFrame panel.
        DeActive();
        BattleWinFrame winFrame = Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME);
        winFrame.GotoMainCity(null);
    }

    void GoNext(GameObject go)
    {
        DeActive();
        BattleWinFrame winFrame = Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME);
        winFrame.GoNext();
    }

    public override void RefreshView()
    {
        base.RefreshView();
        InitData();
    }

    void InitData()
    {
        m_curTime = 0;
        m_curStep = 0;
        m_beRefresh = true;

        // Hides every revealed part so each refresh replays the sequence from an empty panel; the
        // activeSelf checks only skip SetActive calls that would change nothing.
        if(m_UIInfo.m_ButtoneNext.activeSelf)
        {
            m_UIInfo.m_ButtoneNext.SetActive(false);
        }
        if (m_UIInfo.m_BattleWinBG.activeSelf)
        {
            m_UIInfo.m_BattleWinBG.SetActive(false);
        }
        
        if (m_UIInfo.m_RewardBox.activeSelf)
        {
            m_UIInfo.m_RewardBox.SetActive(false);
        }
        if (m_UIInfo.m_Button_BattleData.activeSelf)
        {
            m_UIInfo.m_Button_BattleData.SetActive(false);
        }
        if (m_UIInfo.m_Button_GoBackCityMain.activeSelf)
        {
            m_UIInfo.m_Button_GoBackCityMain.SetActive(false);
        }
        // When the config row for the pass reports an error, both labels keep their current state.
        // Otherwise exactly one shows: VictoryNomanland for the 9_KILL difficulty, VictoryTitle1
        // for any other.
        CData_EctypeCfg_Element eletypeMsg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_passId);
        if(!eletypeMsg.GetError())
        {
            m_UIInfo.m_Label_VictoryNomanland.gameObject.SetActive(eletypeMsg.m_EctypeDifficulty == (int)Enum_EctypeDifficulty.ENUM_EctypeDifficulty_9_KILL);
            m_UIInfo.m_Label_VictoryTitle1.gameObject.SetActive(!(eletypeMsg.m_EctypeDifficulty == (int)Enum_EctypeDifficulty.ENUM_EctypeDifficulty_9_KILL));
        }

    }

    public override void Update()
    {
        base.Update();
        Refresh();
    }

    void Refresh()
    {
        if(m_beRefresh)
        {
            // The timer is reset to 0 after each step, so each delay counts from the previous
            // step, and any time past the threshold is dropped.
            m_curTime +=  Time.deltaTime;
            if(m_curTime >= m_delayTime[m_curStep])
            {
                switch(m_curStep)
                {
                    case 0:
                        ShowTitle();
                        break;
                    case 1:
                        ShowReward();
                        break;
                    case 2:
                        ShowExitButton();
                        break;
                }
                
                m_curTime = 0;
                m_curStep++;
                
                // Stopping once the counter reaches the array length keeps m_delayTime[m_curStep]
                // in range on later frames.
                if(m_curStep >= m_delayTime.Length)
                {
                    m_beRefresh = false;
                }
            }
        }
    }

    void ShowTitle()
    {
        if (!m_UIInfo.m_BattleWinBG.activeSelf)
        {
            m_UIInfo.m_BattleWinBG.SetActive(true);
        }
        // Starting from zero scale makes the background grow to full size over 0.2 s.
        m_UIInfo.m_BattleWinBG.transform.localScale = Vector3.zero;
        TweenScale.Begin(m_UIInfo.m_BattleWinBG, 0.2f, Vector3.one);

        // The wing effect loads through the resource manager; CreateWinEffect receives it once
        // loaded.
        Game.ResourceManager.Instance.AddTaskLoad(m_winEffectName, CreateWinEffect);
    }

    void CreateWinEffect(Object obj)
    {
        GameObject targetEffect = NGUITools.AddChild(m_UIInfo.m_Eff_VictoryWing, (GameObject)obj);
        // Orders the effect's rendering behind the light background sprite.
        ChangeRenderQueue.SetGoBehindTarget(targetEffect, m_UIInfo.m_Sprite_WinlightBG);
        m_cacheObj.Add(targetEffect);
    }

    void ShowReward()
    {
        if (!m_UIInfo.m_RewardBox.activeSelf)
        {
            m_UIInfo.m_RewardBox.SetActive(true);
        }
        // Reuses the reward panel's ShowReward with this panel's item group as parent.
        // m_ItemGetEffectRender is set first because CreaateGetEffect reads it when the get effect
        // finishes loading.
        UIHardChallengeReward reward = Mgr.UI.GetPanel<UIHardChallengeReward>(FrameID.FRAME_HARDCHALLENGEREWARD);
        reward.m_ItemGetEffectRender = m_UIInfo.m_Sprite_RewardBoxBG;
        reward.ShowReward(m_passId, m_UIInfo.m_ItemGroup);
        
    }

    void ShowExitButton()
    {
        if (!m_UIInfo.m_ButtoneNext.activeSelf)
        {
            m_UIInfo.m_ButtoneNext.SetActive(true);
        }
        if (!m_UIInfo.m_Button_BattleData.activeSelf)
        {
            m_UIInfo.m_Button_BattleData.SetActive(true);
        }
        if (!m_UIInfo.m_Button_GoBackCityMain.activeSelf)
        {
            m_UIInfo.m_Button_GoBackCityMain.SetActive(true);
        }
    }

}
