/*
 * Shows the detail panel for one elite challenge pass and lets the player pick, enter or sweep it.
 * Active stores the pass id from its argument. ActiveComplete then runs Creat for one-time wiring,
 * the base completion, and Show. Show loads the pass's flag dictionary and calls
 * RefreshInformation, which rebuilds the reward icons, first-win rewards, enemy heads and up to
 * three condition rows. ChoseEctype maps a clicked pass item to the m_flag key at the same
 * position and writes that id to m_PassID and the world map, so m_flag must be filled before any
 * item is chosen. Enter, Rush and Close all act on whatever m_PassID holds when they are clicked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class EctypeEliteAchieve : UIBasePanel
{
    public GameObject m_HardTypePassFrame;
    public HardTypePassFrameUI m_HardTypePassFrameInfo;
    public UI_PassItemUI m_UIPassItemInfo;
    /// <summary>
    /// Horizontal step between pass items. Show sets it to 1000 divided by the number of flags, so
    /// four flags give 250.
    /// </summary>
    public float m_columnLength; 
    /// <summary>
    /// These three lists hold the icons from RefreshInformation's LoadGoods calls, so Clear can
    /// destroy them before the next rebuild.
    /// </summary>
    private List<GameObject> itemList = new List<GameObject>();
    private List<GameObject> firstItemList = new List<GameObject>();
    private List<GameObject> enemylineupList = new List<GameObject>();
    /// <summary>
    /// Maps reward id to amount for LoadGoods. RefreshInformation fills it for the normal rewards,
    /// then clears it and refills it for the first-win reward.
    /// </summary>
    private Dictionary<int, int> mGoldDic = new Dictionary<int, int>();
    public int m_PassID;
    /// <summary>
    /// Set once the title's base position is cached in m_TopTitleVec3, so later SetScreenAdapt
    /// calls offset from that base instead of stacking offsets.
    /// </summary>
    private bool bInitScreenAdapt = false;
    private Vector3 m_TopTitleVec3 = new Vector3();
    /// <summary>
    /// Position of the item that ItemList selects and tints white. Show resets it to 1.
    /// </summary>
    private int m_curPassIndex = 0;
    /// <summary>
    /// Pass configs for the current group, keyed by pass id. ChoseEctype reads its keys by
    /// position.
    /// </summary>
    private Dictionary<int, CData_EctypeCfg_Element> m_flag;
    /// <summary>
    /// Pooled pass items reused by index, so repeated ItemList calls only create items for
    /// positions not seen before.
    /// </summary>
    private List<GameObject> m_UI_PassItemDic = new List<GameObject>();
	
	public EctypeEliteAchieve(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
	{
        
    }

    public override void Active(System.Object arg)
    {
        // The argument must be a boxed int pass id, because the unboxing cast throws for any other
        // value.
        this.m_PassID = (int)arg;
        base.Active(arg);
    }
	
	protected override void ActiveComplete()
    {
        // Creat runs before Show so the frame component and its button handlers exist when Show
        // fills them.
        Creat();
        base.ActiveComplete();
        Show();
    }

    public void Creat()
    {
        // The BeCreate guard means the component lookup and handlers are set up only once per
        // created frame.
        if (!BeCreate)
        {
            m_HardTypePassFrame = FrameObj;
            m_HardTypePassFrameInfo = m_HardTypePassFrame.GetComponent<HardTypePassFrameUI>();
            m_HardTypePassFrameInfo.m_Sprite_RewardGot.gameObject.SetActive(false);
            m_HardTypePassFrameInfo.m_Sprite_RewardBlack.gameObject.SetActive(false);
            // Close plays its own back-button sound, so the listener's button sound is turned off
            // for that button.
            UIEventListener.Get(m_HardTypePassFrameInfo.m_Button_Close).bPlayBtnMusic = false;
            UIEventListener.Get(m_HardTypePassFrameInfo.m_Button_Close).onClick = Close;
            UIEventListener.Get(m_HardTypePassFrameInfo.m_Button_Enter).onClick = Enter;
            UIEventListener.Get(m_HardTypePassFrameInfo.m_Button_EnterAfter).onClick = Enter;
            UIEventListener.Get(m_HardTypePassFrameInfo.m_Button_Rush).onClick = Rush;
            SetScreenAdapt();
        }
    }
    public override void SetScreenAdapt()
    {
        if (m_HardTypePassFrameInfo == null)
        {
            return;
        }

        ScreenAdapt bg = GUIRoot.Instance.GetScreenAdapt();

        // When the layout is not full screen and the camera field of view handles adaptation, the
        // title is left where it is.
        if (!bg.m_bUseFullScreen && bg.m_bUseCameraFov)
        {
            return;
        }

        // The first call caches the title's original position. Later calls add m_fAdaptDeltaY to
        // that cached value, so calling again does not keep moving the title.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopTitleVec3 = m_HardTypePassFrameInfo.m_TopTitle.transform.localPosition;
        }
        float newX = m_TopTitleVec3.x;
        float newY = m_TopTitleVec3.y + bg.m_fAdaptDeltaY;
        float newZ = m_TopTitleVec3.z;
        m_HardTypePassFrameInfo.m_TopTitle.transform.localPosition = new Vector3(newX,newY , newZ);
    }
    public void Show()
    {
        m_flag = Mgr.Prop.WorldMap.GetFlagDictById(m_PassID);
        m_curPassIndex = 1;
        // Items are spread over 1000 units. With 4 flags the step is 250, so ItemList places index
        // 2 at x = 200 + 500 = 700.
        m_columnLength = 1000f / m_flag.Count;
        RefreshInformation(m_PassID);
    }

    public void ItemList(int passID, int index)
    {
        GameObject go = null;
        // Only one item is created per call when the pool is short. The index must therefore not
        // exceed the pool's count, or m_UI_PassItemDic[index] does not exist.
        if (m_UI_PassItemDic.Count <= index)
        {
            go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PassItem, m_HardTypePassFrameInfo.m_PassItemGroup);
            UIEventListener.Get(go).onClick = ChoseEctype;
            m_UI_PassItemDic.Add(go);
        }
        GameObject Item = m_UI_PassItemDic[index];
        Item.SetActive(true);
        Item.transform.localPosition = new Vector3(200f + m_columnLength * index, 0, 0);
        UI_PassItemUI itemInfo = Item.GetComponent<UI_PassItemUI>();
        CData_EctypeCfg_Element ectypeCfg = Mgr.Prop.WorldMap.GetConfig(passID);
        CData_EctypeStoryCfg_Element ectypeStoryCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passID);
        itemInfo.m_Sprite_EctypeBG.spriteName = ectypeStoryCfg.m_EctypePic;
        itemInfo.m_Title.text = ectypeCfg.m_EctypName;
        if (index == m_curPassIndex)
        {
            // m_UIPassItemInfo is set to this item first because ChoseEctype begins by hiding the
            // on sprite of the stored item.
            m_UIPassItemInfo = itemInfo;
            ChoseEctype(Item);
            itemInfo.m_Sprite_EctypeBG.color = Color.white;
            Item.collider.enabled = true;
        }
        else
        {
            Item.collider.enabled = true;
        }
    }
    public void ChoseEctype(GameObject go)
    {
        // Removes the highlight from the previously stored item before the clicked one is marked.
        m_UIPassItemInfo.m_Sprite_EctypeOn.gameObject.SetActive(false);
        // Finds the position of go in the pool. With items A, B and C and go = B, the loop stops
        // at index 1. If go is absent, the index ends at the last position.
        int index = -1;
        foreach (GameObject item in m_UI_PassItemDic)
        {
            index++;
            if (item == go)
            {
                break;
            }
        }
        m_UIPassItemInfo = go.GetComponent<UI_PassItemUI>();
        m_UIPassItemInfo.m_Sprite_EctypeOn.gameObject.SetActive(true);
        // Keys are copied in the dictionary's enumeration order, so item position n selects the
        // n-th key of m_flag.
        int[] keys = new int[m_flag.Keys.Count];
        m_flag.Keys.CopyTo(keys, 0);
        int id = keys[index];
        m_PassID = id;
        Mgr.Prop.WorldMap.SetPassID(id); 
    }

    public void RefreshInformation(int passid)
    {
        // Destroys the icons from the previous refresh first, so switching passes does not stack
        // icon sets.
        Clear();
        CData_EctypeCfg_Element ectypeCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passid);

        bool bfinish = Mgr.Prop.WorldMap.GetEliteAchFinish(passid);
        m_HardTypePassFrameInfo.m_Label_FlagTitle.text = ectypeCfg.m_EctypName;
        m_HardTypePassFrameInfo.m_Label_Descript.text = ectypeCfg.m_EctypeGroupDescript.Replace("/n","\n");
        m_HardTypePassFrameInfo.m_Label_LevelTitle.text = ectypeCfg.m_EctypName;
        // Only positive amounts are added, each under a fixed reward id.
        mGoldDic.Clear();
        if (ectypeCfg.m_ExpAward > 0 && !mGoldDic.ContainsKey(57))
        {
            mGoldDic.Add(57, ectypeCfg.m_ExpAward);
        }

        if (ectypeCfg.m_CoinReward > 0 && !mGoldDic.ContainsKey(51))
        {
            mGoldDic.Add(51, ectypeCfg.m_CoinReward);
        }

        if (ectypeCfg.m_BrandReward > 0 && !mGoldDic.ContainsKey(53))
        {
            mGoldDic.Add(53, ectypeCfg.m_BrandReward);
        }
        // A temporary icon with UIEquipPro is passed to both LoadGoods calls and destroyed once
        // they have returned.
        GameObject m_Premabs = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
        m_Premabs.AddComponent<UIEquipPro>();
        itemList = BaseGenerate.LoadGoods(ectypeCfg.m_EctypeAward, mGoldDic, 100f, m_HardTypePassFrameInfo.m_RewardItemGroup.transform, m_Premabs, DescTipType.Item);//需要显示的物品
        // The map is emptied and reused for the first-win group, which is built only when a
        // diamond reward exists.
        mGoldDic.Clear();
        if (ectypeCfg.m_DiamondReward > 0)
        {
            mGoldDic.Add(50, ectypeCfg.m_DiamondReward);
            List<int> items = new List<int>();
            for (int i = 0; i < ectypeCfg.m_SpecShowReward.Length; i+=2)
            {
                items.Add(ectypeCfg.m_SpecShowReward[i]);
                items.Add(ectypeCfg.m_SpecShowReward[i + 1]);
                items.Add(ectypeCfg.m_SpecShowReward[i + 1]);
            }
            int[] awards = new int[items.Count];
            for (int j = 0; j < items.Count; j++)
            {
                awards[j] = items[j];
            }
            
            firstItemList = BaseGenerate.LoadGoods(awards, mGoldDic, 100f, m_HardTypePassFrameInfo.m_GameObject_FirstWinRewadPos.transform, m_Premabs, DescTipType.Item);//需要显示的物品
        }
        
        GameObject.Destroy(m_Premabs);
        // A finished pass shows the reward-got sprite, the black sprite and the after group, and
        // hides the Enter button.
        m_HardTypePassFrameInfo.m_Sprite_RewardGot.gameObject.SetActive(bfinish);
        m_HardTypePassFrameInfo.m_Sprite_RewardBlack.gameObject.SetActive(bfinish);
        m_HardTypePassFrameInfo.m_Button_Enter.SetActive(!bfinish);
        m_HardTypePassFrameInfo.m_GameObject_After.SetActive(bfinish);
        List<int> _monsterInfo = new List<int>();
        // A temporary monster head with UIMonsterhead is passed to LoadGoods and destroyed after
        // the boss marks are set.
        GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MonsterHead, null);
        go.AddComponent<UIMonsterhead>();

        // The enemy lineup comes only from the last entry of m_MonsterCfg.
        int id = ectypeCfg.m_MonsterCfg[ectypeCfg.m_MonsterCfg.Length - 1];
        CData_EctypeMonster_Element warntyCfg = CData_EctypeMonster.GetInstance().GetValue_ByIndex(id);
        enemylineupList = BaseGenerate.LoadGoods(warntyCfg.m_EnumAttr, null, 120f, m_HardTypePassFrameInfo.m_EnemylineupGroup.transform, go, DescTipType.Monster);//需要显示的怪物
        // Collects the ids of lineup monsters whose type is 3. Empty slots (id 0) and ids whose
        // lookup reports an error are skipped.
        for (int i = 0; i < warntyCfg.m_EnumAttr.Length; i++)
        {
            int monserID = warntyCfg.m_EnumAttr[i];
            if (monserID == 0)
            {
                continue;
            }
            CData_Monster_Element monsterData = CData_Monster.GetInstance().GetValue_ByID(monserID);
            if (monsterData.GetError())
            {
                continue;
            }
            if (monsterData.m_MonsterType == 3)
            {
                _monsterInfo.Add(monserID);

            }
        }

        // Each head keeps the boss mark when its id matches any boss id in the lineup.
        for (int i = 0; i < _monsterInfo.Count; i++)
        {
            for (int j = 0; j < enemylineupList.Count; j++)
            {
                if (_monsterInfo.Contains(enemylineupList[j].GetComponent<UIMonsterhead>().m_MonsterID))
                {
                    enemylineupList[j].GetComponent<UIMonsterhead>().m_UIInfo.m_Sprite_BossMark.gameObject.SetActive(true);
                }
                else
                {
                    enemylineupList[j].GetComponent<UIMonsterhead>().m_UIInfo.m_Sprite_BossMark.gameObject.SetActive(false);
                }
            }
        }
        GameObject.Destroy(go);
        GameObject[] conDescList= new GameObject[] {   m_HardTypePassFrameInfo.m_GameObject_ChallengeDec1, 
                                                       m_HardTypePassFrameInfo.m_GameObject_ChallengeDec2,
                                                       m_HardTypePassFrameInfo.m_GameObject_ChallengeDec3
                                                    };
        UILabel[] conLabelList = new UILabel[] { m_HardTypePassFrameInfo.m_Label_ChallengeDec1, 
                                                 m_HardTypePassFrameInfo.m_Label_ChallengeDec2,
                                                 m_HardTypePassFrameInfo.m_Label_ChallengeDec3
                                                };
        // Filled rows are counted separately from i because conditions whose lookup fails are
        // skipped without using a row. With conditions [a, failing, c], rows 0 and 1 get a and c.
        byte conDescIndex = 0;
        for (byte i = 0; i < ectypeCfg.m_Condition.Length; i++ )
        {
            if(conDescIndex>=3)
            {
                break;
            }
            CData_EctypeCondition_Element ectypeCondition = CData_EctypeCondition.GetInstance().GetValue_ByConditionIndex(ectypeCfg.m_Condition[i]);
            if (ectypeCondition.GetError())
            {
                continue;
            }
            if (conDescList[conDescIndex] != null)
            {
                conDescList[conDescIndex].SetActive(true);
            }

            if (conLabelList[conDescIndex] != null)
            {
                conLabelList[conDescIndex].text = ectypeCondition.m_ConditionDescript;
            }
            conDescIndex++;
        }
        // Capped at 3, so only rows without a written condition are hidden.
        if(conDescIndex >=3)
        {
            conDescIndex = 3;
        }
        // With two filled rows, only row index 2 is hidden here.
        for (byte i = conDescIndex; i < 3; i++ )
        {
            if (conDescList[i] != null)
            {
                conDescList[i].SetActive(false);
            }
        }

    }

    /// <summary>
    /// Destroys and forgets the icons built by the last RefreshInformation. Pass items in
    /// m_UI_PassItemDic are kept for reuse.
    /// </summary>
    public void Clear()
    {
        foreach (GameObject item in itemList)
        {
            GameObject.Destroy(item);
        }
        itemList.Clear();
        foreach (GameObject item in firstItemList)
        {
            GameObject.Destroy(item);
        }
        firstItemList.Clear();
        foreach (GameObject item in enemylineupList)
        {
            GameObject.Destroy(item);
        }
        enemylineupList.Clear();
    }

    public void Close(GameObject go)
    {
        // The panel is deactivated first. Then the MAP_FRAME frame, cast to MapFrame, gets its
        // trigger turned back on and the back sound plays.
        DeActive();
        MapFrame mf = (MapFrame)Mgr.UI.GetFrame(FrameID.MAP_FRAME);
        mf.OnSetTrigger(true);
        MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false);
    }

    public void Enter(GameObject go)
    {
        // Entry is delegated to EctypePassFrame with this pass id, and this panel closes only when
        // that call returns true.
        EctypePassFrame ep = Mgr.UI.GetPanel<EctypePassFrame>(FrameID.ECTYPEPASS_FRAME);
        ep.PassID = m_PassID;
        Mgr.Prop.WorldMap.SetPassID(m_PassID);
        if (ep.OnEnterEctypeClicked(null))
        {
            Close(null);
        }
    }

    void Rush(GameObject go)
    {
        // Requests a single sweep of the current pass. The count and pass id are stored on the
        // world map before the request is sent, and the sweep info panel, if present, gets
        // GetItemFlag set.
        Mgr.Prop.WorldMap.SweepCount = 1;
        Mgr.Prop.WorldMap.SetPassID(m_PassID);
        Mgr.RPC.Remote.reqSweep(1,m_PassID);
        SweepInfo si = Mgr.UI.GetPanel<SweepInfo>(FrameID.FRAME_ECTYPESWEEPINFO);
        if (si != null)
        {
            si.GetItemFlag = true;
        }        
    }
}
