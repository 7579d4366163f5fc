/*
 * Shows a stage's title, description, enemy lineup and rewards, and wires the close and enter
 * buttons. InitView caches the UI script, and each activation rebinds the button handlers.
 * RefreshView takes the current pass ID from the world map data and skips all work if it has not
 * changed. Otherwise it destroys the icons it generated before and builds new ones from config
 * tables, copying from temporary template objects. Entering checks the scene resources, stores the
 * pass ID and opens hero selection.
 */
using System.Collections.Generic;
using UnityEngine;

//////////
//关卡通用信息条
//////////
class EctypeInfoGeneralFrame : UIBasePanel
{
    UI_EctypeInfoGeneralUI Script;
    /// <summary>
    /// Starts at -1 so the first RefreshView rebuilds, unless the world map's PassID is also -1.
    /// </summary>
    int PassID = -1;   //此PassID为当前关卡数(内容非table表中PassID)

    /// <summary>
    /// Holds the icons returned by LoadGoods; OnClear destroys them before each rebuild.
    /// </summary>
    List<GameObject> itemList = new List<GameObject>();
    List<GameObject> enemylineupList = new List<GameObject>();
    public EctypeInfoGeneralFrame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    protected override void InitView()
    {
        Script = frameObj.GetComponent<UI_EctypeInfoGeneralUI>();
    }

    protected override void ActiveComplete()
    {
        UpdateView();

        base.ActiveComplete();
    }

    void UpdateView()
    {
        //关闭按钮
        if (Script)
        {
            // Assigning onClick, rather than adding with +=, replaces the old handler, so repeated
            // activations do not stack handlers.
            UIEventListener.Get(Script.m_Close).onClick = delegate(GameObject o)
            {
                // A hard cast, so this throws if the frame registered under MAP_FRAME is of
                // another type.
                MapFrame mapFrame = (MapFrame)Mgr.UI.GetFrame(FrameID.MAP_FRAME);
                mapFrame.OnSetTrigger(true);
                DeActive();
            };

            //进入副本
            UIEventListener.Get(Script.m_Enter).onClick = delegate(GameObject o)
            {
                // 检查场景资源
                if (!MisaVia.LittlePackage.isResSceneValidateByEctypeID(PassID))
                {
                    // The panel stays open when the stage's scene resources fail the check.
                    return;
                }
                DeActive();
                Mgr.Prop.WorldMap.SetPassID(PassID);
                Mgr.UI.Active(FrameID.SELHERO_FRAME, null);
            };
        }
    }

    public override void RefreshView()
    {
        if (Script)
        {
            // When the stage is unchanged, the icons built earlier stay as they are.
            if (Mgr.Prop.WorldMap.PassID == PassID)
            {
                return;
            }
            PassID = Mgr.Prop.WorldMap.PassID;

            OnClear();

            CData_EctypeCfg_Element ectype = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(PassID);
            
            //name
            Script.m_Label_Title.text = ectype.m_EctypName;

            //副本信息
            Script.m_Label_Descript.text = ectype.m_EctypeGroupDescript;

            //资源信息
            Dictionary<int, int> rewrad = new Dictionary<int, int>();
            // Only positive amounts are added, keyed by item type; for example, exp 50 and coins 0
            // give just {Exp: 50}.
            if (ectype.m_ExpAward > 0)
            {
                rewrad.Add((int)ItemMgr.Enum_ItemType.Exp, ectype.m_ExpAward);
            }
            if (ectype.m_CoinReward > 0)
            {
                rewrad.Add((int)ItemMgr.Enum_ItemType.Coins, ectype.m_CoinReward);
            }
            if (ectype.m_DiamondReward > 0)
            {
                rewrad.Add((int)ItemMgr.Enum_ItemType.Diamond, ectype.m_DiamondReward);
            }
            if (ectype.m_MedalReward > 0)
            {
                rewrad.Add((int)ItemMgr.Enum_ItemType.Honor, ectype.m_MedalReward);
            }
            if (ectype.m_BrandReward > 0)
            {
                rewrad.Add((int)ItemMgr.Enum_ItemType.Medal, ectype.m_BrandReward);
            }
            //怪物
            GameObject monsterHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MonsterHead);
            // Template object; it is destroyed once LoadGoods has used it.
            monsterHead.AddComponent<UIMonsterhead>();

            //装备
            GameObject ob = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
            UIEquipPro itemCom = ob.AddComponent<UIEquipPro>();

            //经典关卡最后一个怪物
            int monsterLen = ectype.m_MonsterCfg.Length;
            // Uses the last monster entry, so an empty m_MonsterCfg gives index -1 and throws.
            int monsterIndex = ectype.m_MonsterCfg[monsterLen - 1];
            CData_EctypeMonster_Element enemyType = CData_EctypeMonster.GetInstance().GetValue_ByIndex(monsterIndex);

            enemylineupList = BaseGenerate.LoadGoods(enemyType.m_EnumAttr, null, 120, Script.m_EnemyLineup.transform, monsterHead, DescTipType.Monster);

            itemList = BaseGenerate.LoadGoods(ectype.m_EctypeAward, rewrad, 100, Script.m_RewardItem.transform, ob, DescTipType.Item);

            // The templates are no longer needed once both lists are built.
            UnityEngine.GameObject.Destroy(monsterHead);
            UnityEngine.GameObject.Destroy(ob);
        }
    }

    /// <summary>
    /// Destroys every generated icon and empties both lists so the next rebuild starts clean.
    /// </summary>
    void OnClear()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            UnityEngine.GameObject.Destroy(itemList[i]);
        }
        for (int i = 0; i < enemylineupList.Count; i++)
        {
            UnityEngine.GameObject.Destroy(enemylineupList[i]);
        }
        itemList.Clear();
        enemylineupList.Clear();
    }
}
