/*
 * Shows a confirmation dialog for buying yesterday's crusade reward at a discount. Create
 * instantiates the dialog prefab under the UI root, wires the close and buy buttons, then calls
 * Show. Show fills in the prices, the currency icons and the reward item from the reward row
 * indexed by SystemGlobal.m_activity.m_YesterdayProgress. Buying sends a request to the server and
 * closes the dialog at once. OnDisCountBuyRet, when it is invoked after the reply, records the
 * purchase and refreshes the spring hunting panel. One shared instance, made on the first
 * GetInstance call, holds the current dialog objects.
 */
using UnityEngine;


public class DisCountBuyConfirmUI
{
    GameObject m_discountBytConfirm;
    UI_DiscountBuyConfirmUI m_uidiscountBytConfirm;
    private static DisCountBuyConfirmUI m_Instance = null;

    /// <summary>
    /// Creates the shared instance on first use; later calls return the same object, so the dialog
    /// fields carry over between openings.
    /// </summary>
    public static DisCountBuyConfirmUI GetInstance()
    {
        if (m_Instance == null)
            m_Instance = new DisCountBuyConfirmUI();
        return m_Instance;
    }

    public void Create()
    {
        // If the prefab or its component is missing, the method returns early, so the buttons are
        // never wired and Show is never called.
        m_discountBytConfirm = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_DiscountBuyConfirm, Mgr.UI.Root.gameObject);
        if (null == m_discountBytConfirm)
            return;

        m_uidiscountBytConfirm = m_discountBytConfirm.GetComponent<UI_DiscountBuyConfirmUI>();
        if( null == m_uidiscountBytConfirm )
            return;

        UIEventListener.Get(m_uidiscountBytConfirm.m_Button_close).onClick = OnCloseDsicountByConfirmClicked;
        UIEventListener.Get(m_uidiscountBytConfirm.m_Button_DiscountBuy).onClick = OnDiscountBuyClicked;

        Show();
    }

    public void Show()
    {
        // A progress of 0 has no reward row to show, so the labels, icons and item keep what the
        // prefab holds.
        if (SystemGlobal.m_activity.m_YesterdayProgress == 0)
            return;

        CData_EctypeCrusadeReward_Element dataEle = CData_EctypeCrusadeReward.GetInstance().GetValue_ByIndexID((int)SystemGlobal.m_activity.m_YesterdayProgress);
        if (dataEle.GetError() == true)
            return;

        // Only the first nonzero cost kind is used, checked in the order diamond, coin 1, coin 2.
        // If all three are zero, both labels read "0" and priceID stays 0, which skips the icon
        // update below.
        int needNum = 0, oriNum = 0, priceID = 0;
        if (dataEle.m_NeedDiamond != 0) //元宝购买
        {
            priceID = 50;
            needNum = dataEle.m_NeedDiamond;
            oriNum = dataEle.m_ShowDiamond;
        }
        else if (dataEle.m_NeedCoin1 != 0) //银币购买
        {
            priceID = dataEle.m_NeedCoin1;
            needNum = dataEle.m_NeedCoinNum1;
            oriNum = dataEle.m_ShowCoinNum1;
        }
        else if (dataEle.m_NeedCoin2 != 0) //金币购买
        {
            priceID = dataEle.m_NeedCoin2;
            needNum = dataEle.m_NeedCoinNum2;
            oriNum = dataEle.m_ShowCoinNum2;
        }

        m_uidiscountBytConfirm.m_Label_OriPriceNum.text = oriNum.ToString();
        m_uidiscountBytConfirm.m_Label_CurPriceNum.text = needNum.ToString();

        if (priceID > 0)
        {
            CData_Item_Element priceDataEle = CData_Item.GetInstance().GetValue_ByItemID(priceID);
            if (priceDataEle.GetError() == false)
            {
                int width = 0, height = 0;
                string str = string.Empty;
                // Maps the item's icon name to a sprite name and pixel size. An icon name not in
                // this list leaves an empty sprite name and a size of 0 by 0. The original and
                // current prices always share one sprite.
                switch(priceDataEle.m_Icon)
                {
                    case "item50":
                        {
                            str = "item_diamond";
                            width = 52;
                            height = 44;
                        }
                        break;
                    case "item51":
                        {
                            str = "item_gold";
                            width = 40;
                            height = 40;
                        }
                        break;
                    case "item53":
                        {
                            str = "item_pvpcurrency";
                            width = 40;
                            height = 40;
                        }
                        break;
                    case "item54":
                        {
                            str = "item_springcurrency";
                            width = 60;
                            height = 60;
                        }
                        break;
                }

                m_uidiscountBytConfirm.m_Sprite_CurPriceIcon.spriteName = str;
                m_uidiscountBytConfirm.m_Sprite_CurPriceIcon.SetDimensions(width, height);
                m_uidiscountBytConfirm.m_Sprite_OriPriceIcon.spriteName = str;
                m_uidiscountBytConfirm.m_Sprite_OriPriceIcon.SetDimensions(width, height);
            }
        }

        // The reward icon is parented under the item anchor, then placed at its local origin at
        // unit scale.
        GameObject item = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_uidiscountBytConfirm.m_DiscountBuyItemPos.gameObject);
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
		UIEquipPro equipPro = item.AddComponent<UIEquipPro>();
        if (equipPro)
        {
            int yDayProgressEction = SystemGlobal.m_activity.m_YesterdayProgress;

            CData_EctypeCrusadeReward_Element awardDataEle = CData_EctypeCrusadeReward.GetInstance().GetValue_ByIndexID(yDayProgressEction);
            // If this lookup fails, the method returns before the SetActive(true) call at its end.
            if (awardDataEle.GetError() == true)
            {
                return;
            }

            equipPro.SetItemPro(awardDataEle.m_RewardItem);
            equipPro.ShowNum(awardDataEle.m_RewardItemNum, true);

            CData_Item_Element itemDataEle = CData_Item.GetInstance().GetValue_ByItemID(awardDataEle.m_RewardItem);
            if (itemDataEle.GetError() == true)
            {
                return;
            }

            // The collider is switched off so the icon inside the dialog no longer receives
            // clicks.
            BoxCollider itemBox = item.GetComponent<BoxCollider>();
            if (itemBox)
            {
                itemBox.enabled = false;
            }

            m_uidiscountBytConfirm.m_Label_DiscountBuyItemName.text = itemDataEle.m_ItemName;
        }
        item.SetActive(true);
    }

    public void OnCloseDsicountByConfirmClicked(GameObject go)
    {
        // Destroys the dialog object and clears its reference. The parameter is unused, which is
        // why OnDiscountBuyClicked passes null. m_uidiscountBytConfirm still points at the
        // destroyed component until Create runs again.
        m_discountBytConfirm.SetActive(false);
        GameObject.Destroy(m_discountBytConfirm);
        m_discountBytConfirm = null;
    }

    public void OnDisCountBuyRet()
    {
        // Once this flag is set, OnDiscountBuyClicked ignores later clicks. The spring hunting
        // panel is refreshed only if it exists.
        SystemGlobal.m_activity.m_ucIsBuyYdayCursadeReward = 1;
        SpringHunting springWar = Mgr.UI.GetPanel<SpringHunting>(FrameID.FRAME_SPRINGHUNTING);
        if (null != springWar)
            springWar.RefreshView();
    }

    public void OnDiscountBuyClicked( GameObject go )
    {
        // A nonzero flag means the reward was already bought, so no second request is sent.
        if (SystemGlobal.m_activity.m_ucIsBuyYdayCursadeReward > 0)
            return;

        C2SMsgReceiveCrusadeProgressAward_Req req = new C2SMsgReceiveCrusadeProgressAward_Req();
        // The reward row is only checked for existence here. The request carries the progress
        // value itself as its award index.
        CData_EctypeCrusadeReward_Element awardDataEle = CData_EctypeCrusadeReward.GetInstance().GetValue_ByIndexID((int)SystemGlobal.m_activity.m_YesterdayProgress);

        if (awardDataEle.GetError() == true)
        {
            return;
        }
        
        req.m_ucAwardIndex = SystemGlobal.m_activity.m_YesterdayProgress;
        req.m_ucAwardType = 2;
        object[] objs = { req };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_RECEIVE_CRUSADE_PROGRESS_AWARD_REQ, objs);

        // The dialog closes right after sending, without waiting for the reply.
        OnCloseDsicountByConfirmClicked(null);
    }

    void Update()
    {

    }
}
