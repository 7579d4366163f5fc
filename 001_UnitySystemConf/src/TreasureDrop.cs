/*
 * Shows a newly obtained item with a staged reveal, then waits for the confirm button to close the
 * panel. Active receives an int array of item ID and count. ActiveComplete resets the widgets and
 * starts the sequence. Update then advances a ShowStep state machine each frame, using m_stepTime
 * as the elapsed time within the current step. Effects load asynchronously, and their instances go
 * into m_cacheObj so DeActive can destroy them. Closing may also trigger the map frame's flag
 * animation, depending on the current pass's story config.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game;
//获得宝物UI脚本
class TreasureDrop :UIBasePanel
{
    enum ShowStep
    {
        none,
        title,
        light,
        guang,
        item,
        itemName,
        closed,
    }

    private int m_itemId;
    private int m_itemNum;
    //UI
    private UI_TreasureDropUI m_UIInfo;
    private bool m_playEffect = false;
    private float m_lightSpeed = 0.2f;
    private float m_stepTime = 0;
    private ShowStep m_showStep = ShowStep.none;
    private string m_eff_title = "common_ui_CongratulationText";
    private string m_eff_guangquan = "common_ui_guangquan";
    private string m_eff_guangzhu = "common_ui_7day_Halfbuy_Fire";

    private List<GameObject> m_cacheObj = new List<GameObject>();

    public TreasureDrop(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower) { }

    public override void Active(object arg)
    {
        // arg must be an int array of at least two values: item ID first, then count.
        int[] vals = (int[])arg;
        m_itemId = vals[0];
        m_itemNum = vals[1];
        base.Active(arg);
    }
    protected override void ActiveComplete()
    {
        // Create is guarded by BeCreate, so the UI component lookup and click binding happen only
        // once across repeated activations.
        Create();
        base.ActiveComplete();
        RefreshShow();
        var tweeners = m_UIInfo.m_ItemIconPic.GetComponents<UITweener>();
        foreach (var tween in tweeners)
        {
            tween.ignoreTimeScale = false;
            // Rewinding each tween before playing replays the icon animation on every activation.
            tween.ResetToBeginning();
            tween.PlayForward();
        }
    }
    //创建对应
    private void Create()
    {
        if (BeCreate)
            return;
        m_UIInfo = FrameObj.GetComponent<UI_TreasureDropUI>();
        UIEventListener.Get(m_UIInfo.m_Button_Confirm).onClick = ClosedView;
    }

    private void RefreshShow()
    {
        CData_Item_Element idItem = CData_Item.GetInstance().GetValue_ByItemID(m_itemId);
        // If the item is unknown, the method returns before m_playEffect is set, so no reveal
        // starts.
        if (idItem.GetError())
        {
            return;
        }
        m_UIInfo.m_Label_TreasureName.text = idItem.m_ItemName + " x " + m_itemNum;
        m_UIInfo.m_Button_Confirm.SetActive(false);
        m_UIInfo.m_Sprite_Light.fillAmount = 0.0f;
        m_UIInfo.m_TreasureDrop.SetActive(false);
        m_UIInfo.m_ItemIconPos.SetActive(false);
        // Resetting the time to 0 with the title step makes TitleEffect start its effect load on
        // the next update.
        m_stepTime = 0;
        m_showStep = ShowStep.title;
        m_playEffect = true;
    }

    //关闭界面
    private void ClosedView(GameObject go)
    {
        DeActive();
    }

    public override void DeActive()
    {
        foreach (var obj in m_cacheObj)
        {
            GameObject.Destroy(obj);
        }
        m_cacheObj.Clear();

        CData_EctypeStoryCfg_Element _element = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
        // Only passes whose m_EctypeAbility is 1 or 2 make the active map frame play its open-flag
        // animation.
        if (_element.m_EctypeAbility == 2
            || _element.m_EctypeAbility == 1)
        {
            MapFrame mapFrame = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
            if (mapFrame.Actived)
            {
                mapFrame.PlayOpenFlag();
            }
        }
        base.DeActive();
    }
    public override void Update()
    {
        base.Update();
        PlayEffect();
    }

    private void PlayEffect() 
    {
        if (!m_playEffect)
        {
            return;
        }

        switch (m_showStep)
        {
            case ShowStep.none:
                // The initial state is also none, but m_playEffect starts false, so this branch
                // does nothing until a reveal has begun.
                m_playEffect = false;
                break;
            case ShowStep.title:
                TitleEffect();
                break;
            case ShowStep.light:
                PlayLight();
                break;
            case ShowStep.guang:
                PlayGuang();
                break;
            case ShowStep.item:
                PlayItem();
                break;
            case ShowStep.itemName:
                PlayItemName();
                break;
            case ShowStep.closed:
                PlayClosed();
                break;
            default:
                break;
        }
        // Time is added after the step runs. A step that reset it to 0 therefore sees the frame's
        // deltaTime, not 0, on the next call.
        m_stepTime += Time.deltaTime;
    }

    private void TitleEffect()
    {
        if (m_stepTime == 0)
        {
            ResourceManager.Instance.AddTaskLoad(m_eff_title, CreateTitleEffect);
        }
        // The title step lasts one second before the light fill begins.
        if (m_stepTime >= 1)
        {
            m_showStep = ShowStep.light;
            m_stepTime = 0;
        }
    }

    private void CreateTitleEffect(UnityEngine.Object obj)
    {
        GameObject effectGo = NGUITools.AddChild(m_UIInfo.m_effectpostitle, (GameObject)obj);
        ChangeRenderQueue.SetGoBeforeTarget(effectGo, m_UIInfo.m_BlackBG);
        m_cacheObj.Add(effectGo);
    }

    private void PlayLight()
    {
        if (m_stepTime == 0)
        {
            MusicPlayer.StartPlayMusic("baowu", false, 1f, true);
        }
        // The fill ratio is the step time over m_lightSpeed, so the light sprite is full after
        // about 0.2 seconds.
        m_UIInfo.m_Sprite_Light.fillAmount = m_stepTime / m_lightSpeed;
        if (m_UIInfo.m_Sprite_Light.fillAmount >= 1)
        {
            m_showStep = ShowStep.guang;
            m_stepTime = 0;
        }
    }

    private void PlayGuang()
    {
        // Both loads are only queued here. The state moves on immediately, without waiting for the
        // effects to appear.
        GuangQuanEffect();
        GuangGuangZhuEffect();
        m_showStep = ShowStep.item;
        m_stepTime = 0;
    }

    private void GuangQuanEffect()
    {
        ResourceManager.Instance.AddTaskLoad(m_eff_guangquan, CreateQuanEffect);
    }
    private void CreateQuanEffect(UnityEngine.Object obj)
    {
        GameObject effectGo = NGUITools.AddChild(m_UIInfo.m_effectposcircle, (GameObject)obj);
        // Placing the effect before the icon in render order controls whether it draws in front of
        // or behind the icon.
        ChangeRenderQueue.SetGoBeforeTarget(effectGo, m_UIInfo.m_ItemIconPic);
        m_cacheObj.Add(effectGo);
    }
    private void GuangGuangZhuEffect()
    {
        ResourceManager.Instance.AddTaskLoad(m_eff_guangzhu, CreateGuangZhuEffect);
    }
    private void CreateGuangZhuEffect(UnityEngine.Object obj)
    {
        GameObject effectGo = NGUITools.AddChild(m_UIInfo.m_effectposfire, (GameObject)obj);
        ChangeRenderQueue.SetGoBeforeTarget(effectGo, m_UIInfo.m_ItemIconPic);
        m_cacheObj.Add(effectGo);
    }

    private void PlayItem()
    {
        if (!m_UIInfo.m_ItemIconPos.activeSelf)
        {
            m_UIInfo.m_ItemIconPos.SetActive(true);
        }
        m_showStep = ShowStep.itemName;
        m_stepTime = 0;
    }

    private void PlayItemName()
    {
        if (!m_UIInfo.m_TreasureDrop.activeSelf)
        {
            m_UIInfo.m_TreasureDrop.SetActive(true);
        }
        m_showStep = ShowStep.closed;
        m_stepTime = 0;
    }

    private void PlayClosed()
    {
        // This is the last step. It never advances, and it shows the confirm button once 1.5
        // seconds have passed.
        if (m_stepTime >= 1.5f)
        {
            if (!m_UIInfo.m_Button_Confirm.activeSelf)
            {
                m_UIInfo.m_Button_Confirm.SetActive(true);
            }
        }
    }
}
