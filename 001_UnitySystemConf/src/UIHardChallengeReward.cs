/*
 * Builds a row of reward icons for a pass and plays their pop-in and effects. As a panel of its
 * own, Active stores the pass id, and RefreshView loads a title effect, calls ShowReward into its
 * own anchor and keeps the backdrop's close collider off for two seconds. Other panels call
 * ShowReward with their own parent. It lists the pass row's positive currency rewards, then the
 * battle's item list from SystemGlobal, and lays the icons out left to right under a new "pos"
 * container. Icons and effects stay tracked in m_itemIcon and m_Effect until DestroyEffect, which
 * DeActive and other panels call.
 */
using UnityEngine;
using System.Collections.Generic;
using ResMgr;


class UIHardChallengeReward:UIBasePanel
{
    //UI info
    UI_HardChallengeRewardUI m_UIInfo;
    int m_PassID;
    /// <summary>
    /// Currency type key to amount; cleared and rebuilt on each ShowReward call.
    /// </summary>
    Dictionary<int, int> m_GoldDic = new Dictionary<int, int>();
    /// <summary>
    /// Icon that the get effect is placed on when its load completes.
    /// </summary>
    GameObject m_firstItem;
    float m_curTime = 0;
    /// <summary>
    /// Public so a calling panel can set the sprite the get effect renders in front of; RefreshView
    /// resets it to this panel's own background.
    /// </summary>
    public UIWidget m_ItemGetEffectRender;
    bool beRefresh = false;
    string m_titleEffectName = "common_ui_FirstWinRewardText";
    string m_getEffectName = "common_ui_SpeItemGet";
    float m_delayTime = 2f;

    List<GameObject> m_Effect = new List<GameObject>();
    /// <summary>
    /// Multiplier for the diamond amount. It is used and reset to 1 only when the pass has a
    /// diamond reward; otherwise it carries over to the next call.
    /// </summary>
    public int m_BloodTimes = 1;

    List<GameObject> m_itemIcon = new List<GameObject>();
    public UIHardChallengeReward(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    { }

    public override void Active(object arg)
    {
        m_PassID = (int)arg;

        base.Active(arg);
    }
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
    }

    protected override void InitView()
    {
        base.InitView();

        m_UIInfo = FrameObj.GetComponent<UI_HardChallengeRewardUI>();

        // Clicking the dark backdrop closes the panel, once its collider is enabled.
        UIEventListener.Get(m_UIInfo.m_Sprite_RewardBgBlack.gameObject).onClick = ClosedView;
    }

    void ClosedView(GameObject go)
    {
        DeActive();
    }

    public override void DeActive()
    {
        base.DeActive();
        DestroyEffect();

        EctypeEliteAchieveWin ectypeEliteAchieveWin = Mgr.UI.GetPanel<EctypeEliteAchieveWin>(FrameID.FRAME_ECTYPEELITEACHIEVEWIN);
        // When the elite achievement panel is open, closing this one shows that panel's next
        // button.
        if (ectypeEliteAchieveWin.Actived)
        {
            ectypeEliteAchieveWin.ShowNextButton();
        }
    }
    /// <summary>
    /// Destroys tracked effects and icons and drops the first-item reference, so a later get-effect
    /// callback has no stale target.
    /// </summary>
    public void DestroyEffect() {
        m_GoldDic.Clear();
        foreach (GameObject item in m_Effect)
        {
            GameObject.Destroy(item);
        }
        m_Effect.Clear();

        foreach (GameObject item in m_itemIcon)
        {
            GameObject.Destroy(item);
        }
        m_itemIcon.Clear();

        m_firstItem = null;
    }

    public override void RefreshView()
    {
        base.RefreshView();
        
        m_curTime = 0;
        beRefresh = true;
        m_ItemGetEffectRender = m_UIInfo.m_Sprite_RewardItemBG1;

        // Disabled so an early click cannot close the panel; Update enables it again after
        // m_delayTime.
        m_UIInfo.m_Sprite_RewardBgBlack.GetComponent<BoxCollider>().enabled = false;

        //显示特效
        Game.ResourceManager.Instance.AddTaskLoad(m_titleEffectName, CreaateTitleEffect);

        ShowReward(m_PassID, m_UIInfo.m_RewardItemPos);

    }
    /// <summary>
    /// The m_PassID parameter hides the field, so the argument and not the stored id selects the
    /// config row.
    /// </summary>
    public void ShowReward(int m_PassID, GameObject parent)
    {
        // A new container per call holds the icons; it is shifted at the end to center the row.
        GameObject cacheItem = new GameObject("pos");
        cacheItem.transform.parent = parent.transform;
        cacheItem.transform.localPosition = Vector3.zero;
        cacheItem.transform.localScale = Vector3.one;

        CData_EctypeCfg_Element eletypeMsg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_PassID);

        m_GoldDic.Clear();

        // Only positive amounts become icons.
        if(eletypeMsg.m_CoinReward > 0)
        {
            m_GoldDic.Add((int)Enum_MailAccessory.ENUM_MAILACCESSORY_GOLD, eletypeMsg.m_CoinReward);
        }
        if (eletypeMsg.m_DiamondReward > 0)
        {
            m_GoldDic.Add((int)Enum_MailAccessory.ENUM_MAILACCESSORY_DIAMOND, eletypeMsg.m_DiamondReward*m_BloodTimes);
            m_BloodTimes = 1;
        }
        if (eletypeMsg.m_MedalReward > 0)
        {
            m_GoldDic.Add((int)Enum_MailAccessory.ENUM_MAILACCESSORY_TOKEN, eletypeMsg.m_MedalReward);
        }
        if(eletypeMsg.m_BrandReward > 0)
        {
            m_GoldDic.Add((int)Enum_MailAccessory.ENUM_MAILACCESSORY_BRAND, eletypeMsg.m_BrandReward);
        }

        bool first = true;
        int index = 0;
        // The first icon sits at the origin; later ones at (index*100+10, -10), so index 1 is at
        // x=110 and index 2 at x=210.
        foreach (int key in m_GoldDic.Keys)
        {
            GameObject item = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, cacheItem);
            m_itemIcon.Add(item);
            if (index == 0)
            {
                item.transform.localPosition = Vector3.zero;
            }
            else
            {
                item.transform.localPosition = new Vector3(index * 100 + 10, -10f, 0);
            }

            item.name = key.ToString();


            UIEquipPro itemPro = item.AddComponent<UIEquipPro>();
            itemPro.SetItemPro(key);
            itemPro.ShowNum(m_GoldDic[key], true);
            
            // Pressing an icon is handled by BattleWinFrame's IconPress.
            UIEventListener.Get(item).onPress = Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME).IconPress;
            
            TweenScale tween = item.AddComponent<TweenScale>();
            item.transform.localScale = Vector3.zero;
            tween.from = Vector3.zero;

            // The first flag spans both loops, so only the first icon overall grows to 1.2 and
            // triggers the get effect load.
            if (first)
            {
                first = false;
                tween.to = Vector3.one * 1.2f;

                m_firstItem = item;

                Game.ResourceManager.Instance.AddTaskLoad(m_getEffectName, CreaateGetEffect);
            }
            else
            {
                tween.to = Vector3.one;
            }

            tween.duration = 0.2f;
            // Staggers the pop-in by 0.1 s per icon.
            tween.delay = 0.1f * index;
            index++;
        }

        //Add Battle item
        AwardItemInfoWrap[] battleItemWrap = SystemGlobal.m_battleAtt.m_BattleBeginWrap.m_itemInfo;
        // Battle items follow the currencies; index continues, so their layout and delays carry on
        // from the last currency icon.
        for (int i = 0; i < battleItemWrap.Length; i++)
        {
            int battleItemKey = (int)battleItemWrap[i].m_uiItemID;
            int battleItemValue = (int)battleItemWrap[i].m_uiItemNum;

            GameObject item = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, cacheItem);
            m_itemIcon.Add(item);
            if (index == 0)
            {
                item.transform.localPosition = Vector3.zero;
            }
            else
            {
                item.transform.localPosition = new Vector3(index * 100 + 10, -10f, 0);
            }

            item.name = battleItemKey.ToString();


            UIEquipPro itemPro = item.AddComponent<UIEquipPro>();
            itemPro.SetItemPro(battleItemKey);
            itemPro.ShowNum(battleItemValue, true);
            itemPro.itemNumber = battleItemValue;

            UIEventListener.Get(item).onPress = Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME).IconPress;

            TweenScale tween = item.AddComponent<TweenScale>();
            item.transform.localScale = Vector3.zero;
            tween.from = Vector3.zero;

            if (first)
            {
                first = false;
                tween.to = Vector3.one * 1.2f;

                m_firstItem = item;

                Game.ResourceManager.Instance.AddTaskLoad(m_getEffectName, CreaateGetEffect);
            }
            else
            {
                tween.to = Vector3.one;
            }

            tween.duration = 0.2f;
            tween.delay = 0.1f * index;
            index++;
        }
        // Shifts the row left by 50 per icon: 3 icons put the container at x=150, none at x=300.
        cacheItem.transform.localPosition = new Vector3(300 - index * 50, 0, 0);
    }

    void CreaateTitleEffect(Object obj)
    {
        //特效
        if (obj == null)
        {
            // A failed load leaves no title effect.
            return;
        }

        GameObject titleEffect = (GameObject)Object.Instantiate(obj);

        titleEffect.transform.parent = m_UIInfo.m_RewardTitleEffPos.transform;
        titleEffect.transform.localPosition = Vector3.zero;
        ChangeRenderQueue.SetGoBeforeTarget(titleEffect, m_UIInfo.m_Sprite_RewardItemBG1);
        m_Effect.Add(titleEffect);
    }

    void CreaateGetEffect(Object obj)
    {
        //特效
        if (obj == null)
        {
            return;
        }

        GameObject getEffect = (GameObject)Object.Instantiate(obj);

        // The effect becomes a sibling of the first icon at that icon's world position.
        getEffect.transform.parent = m_firstItem.transform.parent;
        getEffect.transform.position = m_firstItem.transform.position;
        ChangeRenderQueue.SetGoBeforeTarget(getEffect, m_ItemGetEffectRender);
        m_Effect.Add(getEffect);
    }

    public override void Update()
    {
        base.Update();
        if (beRefresh)
        {
            // Time is only added until the delay is reached; the collider is then enabled once and
            // the countdown stops.
            if (m_curTime < m_delayTime)
            {
                m_curTime += Time.deltaTime;
                if (m_curTime >= m_delayTime)
                {
                    m_UIInfo.m_Sprite_RewardBgBlack.GetComponent<BoxCollider>().enabled = true;
                    beRefresh = false;
                }
            }
        }
    }
}
