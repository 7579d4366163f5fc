/*
 * Shows the panel for the next stage of the spring hunting activity: the stage description, a row
 * of enemy heads with their remaining health, and a row of reward icons. Each time the panel
 * finishes activating, Init binds the buttons and measures the icon spacing once. InitEctypeInfo
 * then destroys the previous icons and rebuilds both rows from the config tables for stage
 * m_NowProgress + 1. Enemy and reward icons share one horizontal spacing, mfEnemyGap, and are kept
 * in mgoEnemy and mgoReward so the next rebuild can destroy them. Pressing any icon shows a tip
 * while it is held and closes the tip on release.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

internal class SpringHuntingBattleInfo : UIBasePanel
{
    public UI_ActSpringHuntingBattleInfoUI muiBattleInfo;
    /// <summary>
    /// Horizontal distance between two neighbouring icons, taken from two placeholder objects in
    /// the prefab. Both the enemy row and the reward row use it.
    /// </summary>
    private float mfEnemyGap;
    private List<GameObject> mgoEnemy = new List<GameObject>();
    private List<GameObject> mgoReward = new List<GameObject>();
    /// <summary>
    /// VIP level from which the coin reward shown is multiplied by 1.5.
    /// </summary>
    private byte VIP10 = 10;
    
    public SpringHuntingBattleInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // Init runs here because FrameObj is only used once activation has completed, and running
        // it here rebuilds the icons on every activation.
        Init();
    }

    /// <summary>
    /// Returns false if the frame or its UI component is missing. The component lookup, button
    /// binding and gap measurement happen only while muiBattleInfo is still null, so later calls
    /// skip them and only rebuild the stage info.
    /// </summary>
    public bool Init()
    {
        if (!FrameObj)
        {
            return false;
        }
        if (!muiBattleInfo)
        {
            muiBattleInfo = FrameObj.GetComponent<UI_ActSpringHuntingBattleInfoUI>();
            if (!muiBattleInfo)
            {
                return false;
            }
            UIEventListener.Get(muiBattleInfo.m_Close).onClick = OnCloseButtonClicked;
            UIEventListener.Get(muiBattleInfo.m_Enter).onClick = OnEnterBattleClicked;
            float start = muiBattleInfo.m_EnemyLineup.transform.localPosition.x;
            float next = muiBattleInfo.m_EnemyLineupGap.transform.localPosition.x;
            // If the gap marker sits 90 units to the right of the lineup origin, icons are placed
            // at x = 0, 90, 180 and so on.
            mfEnemyGap = next - start;
        }
        InitEctypeInfo();
        return true;
    }

    public void OnEnterBattleClicked(GameObject go)
    {
        // The battle is opened before the panel is closed.
        SpringHunting.GetInstance().OpenBattle();
        OnCloseButtonClicked(null);
    }

    /// <summary>
    /// Destroys every icon from the last build and empties both lists, so a rebuild does not stack
    /// new icons on old ones.
    /// </summary>
    public void ReleaseEctypeInfo()
    {
        foreach (GameObject enemyIcon in mgoEnemy)
        {
            UnityEngine.Object.Destroy(enemyIcon);
        }
        foreach (GameObject rewardIcon in mgoReward)
        {
            UnityEngine.Object.Destroy(rewardIcon);
        }
        mgoEnemy.Clear();
        mgoReward.Clear();
    }

    public void InitEctypeInfo()
    {
        // Old icons are cleared first, so when a config lookup below fails the panel is left with
        // no icons rather than those of a previous stage.
        ReleaseEctypeInfo();
        // The stage shown is the one after the current progress: with m_NowProgress at 2, the
        // crusade entry with id 3 is read.
        CData_EctypeCrusade_Element valueByID = CData_EctypeCrusade.GetInstance().GetValue_ByID((int)(SystemGlobal.m_activity.m_NowProgress + 1));
        if (valueByID.GetError())
        {
            return;
        }
        CData_EctypeCfg_Element valueByEctypeID = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(valueByID.m_EctypeID);
        if (valueByEctypeID.GetError())
        {
            return;
        }
        this.muiBattleInfo.m_Label_Descript.text = valueByEctypeID.m_EctypeGroupDescript;
        GameObject prefab = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MonsterHead, null);
        prefab.AddComponent<UIMonsterhead>();
        int lastMonsterCfg = valueByEctypeID.m_MonsterCfg[valueByEctypeID.m_MonsterCfg.Length - 1];
        CData_EctypeMonster_Element valueByIndex = CData_EctypeMonster.GetInstance().GetValue_ByIndex(lastMonsterCfg);
        // CreateEnemyIcon returns null on failure after destroying what it built. The list then
        // falls back to empty, so ReleaseEctypeInfo can still iterate it.
        mgoEnemy = CreateEnemyIcon(valueByIndex) ?? new List<GameObject>();
        GameObject itemIconPrefab = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
        itemIconPrefab.AddComponent<UIEquipPro>();
        mgoReward = CreateRewardItemIcon(valueByEctypeID);
        UnityEngine.Object.Destroy(prefab);
        UnityEngine.Object.Destroy(itemIconPrefab);
    }

    /// <summary>
    /// Builds one icon for the coin reward plus one icon per award triple in m_EctypeAward, laid
    /// out left to right under m_RewardItem with mfEnemyGap spacing. Each triple holds an item id,
    /// a minimum count and a maximum count.
    /// </summary>
    public List<GameObject> CreateRewardItemIcon(CData_EctypeCfg_Element ectypeCfg)
    {
        List<GameObject> lists = new List<GameObject>();
        // Starting at -1 puts the coin icon in front: with six award values the loop runs for i =
        // -1, 0 and 1, placing three icons at x = 0, one gap and two gaps.
        for (int i = -1; i < ectypeCfg.m_EctypeAward.Length / 3; i++)
        {
            GameObject rewardIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, muiBattleInfo.m_RewardItem);
            rewardIcon.transform.localPosition = new Vector3((i + 1) * this.mfEnemyGap, 0f, 0f);
            rewardIcon.transform.localScale = Vector3.one;
            UIEquipPro pro = rewardIcon.AddComponent<UIEquipPro>();
            if (pro)
            {
                if (i == -1)
                {
                    pro.SetItemPro(0x33);
                    float coinRate = 1f;
                    // At or above VIP10 the coin reward is scaled by 1.5 and then truncated, so
                    // 101 coins show as 151.
                    if (UnitySystemConf.SystemData.m_ucVipLv >= VIP10)
                    {
                        coinRate = 1.5f;
                    }
                    pro.ShowNum((int)(ectypeCfg.m_CoinReward * coinRate), true);
                }
                else if ((3 * i) < ectypeCfg.m_EctypeAward.Length)
                {
                    pro.SetItemPro(ectypeCfg.m_EctypeAward[3 * i]);
                    int minCount = ectypeCfg.m_EctypeAward[(3 * i) + 1];
                    int maxCount = ectypeCfg.m_EctypeAward[(3 * i) + 2];
                    // Equal bounds show a fixed count; otherwise the icon shows the range.
                    if (minCount == maxCount)
                    {
                        pro.ShowNum(minCount, true);
                    }
                    else
                    {
                        pro.ShowRandomNum(minCount, maxCount);
                    }
                }
            }
            lists.Add(rewardIcon);
            // Every reward icon gets the same press handler, which reads the item id back from the
            // icon's UIEquipPro.
            UIEventListener.Get(rewardIcon).onPress = IconPress;
        }
        return lists;
    }

    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, false);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    /// <summary>
    /// Builds one head under m_EnemyLineup for each nonzero monster id in the pass's show list,
    /// with health taken from m_vecHurtBlood at the same index. If any load or config lookup fails,
    /// every head made so far is destroyed and null is returned.
    /// </summary>
    public List<GameObject> CreateEnemyIcon(CData_EctypeMonster_Element monCfg)
    {
        List<uint> vecHurtBlood = SystemGlobal.m_activity.m_vecHurtBlood;
        CData_EctypeCrusade_Element valueByID = CData_EctypeCrusade.GetInstance().GetValue_ByID((int)(SystemGlobal.m_activity.m_NowProgress + 1));
        if (valueByID.GetError())
        {
            return null;
        }
        List<int> pVEClientShowMonsterByPassID = GameUtility.GetInstance().GetPVEClientShowMonsterByPassID(valueByID.m_EctypeID);
        if (pVEClientShowMonsterByPassID == null)
        {
            return null;
        }
        List<GameObject> lists = new List<GameObject>();
        int enemyIndex = 0;
        // vecHurtBlood and the shown-monster list are matched by index, and the loop stops at the
        // shorter one. Zero ids are skipped without leaving a gap because only enemyIndex advances the
        // position.
        for (int i = 0; (i < vecHurtBlood.Count) && (i < pVEClientShowMonsterByPassID.Count); i++)
        {
            if (pVEClientShowMonsterByPassID[i] != 0)
            {
                GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MonsterHead, this.muiBattleInfo.m_EnemyLineup);
                if (!go)
                {
                    return DiscardHeads(lists, go);
                }
                go.AddComponent<UIMonsterhead>();
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = new Vector3(this.mfEnemyGap * enemyIndex, 0f, 0f);
                UI_MonsterHeadUI ui = go.GetComponent<UI_MonsterHeadUI>();
                if (!ui)
                {
                    return DiscardHeads(lists, go);
                }
                CData_Monster_Element monster = CData_Monster.GetInstance().GetValue_ByID(pVEClientShowMonsterByPassID[i]);
                if (monster.GetError())
                {
                    return DiscardHeads(lists, go);
                }
                // m_vecHurtBlood holds damage taken in units of m_PercentBase. A monster that has
                // lost a quarter of m_PercentBase therefore shows a bar at 0.75.
                ui.m_HPv.value =  1 - (vecHurtBlood[i] / ((float) ClientComm.m_PercentBase));
                ui.m_Label_lv.text = monster.m_Level.ToString();
                // A monster whose damage equals m_PercentBase is shown with the dead marker and no
                // health bar.
                ui.m_MonDead.SetActive(ClientComm.m_PercentBase == vecHurtBlood[i]);
                ui.m_HPv.gameObject.SetActive(ClientComm.m_PercentBase != vecHurtBlood[i]);
                CData_MonsterModle_Element monsterModel = CData_MonsterModle.GetInstance().GetValue_ByModleID(monster.m_ModleID);
                if (monsterModel.GetError())
                {
                    return DiscardHeads(lists, go);
                }
                string atlasName = string.Empty;
                // Head sprites whose names contain "mon_" come from the Icon6 atlas, and those
                // containing "HeroHead" come from the Icon4 atlas. The atlas is assigned before
                // the sprite name.
                if (monsterModel.m_HeadPic.Contains("mon_"))
                {
                    atlasName = "newUIsource_Icon6";
                }
                else if (monsterModel.m_HeadPic.Contains("HeroHead"))
                {
                    atlasName = "newUIsource_Icon4";
                }
                foreach (UIAtlas atlas in Mgr.UI.CommAtlas.m_IconAtlas.Values)
                {
                    if (atlas && (atlas.name == atlasName))
                    {
                        ui.m_Monster_HeadIcon.atlas = atlas;
                        break;
                    }
                }
                ui.m_Monster_HeadIcon.spriteName = monsterModel.m_HeadPic;
                lists.Add(go);
                UIMonsterhead head = go.GetComponent<UIMonsterhead>();
                head.SetIcon(pVEClientShowMonsterByPassID[i]);
                enemyIndex++;
                // Copied to a local inside the loop, so each head's press handler keeps its own
                // monster id.
                int monsterID = pVEClientShowMonsterByPassID[i];
                UIEventListener.Get(go).onPress = delegate (GameObject o, bool press) {
                    if (press)
                    {
                        ShowTip.Instance.Start(monsterID, DescTipType.Monster, go.transform, false);
                    }
                    else
                    {
                        ShowTip.Instance.Close();
                    }
                };
            }
        }
        return lists;
    }

    /// <summary>
    /// Destroys every head in the list and the current head if it exists, then returns null so
    /// callers can return its result directly.
    /// </summary>
    private static List<GameObject> DiscardHeads(List<GameObject> heads, GameObject current)
    {
        foreach (GameObject head in heads)
        {
            UnityEngine.Object.Destroy(head);
        }
        if (current)
        {
            UnityEngine.Object.Destroy(current);
        }
        return null;
    }

    public void OnCloseButtonClicked(GameObject go)
    {
        DeActive();
    }
}
