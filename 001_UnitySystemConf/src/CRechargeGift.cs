/*
 * Shows the contents of one recharge pack, chosen by the key passed to Active. ShowUI runs after
 * activation and finds the pack in SystemData.m_DicChargeInfo. It takes the name and discount from
 * the recharge text table, falling back to charge ID 0 of the same type. It then rebuilds a
 * centred row of reward icons from the pack's items, with the base amount shown as item 50.
 * Pressing an icon opens its item tip, and releasing it closes the tip.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class CRechargeGift : UIBasePanel
{
    /// <summary>
    /// Static, so every instance shares the UI component found by the latest InitView.
    /// </summary>
    public static UI_RechargeGiftUI m_UIinfo;
    int nSlk;

    public CRechargeGift(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }
    public override void Active(System.Object arg)
    {
        if (arg != null)
        {
            // Without an argument the previous pack key stays in use.
            nSlk = (int)arg;
        }
        base.Active(arg);
    }
    protected override void InitView()
    {
        m_UIinfo = FrameObj.GetComponent<UI_RechargeGiftUI>();
        UIEventListener.Get(m_UIinfo.m_Button_Close).onClick = this.Close;
    }
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ShowUI();
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    public void Close(GameObject go)
    {
        DeActive();
    }

    private GameObject GiftObj;
    List<GameObject> ListGift = new List<GameObject>();

    public void ShowUI()
    {
        // An unknown key leaves the panel as it was, including the previous icons.
        if (!UnitySystemConf.SystemData.m_DicChargeInfo.ContainsKey((byte)nSlk))
        {
            return;
        }
        UnitySystemConf.SystemData.ChargeInfo info = UnitySystemConf.SystemData.m_DicChargeInfo[(byte)nSlk];
        CData_RechargeText_Element element = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(info.m_ucType,info.m_ucChargeID);
        if (element.GetError())
            element = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(info.m_ucType,0);
        if (!element.GetError())
        {
            m_UIinfo.m_GameObject_ValueAddGroup.SetActive(element.m_Discount>0);
            m_UIinfo.m_Label_ValueAdd.text = element.m_Discount + "%";
            m_UIinfo.m_Label_ItemName.text = element.m_RechargeName;

            Dictionary<int, int> dicicons = new Dictionary<int, int>();

            dicicons.Clear();

            foreach (var itemTmp in info.m_ItemList)
            {
                // The base amount, under item key 50, is added just before the second item. For
                // items {101: 1, 102: 2} with base 300, the insertions are 101, 50, 102.
                if (1 == dicicons.Count && info.m_iBase != 0)
                {
                    dicicons.Add(50, info.m_iBase);
                }
                dicicons.Add((int)(itemTmp.Key), (int)(itemTmp.Value));
            }

            // Covers packs with one item or none, where the loop never reaches a second item; with
            // no items, the base becomes the only entry.
            if (dicicons.Count < 2 && info.m_iBase != 0)
			{
				dicicons.Add(50, info.m_iBase);
			}

            foreach (var gift in ListGift)
            {
                UnityEngine.Object.Destroy(gift);
            }

            ListGift.Clear();
            float scalef;
            bool bFirst = true;
            foreach (var iconid in dicicons)
            {
                if (iconid.Key == 0)
                {
                    continue;
                }
                scalef = 1.0f;
                if (bFirst)
                {
                    // Only the first icon placed is enlarged, to 1.2.
                    scalef = 1.2f;
                    bFirst = false;
                }
                GiftObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
                GiftObj.transform.parent = m_UIinfo.m_Buttonpos.transform;
                // Icons are laid out 100 units apart in the order they were added: 0, 100, 200.
                GiftObj.transform.localPosition = new Vector3(100 * ListGift.Count, 0, 0);
                GiftObj.transform.localScale = UnityEngine.Vector3.one * scalef;
                GiftObj.transform.FindChild("m_name").gameObject.SetActive(true);
                GiftObj.transform.FindChild("qualityeffect").gameObject.SetActive(true);
                GiftObj.SetActive(true);
                ListGift.Add(GiftObj);

                GiftObj.AddComponent<UIEquipPro>().SetItemPro(iconid.Key);
                GiftObj.GetComponent<UIEquipPro>().ShowNum(iconid.Value, true);
                GiftObj.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(iconid.Key).m_ItemName;
                GiftObj.transform.FindChild("qualityeffect").GetComponent<UISprite>().spriteName = "iconqualitybg_" + CData_Item.GetInstance().GetValue_ByItemID(iconid.Key).m_Quality.ToString();
                UIEventListener.Get(GiftObj).onPress = this.IconPress;
            }
            int iconCount = dicicons.Count;
            // This centres the row: 2 entries give x 0, 3 give -50 and 4 give -100, with y fixed
            // at 31.
            float f = -(iconCount - 2) * 0.5f * 100;
            m_UIinfo.m_Buttonpos.transform.localPosition = new Vector3(f, 31, 0);
            if (ListGift.Count > 0)
            {
                // The enlarged first icon is nudged 9 left and 9 up.
                ListGift[0].transform.localPosition += new Vector3(-9, 9, 0);
            }
        }
    }

    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }
}
