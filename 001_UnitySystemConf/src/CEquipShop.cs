/*
 * Runs the equipment shop screen for shop type 201. InitView groups that shop's goods by their
 * BelongTo value, and each group becomes one tab button along the bottom. ShowUI opens the tab
 * holding the goods id passed to Active, or else the first tab enumerated. Changing tab destroys
 * the current item cells and builds a fresh three-row grid. Each cell's choose button is mapped to
 * a goods id so OnBtnChoose can open the buy panel. Closing the screen destroys the tabs and cells
 * but keeps the grouped goods for the next opening.
 */
using System.Collections.Generic;
using UnityEngine;
class CEquipShop : UIBasePanel
{
    public enum EquipShopType
    {
        EST_Null = 0,

        EST_Equip1 = 201,
    }
    public UI_ShopNewUI m_UIInfo;
    /// <summary>
    /// Shop type used in every goods, brush and tab-name lookup; only 201 is ever assigned.
    /// </summary>
    private int nEquipShopType = 201;
    // 根据商城表的Belong进行分类
    Dictionary<int, List<CData_ShopGoods_Element>> dicShopGoods = new Dictionary<int, List<CData_ShopGoods_Element>>();
    // 显示对应物品Id
    Dictionary<GameObject, int> dicItemInfos = new Dictionary<GameObject, int>();
    // 对应按钮和商品Id的信息
    Dictionary<GameObject, int> dicItemBtnInfos = new Dictionary<GameObject, int>();
    // 页签信息 (id不能重复)
    Dictionary<GameObject, int> dicPageInfos = new Dictionary<GameObject, int>();

    /// <summary>
    /// Static and overwritten by each AddUIListInfo call, so it only refers to the cell built most
    /// recently.
    /// </summary>
    static UI_ShopItemCommonNewUI m_uiInfo = null;
    /// <summary>
    /// Running index of cells on the current page; AddUIListInfo turns it into a grid slot, and
    /// ShowPage sets it back to 0.
    /// </summary>
    int m_nUIListInfoNum = 0;
    /// <summary>
    /// A goods id in this shop; ShowUI uses it to pick the starting tab, and 0 means none was
    /// given.
    /// </summary>
    int FromItemID = 0;

    public CEquipShop(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = true;
        bFullScreenUI = true;
    }

    public override void Active(object arg)
    {
        // Reset first so an opening with a null arg does not reuse the previous opening's target
        // tab.
        FromItemID = 0;

        if (null != arg)
        {
            // Unboxing cast: a non-null arg must be a boxed int.
            FromItemID = (int)arg;
        }

        base.Active(arg);
    }
    public override void DeActive()
    {
        base.DeActive();
    }
    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_ShopNewUI>();
        SetScreenAdapt();

        UIEventListener.Get(m_UIInfo.m_CloseButton).onClick = OnBtnClosed;

        // Goods are grouped once here, each list in dictionary enumeration order; ClearData leaves
        // dicShopGoods untouched.
        Dictionary<int, CData_ShopGoods_Element> dicGoods = CData_ShopGoods.GetInstance().GetValue_ByShopType(nEquipShopType);
        foreach (CData_ShopGoods_Element element in dicGoods.Values)
        {
            int nbelongTo = element.m_BelongTo;
            if (dicShopGoods.ContainsKey(nbelongTo))
            {
                dicShopGoods[nbelongTo].Add(element);
            }
            else
            {
                List<CData_ShopGoods_Element> eles = new List<CData_ShopGoods_Element>();
                eles.Add(element);
                dicShopGoods.Add(nbelongTo, eles);
            }
        }

        // The template tab button stays hidden, and ShowPageBtn clones it for each group.
        m_UIInfo.m_Button_Item.SetActive(false);
    }

    void OnBtnClosed(GameObject go)
    {
        // Resets the resource bar's special coin, which ShowUI set to CT_EquipShop.
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);
        DeActive();
        // DeActive runs before ClearData, and the previous linked panel is shown only after the
        // tabs and cells are destroyed.
        ClearData();
        Mgr.UI.ShowLastLinkAndClosePanel(frameID, "");
        return;
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        // Called on the shared shop panel before ShowUI, because each cell built afterwards asks
        // that same panel's CheckItem whether to show its need label.
        Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).GetNeedItemID();

        ShowUI();
    }
    bool bInitScreenAdapt = false;
    Vector3 m_TopBGVec3;
    public override void SetScreenAdapt()
    {
        if (m_UIInfo == null)
        {
            return;
        }

        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();

        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
        {
            return;
        }

        // The title's original local position is cached on the first pass only, so later calls
        // offset from that original and the Y shift does not build up.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopBGVec3 = m_UIInfo.m_TopTitle.transform.localPosition;

        }

        float posx = m_TopBGVec3.x;
        // Example: an original y of 300 with m_fAdaptDeltaY of 40 places the title at y 340 on
        // every call.
        float posy = m_TopBGVec3.y + screenAdapt.m_fAdaptDeltaY;
        float posz = m_TopBGVec3.z;
        m_UIInfo.m_TopTitle.transform.localPosition = new Vector3(posx, posy, posz);
    }

    void ShowUI()
    {
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_EquipShop);

        CData_ShopBrush_Element element = CData_ShopBrush.GetInstance().GetValue_ByShopType(nEquipShopType);
        if (!element.GetError())
        {
            m_UIInfo.m_Label_TopTitle.text = element.m_TitleText;
        }

        ShowPageBtn();

        // Defaults to tab 1 when FromItemID is not a goods id in this shop.
        int toPage = 1;
        CData_ShopGoods_Element elemShopGoods = CData_ShopGoods.GetInstance()
            .GetValue_ByShopTypeAndGoodsID(nEquipShopType, FromItemID);
        if (!elemShopGoods.GetError())
        {
            toPage = elemShopGoods.m_BelongTo;
        }

        foreach (KeyValuePair<GameObject, int> kvPair in dicPageInfos)
        {
            if (toPage == kvPair.Value)
            {
                OnBtnChangePage(kvPair.Key);
                return;
            }
        }

        // Fallback when no tab matches toPage: only the first tab enumerated is selected, then the
        // loop breaks.
        foreach (KeyValuePair<GameObject, int> kvPair in dicPageInfos)
        {
            OnBtnChangePage(kvPair.Key);
            break;
        }
    }

    void ShowPageBtn()
    {
        int Num = 0;

        foreach (int key in dicShopGoods.Keys)
        {
            // One tab per BelongTo key, laid out 140 units apart: the third tab (Num 2) sits at x
            // 280.
            GameObject go = (GameObject)Object.Instantiate(m_UIInfo.m_Button_Item);
            go.transform.parent = m_UIInfo.m_GameObject_ButtomList.transform;
            go.transform.localScale = Vector3.one;

            go.transform.localPosition = new Vector3(0 + 140 * (Num), 0, 0);
            go.SetActive(true);
            UIEventListener.Get(go).onClick = OnBtnChangePage;
            dicPageInfos.Add(go, key);

            string name = string.Empty;
            // String concatenation runs left to right, so shop 201 and key 3 give
            // "BelongToName2013". An entry that is missing leaves the label empty.
            string searchKey = "BelongToName" + nEquipShopType + key;
            CData_AttributeName_Element elem = DataHelper.GetValue_ByIndex_AttributeName(searchKey);
            if (!elem.GetError())
            {
                name = elem.m_Name;
            }

            // FindChild returns null when no child has that name, and calling GetComponent on the
            // result would then throw. The null check only covers a missing UILabel.
            UILabel label = go.transform.FindChild("m_Label_Item").GetComponent<UILabel>();
            if (null != label)
            {
                label.text = name;
            }

            Num++;
        }
    }

    /// <summary>
    /// Shared by the tab buttons and ShowUI. A GameObject that is not a registered tab is ignored.
    /// </summary>
    void OnBtnChangePage(GameObject go)
    {
        if (false == dicPageInfos.ContainsKey(go))
        {
            return;
        }

        int nPageIndex = dicPageInfos[go];
        foreach (GameObject goItem in dicPageInfos.Keys)
        {
            UIButton btn = goItem.GetComponent<UIButton>();
            if (null != btn)
            {
                // The selected tab is disabled, so it shows as pressed and cannot be clicked
                // again, while every other tab is enabled.
                btn.isEnabled = (go != goItem);
            }
        }

        // Old cells are destroyed before the new page is built so the two pages' cells never mix.
        // The scroll view is reset afterwards so it starts at the new content.
        ClearItemUI();
        ShowPage(nPageIndex);

        UIScrollView scorllView = m_UIInfo.m_GameObject_ItemList.GetComponent<UIScrollView>();
        if (null != scorllView)
        {
            scorllView.ResetPosition();
        }
    }

    void ShowPage(int nPageIndex)
    {
        // Restarting the index makes the first cell of every page land at grid origin (0, 0).
        m_nUIListInfoNum = 0;
        if (dicShopGoods.ContainsKey(nPageIndex))
        {
            for (int i = 0; i < dicShopGoods[nPageIndex].Count; ++i)
            {
                AddUIListInfo(dicShopGoods[nPageIndex][i].m_GoodsID);
            }
        }
    }

    void ClearData()
    {
        foreach (GameObject go in dicPageInfos.Keys)
        {
            Object.Destroy(go);
        }
        dicPageInfos.Clear();

        ClearItemUI();
    }

    void ClearItemUI()
    {
        // Destroying each cell also destroys its child choose button, which is why dicItemBtnInfos
        // is only cleared and not walked.
        foreach (GameObject go in dicItemInfos.Keys)
        {
            Object.Destroy(go);
        }
        dicItemInfos.Clear();
        dicItemBtnInfos.Clear();
    }

    /// <summary>
    /// Builds one cell for a goods id. A goods row that is missing adds nothing and does not
    /// advance m_nUIListInfoNum.
    /// </summary>
    void AddUIListInfo(int nSlkID)
    {
        CData_ShopGoods_Element elem = CData_ShopGoods.GetInstance().GetValue_ByShopTypeAndGoodsID(nEquipShopType, nSlkID);
        if (elem.GetError())
        {
            return;
        }

        GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ShopItemCommonNew);
        m_uiInfo = go.GetComponent<UI_ShopItemCommonNewUI>();

        go.transform.parent = m_UIInfo.m_ItemList.transform;
        go.transform.localScale = Vector3.one;
        // Three cells per column, filled top to bottom: index 4 gives x 330 * (4 / 3) = 330 and y
        // -150 * (4 % 3) = -150.
        go.transform.localPosition = new Vector3(330 * (m_nUIListInfoNum / 3), -150 * (m_nUIListInfoNum % 3), 0);
        go.SetActive(true);

        m_uiInfo.m_Label_ItemName.text = CData_Item.GetInstance().GetValue_ByItemID(elem.m_ItemID).m_ItemName;
        // Cost entries are keyed by currency item id, with the diamond price stored under 50.
        // Dictionary.Add throws if two of these keys are equal.
        Dictionary<int, int> dicMoneyAndNum = new Dictionary<int, int>();
        if (elem.m_NeedItem1 != 0)
        {
            dicMoneyAndNum.Add(elem.m_NeedItem1, elem.m_NeedNum1);
        }
        if (elem.m_NeedItem2 != 0)
        {
            dicMoneyAndNum.Add(elem.m_NeedItem2, elem.m_NeedNum2);
        }
        if (elem.m_NeedDiamond != 0)
        {
            dicMoneyAndNum.Add(50, elem.m_NeedDiamond);
        }

        int nNum = 0;
        m_uiInfo.m_Price1.SetActive(false);
        m_uiInfo.m_Price2.SetActive(false);
        // Only two price slots exist, so only the first two entries are shown. An entry whose item
        // row is missing leaves its slot hidden but still uses up its position.
        foreach (KeyValuePair<int, int> kvPair in dicMoneyAndNum)
        {
            nNum++;
            if (nNum > 2)
            {
                break;
            }

            CData_Item_Element itemElem = CData_Item.GetInstance().GetValue_ByItemID(kvPair.Key);
            if (!itemElem.GetError())
            {
                if (1 == nNum)
                {
                    m_uiInfo.m_Price1.SetActive(true);
                    m_uiInfo.m_Sprite_Buy1.spriteName = CTools.Instance().ChangeMoneyIcon(kvPair.Key);
                    m_uiInfo.m_Label_Buy1.text = kvPair.Value.ToString();
                }
                else
                {
                    m_uiInfo.m_Price2.SetActive(true);
                    m_uiInfo.m_Sprite_Buy2.spriteName = CTools.Instance().ChangeMoneyIcon(kvPair.Key);
                    m_uiInfo.m_Label_Buy2.text = kvPair.Value.ToString();
                }
            }
        }

        // The cell is keyed to its item id for cleanup, and its choose button is keyed to the
        // goods id for OnBtnChoose.
        dicItemInfos.Add(go, elem.m_ItemID);
        dicItemBtnInfos.Add(m_uiInfo.m_Button_choose, elem.m_GoodsID);
        UIEventListener.Get(m_uiInfo.m_Button_choose).onClick = OnBtnChoose;

        //需要道具Icon
        GameObject itemGo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
        itemGo.transform.parent = m_uiInfo.m_ItemIconPos.transform;
        float scale = 0.9f;
        itemGo.transform.localScale = new Vector3(scale, scale, scale);
        itemGo.transform.localPosition = Vector3.one;
        itemGo.SetActive(true);
        itemGo.AddComponent<UIEquipPro>().SetItemPro(elem.m_ItemID);
        // ShowNum gets the stack size, and its second argument is false when exactly one unit is
        // sold.
        itemGo.AddComponent<UIEquipPro>().ShowNum(elem.m_ItemNum, elem.m_ItemNum != 1);
        UIEventListener.Get(itemGo).onPress = IconPress;

        m_nUIListInfoNum++;
        // The need label is shown when the shared shop panel's CheckItem reports the item; see
        // ActiveComplete.
        bool bShowNeed = Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).CheckItem(elem.m_ItemID);
        m_uiInfo.m_Label_Need.gameObject.SetActive(bShowNeed);

    }

    public void IconPress(GameObject go, bool bIsPress)
    {
        // Reads the item id from the UIEquipPro attached to the icon in AddUIListInfo. Pressing
        // opens the tip and releasing closes it.
        UIEquipPro pro = go.GetComponent<UIEquipPro>();
        if (bIsPress)
        {
            ShowTip.Instance.Start(pro.m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);

        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    void OnBtnChoose(GameObject go)
    {
        // The indexer throws if go was never registered in AddUIListInfo.
        int nSlkId = dicItemBtnInfos[go];
        CData_ShopGoods_Element elem = CData_ShopGoods.GetInstance()
            .GetValue_ByShopTypeAndGoodsID(nEquipShopType, nSlkId);
        if (!elem.GetError())
        {
            CEquipShopBuyInfo.ShowEquipShopBuyInfo buyInfo;
            buyInfo.nItemID = elem.m_ItemID;
            buyInfo.nGoodsID = elem.m_GoodsID;
            buyInfo.EquipShopType = nEquipShopType;
            // Passes the item, goods and shop ids to the buy panel as a struct, which
            // CEquipShopBuyInfo.Active unboxes.
            Mgr.UI.Active(FrameID.FRAME_EQUIOSHOPITEMINFO, buyInfo, true, eUIPrioType.Prio_Default);
        }
    }
}
