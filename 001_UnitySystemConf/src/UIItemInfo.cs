/*
 * Shows a tooltip panel for one item, in a layout chosen by the ItemShowInfo passed to Active:
 * hero equipment, a regular shop, the bag, or the achievement shop. Active stores that argument.
 * ActiveComplete builds the widgets once and then calls RefreshShow, which dispatches on
 * _openFrom. Each refresh path fills the shared item fields through SetInfo and hides the groups
 * that belong to the other layouts. Button handlers send requests through AppInvoker.CallServer.
 * The matching _ReceiveEvent methods update the shared data in SystemGlobal or SystemData and can
 * close the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

internal class UIItemInfo : UIBasePanel
{
	/// <summary>
	/// Selects which Refresh method RefreshShow calls; none matches no case, so only the position
	/// reset and tween restart happen.
	/// </summary>
	public enum OpenFrom
	{
		none = 0,
		equip,
		shop,
		bag,
		achievementShop
	}
	
	/// <summary>
	/// Passed boxed as the Active argument. The meaning of index depends on the source: an
	/// equipment slot into the hero-equips arrays, a grid index into the shop's m_vecShopItem, or a
	/// goods ID matched against m_GoodsID in the achievement shop.
	/// </summary>
	public struct ItemShowInfo
	{
		public int itemId;//道具id
		public int index;//界面展示用索引
		public int shopId;//商店id
		public OpenFrom _openFrom;//打开的来源
	}	
	
	/// <summary>
	/// Kept from the last Active call with a non-null argument; activating with null re-shows the
	/// previous item.
	/// </summary>
	public ItemShowInfo _ItemShowInfo;
	public UI_ItemInfoUI m_UIInfo;
	/// <summary>
	/// Rebuilt by Initialization from the four prefab buttons: 0 wears the equipment, 1 opens the
	/// compound view, 2 closes, 3 opens the item source.
	/// </summary>
	public GameObject[] m_button;
	/// <summary>
	/// Set by SetShopItemView and SetAchievementShopItemView; BuyGoods sends it cast to byte.
	/// </summary>
	public int m_shopId = 0;//商店ID
	public int m_goodsIndex;//物品索引

	/// <summary>
	/// Holds the last regular-shop entry viewed; BuyGoods_ReceiveEvent reads its money ID to pick
	/// the purchase animation.
	/// </summary>
	private ShopReceiveWrap.ShopItem temp_goodsInfo;
	/// <summary>
	/// OpenCompoundView shifts the frame by this amount and ItemInfoViewComeBack shifts it by the
	/// negation, so a slide out and back nets zero, e.g. x 0 to -312 and back to 0.
	/// </summary>
	private float offPos = -312f;
	public UIItemInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default):base(id, resName,impower)
	{
		
	}	
	
	#region 框架基本函数---激活
	/// <summary>
	/// The cast unboxes, so an argument that is not an ItemShowInfo throws InvalidCastException
	/// before base.Active runs.
	/// </summary>
	public override void Active(object arg = null)
	{
		if(arg!=null)
		{
			_ItemShowInfo = (ItemShowInfo)arg;
		}
		base.Active(arg);
	}
	
	/// <summary>
	/// Create must run first because RefreshShow reads m_UIInfo and m_button, which only
	/// Initialization assigns.
	/// </summary>
	protected override void ActiveComplete()
	{	
		Create();
		base.ActiveComplete();
		RefreshShow();
	}
	#endregion
	/// <summary>
	/// Initialization must not run again after SetInfo has filled the labels, because it re-reads
	/// szItemNumName and szItemLevelName from them and would capture filled text with no %d left to
	/// replace.
	/// </summary>
	void Create()
	{
		if(!BeCreate)
		{
			FrameObj.SetActive(true);
			Initialization();
		}
	}
	
	/// <summary>
	/// Resetting localPosition undoes any offset left by OpenCompoundView. For the bag layout the
	/// scale tween is stopped and the scale forced to one, and RefreshBag then moves the frame to
	/// the bag panel's infoPos.
	/// </summary>
	void RefreshShow()
	{
		//根据 _openFrom 打开道具tips界面
		FrameObj.transform.localPosition = Vector3.zero;
		TweenScale ts = FrameObj.GetComponent<TweenScale>();
		if(ts != null)
		{
			ts.ResetToBeginning();
			ts.PlayForward();
			ts.enabled = true;
		}
		
		switch(_ItemShowInfo._openFrom)
		{
		case OpenFrom.equip:
			RefreshEquips();
			break;
		case OpenFrom.shop:
			RefreshShop();
			break;
		case OpenFrom.bag:
			if(ts != null)
			{
				ts.enabled = false;
				ts.gameObject.transform.localScale = Vector3.one;
			}
			RefreshBag();
			break;
		case OpenFrom.achievementShop:
			RefreshAchievementShop();
			break;
		}
	}
	
	/// <summary>
	/// Button shown per equipHaveType[slot]: 1 or 2 shows only wear (0), 3 or 5 only compound (1),
	/// 4 or 6 only source (3). Any other value leaves the buttons as they were. For example, a slot
	/// code of 5 shows the compound button. This also re-enables the close UIButton that
	/// ShowBagButton disables.
	/// </summary>
	void RefreshEquips()
	{
		UIButton bc = m_UIInfo.m_Button_close.GetComponent<UIButton>();
		bc.isEnabled = true;
		if(m_UIInfo.m_Button_close.activeSelf == false)
		{ 
			m_UIInfo.m_Button_close.SetActive(true);
		}
		int equipIndex = _ItemShowInfo.index;
		// The item element and the bag count come from the hero-equips panel's slot at the same
		// index used for equipHaveType.
		OpenEquipView(Mgr.UI.GetPanel<UIHeroEquips>(FrameID.FRAME_HEROEQUIPS).m_heroEquips[equipIndex],StaticMethod.GetItemNumInBag(_ItemShowInfo.itemId));
		int[] equipHaveType = Mgr.UI.GetPanel<UIHeroEquips>(FrameID.FRAME_HEROEQUIPS).equipHaveType;
		if (equipHaveType[equipIndex] == 1)
		{
			m_button[0].gameObject.SetActive(true);
			m_button[1].gameObject.SetActive(false);
			m_button[2].gameObject.SetActive(false);
			m_button[3].gameObject.SetActive(false);		
			
			UIButton bWear = m_button[0].GetComponent<UIButton>();
			bWear.isEnabled = true;
		}
		else if (equipHaveType[equipIndex] == 2)
		{
			m_button[0].gameObject.SetActive(true);
			m_button[1].gameObject.SetActive(false);
			m_button[2].gameObject.SetActive(false);
			m_button[3].gameObject.SetActive(false);			
			
			UIButton bWear = m_button[0].GetComponent<UIButton>();
			bWear.isEnabled = true;
		}
		else if (equipHaveType[equipIndex] == 3 || equipHaveType[equipIndex] == 5) 
		{
			m_button[0].gameObject.SetActive(false); 
			m_button[1].gameObject.SetActive(true);
			m_button[2].gameObject.SetActive(false);
			m_button[3].gameObject.SetActive(false);			
		}
		else if (equipHaveType[equipIndex] == 4 || equipHaveType[equipIndex] == 6)
		{
			m_button[0].gameObject.SetActive(false); 
			m_button[1].gameObject.SetActive(false);
			m_button[2].gameObject.SetActive(false);
			m_button[3].gameObject.SetActive(true);
		}	
		m_UIInfo.m_BagGroup.SetActive(false);
		m_UIInfo.m_ShopGroup.SetActive(false);
		m_UIInfo.m_GameObject_ShopAchievement.SetActive(false);
	}
	
	void RefreshShop()
	{
		m_UIInfo.m_Button_close.collider.enabled = true;
		// Passes the shop's own item array, so SetShopItemView reads the same entry from both of
		// its sources.
		SetShopItemView(_ItemShowInfo.shopId,_ItemShowInfo.index,SystemGlobal.ShopData[_ItemShowInfo.shopId].m_vecShopItem);

		if(m_UIInfo.m_Button_close.activeSelf == false)
		{ 
			m_UIInfo.m_Button_close.SetActive(true);
		}
		
		m_UIInfo.m_BagGroup.SetActive(false);

		// The equipment buttons are hidden because they only apply to the equipment layout.
		foreach(GameObject go in m_button)
		{
			if(go.activeSelf)
			{
				go.SetActive(false);
			}
		}
		m_UIInfo.m_GameObject_ShopAchievement.SetActive(false);
	}
	
	void RefreshBag()
	{
		// Uses the world position, which overrides the zero localPosition set in RefreshShow.
		FrameObj.transform.position = Mgr.UI.GetPanel<UIBagPanel>(FrameID.FRAME_BAG).infoPos.transform.position;
		OpenBagItemView(_ItemShowInfo.itemId);
		// In the bag layout the close button is hidden, and ShowBagButton also disables its
		// UIButton.
		if(m_UIInfo.m_Button_close.activeSelf == true)
		{
			m_UIInfo.m_Button_close.SetActive(false);
		}
		m_UIInfo.m_ShopGroup.SetActive(false);
		foreach(GameObject go in m_button)
		{
			if(go.activeSelf)
			{
				go.SetActive(false);
			}
		}
		m_UIInfo.m_GameObject_ShopAchievement.SetActive(false);
	}
	/// <summary>
	/// A table lookup error logs a warning and returns before any widget is changed, so the panel
	/// keeps its previous contents.
	/// </summary>
	public void OpenBagItemView(int itemId)
	{
		CData_Item_Element temp_item = CData_Item.GetInstance().GetValue_ByItemID(itemId);
		if(temp_item.GetError())
		{
			ILog.Warn("Item is incorrect: " + itemId);
			return;
		}
		int itemNum = UnitySystemConf.SystemData.m_BagData[itemId];
		SetInfo(temp_item, itemNum);
		
		ShowBagButton(temp_item);
		
		m_UIInfo.m_itemGold.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// With m_IsUse 0 and m_SellGold &gt; 0, the panel shows the gold price and the decompose
	/// button, with the source button at x 100. With m_IsUse 0 and no sell price, it shows the
	/// cannot-sell text, hides decompose and centres the source button at x 0. With non-zero
	/// m_IsUse, it shows the use button, hides gold and decompose, and puts the source button at x
	/// 100.
	/// </summary>
	private void ShowBagButton(CData_Item_Element item)
	{
		m_UIInfo.m_BagGroup.SetActive(true);
		if(item.m_IsUse == 0)
		{
			m_UIInfo.m_ButtonDecompose.gameObject.SetActive(true);
			m_UIInfo.m_ButtonUse.gameObject.SetActive(false);
			m_UIInfo.m_itemGold.gameObject.SetActive(true);
			if(item.m_SellGold>0)
			{
				m_UIInfo.m_itemGold.enabled = true;
				m_UIInfo.m_Sprite_gold.gameObject.SetActive(true);
				m_UIInfo.m_itemGoldbg.text =CData_AttributeName.GetInstance().GetValue_ByIndex("ItemInfoLBGoldbg").m_Name;
				m_UIInfo.m_itemGoldbg.transform.localPosition = new Vector3(-277,0.6f,0);
				
				m_UIInfo.m_ButtonDecompose.gameObject.SetActive(true);
				m_UIInfo.m_ButtonQuarry.transform.localPosition = new Vector3(100.0f,-249.0f,0.0f);
			}
			else
			{
				m_UIInfo.m_itemGold.enabled = false;
				m_UIInfo.m_Sprite_gold.gameObject.SetActive(false);
				m_UIInfo.m_itemGoldbg.text = DataHelper.GetValue_ByIndex_AttributeName("ItemInfoCantSellText").m_Name;
				m_UIInfo.m_itemGoldbg.gameObject.transform.localPosition = new Vector3(-277,0.6f,0);
				
				m_UIInfo.m_ButtonDecompose.gameObject.SetActive(false);
				m_UIInfo.m_ButtonQuarry.gameObject.transform.localPosition = new Vector3(0.0f,-249.0f,0.0f);
			}
		}
		else
		{
			m_UIInfo.m_itemGold.enabled = false;
			m_UIInfo.m_Sprite_gold.gameObject.SetActive(false);
			m_UIInfo.m_itemGoldbg.text = DataHelper.GetValue_ByIndex_AttributeName("ItemInfoCantSellText").m_Name;
			m_UIInfo.m_itemGoldbg.gameObject.transform.localPosition = new Vector3(-277,0.6f,0);
			
			m_UIInfo.m_ButtonUse.gameObject.SetActive(true);
			m_UIInfo.m_ButtonDecompose.gameObject.SetActive(false);
			m_UIInfo.m_itemGold.gameObject.SetActive(false);
			m_UIInfo.m_ButtonQuarry.gameObject.transform.localPosition = new Vector3(100.0f,-249.0f,0.0f);
		}
		foreach(GameObject go in m_button)
		{
			if(go.activeSelf)
			{
				go.SetActive(false);
			}
		}
		// The close UIButton stays disabled until RefreshEquips enables it again; the shop paths
		// only re-enable its collider.
		UIButton bc = m_UIInfo.m_Button_close.GetComponent<UIButton>();
		bc.isEnabled = false;
	}

	void RefreshAchievementShop()
	{
		m_UIInfo.m_Button_close.collider.enabled = true;
		if(m_UIInfo.m_Button_close.activeSelf == false)
		{ 
			m_UIInfo.m_Button_close.SetActive(true);
		}
		// Here index is a goods ID, not a list position.
		SetAchievementShopItemView(_ItemShowInfo.shopId, _ItemShowInfo.index);
		
		m_UIInfo.m_BagGroup.SetActive(false);
		foreach(GameObject go in m_button)
		{
			if(go.activeSelf)
			{
				go.SetActive(false);
			}
		}
		m_UIInfo.m_ShopGroup.SetActive(false);
	}

	/// <summary>
	/// Returns early when the panel was never built, or when the gold label reference reports
	/// Unity-null through its bool conversion. Otherwise it closes the compound panel if open after
	/// resetting its temporary values, and stops any slide tween before the base deactivation.
	/// </summary>
	public override void DeActive()
	{
		if(m_UIInfo == null)
		{
			return;
		}
		
		if(!m_UIInfo.m_itemGold)
		{
			return;
		}
		
		m_UIInfo.m_itemGold.gameObject.SetActive(false);
		UIItemCompound itemCompound = Mgr.UI.GetPanel<UIItemCompound>(FrameID.FRAME_ITEMCOMPOUND);
		if(itemCompound.Actived)
		{
			itemCompound.InitTempValue();
			itemCompound.DeActive();
		}
		TweenPosition tp = FrameObj.GetComponent<TweenPosition>();
		if(tp!=null)
		{
			tp.enabled = false;
		}
		base.DeActive();
	}
	
	
	/// <summary>
	/// Slides the frame left over 0.15 s and opens the compound panel only when the slide finishes.
	/// It swaps the compound button for button 2, which closes the panel.
	/// </summary>
	public void OpenCompoundView(GameObject go)
	{		
		Vector3 targetPos = FrameObj.transform.localPosition + new Vector3(offPos, 0, 0);
		TweenPosition tp = TweenPosition.Begin(FrameObj, 0.15f, targetPos);
		tp.SetOnFinished(OpenCompound);
		m_button[2].gameObject.SetActive(true);
		m_button[1].gameObject.SetActive(false);
	}
	
	public void OpenCompound()
	{
		Mgr.UI.Active(FrameID.FRAME_ITEMCOMPOUND,_ItemShowInfo.itemId);
	}
	
    public void OpenEquipView(CData_Item_Element item, int itemCount)
    {
        SetInfo(item, itemCount);
        m_UIInfo.m_itemGold.gameObject.SetActive(true);
    }
	
	/// <summary>
	/// Replacing the finished callback with an empty one on the reused TweenPosition keeps the
	/// slide back from reopening the compound panel. If the frame is inactive, it jumps straight to
	/// the target instead. The compound button returns only while the item is absent from the bag.
	/// </summary>
	public void ItemInfoViewComeBack()
	{
		Vector3 targetPos = FrameObj.transform.localPosition + new Vector3(-offPos, 0, 0);
		if(FrameObj.activeSelf){
			TweenPosition tp = TweenPosition.Begin(FrameObj, 0.15f, targetPos);
			tp.SetOnFinished(delegate(){});
		}else{
			FrameObj.transform.localPosition = targetPos;
		}
		
		if(!UnitySystemConf.SystemData.m_BagData.ContainsKey(_ItemShowInfo.itemId))
		{
			m_button[1].gameObject.SetActive(true);
			m_button[2].gameObject.SetActive(false);			
		}
	}
	
	public void WearEquip(GameObject go)
	{
		WearEquip(_ItemShowInfo.index);
	}

	/// <summary>
	/// Both the hero ID and the slot index are truncated to byte for the message.
	/// </summary>
	public void WearEquip(int index)
	{
		Send_WearHeroEquip temp_msg = new Send_WearHeroEquip();	
		int hero = UIHeroEquips.Instance().m_HeroId;
		temp_msg.m_ucHeroID = (byte)hero;
		temp_msg.m_ucIndex = (byte)index;
		AppInvoker.CallServer((int)MessageKind.ID_C2S_WEAREQUIP,temp_msg);
	}

	/// <summary>
	/// Only Ret_Success changes state; every other result is ignored and the panel stays open.
	/// </summary>
	public void WearEquip_ReceiveEvent(Receive_WearHeroEquip temp_msg)
	{
		switch((Receive_WearHeroEquip.RetType)temp_msg.m_ucRet)
		{
		case Receive_WearHeroEquip.RetType.Ret_Success:
			
			ClosedItemView(null);	

			int index = temp_msg.m_ucIndex;
			// Adds 1 shifted by the slot to the hero's equip mask; for example slot 3 adds 8,
			// which sets that bit when it was clear.
			UnitySystemConf.SystemData.m_heroInfos[(int)temp_msg.m_ucHeroID].m_heroEquips += 1<<temp_msg.m_ucIndex;	

			UIHeroEquips.Instance().WearEquipEffects(index);			
			break;
		case Receive_WearHeroEquip.RetType.Ret_HasEquip:
		case Receive_WearHeroEquip.RetType.Ret_NoHero:
		case Receive_WearHeroEquip.RetType.Ret_NoEquip:
		case Receive_WearHeroEquip.RetType.Ret_Error:
			break;
		}
	}	

	public void ClosedItemView(GameObject go)
    {
		DeActive();
    }

    /// <summary>
    /// The goods entry is read from SystemGlobal.ShopData while the item element comes from
    /// itemInfo[index]; RefreshShow passes the same array, so both name one entry. The sprite and
    /// label from ChangeMoneyIcon overwrite the icon that UIShop.SetMoneyIcon set.
    /// </summary>
    public void SetShopItemView(int shopID, int index, ShopReceiveWrap.ShopItem[] itemInfo)
    {
		m_shopId = shopID;
		m_goodsIndex = index;
		temp_goodsInfo = SystemGlobal.ShopData[shopID].m_vecShopItem[index];
		if(temp_goodsInfo != null)
		{
			int itemId = (int)temp_goodsInfo.uiItemID;
			CData_Item_Element m_Item = CData_Item.GetInstance().GetValue_ByItemID((int)itemInfo[index].uiItemID);
			SetInfo(m_Item, StaticMethod.GetItemNumInBag(itemId));
			
			m_UIInfo.m_ShopGroup.SetActive(true);
			
					
			m_UIInfo.m_itemBuyNum.text = temp_goodsInfo.usItemNum.ToString();
			
			UIShop.SetMoneyIcon(m_UIInfo.m_MoneyType, (MoneyType)temp_goodsInfo.ucMoneyID);
			string tSprite;
			string tLbabel;
			CData_Item_Element m_Money = CData_Item.GetInstance().GetValue_ByItemID(temp_goodsInfo.ucMoneyID);
			ChangeMoneyIcon(m_Money.m_Icon,temp_goodsInfo.uiMoneyNum.ToString(),out tSprite,out tLbabel);
			m_UIInfo.m_Price.text = tLbabel;
			m_UIInfo.m_MoneyType.spriteName = tSprite;
		}
    }

	/// <summary>
	/// Shop IDs 101 to 104 select table types 1 to 4. Any other ID leaves the dictionary empty, so
	/// no goods match and the view is not updated. When m_RewardDiamond is above 0, item 50 is
	/// shown; otherwise m_RewardItem is shown.
	/// </summary>
	public void SetAchievementShopItemView(int shopID, int index)
	{
		m_shopId = shopID;
		m_goodsIndex = index;
		
		CData_ShopAchevement_Element m_Goods = null;
		Dictionary<int,CData_ShopAchevement_Element> dic = new Dictionary<int, CData_ShopAchevement_Element>();
		if(m_shopId == 101)
		{
			dic = CData_ShopAchevement.GetInstance().GetValue_ByType(1);
		}
		else if(m_shopId == 102)
		{
			dic = CData_ShopAchevement.GetInstance().GetValue_ByType(2);
		}
		else if(m_shopId == 103)
		{
			dic = CData_ShopAchevement.GetInstance().GetValue_ByType(3);
		}
		else if(m_shopId == 104)
		{
			dic = CData_ShopAchevement.GetInstance().GetValue_ByType(4);
		}

		foreach(CData_ShopAchevement_Element node in dic.Values)
		{
			if(node.m_GoodsID == index)
			{
				m_Goods = node;
				break;
			}
		}
		if(m_Goods != null)
		{
			if(m_Goods.m_RewardDiamond > 0)
			{
				CData_Item_Element m_rewardItem = CData_Item.GetInstance().GetValue_ByItemID(50);
				SetInfo(m_rewardItem, StaticMethod.GetItemNumInBag(50));
			}
			else
			{
				CData_Item_Element m_rewardItem = CData_Item.GetInstance().GetValue_ByItemID(m_Goods.m_RewardItem);
				SetInfo(m_rewardItem, StaticMethod.GetItemNumInBag(m_Goods.m_RewardItem));
			}
			
			m_UIInfo.m_GameObject_ShopAchievement.SetActive(true);
			// m_ConstNum counts cost slots in use; m_ConstItem and m_ConstNum2 hold the first
			// cost's item and amount, and m_ConstItem2 and m_ConstNum3 the second's.
			string tSprite="";
			string tLabel="";
			int m_ConstNum = 0;
			int m_ConstItem = 0;
			int m_ConstNum2 = 0;
			int m_ConstItem2 = 0;
			int m_ConstNum3 = 0;
			// Up to two costs are taken in the order diamond, coin 1, coin 2, and any third is
			// skipped. For example, diamond and coin 1 fill both slots and coin 2 is ignored,
			// while coin 1 and coin 2 alone fill slot 1 and slot 2.
			if(m_Goods.m_NeedDiamond > 0)
			{
				m_ConstNum++;
				m_ConstItem = 50;
				m_ConstNum2 = m_Goods.m_NeedDiamond;

			}
			if(m_Goods.m_NeedCoin1 > 0)
			{
				m_ConstNum++;
				if(m_ConstNum == 1)
				{
					m_ConstItem = (int)m_Goods.m_NeedCoin1;
					m_ConstNum2 = m_Goods.m_NeedCoinNum1;
				}
				else if(m_ConstNum == 2)
				{
					m_ConstItem2 = (int)m_Goods.m_NeedCoin1;
					m_ConstNum3 = m_Goods.m_NeedCoinNum1;
				}
			}
			if(m_ConstNum < 2)
			{
				if(m_Goods.m_NeedCoin2 > 0)
				{
					m_ConstNum++;
					if(m_ConstNum == 1)
					{
						m_ConstItem = (int)m_Goods.m_NeedCoin2;
						m_ConstNum2 = m_Goods.m_NeedCoinNum2;
					}
					else if(m_ConstNum == 2)
					{
						m_ConstItem2 = (int)m_Goods.m_NeedCoin2;
						m_ConstNum3 = m_Goods.m_NeedCoinNum2;
					}
				}
			}

			// With no cost at all neither branch runs, so the price widgets keep whatever the
			// previous goods left.
			if(m_ConstNum == 1)
			{
				CData_Item_Element m_Money = CData_Item.GetInstance().GetValue_ByItemID(m_ConstItem);
				ChangeMoneyIcon(m_Money.m_Icon,m_ConstNum2.ToString(),out tSprite,out tLabel);
				m_UIInfo.m_Sprite_Priceicon1.spriteName = tSprite;
				m_UIInfo.m_Label_PriceNum1.text = tLabel;

				m_UIInfo.m_Sprite_Priceicon2.gameObject.SetActive(false);
				m_UIInfo.m_Label_PriceNum2.gameObject.SetActive(false);
			}
			else if(m_ConstNum == 2)
			{
				m_UIInfo.m_Sprite_Priceicon1.gameObject.SetActive(true);
				m_UIInfo.m_Label_PriceNum1.gameObject.SetActive(true);
				CData_Item_Element m_Money = CData_Item.GetInstance().GetValue_ByItemID(m_ConstItem);
				ChangeMoneyIcon(m_Money.m_Icon,m_ConstNum2.ToString(),out tSprite,out tLabel);
				m_UIInfo.m_Sprite_Priceicon1.spriteName = tSprite;
				m_UIInfo.m_Label_PriceNum1.text = tLabel;
				
				m_UIInfo.m_Sprite_Priceicon2.gameObject.SetActive(true);
				m_UIInfo.m_Label_PriceNum2.gameObject.SetActive(true);
				CData_Item_Element m_Money2 = CData_Item.GetInstance().GetValue_ByItemID(m_ConstItem2);
				ChangeMoneyIcon(m_Money2.m_Icon,m_ConstNum3.ToString(),out tSprite,out tLabel);
				m_UIInfo.m_Sprite_Priceicon2.spriteName = tSprite;
				m_UIInfo.m_Label_PriceNum2.text = tLabel;
			}

			
			if(m_Goods.m_RewardDiamond > 0)
			{
				m_UIInfo.m_Label_ShopAchievementNum.text = m_Goods.m_RewardDiamond.ToString();
			}
			else
			{
				m_UIInfo.m_Label_ShopAchievementNum.text = m_Goods.m_RewardItemNum.ToString();
			}
			
			// Assigning onClick replaces the earlier handler, so repeated views do not stack
			// purchases.
			UIEventListener.Get(m_UIInfo.m_Button_BuyAchievement).onClick = BuyAchievementGoods;
		}
	}
	
	public void BuyAchievementGoods(GameObject go)
	{
		C2SMsgReqBuyAchieveShopItem temp_msg = new C2SMsgReqBuyAchieveShopItem();
		// Sends the same goods ID that SetAchievementShopItemView matched against m_GoodsID,
		// truncated to byte.
		temp_msg.m_ucGoodsId = (byte)_ItemShowInfo.index;
		AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_BUY_ACHIEVE_SHOP_ITEM,temp_msg);
	}
	public void BuyAchievementGoods_ReceiveEvent(S2CMsgResBuyAchieveShopItem tempWrap)
	{
		UishopMessage.GetInstance().AchevementItemsInfo_ReceiveEvent(tempWrap);
		// Closes the panel whatever result the server returned; result handling is left to
		// UishopMessage.
		DeActive();
	}
	
    /// <summary>
    /// Uses the shop and grid stored by the last SetShopItemView, so the panel must have been shown
    /// for that entry first.
    /// </summary>
    public void BuyGoods(GameObject go)
    {
        C2SMsgBuyPlayerShopItem temp_msg = new C2SMsgBuyPlayerShopItem();
		temp_msg.m_ucShopID = (byte)m_shopId;
		temp_msg.m_ucGridID = (byte)m_goodsIndex;
		AppInvoker.CallServer((int)MessageKind.ID_C2S_BUYPLAYERSHOPITEM,temp_msg);
    }

	
	public void BuyGoods_ReceiveEvent(S2CMsgBuyPlayerShopItemRet temp_msg)
    {
		switch((S2CMsgBuyPlayerShopItemRet.RetType)temp_msg.m_uiRet)
		{
		case S2CMsgBuyPlayerShopItemRet.RetType.Ret_Success:
			{
				// Shop 1 counts purchases by incrementing m_uiTime; every other shop marks the
				// bought grid's bit in it. For example, grid 2 sets the bit passed to
				// SetBitFlag_UInt32 with index 2.
				if(temp_msg.m_ucShopID != 1)
				{
					uint temp = SystemGlobal.ShopData[(int)temp_msg.m_ucShopID].m_uiTime;
	             	SystemGlobal.ShopData[(int)temp_msg.m_ucShopID].m_uiTime = CTools.Instance().SetBitFlag_UInt32(temp, temp_msg.m_ucGridID);
				}
				else if(temp_msg.m_ucShopID == 1)
				{
					SystemGlobal.ShopData[1].m_uiTime ++;
				}
				// Shop 8 refreshes the union shop panel; all other shops refresh the regular shop
				// panel.
				if((int)temp_msg.m_ucShopID != 8)
				{
					Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).RefreshBuyGoods((int)temp_msg.m_ucGridID);
					if(temp_goodsInfo !=null)
					{
						Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).PlayBuySucAni((MoneyType)temp_goodsInfo.ucMoneyID);
					}
				}
				else
				{
					Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).RefreshBuyGoods((int)temp_msg.m_ucGridID);
					if(temp_goodsInfo !=null)
					{
						Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).PlayBuySucAni((MoneyType)temp_goodsInfo.ucMoneyID);
					}
				}
				DeActive();
				break;
			}
		
		// Opens the confirm panel with NotEnougMoney and leaves this panel open.
		case S2CMsgBuyPlayerShopItemRet.RetType.Ret_Enough_Money:
			{
				Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM,Enum_RechargeRemind.NotEnougMoney);
				 break;
			}
		
		
		case S2CMsgBuyPlayerShopItemRet.RetType.Ret_Bag_Full:
		case S2CMsgBuyPlayerShopItemRet.RetType.Ret_Empty:
		case S2CMsgBuyPlayerShopItemRet.RetType.Ret_Error:
		break;
		}
    }

    /// <summary>
    /// Always requests a use count of 1 for the main hero.
    /// </summary>
    public void SendUseItemMsg()
    {
        C2SMsgUseItem temp_msg = new C2SMsgUseItem();
        temp_msg.m_ucHeroID = (byte)Data_HeroProperty.MainHeroID;
        temp_msg.m_usUseCount = 1;
        temp_msg.m_uiItemID = (uint)_ItemShowInfo.itemId;
        AppInvoker.CallServer((int)MessageKind.ID_C2S_USE_ITEM, temp_msg);        
    }

    /// <summary>
    /// Gift data is checked first. A choose-one gift opens the package view flagged as from the
    /// bag. A random gift opens its box panel and then still falls through to the item-type checks.
    /// Any other gift type sends the use request at once.
    /// </summary>
    void UseItem(GameObject go)
    {        
        CData_Present_Element presentData = CData_Present.GetInstance().GetValue_ByItemId(_ItemShowInfo.itemId);//礼包类道具
        if (!presentData.GetError())
        {
            if (Present_Type.PT_ChooseItem == (Present_Type)presentData.m_Type)//五选一
            {
				CPackageView.PackageShowInfo tempInfo = new CPackageView.PackageShowInfo(){itemId = presentData.m_ItemId ,bBag = true};
				Mgr.UI.Active(FrameID.FRAME_PACKAGEVIEW, tempInfo);
				return;
            }
            else if(Present_Type.PT_RandItem == (Present_Type)presentData.m_Type)
            {
                Mgr.UI.Active(FrameID.FRAME_ANDUYABOX,_ItemShowInfo.itemId);
            }
            else
            {
                SendUseItemMsg();
                return;
            }
        }

        CData_Item_Element itemData = CData_Item.GetInstance().GetValue_ByItemID(_ItemShowInfo.itemId);//道具使用
        if (!itemData.GetError())
        {
            // Type item_returnCutCost or a raw m_Type of 9 is used directly on the server.
            // item_heroExp opens the hero experience panel, and other types do nothing.
            if (item_type.item_returnCutCost == (item_type)itemData.m_Type || itemData.m_Type == 9) 
            {
                SendUseItemMsg();
                return;
            }

            if (item_type.item_heroExp == (item_type)itemData.m_Type)
            {
                HeroExpListData tempWrap = new HeroExpListData()
                {
                    mID = _ItemShowInfo.itemId,
                    EatExpType = Enum_EatExpType.Item
                };
				Mgr.UI.Active(FrameID.FRFRAME_HEROEATEXP, tempWrap);
            }
        }
    }

    void DecomposeItem(GameObject go)
    {
		Mgr.UI.Active(FrameID.FRFRAME_ITEMSELL, _ItemShowInfo.itemId);
    }

    void SourceItem(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_ITEMFROM, _ItemShowInfo.itemId);
    }
	
	public void ShowItemSourceByID(int nItemID)
	{
		Mgr.UI.Active(FrameID.FRAME_ITEMFROM, nItemID);
	}
	
    /// <summary>
    /// Label templates captured from the prefab text in Initialization; SetInfo and RefreshItemNum
    /// replace the %d inside them.
    /// </summary>
    string szItemNumName;
    string szItemLevelName;

    void Initialization()
    {
        m_UIInfo = FrameObj.GetComponent<UI_ItemInfoUI>();
        UIEventListener.Get(m_UIInfo.m_Button_close).onClick = ClosedItemView;
		
        // These reads must happen before any SetInfo call overwrites the labels.
        szItemNumName = m_UIInfo.m_itemNum.text;
        szItemLevelName = m_UIInfo.m_itemLevel.text;
        m_UIInfo.m_itemGold.gameObject.SetActive(false);

        m_button = new GameObject[]{m_UIInfo.m_Button0, m_UIInfo.m_Button1, m_UIInfo.m_Button2, m_UIInfo.m_Button3};
        for (int i = 0; i < m_button.Length; i++)
        {
            m_button[i].SetActive(false);
        }

        UIEventListener.Get(m_button[0].gameObject).onClick = WearEquip;
        UIEventListener.Get(m_button[1].gameObject).onClick = OpenCompoundView;
        UIEventListener.Get(m_button[2].gameObject).onClick = ClosedItemView;
        UIEventListener.Get(m_button[3].gameObject).onClick = SourceItem;

        //商店
        UIEventListener.Get(m_UIInfo.m_Buttonbuy).onClick = BuyGoods;
		m_UIInfo.m_ShopGroup.gameObject.SetActive(false);
         //背包
        UIEventListener.Get(m_UIInfo.m_ButtonUse).onClick = UseItem;
        UIEventListener.Get(m_UIInfo.m_ButtonDecompose).onClick = DecomposeItem;
        UIEventListener.Get(m_UIInfo.m_ButtonQuarry).onClick = SourceItem;
				
		m_UIInfo.m_BagGroup.SetActive(false);
		
		m_UIInfo.m_GameObject_ShopAchievement.SetActive(true);
		m_UIInfo.m_GameObject_ShopAchievement.SetActive(false);
    }
	/// <summary>
	/// Maps an icon name to a currency sprite and wraps the amount in an NGUI colour tag. For
	/// example, item51 with 300 gives item_gold and [FFFF00]300[-]. Unknown names use the icon name
	/// as the sprite and the plain amount as the label.
	/// </summary>
	private void ChangeMoneyIcon(string tName,string tMoney,out string tSprite,out string tLbabel)
	{
		switch(tName)
		{
		case "item50":
			tSprite = "item_diamond";
			tLbabel = "[FF00FF]" + tMoney +"[-]";
			break;
		case "item51":
			tSprite = "item_gold";
			tLbabel = "[FFFF00]" + tMoney +"[-]";
			break;
		case "item53":
			tSprite = "item_pvpcurrency";
			tLbabel = "[FFFF00]" + tMoney +"[-]";
			break;
		case "item54":
			tSprite = "item_springcurrency";
			tLbabel = "[00FFFF]" + tMoney +"[-]";
			break;
		case "item62":
			tSprite = "item_coin_59";
			tLbabel = "[00FFFF]" + tMoney +"[-]";
			break;
		case "item58":
			tSprite = "item_coin_58";
			tLbabel = "[00FFFF]" + tMoney +"[-]";
			break;
		case "item56":
			tSprite = "item_coin_56";
			tLbabel = "[00FFFF]" + tMoney +"[-]";
			break;
		case "item55":
			tSprite = "item_coin_55";
			tLbabel = "[00FFFF]" + tMoney +"[-]";
			break;
		case "item63":
			tSprite = "item_coin_63";
			tLbabel = "[00FFFF]" + tMoney +"[-]";
			break;
		default:
			tSprite = tName;
			tLbabel = tMoney;
			break;
		}
	}
	
	//合成材料背包数量改变时，调用 时机： 1.合成详情界面打开时 2.合成后
	public void RefreshItemNum()
	{
		// An item missing from the bag shows 0 rather than leaving the old count.
		int itemId = _ItemShowInfo.itemId;
        if (UnitySystemConf.SystemData.m_BagData.ContainsKey(itemId))
        {
            m_UIInfo.m_itemNum.text = szItemNumName.Replace("%d",UnitySystemConf.SystemData.m_BagData[itemId].ToString());
        }
        else
        {
            m_UIInfo.m_itemNum.text = szItemNumName.Replace("%d", "0");
        }		
	}

    /// <summary>
    /// For item_head items the fields are swapped: ProLabel gets the equipment attribute list and
    /// itemDes the description. For other items, ProLabel gets the description and itemDes the
    /// description type. The two-character sequence /n in table text becomes a real newline. A
    /// level of 0 clears the level text and hides its title.
    /// </summary>
    void SetInfo(CData_Item_Element item, int itemCount)
    {
        m_UIInfo.m_itemName.text = item.m_ItemName;
        if (item.m_ItemLevel != 0)
        {
            m_UIInfo.m_itemLevel.text = szItemLevelName.Replace("%d", item.m_ItemLevel.ToString());
        }
        else
        {
            m_UIInfo.m_itemLevel.text = "";
        }
        m_UIInfo.m_itemLevelTitle.gameObject.SetActive(item.m_ItemLevel != 0);
        if (item.m_Type != (uint)item_type.item_head)
        {
            m_UIInfo.m_ProLabel.text = item.m_Description.Replace("/n", "\n");
            m_UIInfo.m_itemDes.text = item.m_DescriptionType;            
        }
        else
        {
            m_UIInfo.m_ProLabel.text = ProInfoText(item);
            m_UIInfo.m_itemDes.text = item.m_Description.Replace("/n", "\n");
        }
        m_UIInfo.m_itemGold.text = item.m_SellGold.ToString();
        m_UIInfo.m_itemNum.text = szItemNumName.Replace("%d", itemCount.ToString());
        
        m_UIInfo.m_corner.gameObject.SetActive(false);
		// The atlas is replaced only when it is registered; otherwise the sprite name is looked up
		// in the current atlas.
		if(Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(item.m_atlas))
			m_UIInfo.m_ItemIcon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[item.m_atlas];
		m_UIInfo.m_ItemIcon.spriteName = item.m_Icon;
        m_UIInfo.m_ItemIcon.SetDimensions(m_UIInfo.m_ItemIcon.width, m_UIInfo.m_ItemIcon.height);
        
        m_UIInfo.m_quality.spriteName = "iconquality_" + item.m_Quality;
        m_UIInfo.m_quality.gameObject.SetActive(true);
        if (item.m_Type != (uint)item_type.item_head)
        {
            if (item.m_Type == (uint)item_type.item_equipDebris)
            {
                m_UIInfo.m_corner.spriteName = "Iconlogo_suipian";
                m_UIInfo.m_corner.gameObject.SetActive(true);
            }
            else if (item.m_Type == (uint)item_type.item_Hero)
            {                
                // Hero items map to hero IDs by subtracting 100 from the item ID, e.g. item 105
                // gives hero 5.
                int heroid = item.m_ItemID - 100;
                CData_Hero_Element heroData = CData_Hero.GetInstance().GetValue_ByID(heroid);
                if (!heroData.GetError())
                {
                    m_UIInfo.m_corner.spriteName = "HeroLogoStar" + heroData.m_StarHeroLogo;
                    m_UIInfo.m_corner.gameObject.SetActive(heroid != Data_HeroProperty.MainHeroID);
                }
				
                // Hero icons take the quality frame's size, and the frame itself is hidden.
                m_UIInfo.m_ItemIcon.SetDimensions(m_UIInfo.m_quality.width, m_UIInfo.m_quality.height);
                
                m_UIInfo.m_corner.gameObject.SetActive(true);
                m_UIInfo.m_quality.gameObject.SetActive(false);
            }
        }
        
    }

    /// <summary>
    /// For each non-zero attribute, the enum name with EA_ removed is the lookup key for the
    /// display name, and the line is that name, a plus sign and the value. An unknown equipment ID
    /// logs a warning and returns an empty string.
    /// </summary>
    string ProInfoText(CData_Item_Element item)
    {
        string info = "";

        CData_Equip_Element equipItem = CData_Equip.GetInstance().GetValue_ByEquipID(item.m_ItemID);
        if (equipItem.GetError())
        {
            ILog.Warn("equip is incorrect, id: " + item.m_ItemID);
            return info;
        }

        for (int i = 0; i < equipItem.m_EnumAttr.Length; i++)
        {
            if (equipItem.m_EnumAttr[i] != 0)
            {
                string name = ((CData_Equip_Element.emAttr)i).ToString().Replace("EA_", "");
                info += DataHelper.GetValue_ByIndex_AttributeName(name).m_Name + "+" + equipItem.m_EnumAttr[i] + "\n";
            }
            
        }
        return info;
    }
}
