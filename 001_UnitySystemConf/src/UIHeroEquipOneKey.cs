/*
 * Works out which equipment slots flagged in UIHeroEquips.canWear a hero can fill in one click,
 * either from bag stock or by composing the item from materials and gold, then shows those items
 * with the total gold and sends the server requests. Active stores the hero id; ActiveComplete
 * binds the view once and calls RefreshShow, which runs Show and then RefreshWearData.
 * RefreshWearData, ShowCanCompose and GetCompoundMaterial share m_ItemNum, m_MaterialData and
 * m_needCompoundItem, and fill m_comItemId with items to compose. On confirm, a compose request
 * goes first when that list is non-empty, and its reply triggers the wear request.
 */
using UnityEngine;
using System.Collections.Generic;

internal class UIHeroEquipOneKey : UIBasePanel
{
    #region 界面显示
    static UIHeroEquipOneKey _Script;
    //UI界面
    public GameObject m_uiView;
    public UI_HeroEquipOnebuttonInfoUI m_UIInfo;

    //穿装备显示的装备栏信息
    List<GameObject> m_ItemIcons = new List<GameObject>();

    UIHeroEquips m_UIHeroEquips;

    //给上阵英雄穿上装备
    int m_heroId;
    int curGold;

    int nIconCount;
    public bool[] bWear;

    /// <summary>
    /// Built across all slots by RefreshWearData and sent reversed by C2SOneKeyCompound; it is
    /// emptied only in RefreshShow.
    /// </summary>
    List<ushort> m_comItemId = new List<ushort>(); // 需要合成的物品id

    List<ushort> m_needCompoundItem = new List<ushort>(); // 需要合成的物品id

    /// <summary>
    /// Working copy of bag counts plus gold under key 51; slots consume from it in order, so two
    /// slots cannot both claim the same single item.
    /// </summary>
    Dictionary<int, int> m_ItemNum = new Dictionary<int, int>(); // 背包物品数量

    /// <summary>
    /// Per-slot tally of gold and materials reserved by GetCompoundMaterial, including nested
    /// compositions.
    /// </summary>
    Dictionary<int, int> m_MaterialData = new Dictionary<int, int>(); // 需要合成的材料

    #endregion

    public UIHeroEquipOneKey(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        // Assigning here makes Instance return the most recently constructed panel, not only one
        // it created itself.
        _Script = this;
    }

    public override void Active(object arg)
    {
        m_heroId = (int)arg;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        // Creat binds listeners only while m_uiView is unset, so reactivating the panel does not
        // bind them twice.
        Creat();
        base.ActiveComplete();
        RefreshShow();
    }

    public static UIHeroEquipOneKey Instance()
    {
        if (_Script == null)
        {
            _Script = new UIHeroEquipOneKey(FrameID.FRAME_HEROEQUIPONEKEY, Enum_PrefabName.UI_HeroEquipOnebuttonInfo, eUIPrioType.Prio_Default);
        }

        return _Script;
    }

    /// <summary>
    ///  刷新显示
    /// </summary>
    public void RefreshShow()
    {
        // Cleared before Show so compose ids from a previous opening are not sent again.
        m_comItemId = new List<ushort>();

        curGold = UnitySystemConf.SystemData.m_uiGold;

        Show();

        m_uiView.SetActive(true);

        Vector3 pos = m_uiView.transform.localPosition;
        m_uiView.transform.localPosition = new Vector3(pos.x, pos.y, -1000);
    }

    private void Creat()
    {
        if (!m_uiView)
        {
            m_uiView = FrameObj;
            m_UIInfo = m_uiView.GetComponent<UI_HeroEquipOnebuttonInfoUI>();
            UIEventListener.Get(m_UIInfo.m_Button_close).onClick = ClosedView;
            UIEventListener.Get(m_UIInfo.m_Button_Confirm).onClick = ComfirmWear;
            m_UIHeroEquips = UIHeroEquips.Instance();
        }
    }

    private void Show()
    {
        // Show reads bWear directly, and the confirm handler later relies on the m_comItemId that
        // this call fills.
        bWear = RefreshWearData();

        nIconCount = 0;

        int NeedGold = 0;

        // 需要穿上的装备显示
        for (int i = 0; i < bWear.Length; i++)
        {
            if (bWear[i])
            {
                // Icons are pooled across refreshes and only created when more are needed than
                // exist.
                if (nIconCount >= m_ItemIcons.Count)
                {
                    GameObject T = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_UIInfo.m_ItemIcon_List);
                    T.AddComponent<UIEquipPro>();
                    m_ItemIcons.Add(T);
                }
                m_ItemIcons[nIconCount].GetComponent<UIEquipPro>().SetItemPro(m_UIHeroEquips.m_heroEquips[i].m_ItemID);

                int nBuyPrice = StaticMethod.GoldByCompound(m_UIHeroEquips.m_heroEquips[i].m_ItemID);

                // Stops at the first slot whose compose gold exceeds what remains. That slot's
                // icon was already set but is hidden below because nIconCount is not advanced, and
                // later slots are not shown.
                if (curGold < nBuyPrice)
                {
                    break;
                }

                NeedGold += nBuyPrice;
                nIconCount++;
                curGold -= nBuyPrice;
            }
        }

        m_UIInfo.m_Labell_NeedGold.text = NeedGold.ToString();

        for (int i = 0; i < nIconCount; i++)
        {
            // Centres the row at 100-unit spacing, e.g. with 3 icons x = -100, giving positions
            // -100, 0 and 100.
            int x = (50 - 50 * nIconCount);
            m_ItemIcons[i].transform.localPosition = new Vector3(x + 100 * i, 0, 0);
            if (!m_ItemIcons[i].activeSelf)
            {
                m_ItemIcons[i].SetActive(true);
            }
        }

        for (int i = nIconCount; i < m_ItemIcons.Count; i++)
        {
            if (m_ItemIcons[i].activeSelf)
            {
                m_ItemIcons[i].SetActive(false);
            }
        }

        bool bCanWear = false;
        // Tests bWear rather than nIconCount, so the title and gold sprite can show even when the
        // gold check above cut every icon.
        for (int i = 0; i < bWear.Length; ++i)
        {
            if (bWear[i])
            {
                bCanWear = true;
                break;
            }
        }

        m_UIInfo.m_Label_textbg1.gameObject.SetActive(!bCanWear);
        m_UIInfo.m_Label_titletext.gameObject.SetActive(bCanWear);
        m_UIInfo.m_Sprite_SellGold.gameObject.SetActive(bCanWear);
    }

    /// <summary>
    /// 刷新需要穿上的装备
    /// </summary>
    /// <returns></returns>
    private bool[] RefreshWearData()
    {
        //背包与金币
        m_ItemNum = new Dictionary<int, int>(UnitySystemConf.SystemData.m_BagData);
        if (m_ItemNum.ContainsKey(51))
            m_ItemNum[51] = UnitySystemConf.SystemData.m_uiGold;
        else
            m_ItemNum.Add(51, UnitySystemConf.SystemData.m_uiGold);

        // Cloned so that clearing flags here leaves UIHeroEquips.canWear unchanged.
        bool[] bWearTmp = (bool[])m_UIHeroEquips.canWear.Clone();

        for (int i = 0; i < bWearTmp.Length; i++)
        {
            // Reset per slot so ShowCanCompose records only this slot's intermediate items.
            m_needCompoundItem = new List<ushort>();
            if (bWearTmp[i])
            {
                int id = m_UIHeroEquips.m_heroEquips[i].m_ItemID;

                if (!m_ItemNum.ContainsKey(id) || (m_ItemNum.ContainsKey(id) && m_ItemNum[id] <= 0))
                {
                    // ShowCanCompose checks against the live bag data, not the reduced working
                    // copy; GetCompoundMaterial then re-checks against m_ItemNum.
                    bWearTmp[i] = ShowCanCompose(id); //判断这个物品是否可以合成，若可以物品栏-需要的材料数 > 0

                    if (bWearTmp[i])
                    {
                        bool hasResource = true;
                        m_MaterialData = new Dictionary<int, int>();
                        // Gold tally starts at zero so GetCompoundMaterial can add compose prices
                        // for the whole material tree.
                        m_MaterialData.Add(51, 0);

                        Dictionary<int, int> d = GetCompoundMaterial(id);

                        if (d == null)
                            hasResource = false;

                        if (bWearTmp[i] == true && hasResource != false)
                        {
                            foreach (var item in d) // 假如某个物品的可以用来合成，则把这次合成对应的所有物品和数量减去，至到最终根物品 
                            {
                                // Removes the reserved gold and materials from the working copy,
                                // so later slots see less stock.
                                m_ItemNum[item.Key] = m_ItemNum[item.Key] - d[item.Key];
                            }

                            m_comItemId.Insert(0, (ushort)id); // 将目标物品放到第一个位置
                            // Inserting at index 0 puts this slot's intermediates ahead of its
                            // target, e.g. earlier [A], needs [x,y], target T gives [x,y,T,A].
                            for (int j = m_needCompoundItem.Count - 1; j >= 0; j--)
                                m_comItemId.Insert(0, m_needCompoundItem[j]);
                        }
                        else
                            bWearTmp[i] = false;
                    }
                }
                else if (m_ItemNum[id] >= 1)
                {
                    // Uses one bag item for this slot without composing.
                    --m_ItemNum[id];
                }
                else
                {
                    bWearTmp[i] = false;
                }
            }
        }

        return bWearTmp;
    }

    // 获取当前装备合成需要的材料
    public Dictionary<int, int> GetCompoundMaterial(int itemId)
    {
        CData_Compose_Element d = CData_Compose.GetInstance().GetValue_ByID(itemId);
		
        int gold = 51;
        // Adds this item's compose price to the running gold total, so nested calls sum the prices
        // of every level.
        m_MaterialData[gold] = m_MaterialData[gold] + d.m_ComposePrice;
			
        // Fails as soon as the total reserved gold exceeds the gold held.
        if (m_ItemNum[gold] - m_MaterialData[gold] < 0)
            return null;

        for (int j = 0; j < d.m_MaterialEquipID.Length; j++)
        {
            int materialId = d.m_MaterialEquipID[j];
            int materialNum = d.m_MaterialNum[j];

            // A material whose key exists, even with count zero, must be covered from stock; only
            // a key missing from m_ItemNum is composed recursively.
            if (m_ItemNum.ContainsKey(materialId))
            {
                if (!m_MaterialData.ContainsKey(materialId))
                    m_MaterialData.Add(materialId, 0);
                // Compares against stock minus what this tree has already reserved, so a material
                // needed twice must be held twice.
                if (m_ItemNum[materialId] - m_MaterialData[materialId] >= materialNum)
                {
                    m_MaterialData[materialId] = m_MaterialData[materialId] + materialNum;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                if (GetCompoundMaterial(materialId) == null)
                    return null;
            }
        }
        // Returns the shared m_MaterialData instance itself, so the caller's dictionary and the
        // field are the same object.
        return m_MaterialData;
    }

    // 判断物品是否可以合成
    public bool ShowCanCompose(int itemId)
    {
        bool IsOk = true;

        CData_Compose_Element curItemData = CData_Compose.GetInstance().GetValue_ByID(itemId);

        Dictionary<int, int> dic = new Dictionary<int, int>(); //创建一个存放获取数量的集合

        if (curItemData.GetError() == false)
        {
            // Tracks the position in m_MaterialNum, which is parallel to m_MaterialEquipID.
            int index = -1;

            //针对某一件物品开始计算--
            foreach (int eiId in curItemData.m_MaterialEquipID)
            {
                index += 1;

                //如果背包有这个物品
                if (UnitySystemConf.SystemData.m_BagData.ContainsKey(eiId))
                {
                    //如果累积器没有这个物品,则累积器添加该物品并且这个数量=背包数量-COMELET当前材料需要数量
                    if (!dic.ContainsKey(eiId))
                    {
                        dic.Add(eiId, UnitySystemConf.SystemData.m_BagData[eiId] - curItemData.m_MaterialNum[index]);
                        continue;
                    }

                    //如果累积器有这个物品,但值>0
                    if (dic[eiId] > 0)
                    {
                        // A repeated material id subtracts its next requirement from the remaining
                        // count; a negative remainder makes composition fail.
                        dic[eiId] = dic[eiId] - curItemData.m_MaterialNum[index];
                    }

                    //如果累积器有这个物品,但是>=0
                    if (dic[eiId] >= 0)
                    {
                        continue;
                    }
                    else
                    {
                        IsOk = false;
                        break;
                    }
                }
                else
                {
                    //如果背包没有这个物品，就计算他的父物品是否能够拿来合成
                    if (!ShowCanCompose(eiId))
                    {
                        IsOk = false;
                        break;
                    }

                    // Recording happens after the recursive call, so a parent goes ahead of its
                    // own children, e.g. T needing missing M, which needs missing N, leaves [M,N].
                    m_needCompoundItem.Insert(0, (ushort)eiId);
                    continue;
                }
            }
        }
        else
        {
            // An item with no compose data cannot be composed.
            IsOk = false;
        }

        return IsOk;
    }

    /// <summary>
    ///  关闭一键穿戴页面
    /// </summary>
    /// <param name="go"></param>
    public void ClosedView(UnityEngine.GameObject go)
    {
        DeActive();
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    private void C2SOneKeyCompound()
    {
        C2SMsgOnKeyComposeEquip_Req sendmsgBase = new C2SMsgOnKeyComposeEquip_Req();
        ushort[] compoundItem = new ushort[m_comItemId.Count];
        for (int i = 0; i < m_comItemId.Count; ++i)
        {
            // Sends m_comItemId last to first, e.g. [x,y,T,A] is sent as A, T, y, x.
            compoundItem[i] = m_comItemId[m_comItemId.Count - 1 - i]; // 倒叙
        }
        sendmsgBase.m_vecItem = compoundItem;
        object[] param = new object[] { sendmsgBase };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_ONE_KEY_COMPOSEEQUIP_REQ, param);
    }

    public void S2COneKeyCompound(S2CMsgOnKeyComposeEquip_Ret temp_msg)
    {
        // Refreshes the equipment panel before asking the server to wear, once the composed items
        // exist.
        UIHeroEquips.Instance().RefreshShow();

        C2SOneKeyWear();
    }

    private void C2SOneKeyWear()
    {
        C2SMsgOneKeyEquip_Req sendmsgBase = new C2SMsgOneKeyEquip_Req();
        // The cast keeps only the low 8 bits of the hero id.
        sendmsgBase.m_HeroID = (byte)m_heroId;
        object[] param = new object[] { sendmsgBase };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_ONE_KEY_EQUIP_REQ, param);
    }

    /// <summary>
    /// 点击确定按钮，将装备装上
    /// </summary>
    /// <param name="go"></param>
    private void ComfirmWear(UnityEngine.GameObject go)
    {
        // Nothing affordable was shown, so confirming just closes the panel.
        if (nIconCount > 0)
        {
            // Composition must finish first; the wear request is then sent from S2COneKeyCompound.
            if (m_comItemId.Count > 0)
            {
                C2SOneKeyCompound();
            }
            else
            {
                C2SOneKeyWear();
            }
        }
        else
        {
            ClosedView(null);
        }
    }
}
