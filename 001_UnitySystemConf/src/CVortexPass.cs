/*
 * Shows one vortex stage's details and lets the player start a battle on it or sweep it. Active
 * stores the stage id, and ActiveComplete calls RefreshShow, which fills the title, stars,
 * conditions, monster heads and rewards from the CData_EctypeCfg record for m_curPassId. Star
 * count and remaining battle count come from the FRAME_VORTEX panel (CVortex), so that panel must
 * already exist. Icons created during a refresh are kept in three lists and destroyed in DeActive.
 * Sweeping is offered only at three stars, and it sends the sweep count and stage id to the
 * server.
 */
using System.Collections.Generic;
using UnityEngine;

class CVortexPass : UIBasePanel
{
    /// <summary>
    /// Taken from FrameObj in InitView; every refresh method reads its widgets through this
    /// reference.
    /// </summary>
    public UI_VortexBattleInfoUI m_UIInfo;
    /// <summary>
    /// Ectype id used as the key for every config lookup here; it keeps its previous value when
    /// Active is called with a null argument.
    /// </summary>
    public int m_curPassId;
    /// <summary>
    /// Reward icons that RefreshReward replaces by assignment; DeActive destroys them so they do
    /// not outlive the panel.
    /// </summary>
    List<GameObject> _itemList = new List<GameObject>();
    /// <summary>
    /// Main monster heads, indexed by RefreshMonsterHead at the same position as the id in
    /// m_EnumAttr.
    /// </summary>
    List<GameObject> _monsterList = new List<GameObject>();
    /// <summary>
    /// Backup monster heads, indexed at the same position as the id in m_BackUp.
    /// </summary>
    List<GameObject> _monsterList2 = new List<GameObject>();

    public CVortexPass(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = false;
        bFullScreenUI = false;
    }

    public override void Active(object arg)
    {
        if (arg != null)
        {
            // The argument must be a boxed int; any other type throws InvalidCastException. It is
            // stored before base.Active runs.
            m_curPassId = (int)arg;
        }
        base.Active(arg);
    }

    public override void DeActive()
    {
        // Destroying and clearing all three lists lets the next activation start with no leftover
        // icons.
        base.DeActive();
        foreach (var item in _itemList)
        {
            GameObject.Destroy(item);
        }
        _itemList.Clear();
        foreach (var item in _monsterList)
        {
            GameObject.Destroy(item);
        }
        _monsterList.Clear();
        foreach (var item in _monsterList2)
        {
            GameObject.Destroy(item);
        }
        _monsterList2.Clear();
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_VortexBattleInfoUI>();
        UIEventListener.Get(m_UIInfo.m_Button_Close).onClick = OnBtnClickClosed;
        UIEventListener.Get(m_UIInfo.m_Button_Enter).onClick = OnBtnClickSelHero;
        UIEventListener.Get(m_UIInfo.m_Button_sweep1time).onClick = OnBtnClickSweepOne;
        UIEventListener.Get(m_UIInfo.m_Button_sweep10time).onClick = OnBtnClickSweepTen;
        SetScreenAdapt();
    }

    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // Each activation rebuilds the whole view from the current m_curPassId.
        RefreshShow();
    }

    public override void RefreshView()
    {
        base.RefreshView();
    }

    void OnBtnClickClosed(GameObject go)
    {
        DeActive();
    }

    void OnBtnClickSelHero(GameObject go)
    {
        if (!BeCanBattle())
        {
            return;
        }
        // The panel closes first, then the stage id is recorded on the world map before the
        // hero-selection frame opens.
        DeActive();
        Mgr.Prop.WorldMap.SetPassID(m_curPassId);
        CPVPEnter.Instance().m_nPVPActTyp = -1;
        Mgr.UI.Active(FrameID.FRAME_SELHEROMOREPVP);
    }

    bool BeCanBattle()
    {
        bool canBattle = true;
        return canBattle;
    }

    void RefreshShow()
    {
        RefreshTitle();
        RefreshStar();
        RefreshEctypeCondition();
        RefreshMonsterHead();
        RefreshReward();
    }

    CData_EctypeWorldCfg_Element GetWorldCfgByPassId(int passId)
    {
        var ele = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);

        var all = CData_EctypeCfg.GetInstance().GetAll();
        foreach (var pair in all)
        {
            if (pair.Value.m_EctypeDifficulty == (int)eMapType.MAPTYPE_VORTEX
            && pair.Value.m_EctypeWorldCfgID == ele.m_EctypeWorldCfgID
            && pair.Value.m_index == 1)
            {
                var element = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(pair.Key);
                return element;
            }
        }
        return new CData_EctypeWorldCfg_Element();
    }


    void RefreshTitle()
    {
        var element = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_curPassId);
        // Title reads as world id, then index: world 3, index 2 gives "3-2".
        m_UIInfo.m_Label_LevelTitle1.text = element.m_EctypeWorldCfgID + "-" + element.m_index;
        m_UIInfo.m_Label_LevelTitle2.text = element.m_EctypName;
    }

    public void RefreshStar()
    {
        CVortex cVortex = Mgr.UI.GetPanel<CVortex>(FrameID.FRAME_VORTEX);
        var element = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_curPassId);
        // The CVortex panel is not null-checked, so it must be loaded before this refresh runs.
        var starNum = cVortex.GetStarNumByIndex(element.m_EctypeWorldCfgID, element.m_index);

        UISprite[] spts = new UISprite[] { m_UIInfo.m_Sprite_star1, m_UIInfo.m_Sprite_star2, m_UIInfo.m_Sprite_star3 };

        for (int i = 0; i < spts.Length; i++)
        {
            // Star i is shown when starNum > i: with starNum 2, stars 1 and 2 show and star 3 is
            // hidden.
            bool state = starNum > i;
            if (spts[i].gameObject.activeSelf != state)
                spts[i].gameObject.SetActive(state);
        }
        // The sweep group appears only at three or more stars, and its label is filled only then.
        bool starIsMax = starNum >= 3;
        if (m_UIInfo.m_GameObject_Sweep.activeSelf != starIsMax)
            m_UIInfo.m_GameObject_Sweep.SetActive(starIsMax);
        if (starIsMax)
        {
            var canBattCount = cVortex.GetCanBattleCount();
            string sweepText = string.Empty;
            var ele = CData_AttributeName.GetInstance().GetValue_ByIndex("VortexSweep10time");
            // If the "VortexSweep10time" text is missing, the label is set to an empty string.
            if (!ele.GetError())
            {
                if (canBattCount > 0)
                {
                    // "%d" becomes the remaining battle count: with 7 battles left, the text shows
                    // 7.
                    sweepText = ele.m_Name.Replace("%d", canBattCount.ToString());
                }
                else
                {
                    var textEle = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionText57");
                    sweepText = textEle.m_Name;
                }
            }
            m_UIInfo.m_Label_sweep10time.text = sweepText;
        }
    }

    void OnBtnClickSweepOne(GameObject go)
    {
        VortexSweep(true);
    }

    void OnBtnClickSweepTen(GameObject go)
    {
        VortexSweep(false);
    }

    void VortexSweep(bool beOne)
    {
        CVortex cVortex = Mgr.UI.GetPanel<CVortex>(FrameID.FRAME_VORTEX);
        int canBattCount = cVortex.GetCanBattleCount();
        // With no battles left, the CVortex purchase dialog opens and this panel closes instead of
        // sweeping.
        if (canBattCount <= 0)
        {
            cVortex.OnBtnClickOpenBuyBattleCount(null);
            DeActive();
            return;
        }
        int sweepCount = 1;
        if (!beOne)
        {
            // Without a "VortexNum" setting, the limit is int.MaxValue, so every remaining battle
            // is swept.
            int limit = int.MaxValue;
            var ele = CData_ParameterConfig.GetInstance().GetValue_ByIndex("VortexNum");
            if (!ele.GetError())
                limit = int.Parse(ele.m_Value);
            // With 15 battles left and VortexNum 10, the sweep count is 10; with 4 left, it is 4.
            sweepCount = (int)Mathf.Clamp(canBattCount, 0, limit);
        }
        VortexSweep(sweepCount);
    }

    void VortexSweep(int sweepTimes)
    {
        // Sweep count and stage id go to the world map before the request is sent.
        Mgr.Prop.WorldMap.SweepCount = sweepTimes;
        Mgr.Prop.WorldMap.SetPassID(m_curPassId);
        Mgr.RPC.Remote.reqSweep(sweepTimes, m_curPassId);

        var sweepInfo = Mgr.UI.GetPanel<SweepInfo>(FrameID.FRAME_ECTYPESWEEPINFO);
        if (sweepInfo != null)
            sweepInfo.GetItemFlag = true;
    }

    void RefreshEctypeCondition()
    {
        GameObject[] conditionObjs = new GameObject[] { m_UIInfo.m_GameObject_ChallengeDec1, m_UIInfo.m_GameObject_ChallengeDec2, m_UIInfo.m_GameObject_ChallengeDec3 };

        UILabel[] labers = new UILabel[] { m_UIInfo.m_Label_ChallengeDec1, m_UIInfo.m_Label_ChallengeDec2, m_UIInfo.m_Label_ChallengeDec3 };
        var element = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_curPassId);
        // At most three slots are filled; extra condition entries are ignored.
        for (int i = 0; i < element.m_Condition.Length && i < conditionObjs.Length; i++)
        {
            // A zero entry hides its slot and leaves that label's old text in place.
            bool state = element.m_Condition[i] != 0;
            if (state)
            {
                var ele = CData_EctypeCondition.GetInstance().GetValue_ByConditionIndex(element.m_Condition[i]);
                labers[i].text = ele.m_ConditionDescript;
            }
            if (conditionObjs[i].activeSelf != state)
                conditionObjs[i].SetActive(state);
        }
        // Slots past the end of the condition array are hidden: conditions {5, 0} show slot 1 and
        // hide slot 2 here and slot 3 in this loop.
        for (int i = element.m_Condition.Length; i < conditionObjs.Length; i++)
        {
            if (conditionObjs[i].activeSelf)
                conditionObjs[i].SetActive(false);
        }
    }

    void RefreshMonsterHead()
    {
        var element = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_curPassId);
        // Temporary template with a UIMonsterhead component; LoadGoods uses it, and it is
        // destroyed at the end.
        GameObject headObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MonsterHead, null);
        headObj.AddComponent<UIMonsterhead>();
        // The monster group is the last entry of m_MonsterCfg; an empty array throws
        // IndexOutOfRangeException.
        int monsterId = element.m_MonsterCfg[element.m_MonsterCfg.Length - 1];
        var ele = CData_EctypeMonster.GetInstance().GetValue_ByIndex(monsterId);
        if (ele.GetError())
            return;
        _monsterList = BaseGenerate.LoadGoods(ele.m_EnumAttr, null, 120f, m_UIInfo.m_MonsterMainPos.transform, headObj, DescTipType.Monster);
        _monsterList2 = BaseGenerate.LoadGoods(ele.m_BackUp, null, 120f, m_UIInfo.m_MonsterAlternatePos.transform, headObj, DescTipType.Monster);

        // Main ids are paired with _monsterList and backup ids with _monsterList2, so k selects
        // the matching object list.
        List<int[]> monsterIdList = new List<int[]>() { ele.m_EnumAttr, ele.m_BackUp };
        for (int k = 0; k < monsterIdList.Count; k++)
        {
            int[] mIdList = monsterIdList[k];
            List<GameObject> monsterObjList = _monsterList;
            if (k > 0)
                monsterObjList = _monsterList2;
            for (int i = 0; i < mIdList.Length; i++)
            {
                int monsterId2 = mIdList[i];
                if (monsterId2 == 0)
                    continue;
                var monsterEle = CData_Monster.GetInstance().GetValue_ByID(monsterId2);
                var modelEle = CData_MonsterModle.GetInstance().GetValue_ByModleID(monsterEle.m_ModleID);
                // The boss mark shows only when the model record exists and its m_IsShowBlood is
                // 1.
                bool state = !modelEle.GetError() && modelEle.m_IsShowBlood == 1;
                var bossMarkObj = monsterObjList[i].GetComponent<UIMonsterhead>().m_UIInfo.m_Sprite_BossMark.gameObject;
                if (bossMarkObj.activeSelf != state)
                    bossMarkObj.SetActive(state);
            }
        }
        GameObject.Destroy(headObj);
    }

    void RefreshReward()
    {
        // Maps attribute ids to amounts for the experience, coin and brand rewards, each added
        // only when positive.
        Dictionary<int, int> numChangeItemDic = new Dictionary<int, int>();
        var element = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_curPassId);
        if (element.m_ExpAward > 0)
        {
            if (!numChangeItemDic.ContainsKey((int)eAttDef.VortexExp))
                numChangeItemDic.Add((int)eAttDef.VortexExp, element.m_ExpAward);
        }
        if (element.m_CoinReward > 0)
        {
            if (!numChangeItemDic.ContainsKey((int)eAttDef.CoinGame))
                numChangeItemDic.Add((int)eAttDef.CoinGame, element.m_CoinReward);
        }
        if (element.m_BrandReward > 0)
        {
            if (!numChangeItemDic.ContainsKey((int)eAttDef.Brand))
                numChangeItemDic.Add((int)eAttDef.Brand, element.m_BrandReward);
        }

        GameObject itemObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
        itemObj.AddComponent<UIEquipPro>();
        // The template is cloned by LoadGoods at a 100f spacing and then destroyed.
        _itemList = BaseGenerate.LoadGoods(element.m_EctypeAward, numChangeItemDic, 100f, m_UIInfo.m_PassItemGroup.transform, itemObj, DescTipType.Item);
        GameObject.Destroy(itemObj);
    }
}
