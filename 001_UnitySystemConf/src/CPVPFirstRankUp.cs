/*
 * Shows a popup for a new best PVP rank. Active stores the rank passed in. ActiveComplete replays
 * the scale tween, plays a sound and calls ShowUI. ShowUI computes the places gained, overwrites
 * the saved historical best, rebuilds the reward icons from dicItems and then empties it, and
 * starts an asynchronous effect load. Callers must fill dicItems before activation.
 */
using UnityEngine;
using System.Collections.Generic;

class CPVPFirstRankUp : UIBasePanel
{
    public UI_PVPFirstRankUpUI m_UIInfo;
    GameObject EffectObj;

    string strEffect = "common_ui_pvpmorehero_RewardShow";

    public int nGetDiamond = 0;
    public Dictionary<int, int> dicItems = new Dictionary<int, int>();
    List<GameObject> listItemObj = new List<GameObject>();

    public ushort usRankTemp = 0;

    public CPVPFirstRankUp(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {

    }
    public override void Active(object arg)
    {
        // The argument must be a boxed ushort, since unboxing any other type throws.
        usRankTemp = (ushort)arg;
        base.Active(arg);
    }
   
    protected override void ActiveComplete()
    {

        base.ActiveComplete();

        TweenScale m_TweenScale = m_UIInfo.GetComponent<TweenScale>();
        if (m_TweenScale != null)
        {
            m_TweenScale.ResetToBeginning();
            m_TweenScale.PlayForward();
        }

        MusicPlayer.StartPlayMusic("openbox");

        ShowUI();   
       
    }
    protected override void InitView()
    {
        base.InitView();

        m_UIInfo = FrameObj.GetComponent<UI_PVPFirstRankUpUI>();
        UIEventListener.Get(m_UIInfo.m_Button_Confirm).onClick = OnBtnClose;


        CData_ParameterConfig_Element pConfig = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ShareSettingOpen");
        // The share button is shown only when the config value is nonzero and no iOS review is
        // active. If the lookup errors, its visibility is left unchanged.
        if (!pConfig.GetError())
            m_UIInfo.m_Button_Share.SetActive(int.Parse(pConfig.m_Value) == 0 ? false : !InitServerConfig.bIosReview);
        UIEventListener.Get(m_UIInfo.m_Button_Share).onClick = OnShare;
    }

    void OnShare(GameObject go)
    {
        GameAllEx.Instance.GetShareText(30006, usRankTemp, 0);
    }

    void OnBtnClose(GameObject go)
    {
        DeActive();
    }

    void ShowUI()
    {
        int tempLevDelta = 0;
        // The old best is read before it is overwritten below, because the delta depends on it.
        ushort tempMaxRanK = UnitySystemConf.SystemData.m_usPVPHistoryMaxRank;

        UnitySystemConf.SystemData.m_usPVPHistoryMaxRank = usRankTemp;
        // Zero means there is no previous best, so 10000 is the baseline: a first rank of 850
        // shows 9150, while a move from 1200 to 850 shows 350.
        if (tempMaxRanK == 0)
        {
            tempLevDelta = 10000 - usRankTemp;
        }
        else
        {
            tempLevDelta = tempMaxRanK - usRankTemp;
        }

        m_UIInfo.m_Label_PVPRank.text = usRankTemp.ToString();
        m_UIInfo.m_Label_UpPVPRank.text = tempLevDelta.ToString();

        // Icons from an earlier showing are destroyed so that repeated activations don't stack
        // them.
        foreach (GameObject tempObj in listItemObj)
        {
            Object.Destroy(tempObj);
        }

        listItemObj.Clear();

        int ItemNo = 0;
        foreach (KeyValuePair<int, int> kv in dicItems)
        {
            // Key 0 is skipped without advancing ItemNo, so the icons leave no gap.
            if (kv.Key == 0) continue;

            float tempfScale = 0.6f;
            GameObject ItemObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
            ItemObj.transform.parent = m_UIInfo.m_RewardIconPos.transform;
            // Icons sit 72 units apart, so the third is at x=144.
            ItemObj.transform.localPosition = new Vector3(72 * ItemNo, 0, 0);
            ItemObj.transform.localScale = Vector3.one * tempfScale;
            ItemObj.SetActive(true);

            UIEquipPro tempUIEquipPro = ItemObj.AddComponent<UIEquipPro>();
            tempUIEquipPro.SetItemPro(kv.Key);
            tempUIEquipPro.ShowNum(kv.Value, true);

            UIEventListener.Get(ItemObj).onPress = IconPress;
            listItemObj.Add(ItemObj);
            ItemNo++;
        }
        // Clearing the rewards means a later activation shows only the rewards supplied afresh.
        dicItems.Clear();

        PlayEffect();
    }

    public void IconPress(GameObject go, bool bIsPress)
    {
        // A press opens the item tip and a release closes it.
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, false);
            return;
        }

        ShowTip.Instance.Close();
    }
    void PlayEffect()
    {
        // The earlier effect is destroyed first, so the null check below always passes and a fresh
        // load starts.
        Object.Destroy(EffectObj);
        EffectObj = null;

        if (EffectObj == null)
        {
            Game.ResourceManager.Instance.AddTaskLoad(strEffect, PlayEffStart);
        }
    }

    /// <summary>
    /// Called by the loader. If the object is null, nothing is shown.
    /// </summary>
    void PlayEffStart(Object obj)
    {
        if (null == obj)
        {
            ILog.Debug("Load Model " + strEffect + " failed!");
            return;
        }

        // The effect is created at the anchor's world position, then parented to it and drawn in
        // front of the rank-gain label.
        EffectObj = Object.Instantiate(obj, m_UIInfo.m_GameObject_effpos.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(EffectObj, m_UIInfo.m_Label_UpPVPRank);
        EffectObj.transform.parent = m_UIInfo.m_GameObject_effpos.transform;
    }
}
