/*
 * Shows the contents of a gift package item as a row of item icons. When the package is opened
 * from the bag, a confirm button asks the server to use the item. Active takes a PackageShowInfo,
 * and ActiveComplete calls Creat, which wires the buttons once and then rebuilds the icons on
 * every showing from the package's item table entry. The two dictionaries are shared state: one
 * maps each shown icon to its slot, the other maps item ID to count for the current package.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class CPackageView : UIBasePanel
{

    /// <summary>
    /// Argument that Active expects: the package item ID and whether the package was opened from
    /// the bag.
    /// </summary>
    public struct PackageShowInfo
    {
        public int itemId;
        public bool bBag;
    }

    private PackageShowInfo _PackageShowInfo;

    public static CPackageView _Script;
    public GameObject m_UIView;
    public UI_PackageViewUI m_UIInfo;
    public int m_nPresentID = 0;
    public Dictionary<GameObject, int> m_GetItemCommonInfos = new Dictionary<GameObject, int>();
    public Dictionary<int, int> m_ItemIDAndItemNumInfos = new Dictionary<int, int>();

    public CPackageView(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        _Script = this;
    }

    public override void Active(object arg)
    {
        // This is an unboxing cast, so any other argument type throws InvalidCastException.
        _PackageShowInfo = (PackageShowInfo)arg;
        m_nPresentID = _PackageShowInfo.itemId;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        Creat();
        base.ActiveComplete();
    }

    

    public void Creat()
    {
        // Handlers are attached only on the first showing; ShowUI runs every time.
        if (!this.BeCreate)
        {
            m_UIView = FrameObj;
            m_UIInfo = m_UIView.GetComponent<UI_PackageViewUI>();
            Initialization();
        }

        ShowUI();
    }

    void ShowUI()
    {
        // Icons from the previous showing are destroyed first, so reopening never stacks old and
        // new items, nor keeps them for a package that lists none.
        InitItemInfos();
        m_UIInfo.m_Button_Confirm.SetActive(_PackageShowInfo.bBag);

        CData_Present_Element ele = CData_Present.GetInstance().GetValue_ByItemId(m_nPresentID);
        if (ele.GetError())
        {
            return;
        }
        // Only present entries with type 2 produce icons.
        if (ele.m_Type != 2)
        {
            return;
        }
        
        // The dictionary was just cleared, so the first item is added without a check. Later slots
        // are skipped when their ID is already present, so a repeated ID keeps the first count.
        m_ItemIDAndItemNumInfos.Add(ele.m_ItemID1, ele.m_ItemNums1);

        if (!m_ItemIDAndItemNumInfos.ContainsKey(ele.m_ItemID2))
        {
            m_ItemIDAndItemNumInfos.Add(ele.m_ItemID2, ele.m_ItemNums2);
        }

        if (!m_ItemIDAndItemNumInfos.ContainsKey(ele.m_ItemID3))
        {
            m_ItemIDAndItemNumInfos.Add(ele.m_ItemID3, ele.m_ItemNums3);
        }

        if (!m_ItemIDAndItemNumInfos.ContainsKey(ele.m_ItemID4))
        {
            m_ItemIDAndItemNumInfos.Add(ele.m_ItemID4, ele.m_ItemNums4);
        }

        if (!m_ItemIDAndItemNumInfos.ContainsKey(ele.m_ItemID5))
        {
            m_ItemIDAndItemNumInfos.Add(ele.m_ItemID5, ele.m_ItemNums5);
        }

        if (m_ItemIDAndItemNumInfos.Count > 0)
        {
            ShowInfos();
        }
    }

    public void InitItemInfos()
    {
        foreach (var itemgo in m_GetItemCommonInfos.Keys)
        {
            UnityEngine.Object.Destroy(itemgo);
        }
        m_GetItemCommonInfos.Clear();
        m_ItemIDAndItemNumInfos.Clear();
    }

    public void ShowInfos()
    {
        float itemSize = 1;
        float itemNGWidth = 100 * itemSize;

        float gap = 15f;
        int nCommonItemCount = m_ItemIDAndItemNumInfos.Count;
        // The start offset uses integer division before the multiply. For 3 items, -3/2 is -1 and
        // 2/2 is 1, giving -100 - 15 = -115, so the icons sit at -115, 0 and 115. The count
        // includes any zero-ID entry, even though that entry is not drawn.
        float fcenterCommonX = -nCommonItemCount / 2 * itemNGWidth - (nCommonItemCount - 1) / 2 * gap;
        int index = 0;

        GameObject commonItem;

        foreach (var commonIteminfo in m_ItemIDAndItemNumInfos)
        {
            // ID 0 marks an empty slot. It is skipped without advancing index, so the next icon
            // takes its place.
            if (commonIteminfo.Key == 0)
            {
                continue;
            }
            // index counts only drawn icons, so at most six are placed (0 to 5).
            if (index > 5)
            {
                continue;
            }

            commonItem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);

            commonItem.transform.parent = m_UIInfo.m_GameObject_ItemPos.transform;

            commonItem.transform.localScale = new Vector3(itemSize, itemSize, itemSize);

            commonItem.transform.localPosition = new Vector3(fcenterCommonX + (gap + itemNGWidth) * index, 20, 0);
            commonItem.SetActive(true);

            commonItem.AddComponent<UIEquipPro>();
            commonItem.GetComponent<UIEquipPro>().SetItemPro(commonIteminfo.Key);
            commonItem.GetComponent<UIEquipPro>().ShowNum(commonIteminfo.Value, true);

            commonItem.transform.FindChild("m_name").GetComponent<UILabel>().text
                = CData_Item.GetInstance().GetValue_ByItemID(commonIteminfo.Key).m_ItemName;
            commonItem.transform.FindChild("qualityeffect").GetComponent<UISprite>().spriteName
                 = "iconqualitybg_" + CData_Item.GetInstance().GetValue_ByItemID(commonIteminfo.Key).m_Quality;

            // Recorded so that InitItemInfos can destroy the icon on the next showing.
            m_GetItemCommonInfos.Add(commonItem, index);
            UIEventListener.Get(commonItem).onPress = IconPress;

            commonItem.transform.FindChild("m_name").gameObject.SetActive(true);
            commonItem.transform.FindChild("qualityeffect").gameObject.SetActive(true);
            index += 1;
        }
    }

    public void IconPress(GameObject go, bool bIsPress)
    {
        // Pressing an icon shows the tip for its item; releasing it closes the tip.
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID,
                DescTipType.Item, go.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    public void Close(GameObject go)
    {
        DeActive();        
    }

    public void Confirm(GameObject go)
    {
        C2SMsgUseItem chat = new C2SMsgUseItem();

        // Uses one of the package on the main hero. The panel closes right after the request is
        // sent.
        chat.m_ucHeroID = (byte)Data_HeroProperty.MainHeroID;
        chat.m_usUseCount = 1;
        chat.m_uiItemID = (uint)m_nPresentID;

        object[] param = { chat };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_USE_ITEM, param);

        Close(null);
    }

    void Initialization()
    {
        UIEventListener.Get(m_UIInfo.m_Button_Close).onClick = Close;
        UIEventListener.Get(m_UIInfo.m_Button_Confirm).onClick = Confirm;
    }

}
