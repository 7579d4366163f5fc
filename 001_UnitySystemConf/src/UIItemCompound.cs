/*
 * Drives a crafting panel that shows one target item, its materials (up to four) with owned/needed
 * counts, and the crafting price, and lets the player drill into a material's own recipe.
 * ActiveComplete attaches the panel under the item info panel and calls RefrehsView, which resets
 * paging and then runs CreateItemIcon and ChangePageIcon for the chosen item. Each drill-down adds
 * a tab page, at most five, whose item id is kept in m_pageID; clicking a tab goes back through
 * ChangePage. The craft button sends a request, CompoundItem_ReceiveEvent starts
 * UIItemCompoundEffect on success, and that effect later calls CompoundSucceed to step back one
 * page or refresh the counts.
 */
using Game;
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 物品合成 现阶段是材料1.2.3.4合成n
/// </summary>
class UIItemCompound : UIBasePanel
{
    /// <summary>
    /// 合成物品名称
    /// </summary>
    public UILabel m_ItemName;
    /// <summary>
    /// 页标签按钮（1）
    /// </summary>
    public UIButton[] m_Button;
    /// <summary>
    /// 合成物品显示位置（1）
    /// </summary>
    public GameObject m_ItemPos1;
    /// <summary>
    /// 合成物品边框
    /// </summary>
    public UISprite m_Channel;
    /// <summary>
    /// Child frames of m_Channel; CreateItemIcon shows only the one whose number equals the
    /// recipe's material count.
    /// </summary>
    public UISprite m_Channel1;
    public UISprite m_Channel2;
    public UISprite m_Channel3;
    public UISprite m_Channel4;
    /// <summary>
    /// 材料物品显示位置（4）
    /// </summary>
    public GameObject m_materPicPos;
    /// <summary>
    /// The four material slots under m_materPicPos; m_materialNum[i] is the count label found
    /// inside slot i.
    /// </summary>
    public GameObject[] m_ItemPos2;
    public UILabel[] m_materialNum;
    /// <summary>
    /// 合成需要金钱
    /// </summary>
    public UILabel m_GoldNum;
    /// <summary>
    /// 当前选中材料的尖括号
    /// </summary>
    public UISprite[] m_CurSelectPage;
    /// <summary>
    /// 从材料来源界面的位置
    /// </summary>
    public Transform m_itemFromPos;
    /// <summary>
    /// Parent for m_itemFromIcon, the icon of the item whose sources are being listed.
    /// </summary>
    public Transform m_itemFromIconPos;
    /// <summary>
    /// 返回按钮
    /// </summary>
    public UIButton m_itemFromBackButton;
    /// <summary>
    /// 材料来源panel
    /// </summary>
    public Transform m_itemFromPanel;
    /// <summary>
    /// Clicking it calls ClosedView, which deactivates the panel.
    /// </summary>
    public GameObject m_ClosedButton;
    /// <summary>
    /// 合成仲介金gameobject
    /// </summary>
    public GameObject m_GameObject_CjompoundPay;
    /// <summary>
    /// 返回的主界面
    /// </summary>
    public UIMainCity m_UIMainCity;
    /// <summary>
    /// Index 0 is the target item icon under m_ItemPos1; indexes 1 to 4 are material icons inside
    /// m_ItemPos2[index - 1]. Slots are created on first need and then reused, and
    /// UIItemCompoundEffect clones them for its animation.
    /// </summary>
    public GameObject[] m_ItemIcons;
    /// <summary>
    /// Latest tip made by ShowCompoundTip; ChangePageIcon hides it whenever a page is shown.
    /// </summary>
    public GameObject m_CompoundTip;
    /// <summary>
    /// Created once by OpenItemFromView and then only re-pointed at a new item.
    /// </summary>
    public GameObject m_itemFromIcon;
    /// <summary>
    /// 新界面方式显示1：
    /// 页面对应的字典<页数，实例化图标>
    /// </summary>
    public Dictionary<int, GameObject> m_pageIcon = new Dictionary<int, GameObject>();
    /// <summary>
    /// 实例化材料来源列表
    /// </summary>
    public List<GameObject> m_fromList = new List<GameObject>();
    /// <summary>
    /// 页面对应物品ID
    /// </summary>
    public Dictionary<int, int> m_pageID = new Dictionary<int, int>();
    /// <summary>
    /// 需要合成物品ID
    /// </summary>
    public int m_itemId;
    /// <summary>
    /// 当前页面序号
    /// </summary> 
    public int m_curPageIndex = 0;
    /// <summary>
    /// 页面最大值
    /// </summary> 
    public int m_maxPage = 0;
    /// <summary>
    /// 是否拥有足够材料进行合成
    /// </summary> 
    public bool m_CanCompound = false;
    /// <summary>
    /// 在哪一个材料不足时显示提示，-1为都足够合成
    /// </summary>
    public int m_compoundTipShowIndex;
    /// <summary>
    /// True when the price is zero or the currency read with id 51 covers it; CreateItemIcon sets
    /// it and SendCompoundApply checks it before sending.
    /// </summary>
    bool _beHaveComMoney = false;

    /// <summary>
    /// -1 in m_compoundTipShowIndex means no material slot gets the tip.
    /// </summary>
    public UIItemCompound(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
        m_compoundTipShowIndex = -1;
    }

    /// <summary>
    /// A null arg keeps the previous m_itemId; a non-null arg must be a boxed int or the cast
    /// throws.
    /// </summary>
    public override void Active(object arg)
    {
        if (arg != null)
        {
            m_itemId = (int)arg;
        }
        base.Active(arg);
    }
    //**********************************************
    //显示合成方式1
    //调用父级画面方式
    //////////////////////////////////////////////////////////////////////////
    protected override void ActiveComplete()
    {
        // Clears the needed-item info that OpenItemFromView hands to the sweep panel.
        Mgr.UI.GetPanel<SweepInfo>(FrameID.FRAME_ECTYPESWEEPINFO).ClearNeedItemInfo();
        // Create must come before RefrehsView: on first use it runs Initialization, which binds
        // every widget the refresh writes to.
        Create();
        base.ActiveComplete();
        RefrehsView(m_itemId);
    }

    /// <summary>
    /// Recursively decides whether the bag can produce itemId. A material found in the bag must
    /// have at least the needed count; a material missing from the bag passes only if it can itself
    /// be produced this way. An id without a recipe, or a recipe with no materials, gives false.
    /// Bag counts are only read, so every material check sees the full stock.
    /// </summary>
    public static bool ShowCanCompose(int itemId, Dictionary<int,int> bagData)
    {
        bool beCanComp = false;
        CData_Compose_Element composeData = CData_Compose.GetInstance().GetValue_ByID(itemId);
        if (!composeData.GetError())
        {
            // Starts at -1 and is raised first in each pass, so it stays aligned with
            // m_MaterialNum. Example: materials [A, B] needing [2, 1] with bag {A:3}: A passes, B
            // is absent, so the result is that of ShowCanCompose(B).
            int index = -1;
            foreach (int id in composeData.m_MaterialEquipID)
            {
                index++;
                if (bagData.ContainsKey(id))
                {
                    if (bagData[id] >= composeData.m_MaterialNum[index])
                    {
                        beCanComp = true;
                    }
                    else
                    {
                        beCanComp = false;
                        break;
                    }
                }
                else
                {
                    if (!ShowCanCompose(id, bagData))
                    {
                        beCanComp = false;
                        break;
                    }
                    else
                        beCanComp = true;
                }
            }
            return beCanComp;
        }
        beCanComp = false;
        return beCanComp;
    }

    private void Create()
    {
        UIItemInfo m_panel = Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO);
       // BeCreate limits reparenting and Initialization to the first call; later calls only redo
       // the depth.
       if (!BeCreate && m_panel != null)
        {
            FrameObj.transform.parent = m_panel.m_UIInfo.m_compoundPos.transform;
            FrameObj.transform.localPosition = Vector3.zero;
            Initialization();
        }
        if(m_panel!=null&&panel != null)
        {
            // Five above the item info panel's depth, so this panel draws over it.
            panel.depth = m_panel.depth + 5;
            InitDepth();
        }
    }

    /// <summary>
    /// Resets paging so the next ChangePageIcon makes page 1. m_pageIcon is kept, so tab icons are
    /// reused. If the source view is open, it is closed and the crafting widgets are shown again.
    /// </summary>
    public void InitTempValue()
    {
        m_curPageIndex = 0;
        m_maxPage = 0;
        m_pageID.Clear();
        m_CanCompound = false;
        if (m_itemFromPos.gameObject.activeSelf)
        {
            SetActiveComView(true);
            m_itemFromPos.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Fills the target and material slots for itemId and sets m_CanCompound,
    /// m_compoundTipShowIndex and _beHaveComMoney, which SendCompoundApply reads.
    /// </summary>
    private void CreateItemIcon(int itemId)
    {
        //如果是第一次加载
        if (m_ItemIcons[0] == null)
        {
            m_ItemIcons[0] = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_ItemPos1);
            m_ItemIcons[0].AddComponent<UIEquipPro>();
            m_ItemIcons[0].SetActive(true);
            // The target icon itself does nothing when clicked.
            UIEventListener.Get(m_ItemIcons[0]).onClick = null;
        }
        _beHaveComMoney = false;
        m_compoundTipShowIndex = -1;
        m_ItemIcons[0].GetComponent<UIEquipPro>().SetItemPro(itemId);
        CData_Compose_Element m_data = CData_Compose.GetInstance().GetValue_ByID(itemId);
        // An item without a recipe stops here with only the target icon updated; the tip index and
        // money flag were already reset above.
        if (m_data.GetError())
        {
            return;
        }
        // A count outside 1 to 4 leaves all four frames in their previous state.
        switch (m_data.m_MaterialEquipID.Length)
        {
            case 1:
                m_Channel1.gameObject.SetActive(true);
                m_Channel2.gameObject.SetActive(false);
                m_Channel3.gameObject.SetActive(false);
                m_Channel4.gameObject.SetActive(false);
                break;
            case 2:
                m_Channel1.gameObject.SetActive(false);
                m_Channel2.gameObject.SetActive(true);
                m_Channel3.gameObject.SetActive(false);
                m_Channel4.gameObject.SetActive(false);
                break;
            case 3:
                m_Channel1.gameObject.SetActive(false);
                m_Channel2.gameObject.SetActive(false);
                m_Channel3.gameObject.SetActive(true);
                m_Channel4.gameObject.SetActive(false);
                break;
            case 4:
                m_Channel1.gameObject.SetActive(false);
                m_Channel2.gameObject.SetActive(false);
                m_Channel3.gameObject.SetActive(false);
                m_Channel4.gameObject.SetActive(true);
                break;
        }
        // Counts the materials the bag fully covers; m_CanCompound becomes true only when all of
        // them are covered.
        int tempInt = 0;//足够合成材料数量
        for (int tempIndex = 0; tempIndex < m_ItemPos2.Length; tempIndex++)
        {

            // Slots past the recipe's material count are hidden.
            if (tempIndex < m_data.m_MaterialEquipID.Length)
            {
                m_ItemPos2[tempIndex].SetActive(true);
                //如果是第一次加载
                if (m_ItemIcons[tempIndex + 1] == null)
                {

                    m_ItemIcons[tempIndex + 1] = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_ItemPos2[tempIndex]);
                    m_ItemIcons[tempIndex + 1].AddComponent<UIEquipPro>();
                    m_ItemIcons[tempIndex + 1].SetActive(true);
                }
                m_ItemIcons[tempIndex + 1].GetComponent<UIEquipPro>().SetItemPro(m_data.m_MaterialEquipID[tempIndex]);

                CData_Compose_Element data = CData_Compose.GetInstance().GetValue_ByID(m_data.m_MaterialEquipID[tempIndex]);
                // A material with its own recipe drills one page deeper when clicked; a material
                // without one opens the source view.
                if (!data.GetError())
                {
                    //有此合成配方
                    UIEventListener.Get(m_ItemIcons[tempIndex + 1]).onClick = OpenMaterialCompoundView;
                    // Text is owned/needed in NGUI color markup, red through "[ff0000]" when
                    // short. Example: bag holds 1 and 3 are needed, giving "[ff0000]1[-]/3[-]"; a
                    // missing item shows 0 as owned.
                    if (UnitySystemConf.SystemData.m_BagData.ContainsKey(m_data.m_MaterialEquipID[tempIndex])&&UnitySystemConf.SystemData.m_BagData[m_data.m_MaterialEquipID[tempIndex]] >= m_data.m_MaterialNum[tempIndex])
                    {

                        m_materialNum[tempIndex].text = UnitySystemConf.SystemData.m_BagData[m_data.m_MaterialEquipID[tempIndex]] + "[-]/" + m_data.m_MaterialNum[tempIndex] + "[-]";
                        tempInt++;
                    }
                    else
                    {
                        if (UnitySystemConf.SystemData.m_BagData.ContainsKey(m_data.m_MaterialEquipID[tempIndex]))
                        {
                            m_materialNum[tempIndex].text = "[ff0000]" + UnitySystemConf.SystemData.m_BagData[m_data.m_MaterialEquipID[tempIndex]] + "[-]/" + m_data.m_MaterialNum[tempIndex] + "[-]";
                        }
                        else
                        {
                            m_materialNum[tempIndex].text = "[ff0000]" + 0 + "[-]/" + m_data.m_MaterialNum[tempIndex] + "[-]";
                        }
                        // The `< 0` test keeps the earliest short material that can still be built
                        // from the bag, so the tip points at it.
                        if (ShowCanCompose(m_data.m_MaterialEquipID[tempIndex], UnitySystemConf.SystemData.m_BagData) && m_compoundTipShowIndex < 0)
                        {
                            m_compoundTipShowIndex = tempIndex;
                        }
                    }
                }
                else
                {
                    UIEventListener.Get(m_ItemIcons[tempIndex + 1]).onClick = OpenItemFromView;
                    if (UnitySystemConf.SystemData.m_BagData.ContainsKey(m_data.m_MaterialEquipID[tempIndex]) && UnitySystemConf.SystemData.m_BagData[m_data.m_MaterialEquipID[tempIndex]] >= m_data.m_MaterialNum[tempIndex])
                    {

                        m_materialNum[tempIndex].text = UnitySystemConf.SystemData.m_BagData[m_data.m_MaterialEquipID[tempIndex]] + "/" + m_data.m_MaterialNum[tempIndex] + "[-]";
                        tempInt++;
                    }
                    else
                    {
                        if (UnitySystemConf.SystemData.m_BagData.ContainsKey(m_data.m_MaterialEquipID[tempIndex]))
                        {
                            m_materialNum[tempIndex].text = "[ff0000]" + UnitySystemConf.SystemData.m_BagData[m_data.m_MaterialEquipID[tempIndex]] + "[-]/" + m_data.m_MaterialNum[tempIndex] + "[-]";
                        }
                        else
                        {
                            m_materialNum[tempIndex].text = "[ff0000]" + 0 + "[-]/" + m_data.m_MaterialNum[tempIndex] + "[-]";
                        }
                    }
                }
            }
            else
            {
                m_ItemPos2[tempIndex].SetActive(false);
            }
        }

        if (tempInt < m_data.m_MaterialEquipID.Length)
        {
            m_CanCompound = false;
        }
        else
        {
            m_CanCompound = true;
        }
        // Sets x to 55 per unused slot: 4 materials give 0, 1 material gives 165; y and z are
        // kept.
        m_materPicPos.transform.localPosition = new Vector3((4 - m_data.m_MaterialEquipID.Length) * 55, m_materPicPos.transform.localPosition.y, m_materPicPos.transform.localPosition.z);

        string mColorStart = string.Empty;
        string mColorEnd = string.Empty;
        _beHaveComMoney = false;
        // A price of 0 counts as affordable without reading any money; otherwise a shortfall
        // colors the price with "[DB1414]".
        if (m_data.m_ComposePrice == 0 || StaticMethod.GetMoneyNumById(51) >= m_data.m_ComposePrice)
        {
            _beHaveComMoney = true;
        }
        else
        {
            mColorStart = "[DB1414]";
            mColorEnd = "[-]";
        }

        m_GoldNum.text = mColorStart + m_data.m_ComposePrice + mColorEnd;
        // The price block is hidden in the source view and shown again here.
        ShowCompoundGold(true);
    }

    /// <summary>
    /// 更换图标显示
    /// </summary>
    public void RefrehsView(int itemId)
    {
        // Hides tabs 1 to 5 (index 0 is the craft button), resets paging, then builds page 1 for
        // itemId.
        m_itemId = itemId;
        for (int tempIndex = 1; tempIndex < m_Button.Length; tempIndex++)
        {
            m_Button[tempIndex].gameObject.SetActive(false);
        }
        InitTempValue();
        CompoundView(itemId);
    }

    private void CompoundView(int itemId)
    {
        // Slots are rebuilt first, and then a tab page is added for m_itemId.
        CreateItemIcon(itemId);
        ChangePageIcon();
    }
    /// <summary>
    /// 更换页图标
    /// </summary>
    private void ChangePageIcon()
    {
        // Pushes one page. Example: from page 2 it moves to 3, hides bracket 2 and shows bracket
        // 3. From page 5 it would reach 6, which is past m_Button.Length - 1 = 5, so the step is
        // undone and no tab is added. The slots already rebuilt by CreateItemIcon stay.
        m_curPageIndex++;
        if (m_curPageIndex > m_Button.Length - 1)
        {
            m_curPageIndex--;
            return;
        }
        // Reads m_itemId, so callers set it before calling.
        m_ItemName.text = CData_Item.GetInstance().GetValue_ByItemID(m_itemId).m_ItemName;
        if (m_CompoundTip != null)
        {
            m_CompoundTip.SetActive(false);
        }
        if (m_curPageIndex > m_maxPage)
        {
            m_maxPage = m_curPageIndex;
        }
        m_Button[m_curPageIndex].gameObject.SetActive(true);
        if (m_curPageIndex > 1)
        {
            m_CurSelectPage[m_curPageIndex - 2].gameObject.SetActive(false);
        }
        m_CurSelectPage[m_curPageIndex - 1].gameObject.SetActive(true);
        //如果是第一次点击材料页图标
        GameObject go;
        if (!m_pageIcon.ContainsKey(m_curPageIndex))
        {
            // The tab gets a copy of the target icon; its collider is removed so that clicks reach
            // the tab button.
            go = NGUITools.AddChild(m_Button[m_curPageIndex].gameObject, m_ItemIcons[0]);
            go.SetActive(true);
            UnityEngine.Object.Destroy(go.collider);
            m_pageIcon.Add(m_curPageIndex, go);
        }

        // A page reached again at the same depth takes the latest item id.
        if (m_pageID.ContainsKey(m_curPageIndex))
        {
            m_pageID[m_curPageIndex] = m_itemId;
        }
        else
        {
            m_pageID.Add(m_curPageIndex, m_itemId);
        }
        m_pageIcon[m_curPageIndex].GetComponent<UIEquipPro>().SetItemPro(m_itemId);
        CData_Compose_Element data = CData_Compose.GetInstance().GetValue_ByID(m_itemId);
        // Only a tab whose item has a recipe can be clicked to go back to it.
        if (!data.GetError())
        {
            UIEventListener.Get(m_Button[m_curPageIndex].gameObject).onClick = ChangePage;
        }
        else
        {
            UIEventListener.Get(m_Button[m_curPageIndex].gameObject).onClick = null;
        }

    }
    /// <summary>
    /// 打开材料合成界面
    /// </summary>
    public void OpenMaterialCompoundView(GameObject go)
    {
        // The clicked material icon carries the item id that becomes the new page.
        m_itemId = go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID;
        CompoundView(m_itemId);
    }

    /// <summary>
    /// 切换页面
    /// </summary>
    public void ChangePage(GameObject go)
    {
        // Leaving the source view first restores the crafting widgets.
        if (m_itemFromPos.gameObject.activeSelf)
        {
            SetActiveComView(true);
            m_itemFromPos.gameObject.SetActive(false);
        }
        // Reads the digit at index 6 of the tab's name: "Button3"[6] is '3', giving page 3. The
        // names are set in Initialization.
        ChangePage(int.Parse(go.name[6].ToString()));
    }

    public void ChangePage(int index)
    {
        // The index must already be in m_pageID, or the lookup below throws.
        m_curPageIndex = index;
        m_CurSelectPage[m_curPageIndex- 1].gameObject.SetActive(true);
        m_itemId = m_pageID[m_curPageIndex];
        m_ItemName.text = CData_Item.GetInstance().GetValue_ByItemID(m_itemId).m_ItemName;
        CreateItemIcon(m_pageID[m_curPageIndex]);
        // Tabs deeper than the chosen page are hidden; their m_pageID entries stay until they are
        // overwritten by a later drill-down.
        for (int tempIndex = m_curPageIndex + 1; tempIndex < m_Button.Length; tempIndex++)
        {
            m_Button[tempIndex].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 显示材料可合成提示
    /// </summary>
    public void ShowCompoundTip(GameObject goParent)
    {
        // The tip sits inside the given slot and is destroyed after 5 seconds.
        m_CompoundTip = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_CompoundTip, goParent);
        m_CompoundTip.SetActive(true);
        GameObject.Destroy(m_CompoundTip, 5);
    }

    public void ShowMessageTip()
    {
        MessageTip.Instance().Creat(Enum_MessageTipType.Compound_NoItem);
    }

    private void SendCompoundApply(GameObject go)
    {
        // Sends only when every material is covered; otherwise it points the player toward what is
        // missing.
        if (m_CanCompound)
        {
            //添加元宝不足购买金币
            if (!_beHaveComMoney)
            {
                // If the price cannot be paid, the item-from panel for id 51 opens and no request
                // is sent.
                Mgr.UI.Active(FrameID.FRAME_ITEMFROM, 51);
                return;
            }
            C2SMsgComposeEquip_Req msgReq = new C2SMsgComposeEquip_Req();
            // Only the item id is sent; the reply arrives in CompoundItem_ReceiveEvent.
            msgReq.m_uiItemID = (UInt32)m_itemId;
            
            AppInvoker.CallServer((int)MessageKind.ID_C2S_COMPOSEEQUIP, msgReq);
        }
        else
        {
            // With no short material that the bag can build, a general message is shown; otherwise
            // the tip appears over that material's slot.
            if (m_compoundTipShowIndex < 0)
            {
                ShowMessageTip();
                return;
            }
            ShowCompoundTip(m_ItemPos2[m_compoundTipShowIndex]);
        }
    }

    public void CompoundItem_ReceiveEvent(S2CMsgComposeEquip_Ret temp_msg)
    {
        // Result code 0 starts the effect, whose end state later calls CompoundSucceed.
        if (temp_msg.m_ucRet == 0)
        {
            UIItemCompoundEffect.GetInit().InitEffect();
        }
        // The hero equipment panel is refreshed whatever the result code, if it is active.
        UIHeroEquips m_HeroEquip = Mgr.UI.GetPanel<UIHeroEquips>(FrameID.FRAME_HEROEQUIPS);
        if (m_HeroEquip.Actived)
        {
            //更新英雄装备
            m_HeroEquip.RefreshShow();
        } 
    }
    /// <summary>
    /// 合成成功后操作
    /// </summary>
    public void CompoundSucceed()
    {
        //还未合成到最终物品，返回上一level
        if (m_curPageIndex > 1)
        {
            ChangePage(m_curPageIndex - 1);
            return;
        }
        // On page 1 the target itself was crafted: counts and the item info panel are refreshed,
        // and only its first button stays visible and clickable.
        if (m_curPageIndex == 1)
        {
            RefreshMaterialNum();
            UIItemInfo m_Info = Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO);
            m_Info.RefreshItemNum();
            GameObject[] buttonObj = m_Info.m_button;
            buttonObj[0].SetActive(true);
            buttonObj[0].collider.enabled = true;
            buttonObj[1].SetActive(false);
            buttonObj[2].SetActive(false);
            buttonObj[3].SetActive(false);
        }
    }

    /// <summary>
    /// 合成后刷新材料表面显示数字
    /// </summary>
    public void RefreshMaterialNum()
    {
         // Uses the same text rules as CreateItemIcon, but leaves icons, listeners and
         // m_CanCompound unchanged.
         CData_Compose_Element m_data = CData_Compose.GetInstance().GetValue_ByID(m_itemId);
            for (int tempIndex = 0; tempIndex < m_data.m_MaterialEquipID.Length; tempIndex++)
            {
                
                if (UnitySystemConf.SystemData.m_BagData.ContainsKey(m_data.m_MaterialEquipID[tempIndex]))
                {
                    if (UnitySystemConf.SystemData.m_BagData[m_data.m_MaterialEquipID[tempIndex]] < m_data.m_MaterialNum[tempIndex])
                    {
                        m_materialNum[tempIndex].text = "[ff0000]" + UnitySystemConf.SystemData.m_BagData[m_data.m_MaterialEquipID[tempIndex]] + "[-]/" + m_data.m_MaterialNum[tempIndex] + "[-]";
                    }
                    else
                    {
                        m_materialNum[tempIndex].text = UnitySystemConf.SystemData.m_BagData[m_data.m_MaterialEquipID[tempIndex]] + "/" + m_data.m_MaterialNum[tempIndex] + "[-]";
                    }

                }
                else
                {
                    m_materialNum[tempIndex].text = "[ff0000]" + 0 + "[-]/" + m_data.m_MaterialNum[tempIndex] + "[-]";
                }
            }
    }
    /// <summary>
    /// 打开物品来源界面
    /// </summary>
    /// <param name="go"></param>
    private void OpenItemFromView(GameObject go)
    {
        int itemId = go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID;
        // Must run before m_itemId is overwritten, because GetNeedItemNumByItemID searches the
        // recipe of the current m_itemId, which is the parent.
        int comNum = GetNeedItemNumByItemID(itemId);
        m_itemId = itemId;
        SetActiveComView(false);
        // Unity's object truth test, so the icon is created only once.
        if (!m_itemFromIcon)
        {
            m_itemFromIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_itemFromIconPos.gameObject);
            m_itemFromIcon.AddComponent<UIEquipPro>();
            m_itemFromIcon.SetActive(true);
        }
        m_itemFromIcon.GetComponent<UIEquipPro>().SetItemPro(m_itemId);
        //刷新物品来源界面
        Mgr.UI.GetPanel<UIItemFrom>(FrameID.FRAME_ITEMFROM).CreatFromInfo(m_itemId, m_itemFromPanel.gameObject);
        // The source view also gets a tab page, so ClosedItemFrom can go back one step.
        ChangePageIcon();
        m_itemFromPos.gameObject.SetActive(true);
        ShowCompoundGold(false);
        // Hands the sweep panel the material and the amount the parent recipe needs.
        Mgr.UI.GetPanel<SweepInfo>(FrameID.FRAME_ECTYPESWEEPINFO).SetNeedItem(m_itemId, comNum);
    }

    /// <summary>
    /// 显示合成元宝
    /// </summary>
    /// <param name="beShow"></param>
    private void ShowCompoundGold(bool beShow)
    {
        // The object is toggled only when its state differs from the one asked for.
        if (m_GameObject_CjompoundPay.activeSelf != beShow)
        {
            m_GameObject_CjompoundPay.SetActive(beShow);
        }
    }

    /// <summary>
    /// 根据状态显示物品合成界面
    /// </summary>
    /// <param name="bTure"></param>
    private void SetActiveComView(bool bTure)
    {
        // Shows or hides the crafting widgets, including the craft button m_Button[0], to switch
        // between crafting and the source view.
        m_ItemPos1.gameObject.SetActive(bTure);
        m_Channel.gameObject.SetActive(bTure);
        m_Button[0].gameObject.SetActive(bTure);
        m_materPicPos.gameObject.SetActive(bTure);
        m_GoldNum.gameObject.SetActive(bTure);
    }

    /// <summary>
    /// 关闭物品合成显示界面
    /// </summary>
    private void ClosedItemFrom(GameObject go)
    {
        // Drops the source view's tab and steps back one page. Example: a source view on page 3
        // returns to page 2.
        m_itemFromPos.gameObject.SetActive(false);
        SetActiveComView(true);
        m_Button[m_curPageIndex].gameObject.SetActive(false);
        m_curPageIndex--;
        if (m_curPageIndex >= 0)
        {
            ChangePage(m_curPageIndex);
        }
    }

    /// <summary>
    /// 初始化UI窗口
    /// </summary>
    void Initialization()
    {
        // Binds widgets by child name. m_Button holds the craft button at 0 and tabs at 1 to 5;
        // tab i owns the bracket "select" + i. There are 4 material slots, and m_ItemIcons has 5
        // entries: 1 target and 4 materials.
        Transform weapon = FrameObj.transform;
        m_ItemName = weapon.FindChild("Label_ItemName").GetComponent<UILabel>();
        m_Button = new UIButton[6];
        m_CurSelectPage = new UISprite[5];
        m_Button[0] = weapon.FindChild("Button_Compound").GetComponent<UIButton>();
        m_Button[1] = weapon.FindChild("Button1").GetComponent<UIButton>();
        m_Button[2] = weapon.FindChild("Button2").GetComponent<UIButton>();
        m_Button[3] = weapon.FindChild("Button3").GetComponent<UIButton>();
        m_Button[4] = weapon.FindChild("Button4").GetComponent<UIButton>();
        m_Button[5] = weapon.FindChild("Button5").GetComponent<UIButton>();
        UIEventListener.Get(m_Button[0].gameObject).onClick = SendCompoundApply;
        for (int tempIndex = 1; tempIndex < m_Button.Length; tempIndex++)
        {
            m_CurSelectPage[tempIndex - 1] = m_Button[tempIndex].transform.FindChild("select" + tempIndex).GetComponent<UISprite>();
            m_CurSelectPage[tempIndex - 1].gameObject.SetActive(false);
            m_Button[tempIndex].gameObject.SetActive(false);
        }

        m_ItemPos1 = weapon.FindChild("ItemPicPos1").gameObject;
        m_Channel = weapon.FindChild("Sprite_Channel").GetComponent<UISprite>();
        m_Channel1 = weapon.FindChild("Sprite_Channel").FindChild("Sprite_Channel1").GetComponent<UISprite>();
        m_Channel2 = weapon.FindChild("Sprite_Channel").FindChild("Sprite_Channel2").GetComponent<UISprite>();
        m_Channel3 = weapon.FindChild("Sprite_Channel").FindChild("Sprite_Channel3").GetComponent<UISprite>();
        m_Channel4 = weapon.FindChild("Sprite_Channel").FindChild("Sprite_Channel4").GetComponent<UISprite>();
        m_materPicPos = weapon.FindChild("ItemPicPos2").gameObject;
        m_ItemPos2 = new GameObject[4];
        m_materialNum = new UILabel[4];
        for (int tempIndex = 0; tempIndex < m_ItemPos2.Length; tempIndex++)
        {
            m_ItemPos2[tempIndex] = m_materPicPos.transform.FindChild("PicPos" + (tempIndex + 1)).gameObject;
            m_materialNum[tempIndex] = m_ItemPos2[tempIndex].GetComponentInChildren<UILabel>();
            m_ItemPos2[tempIndex].SetActive(false);
        }


        m_GoldNum = weapon.FindChild("Label_GoldNum").GetComponent<UILabel>();
        m_itemFromPos = weapon.FindChild("ui_ItemFromPanel");
        m_itemFromIconPos = m_itemFromPos.FindChild("View_ItemPicPos");
        m_itemFromBackButton = m_itemFromPos.FindChild("Button_FromBack").GetComponent<UIButton>();
        UIEventListener.Get(m_itemFromBackButton.gameObject).onClick = ClosedItemFrom;
        m_itemFromPanel = m_itemFromPos.FindChild("panel_ItemFrom");
        m_itemFromPos.gameObject.SetActive(false);

        m_ClosedButton = weapon.FindChild("Button_Close").gameObject;
        UIEventListener.Get(m_ClosedButton).onClick = ClosedView;
        m_GameObject_CjompoundPay = weapon.FindChild("GameObject_CjompoundPay").gameObject;
        m_ItemIcons = new GameObject[5];
        // The main city logic is found by tag.
        m_UIMainCity = GameObject.FindGameObjectWithTag("MainCityLogic").GetComponent<UIMainCity>();
    }

    /// <summary>
    /// 关闭物品合成界面
    /// </summary>
    public void ClosedView(GameObject go)
    {
        DeActive();
    }

    public override void DeActive()
    {
        // Restores the item info view if it is still active before this panel closes.
        UIItemInfo m_Info = Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO);
        if (m_Info.Actived)
        {
            m_Info.ItemInfoViewComeBack();
        }
        base.DeActive();
    }

    /// <summary>
    /// Searches the recipe of m_itemId, not of itemID, and returns the needed count of the last
    /// slot matching itemID. It returns 0 if itemID is not listed or there is no recipe. Example:
    /// recipe [A, B] needing [2, 5] with itemID B gives 5.
    /// </summary>
    public int GetNeedItemNumByItemID(int itemID)
    {
        int returnNum = 0;
        CData_Compose_Element data = CData_Compose.GetInstance().GetValue_ByID(m_itemId);
        if (!data.GetError())
        {
            for (int i = 0; i < data.m_MaterialEquipID.Length; i++)
            {
                if (data.m_MaterialEquipID[i] == itemID)
                {
                    returnNum = data.m_MaterialNum[i];
                }
            }
        }
        return returnNum;
    }
}
