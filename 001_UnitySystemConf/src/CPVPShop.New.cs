/*
 * Runs the PVP shop screen. InitView groups the goods of shop type 202 by their m_BelongTo value.
 * Each activation then rebuilds a grid of goods rows from group 0, plus a row of currency counters
 * read from the "PvPShopIcon" parameter. Every spawned object is recorded in a dictionary keyed by
 * its GameObject, so the click and press handlers can map it back to a goods or item ID.
 * ClearItemUI destroys these objects before each rebuild and on close. Choosing a row opens the
 * equip-shop buy frame for that goods entry.
 */
using System.Collections.Generic;
using UnityEngine;

internal class CPVPShopNew : UIBasePanel
{
    public UI_PVPShopNewUI m_UIInfo;
    /// <summary>
    /// Static, so all instances share it; AddUIListInfo overwrites it for each row it builds, so
    /// outside that method it only refers to the last row built.
    /// </summary>
    static UI_ShopItemCommonNewUI m_uiInfo = null;
    /// <summary>
    /// Index of the next goods row; it sets the grid position and is reset to 0 in ShowUI.
    /// </summary>
    int m_nUIListInfoNum = 0;
    /// <summary>
    /// Set from the Active argument, or 0 when no argument is passed.
    /// </summary>
    int FromItemID = 0;
    /// <summary>
    /// Shop type used for every goods lookup and passed on to the buy frame.
    /// </summary>
    int nEquipShopType = 202;
    /// <summary>
    /// Goods grouped by m_BelongTo; ShowUI only displays the list under key 0.
    /// </summary>
    private Dictionary<int, List<CData_ShopGoods_Element>> dicShopGoods = new Dictionary<int, List<CData_ShopGoods_Element>>();

    /// <summary>
    /// Maps each goods row to its item ID; ClearItemUI uses the keys to destroy the rows.
    /// </summary>
    private Dictionary<GameObject, int> dicItemInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps each row's choose button to its goods ID, which OnBtnChoose reads back.
    /// </summary>
    private Dictionary<GameObject, int> dicItemBtnInfos = new Dictionary<GameObject, int>();
    private Dictionary<GameObject, int> dicPageInfos = new Dictionary<GameObject, int>();

    /// <summary>
    /// Keys are the currency icon sprite objects, which lets IconPress tell them apart from goods
    /// icons.
    /// </summary>
    private Dictionary<GameObject, int> dicMoneyIDInfos = new Dictionary<GameObject, int>(); //找到物品所需的道具ID

    private List<GameObject> listMoneyUIInfo = new List<GameObject>();
    /// <summary>
    /// Horizontal slot index of the next currency entry, 150 units per slot.
    /// </summary>
    private int m_nUIMoneyListInfoNum = 0;
    /// <summary>
    /// Added to the m_Item template in InitView; AddMoneyItem reads these label and icon fields
    /// from each clone of the template.
    /// </summary>
    public class UIPVPShopNewItemInfo : MonoBehaviour
    {
        public UILabel m_Label_Gold = null;
        public UISprite m_Sprite_Icon = null;

    }

    public CPVPShopNew(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = true;
        bFullScreenUI = true;
    }

    public override void Active(object arg)
    {
        // Reset first so an activation without an argument does not keep the previous value; a
        // non-null argument must be a boxed int or the cast throws.
        FromItemID = 0;
        if (arg != null)
        {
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
        // Assigned before SetScreenAdapt, which returns early while m_UIInfo is null.
        m_UIInfo = FrameObj.GetComponent<UI_PVPShopNewUI>();
        SetScreenAdapt();
        UIEventListener.Get(m_UIInfo.m_CloseButton).onClick = OnBtnClosed;

        CData_ShopBrush_Element temp_Brush = CData_ShopBrush.GetInstance().GetValue_ByShopType(202);
        // On a lookup error the title label keeps its prefab text.
        if (!temp_Brush.GetError())//得到Brush信息
        {
            m_UIInfo.m_Label_TopTitle.text = temp_Brush.m_TitleText;
        }

        // The template is hidden right after, so only its clones appear on screen.
        UIPVPShopNewItemInfo itemInfo = m_UIInfo.m_Item.AddComponent<UIPVPShopNewItemInfo>();
        itemInfo.m_Label_Gold = m_UIInfo.m_Label_Gold;
        itemInfo.m_Sprite_Icon = m_UIInfo.m_Sprite_Icon;

        if (itemInfo.gameObject.activeSelf)
            itemInfo.gameObject.SetActive(false);

        // Example: goods with m_BelongTo 0, 0 and 1 give dicShopGoods[0] two entries and
        // dicShopGoods[1] one entry.
        Dictionary<int, CData_ShopGoods_Element> dicShopPages = CData_ShopGoods.GetInstance().GetValue_ByShopType(nEquipShopType);
        foreach (CData_ShopGoods_Element itemShopGoods in dicShopPages.Values)
        {
            int nTag = itemShopGoods.m_BelongTo;
            if (dicShopGoods.ContainsKey(nTag))
            {
                dicShopGoods[nTag].Add(itemShopGoods);
            }
            else
            {
                List<CData_ShopGoods_Element> tempItemInfoList = new List<CData_ShopGoods_Element>();
                tempItemInfoList.Add(itemShopGoods);
                dicShopGoods.Add(nTag, tempItemInfoList);
            }
        }
    }

    void OnBtnClosed(GameObject go)
    {
        // Clears the special coin that ShowUI set to CT_PVP, then deactivates, destroys the
        // spawned objects and returns to the previous linked panel.
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);
        DeActive();
        ClearData();
        Mgr.UI.ShowLastLinkAndClosePanel(frameID, "");
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // Runs before ShowUI, whose rows ask the same UIShop panel through CheckItem whether to
        // show their need label.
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
        ScreenAdapt tmpScreenAdapt = GUIRoot.Instance.GetScreenAdapt();
        if (!tmpScreenAdapt.m_bUseFullScreen && tmpScreenAdapt.m_bUseCameraFov)
        {
            return;
        }
        // The base position is captured once so repeated calls do not stack the offset; with base
        // y 300 and delta 40, the title always lands at 340, not 380.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopBGVec3 = m_UIInfo.m_TopTitle.transform.localPosition;
        }
        float tmpX = m_TopBGVec3.x;
        float tmpY = m_TopBGVec3.y + tmpScreenAdapt.m_fAdaptDeltaY;
        float tmpZ = m_TopBGVec3.z;
        m_UIInfo.m_TopTitle.transform.localPosition = new Vector3(tmpX, tmpY, tmpZ);
    }

    public void ShowUI()
    {
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_PVP);
        //创建Uilist
        ClearItemUI();

        m_nUIListInfoNum = 0;
        if (dicShopGoods.ContainsKey(0))
        {
            for (int i = 0; i < dicShopGoods[0].Count; i++)
            {
                AddUIListInfo(dicShopGoods[0][i].m_GoodsID);
            }
        }

        ShowMoneyItem();
    }
    void ShowMoneyItem()
    {
        m_nUIMoneyListInfoNum = 0;
        CData_ParameterConfig_Element config = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PvPShopIcon");
        if (!config.GetError())
        {
            // Each ';'-separated entry must be an integer item ID; int.Parse throws on anything
            // else, including an empty entry.
            string[] str = config.m_Value.Split(';');
            foreach (string itemStr in str)
            {
                AddMoneyItem(int.Parse(itemStr));
            }
        }

    }
    void AddMoneyItem(int nItemID)
    {
        GameObject go = (GameObject)Object.Instantiate(m_UIInfo.m_Item);
        UIPVPShopNewItemInfo itemInfo = go.GetComponent<UIPVPShopNewItemInfo>();
        go.transform.parent = m_UIInfo.m_GameObject_IconPos.transform;
        go.transform.localScale = Vector3.one;
        // Example: the third entry (index 2) sits at x = 300.
        go.transform.localPosition = new Vector3(m_nUIMoneyListInfoNum * 150, 0, 0);
        m_nUIMoneyListInfoNum++;

        go.SetActive(true);
        listMoneyUIInfo.Add(go);
        int nNumInBag = 0;
        CData_Item_Element temp_Item = CData_Item.GetInstance().GetValue_ByItemID(nItemID);
        // If the item lookup fails, the clone stays visible with the template's text and gets no
        // press handler.
        if (!temp_Item.GetError())
        {
            // Items of type 6 are counted as money; all other types are counted from the bag.
            if (6 == temp_Item.m_Type)
            {
                nNumInBag = StaticMethod.GetMoneyNumById(nItemID);
            }
            else
            {
                nNumInBag = StaticMethod.GetItemNumInBag(nItemID);
            }
            itemInfo.m_Label_Gold.text = nNumInBag.ToString();
            itemInfo.m_Sprite_Icon.spriteName = CTools.Instance().ChangeMoneyIcon(nItemID);

            UIEventListener.Get(itemInfo.m_Sprite_Icon.gameObject).onPress = IconPress;
            dicMoneyIDInfos.Add(itemInfo.m_Sprite_Icon.gameObject, nItemID);
        }
    }
    void ClearData()
    {
        foreach (GameObject itemGo in dicPageInfos.Keys)
        {
            Object.Destroy(itemGo);
        }
        dicPageInfos.Clear();

        ClearItemUI();
    }
    void ClearItemUI()
    {
        foreach (GameObject itemGo in dicItemInfos.Keys)
        {
            Object.Destroy(itemGo);
        }
        dicItemInfos.Clear();

        foreach (GameObject itemGo in dicMoneyIDInfos.Keys)
        {
            Object.Destroy(itemGo);
        }
        dicMoneyIDInfos.Clear();

        foreach (GameObject itemGo in listMoneyUIInfo)
        {
            Object.Destroy(itemGo);
        }
        listMoneyUIInfo.Clear();
        dicItemBtnInfos.Clear();
    }
    void AddUIListInfo(int nSlkID)
    {
        // nSlkID is a goods ID; unknown goods add no row and do not advance the grid index.
        CData_ShopGoods_Element temp_Goods = CData_ShopGoods.GetInstance().GetValue_ByShopTypeAndGoodsID(nEquipShopType, nSlkID);
        if (temp_Goods.GetError())
        {
            return;
        }

        GameObject itemGo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ShopItemCommonNew, null);
        {
            m_uiInfo = itemGo.GetComponent<UI_ShopItemCommonNewUI>();
            itemGo.transform.parent = m_UIInfo.m_ItemListPos.transform;
            itemGo.transform.localScale = Vector3.one;
            // Columns of three rows each; index 4 gives column 4/3 = 1 (x = 330) and row 4%3 = 1
            // (y = -150).
            itemGo.transform.localPosition = new Vector3(330 * (m_nUIListInfoNum / 3) , -150 * (m_nUIListInfoNum % 3), 0);
            itemGo.SetActive(true);

            m_uiInfo.m_Label_ItemName.text = CData_Item.GetInstance().GetValue_ByItemID(temp_Goods.m_ItemID).m_ItemName;
            // Maps each cost item ID to its amount; Add throws on a repeated key, so the two need
            // items must differ from each other and from 50.
            Dictionary<int, int> dicNeed = new Dictionary<int, int>();

            if (temp_Goods.m_NeedItem1 != 0)
                dicNeed.Add(temp_Goods.m_NeedItem1, temp_Goods.m_NeedNum1);
            if (temp_Goods.m_NeedItem2 != 0)
                dicNeed.Add(temp_Goods.m_NeedItem2, temp_Goods.m_NeedNum2);
            // The diamond cost is stored under item ID 50, so its icon comes from the same
            // ChangeMoneyIcon lookup.
            if (temp_Goods.m_NeedDiamond != 0)
                dicNeed.Add(50, temp_Goods.m_NeedDiamond);
            int m_nNeedNum = 0;
            m_uiInfo.m_Price1.SetActive(false);
            m_uiInfo.m_Price2.SetActive(false);
            // The first entry enumerated fills price slot 1 and the second fills slot 2; any third
            // entry is ignored. An entry whose item lookup fails leaves its slot hidden but still
            // uses up its number.
            foreach (KeyValuePair<int, int> item in dicNeed)
            {
                m_nNeedNum++;
                if (m_nNeedNum > 2)
                    break;
                CData_Item_Element temp_Item = CData_Item.GetInstance().GetValue_ByItemID(item.Key);
                if (!temp_Item.GetError())
                {
                    if (m_nNeedNum == 1)
                    {
                        m_uiInfo.m_Price1.SetActive(true);
                        m_uiInfo.m_Sprite_Buy1.spriteName = CTools.Instance().ChangeMoneyIcon(item.Key);
                        m_uiInfo.m_Label_Buy1.text = item.Value.ToString();
                    }
                    else
                    {
                        m_uiInfo.m_Price2.SetActive(true);
                        m_uiInfo.m_Sprite_Buy2.spriteName = CTools.Instance().ChangeMoneyIcon(item.Key);
                        m_uiInfo.m_Label_Buy2.text = item.Value.ToString();
                    }
                }
            }

            dicItemInfos.Add(itemGo, temp_Goods.m_ItemID);
            dicItemBtnInfos.Add(m_uiInfo.m_Button_choose, temp_Goods.m_GoodsID);
            UIEventListener.Get(m_uiInfo.m_Button_choose).onClick = OnBtnChoose;

            GameObject Icongo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
            {
                Icongo.transform.parent = m_uiInfo.m_ItemIconPos.transform;
                float adjScale = 0.9f;
                Icongo.transform.localScale = new Vector3(adjScale, adjScale, adjScale);
                Icongo.transform.localPosition = Vector3.one;
                Icongo.SetActive(true);
                // IconPress reads m_ItemPro from the first UIEquipPro on this object, which is the
                // one given SetItemPro here.
                Icongo.AddComponent<UIEquipPro>().SetItemPro(temp_Goods.m_ItemID);
                Icongo.AddComponent<UIEquipPro>().ShowNum(temp_Goods.m_ItemNum, temp_Goods.m_ItemNum != 1);
                UIEventListener.Get(Icongo).onPress = IconPress;

                m_nUIListInfoNum++;

                bool bShow = Mgr.UI.GetPanel <UIShop>(FrameID.FRAME_SHOP).CheckItem(temp_Goods.m_ItemID);
                m_uiInfo.m_Label_Need.gameObject.SetActive(bShow);
            }
        }
    }
    public void IconPress(GameObject go, bool bIsPress)
    {
        int ItemID = 0;
        // Currency icons are found in dicMoneyIDInfos; any other pressed object is expected to
        // carry a UIEquipPro.
        if (dicMoneyIDInfos.ContainsKey(go))
        {
            ItemID = dicMoneyIDInfos[go];
        }
        else
        {
            ItemID = go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID;
        }

        // Press shows the tip anchored to the icon; release closes it.
        if (bIsPress)
        {
            ShowTip.Instance.Start(ItemID, DescTipType.Item, go.transform);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }
    void OnBtnChoose(GameObject go)
    {
        // The indexer throws if go was never registered; only buttons registered in AddUIListInfo
        // get this handler.
        int GoodsID = dicItemBtnInfos[go];

        CData_ShopGoods_Element temp_Goods = CData_ShopGoods.GetInstance().GetValue_ByShopTypeAndGoodsID(nEquipShopType, GoodsID);
        if (!temp_Goods.GetError())
        {
            CEquipShopBuyInfo.ShowEquipShopBuyInfo tempParam = new CEquipShopBuyInfo.ShowEquipShopBuyInfo();
            tempParam.nItemID = temp_Goods.m_ItemID;
            tempParam.nGoodsID = temp_Goods.m_GoodsID;
            tempParam.EquipShopType = nEquipShopType;
            Mgr.UI.Active(FrameID.FRAME_EQUIOSHOPITEMINFO, tempParam, true);
        }
    }
}
