/*
 * Shows the share-reward page, with either a share button, a claim button or a claimed mark chosen
 * from two bits of the player's share flag byte. It also shows icons for the present bundle
 * granted for sharing. InitView wires both buttons and builds the reward icons, and ActiveComplete
 * refreshes the button state on each activation. Sharing and claiming both go through GameAllEx,
 * which either produces the share text or sends the share message.
 */
using System.Collections.Generic;
using UnityEngine;


class CBusActShare : UIBasePanel
{
    public UI_BusActShareUI m_UIInfo;
    public CBusActShare(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName,impower)
    {
    }

    public override void Active(object arg)
    {
        base.Active(arg);     
    }  
  
    public override void DeActive()
    {
        base.DeActive();       
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_BusActShareUI>();
        UIEventListener.Get(m_UIInfo.m_Button_Share).onClick = OnShare;
        UIEventListener.Get(m_UIInfo.m_Button_Get).onClick = OnGetReward;
        // Icons are built here rather than in ShowUI, so refreshing the button state does not
        // rebuild them.
        InitItemInfos();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // The button state is recomputed on every activation.
        ShowUI();
    }

    void OnShare(GameObject go)
    {
        GameAllEx.Instance.GetShareText(30001, 0, 0);       
    }

    void OnGetReward(GameObject go)
    {
         // Sends the share message typed as ActivityShare; this button is shown only after bit 0
         // is set.
         GameAllEx.Instance.SendShareMsg((int)ShareType.ActivityShare);
    }

    public void ShowUI()
    {
        bool nFlag1 = CTools.Instance().GetFlagStateForByte(UnitySystemConf.SystemData.m_ucShareFlag, 0);                  //判断分享按键标志位
        bool nFlag2 = CTools.Instance().GetFlagStateForByte(UnitySystemConf.SystemData.m_ucShareFlag, 1);                   //判断领取标志为

        // All three are hidden first. Bit 0 clear offers sharing, bit 0 set with bit 1 clear
        // offers claiming, and both set shows the claimed mark.
        m_UIInfo.m_Button_Get.SetActive(false);
        m_UIInfo.m_Button_Share.SetActive(false);
        m_UIInfo.m_Sprite_Got.gameObject.SetActive(false);
        if(!nFlag1)
        {
            m_UIInfo.m_Button_Share.SetActive(true);
        }
        else if(!nFlag2)
        {
            m_UIInfo.m_Button_Get.SetActive(true);
        }
        else
        {
            m_UIInfo.m_Sprite_Got.gameObject.SetActive(true);
        }
        
    }

    public void InitItemInfos()
    {
        // Reads the shared-present bundle; if the lookup fails, no icons are built.
        CData_Present_Element ItemInfo = CData_Present.GetInstance().GetValue_ByItemId((int)GlobalValue.PresentID_Shared);

        if (ItemInfo.GetError())
            return;

        Dictionary<int, int> itemsInfo = new Dictionary<int, int>();

        // Slot 1 is always added, while slots 2 to 5 are added only when their item ID is not
        // already a key, so a repeated ID keeps the first count instead of throwing. IDs 501, 0,
        // 0, 0, 0 give {501, 0}, and the 0 entry is skipped below.
        itemsInfo.Add(ItemInfo.m_ItemID1, ItemInfo.m_ItemNums1);

        if (!itemsInfo.ContainsKey(ItemInfo.m_ItemID2))
        {
            itemsInfo.Add(ItemInfo.m_ItemID2, ItemInfo.m_ItemNums2);
        }

        if (!itemsInfo.ContainsKey(ItemInfo.m_ItemID3))
        {
            itemsInfo.Add(ItemInfo.m_ItemID3, ItemInfo.m_ItemNums3);
        }

        if (!itemsInfo.ContainsKey(ItemInfo.m_ItemID4))
        {
            itemsInfo.Add(ItemInfo.m_ItemID4, ItemInfo.m_ItemNums4);
        }

        if (!itemsInfo.ContainsKey(ItemInfo.m_ItemID5))
        {
            itemsInfo.Add(ItemInfo.m_ItemID5, ItemInfo.m_ItemNums5);
        }

        int j = 0;

        foreach (KeyValuePair<int, int> item in itemsInfo)
        {
            // Only non-zero IDs get an icon; icons are placed 120 units apart from the anchor, so
            // the second sits at x = 120.
            if (item.Key != 0)
            {
                float mScale = 1f;
                GameObject uiItemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
                uiItemIcon.transform.parent =m_UIInfo.m_GetItem_Pos.transform;
                uiItemIcon.transform.localPosition = new Vector3(120 * j, 0, 0);
                uiItemIcon.transform.localScale = Vector3.one * mScale;
                uiItemIcon.SetActive(true);
                uiItemIcon.AddComponent<UIEquipPro>().SetItemPro(item.Key);
                uiItemIcon.GetComponent<UIEquipPro>().ShowNum(item.Value, true);
                uiItemIcon.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(item.Key).m_ItemName;
                uiItemIcon.transform.FindChild("qualityeffect").GetComponent<UISprite>().spriteName = "iconqualitybg_" + CData_Item.GetInstance().GetValue_ByItemID(item.Key).m_Quality.ToString();

                UIEventListener.Get(uiItemIcon).onPress = IconPress;
                j++;
            }
        }
    }
    /// <summary>
    /// Pressing shows the tip for the icon's item, and releasing closes it.
    /// </summary>
    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform,false);
        else
            ShowTip.Instance.Close();
    } 
    
    public void Close()
    {
        DeActive();
    }
}
