/*
 * Applies server notifications of bag and money changes to the client's stored data and open UI
 * panels. ChangeBag_ReceiveEvent unpacks a ChangeBagWrap, shows reason-specific rewards, applies
 * each message to SystemData.m_BagData and refreshes whichever panels are open.
 * ChangeMoney_ReceiveEvent unpacks a Receive_ChangeMoney and sets the matching balance to base
 * plus change. Both handlers start the GetItemTime coroutine once through bGetItemStart, and both
 * add positive gains to m_ItemIDAndItemNumInfos, the popup queue, and to
 * m_ItemIDAndItemNumInfos_New while bGetItemStart_New is set. playItemNumEffect turns a queue into
 * timed on-screen lines with sounds and then clears m_ItemIDAndItemNumInfos.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnitySystemConf;

public partial class GameAllEx : GameBaseAll
{
	/// <summary>
	/// Handles one bag-change packet. Each message carries an item ID and a signed count, so the
	/// same path both adds items and removes them.
	/// </summary>
	public void ChangeBag_ReceiveEvent(Packet stPacket)
	{
		// isLuckDrawHot is set only for the hot luck-draw reason and later picks type 34 instead
		// of 0 for hero items.
		bool isLuckDrawHot = false;
		bool countForPopup = true;
		ChangeBagWrap changeBagWrap = (ChangeBagWrap)PackUtil.Unpack(typeof(ChangeBagWrap), stPacket);
		// ucReason is read here as an add reason; any reason not listed leaves both flags at their
		// defaults and shows no reason-specific panel.
		switch ((ChangeBagWrap.eItemAddReason)changeBagWrap.ucReason)
		{
		case ChangeBagWrap.eItemAddReason.eIAR_Box:
			countForPopup = false;
			break;
		case ChangeBagWrap.eItemAddReason.eIAR_Battle:
			countForPopup = false;
			break;
		case ChangeBagWrap.eItemAddReason.eIAR_Crusade:
			countForPopup = false;
			break;
		case ChangeBagWrap.eItemAddReason.eIAR_LuckDraw:
			if (UI_HeroLuckDraw.GetInstance() != null)
			{
				UI_HeroLuckDraw.GetInstance().GetGoods(changeBagWrap);
			}
			break;
		case ChangeBagWrap.eItemAddReason.eIAR_TurnCard:
			// A single message shows one reward, with -1 as the third argument; two or more
			// messages show the whole array.
			if (1 == changeBagWrap.m_bagMsgs.Length)
			{
				Mgr.UI.GetPanel<CRandomReward>(FrameID.FRAME_RANDOMREWARD).ShowOneReward(changeBagWrap.m_bagMsgs[0].usItemID, changeBagWrap.m_bagMsgs[0].iItemNum, -1);
			}
			else
			{
				Mgr.UI.GetPanel<CRandomReward>(FrameID.FRAME_RANDOMREWARD).ShowAllReward(changeBagWrap.m_bagMsgs);
			}
			break;
		case ChangeBagWrap.eItemAddReason.eIAR_LuckDrawHot:
			isLuckDrawHot = true;
			if (UI_HeroLuckDraw.GetInstance() != null)
			{
				UI_HeroLuckDraw.GetInstance().GetGoods(changeBagWrap);
			}
			break;
		case ChangeBagWrap.eItemAddReason.eIAR_MultiPvpTotalWin:
			Mgr.UI.GetPanel<CPvPMoreHero>(FrameID.FRAME_PVPMOREHERO).ShowAllReward(changeBagWrap.m_bagMsgs);
			SystemData.m_bPVPMoreHeroGetRew = true;
			break;
		case ChangeBagWrap.eItemAddReason.eIAR_Share:
			countForPopup = false;
			break;
		case ChangeBagWrap.eItemAddReason.eIAR_MysteryReward:
			countForPopup = false;
			break;
		}
		// needRefreshBag is set even when the bag frame is closed; an open bag frame is also
		// refreshed directly near the end of this method.
		UIBagPanel bagPanel = Mgr.UI.GetFrame(FrameID.FRAME_BAG) as UIBagPanel;
		bagPanel.needRefreshBag = true;
		// bGetItemStart is shared with the money handler, so only one GetItemTime coroutine is
		// started until something resets the flag.
		if (!bGetItemStart)
		{
			bGetItemStart = true;
			StartCoroutine(GetItemTime());
		}
		for (int i = 0; i < changeBagWrap.m_bagMsgs.Length; i++)
		{
			CData_Item_Element itemElement = CData_Item.GetInstance().GetValue_ByItemID(changeBagWrap.m_bagMsgs[i].usItemID);
			// An item of type 7 with a positive count is sent straight back as a use request, and
			// for such an item the popup queue and m_BagData are not touched. For example, item
			// 1005 gives heroId 5.
			if (!itemElement.GetError() && itemElement.m_Type == 7 && changeBagWrap.m_bagMsgs[i].iItemNum > 0)
			{
				// nType is sent in the message's hero ID field: 34 after a hot luck draw,
				// otherwise 0.
				int nType = (!isLuckDrawHot) ? 0 : 34;
				SendUseHero(changeBagWrap.m_bagMsgs[i].usItemID, nType);
				// heroId is the item id minus 1000, and it is given to the battle-win frame as
				// m_getHeroId.
				int heroId = changeBagWrap.m_bagMsgs[i].usItemID - 1000;
				if (UISceneLoading.Instance.m_SceneType == SceneType.battle)
				{
					BattleWinFrame battleWinPanel = Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME);
					battleWinPanel.m_beShowGetHero = true;
					battleWinPanel.m_getHeroId = heroId;
				}
			}
			else
			{
				// countForPopup is cleared for the box, battle, crusade, share and mystery reasons, so
				// those gains are not queued for the popup. They are still added to the bag below.
				if (changeBagWrap.m_bagMsgs[i].iItemNum > 0 && countForPopup)
				{
					if (m_ItemIDAndItemNumInfos.ContainsKey(changeBagWrap.m_bagMsgs[i].usItemID))
					{
						m_ItemIDAndItemNumInfos[changeBagWrap.m_bagMsgs[i].usItemID] += changeBagWrap.m_bagMsgs[i].iItemNum;
					}
					else
					{
						m_ItemIDAndItemNumInfos.Add(changeBagWrap.m_bagMsgs[i].usItemID, changeBagWrap.m_bagMsgs[i].iItemNum);
					}
				}
				// Gains are also collected here while bGetItemStart_New is set, with item 910
				// counted under 909. For example, 3 of item 910 and 2 of item 909 in one packet
				// give a single entry 909 → 5.
				if (changeBagWrap.m_bagMsgs[i].iItemNum > 0 && bGetItemStart_New)
				{
					int nItemID = changeBagWrap.m_bagMsgs[i].usItemID;
					if (nItemID == 910)
					{
						nItemID = 909;
					}
					if (m_ItemIDAndItemNumInfos_New.ContainsKey(nItemID))
					{
						m_ItemIDAndItemNumInfos_New[nItemID] += changeBagWrap.m_bagMsgs[i].iItemNum;
					}
					else
					{
						m_ItemIDAndItemNumInfos_New.Add(nItemID, changeBagWrap.m_bagMsgs[i].iItemNum);
					}
				}
				// The bag update runs for negative counts too. For example, a stored 4 plus a
				// message of -4 reaches 0 and the entry is removed below.
				if (SystemData.m_BagData.ContainsKey(changeBagWrap.m_bagMsgs[i].usItemID))
				{
					SystemData.m_BagData[changeBagWrap.m_bagMsgs[i].usItemID] += changeBagWrap.m_bagMsgs[i].iItemNum;
				}
				else
				{
					SystemData.m_BagData.Add(changeBagWrap.m_bagMsgs[i].usItemID, changeBagWrap.m_bagMsgs[i].iItemNum);
				}
				if (SystemData.m_BagData[changeBagWrap.m_bagMsgs[i].usItemID] <= 0)
				{
					// The item-info panel is closed only when both it and the bag frame are open,
					// and this happens before the entry is removed.
					if (bagPanel.Actived)
					{
						UIItemInfo itemInfoPanel = Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO);
						if (itemInfoPanel.Actived)
						{
							itemInfoPanel.ClosedItemView(null);
						}
					}
					SystemData.m_BagData.Remove(changeBagWrap.m_bagMsgs[i].usItemID);
				}
			}
		}
		// Only the first message is checked here: item 2002 refreshes the fatigue item count on an
		// open buy-confirm panel.
		if (2002 == changeBagWrap.m_bagMsgs[0].usItemID && Mgr.UI.GetPanel<BuyConfirm>(FrameID.FRFRAME_BUYCONFIRM).actived)
		{
			Mgr.UI.GetPanel<BuyConfirm>(FrameID.FRFRAME_BUYCONFIRM).RefFatigueItemNum();
		}
		// When the ShareReward parameter, parsed as an int, equals the first message's item ID,
		// one of that item is used at once under the main hero's ID.
		CData_ParameterConfig_Element shareRewardParam = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ShareReward");
		if (!shareRewardParam.GetError() && int.Parse(shareRewardParam.m_Value) == changeBagWrap.m_bagMsgs[0].usItemID)
		{
			C2SMsgUseItem useItemMsg = new C2SMsgUseItem();
			useItemMsg.m_ucHeroID = (byte)Data_HeroProperty.MainHeroID;
			useItemMsg.m_usUseCount = 1;
			useItemMsg.m_uiItemID = changeBagWrap.m_bagMsgs[0].usItemID;
			object[] param = new object[1]
			{
				useItemMsg
			};
			AppInvoker.CallServer((int)MessageKind.ID_C2S_USE_ITEM, param);
		}
		// An open hero-exp panel refreshes every item in the packet, then sends its eat-exp
		// request if it has items marked as used.
		ShowHeroExpList heroExpListPanel = Mgr.UI.GetPanel<ShowHeroExpList>(FrameID.FRFRAME_HEROEATEXP);
		if (heroExpListPanel.Actived)
		{
			for (int j = 0; j < changeBagWrap.m_bagMsgs.Length; j++)
			{
				heroExpListPanel.RefreshItemInfo(changeBagWrap.m_bagMsgs[j].usItemID);
			}
			if (heroExpListPanel.m_usedItemNum > 0)
			{
				heroExpListPanel.SendEatExp();
			}
		}
		StaticMethod.RefreshRedLead();
		StaticMethod.RefreshRedHeroList();
		// An open gift panel reloads its data. Otherwise the gift frame is opened, but only while
		// the city-main or map frame is active.
		UIOpenGift openGiftPanel = Mgr.UI.GetFrame(FrameID.FRAME_OPENGIFT) as UIOpenGift;
		if (openGiftPanel != null && openGiftPanel.Actived)
		{
			openGiftPanel.UpdateGiftData();
			openGiftPanel.RefreshPanel();
		}
		else if (Mgr.UI.GetFrame(FrameID.FRAME_CITYMAIN).Actived || Mgr.UI.GetFrame(FrameID.MAP_FRAME).Actived)
		{
			Mgr.UI.Active(FrameID.FRAME_OPENGIFT, null, true, eUIPrioType.Prio_Default);
		}
		UISummonLvUp summonLvUpPanel = Mgr.UI.GetPanel<UISummonLvUp>(FrameID.FRAME_SUMMONLEVELUP);
		if (summonLvUpPanel.Actived)
		{
			summonLvUpPanel.ReceiveLvUp();
		}
		// The gun red point is refreshed even when city main is inactive, unlike the summon red
		// point just below.
		Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefreshGunRedPoint();
		UI_CityMainLogic cityMainPanel = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
		if (cityMainPanel.Actived)
		{
			cityMainPanel.RefreshRedSummon();
		}
		UIHeroEvolutionNew heroEvolutionPanel = Mgr.UI.GetPanel<UIHeroEvolutionNew>(FrameID.FRAME_HEROEVOLUTIONNEW);
		if (heroEvolutionPanel.Actived)
		{
			heroEvolutionPanel.FreshBagItem();
		}
		if (bagPanel.Actived)
		{
			bagPanel.RefreshPanel();
		}
		if (Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).actived)
		{
			Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).RefNum();
		}
		// The same ucReason byte is read again as a removal reason. For a use while the evolution
		// panel is open, the queued popup gains are played immediately from a copy, with the
		// shared queue cleared first.
		switch ((ChangeBagWrap.eItemOrMoneyRemoveReason)changeBagWrap.ucReason)
		{
		case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_Use:
		{
			UIHeroEvolutionNew compoundPanel = Mgr.UI.GetPanel<UIHeroEvolutionNew>(FrameID.FRAME_HEROEVOLUTIONNEW);
			if (compoundPanel.Actived)
			{
				compoundPanel.RefreshSoulCompound();
				Dictionary<int, int> itemIDAndItemNumInfos = new Dictionary<int, int>(m_ItemIDAndItemNumInfos);
				m_ItemIDAndItemNumInfos.Clear();
				playItemNumEffect(itemIDAndItemNumInfos);
			}
			break;
		}
		}
	}

	/// <summary>
	/// Builds a use-item request for one item, placing nType in the hero ID byte, and sends it
	/// through AppInvoker.
	/// </summary>
	private void SendUseHero(int nItemID, int nType = 0)
	{
		C2SMsgUseItem useItemMsg = new C2SMsgUseItem();
		useItemMsg.m_ucHeroID = (byte)nType;
		useItemMsg.m_usUseCount = 1;
		useItemMsg.m_uiItemID = (uint)nItemID;
		object[] param = new object[1]
		{
			useItemMsg
		};
		AppInvoker.CallServer((int)MessageKind.ID_C2S_USE_ITEM, param);
	}

	/// <summary>
	/// Handles one money-change packet. Each new balance is base plus change, summed as long and
	/// then cast; for example, base 100 and change -30 store 70. Money IDs not listed update no
	/// balance but still reach the popup queues below.
	/// </summary>
	public void ChangeMoney_ReceiveEvent(Packet stPacket)
	{
		Receive_ChangeMoney changeMoney = (Receive_ChangeMoney)PackUtil.Unpack(typeof(Receive_ChangeMoney), stPacket);
		bool isDiamond = false;
		if (!bGetItemStart)
		{
			bGetItemStart = true;
			StartCoroutine(GetItemTime());
		}
		switch ((MoneyID)changeMoney.m_ucMoneyID)
		{
		case MoneyID.Money_ID_Diamond:
			isDiamond = true;
			// While the turntable is shooting, the new diamond total goes only to the turntable's
			// nTempDamond, and the stored diamond balance and the rest of this branch are skipped.
			if (Mgr.UI.GetPanel<CBusShotTurntable>(FrameID.FRAME_BUSSHOTTURNTABLE).bIsInShoot)
			{
				Mgr.UI.GetPanel<CBusShotTurntable>(FrameID.FRAME_BUSSHOTTURNTABLE).nTempDamond = (int)((long)changeMoney.m_uiBaseMoneyNum + changeMoney.m_iChangeNum);
			}
			else
			{
				SystemData.m_uiDamond = (int)((long)changeMoney.m_uiBaseMoneyNum + changeMoney.m_iChangeNum);
				Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetDiamond();
				if (changeMoney.m_iChangeNum < 0)
				{
					// Subtracting a negative change adds the amount spent; a change of -50 raises
					// m_iMinusGold by 50.
					SystemGlobal.m_activity.m_iMinusGold -= changeMoney.m_iChangeNum;
				}
				if (Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).actived)
				{
					CBusAct.Instance().CheckGanGetReward();
				}
				// Only diamond gains outside battle trigger PopShootPush on the city-main panel.
				if (changeMoney.m_iChangeNum > 0 && UISceneLoading.Instance.m_SceneType != SceneType.battle)
				{
					Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).PopShootPush();
				}
				switch ((MoneyFromType)changeMoney.m_ucReason)
				{
				case MoneyFromType.eGCR_Cash:
					Mgr.UI.GetPanel<CRechargeGiftNew>(FrameID.UI_RechargeGiftNew).SetRechargeLvGiftBuyFlag(SystemData.m_nCurRechargeID);
					break;
				}
			}
			break;
		case MoneyID.Money_ID_Gold:
		{
			SystemData.m_uiGold = (int)((long)changeMoney.m_uiBaseMoneyNum + changeMoney.m_iChangeNum);
			// A gold change closes the shop-sell and show-sell windows if their objects exist.
			if ((bool)ShopSell.Instance().m_ShopSells)
			{
				ShopSell.Instance().Close(null);
			}
			if ((bool)ShowSell.Instance().UI_ItemSellInfo)
			{
				ShowSell.Instance().Close();
			}
			Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetMoney();
			Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefreshGunRedPoint();
			break;
		}
		case MoneyID.Money_ID_ArenaGold:
		{
			SystemData.m_uiArenaGold = (int)((long)changeMoney.m_uiBaseMoneyNum + changeMoney.m_iChangeNum);
			UIShop shopPanel = Mgr.UI.GetFrame(FrameID.FRAME_SHOP) as UIShop;
			if (shopPanel.Actived)
			{
				shopPanel.SetArenaGold();
			}
			Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetPvPcurrency();
			break;
		}
		case MoneyID.Money_ID_BossGold:
		{
			SystemData.m_uiCursadeGold = (int)((long)changeMoney.m_uiBaseMoneyNum + changeMoney.m_iChangeNum);
			UIShop shopPanel = Mgr.UI.GetFrame(FrameID.FRAME_SHOP) as UIShop;
			if (shopPanel.Actived)
			{
				shopPanel.SetSadeGold();
			}
			Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetSpringHuntCoin();
			break;
		}
		case MoneyID.Money_ID_MedalGold:
		{
			SystemData.m_uiMedalGold = (int)((long)changeMoney.m_uiBaseMoneyNum + changeMoney.m_iChangeNum);
			UIShop shopPanel = Mgr.UI.GetFrame(FrameID.FRAME_SHOP) as UIShop;
			if (shopPanel.Actived)
			{
				shopPanel.SetBadgeGold();
			}
			Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetBadgeCoin();
			break;
		}
		case MoneyID.Money_ID_HunterMoney:
			SystemData.m_HunterMoney = (int)((long)changeMoney.m_uiBaseMoneyNum + changeMoney.m_iChangeNum);
			Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetHunterHome();
			break;
		case MoneyID.Money_ID_KingMedal:
			SystemData.m_iKingMedal = (int)((long)changeMoney.m_uiBaseMoneyNum + changeMoney.m_iChangeNum);
			Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetKingMedal();
			break;
		case MoneyID.Money_ID_HolidayMoney1:
			SystemData.m_iHolidayMoney1 = (int)((long)changeMoney.m_uiBaseMoneyNum + changeMoney.m_iChangeNum);
			if (Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).actived)
			{
				Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).RefMoney();
			}
			break;
		case MoneyID.Money_ID_HolidayMoney2:
			SystemData.m_iHolidayMoney2 = (int)((long)changeMoney.m_uiBaseMoneyNum + changeMoney.m_iChangeNum);
			if (Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).actived)
			{
				Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).RefMoney();
			}
			break;
		case MoneyID.Money_ID_Union:
			SystemData.m_iUnionMoney = (int)((long)changeMoney.m_uiBaseMoneyNum + changeMoney.m_iChangeNum);
			Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetUnion();
			Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD).UpdateUnionMoney();
			if (Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).actived)
			{
				Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).RefMoney();
			}
			break;
		case MoneyID.Money_ID_EquipMoney1:
			// Both equip currencies are stored as uint, unlike the int balances above.
			SystemData.m_uiEquipMoney1 = (uint)((long)changeMoney.m_uiBaseMoneyNum + changeMoney.m_iChangeNum);
			Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetEquipShop();
			break;
		case MoneyID.Money_ID_EquipMoney2:
			SystemData.m_uiEquipMoney2 = (uint)((long)changeMoney.m_uiBaseMoneyNum + changeMoney.m_iChangeNum);
			Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetNoManLand();
			if (Mgr.UI.GetPanel<CHeroCheats>(FrameID.FRAME_HEROCHEATS).actived)
			{
				Mgr.UI.GetPanel<CHeroCheats>(FrameID.FRAME_HEROCHEATS).RefreshView();
			}
			break;
		}
		// isDiamond marks a diamond change, and IsPlayPopNum uses it together with the reason to decide
		// whether a popup is queued.
		bool playPopNum = StaticMethod.IsPlayPopNum(changeMoney.m_ucReason, isDiamond);
		// A gain is queued only when it is positive, its money ID is not a special UI, the
		// spring-hunting chest flag is off and IsPlayPopNum agrees. Money IDs are used as keys in
		// the same map as item IDs.
		if (changeMoney.m_iChangeNum > 0 && !IsSpecialUI(changeMoney.m_ucMoneyID) && !SpringHunting.GetInstance().GetChestFlag)
		{
			if (playPopNum)
			{
				if (m_ItemIDAndItemNumInfos.ContainsKey(changeMoney.m_ucMoneyID))
				{
					m_ItemIDAndItemNumInfos[changeMoney.m_ucMoneyID] += changeMoney.m_iChangeNum;
				}
				else
				{
					m_ItemIDAndItemNumInfos.Add(changeMoney.m_ucMoneyID, changeMoney.m_iChangeNum);
				}
			}
		}
		// The second queue takes money gains by money ID with no 910 → 909 folding, ignoring
		// playPopNum and the special-UI check.
		if (changeMoney.m_iChangeNum > 0 && bGetItemStart_New)
		{
			if (m_ItemIDAndItemNumInfos_New.ContainsKey(changeMoney.m_ucMoneyID))
			{
				m_ItemIDAndItemNumInfos_New[changeMoney.m_ucMoneyID] += changeMoney.m_iChangeNum;
			}
			else
			{
				m_ItemIDAndItemNumInfos_New.Add(changeMoney.m_ucMoneyID, changeMoney.m_iChangeNum);
			}
		}
	}

	/// <summary>
	/// Merges item 910 into 909, then builds one text line per remaining key, separated by
	/// newlines, in the form name, sign, count;id;count. For example, key 52 with 30 gives
	/// "&lt;name&gt; + 30;52;30", while other keys use " × ". Keys 0 and special-UI keys are
	/// skipped, and a failed item lookup shows "????".
	/// </summary>
	public void playItemNumEffect(Dictionary<int, int> ItemIDAndItemNumInfos, bool bSpecialUI = false)
	{
		string popupText = string.Empty;
		Dictionary<int, int> mergedInfos = new Dictionary<int, int>();
		foreach (KeyValuePair<int, int> item in ItemIDAndItemNumInfos)
		{
			int itemId = item.Key;
			if (itemId == 910)
			{
				itemId = 909;
			}
			if (mergedInfos.ContainsKey(itemId))
			{
				mergedInfos[itemId] += item.Value;
			}
			else
			{
				mergedInfos.Add(itemId, item.Value);
			}
		}
		foreach (KeyValuePair<int, int> entry in mergedInfos)
		{
			if (entry.Key != 0 && !IsSpecialUI(entry.Key))
			{
				if (popupText != string.Empty)
				{
					popupText += "\n";
				}
				string itemName = "????";
				CData_Item_Element itemElement = CData_Item.GetInstance().GetValue_ByItemID(entry.Key);
				if (!itemElement.GetError())
				{
					itemName = itemElement.m_ItemName;
				}
				string amountSign = " × ";
				if (entry.Key == 52 || entry.Key == 62)
				{
					amountSign = " + ";
				}
				popupText = popupText + itemName + amountSign + entry.Value + ";" + entry.Key + ";" + entry.Value;
				// Every entry that produces a line also passes its key through GetGetMoney; only
				// diamond, gold and fatigue lead to a sound in PlayGetMoneyMusic.
				PlayGetMoneyMusic(CTools.Instance().GetGetMoney(entry.Key));
			}
		}
		// Lines are shown only in the main city, map or shop scene, or when bSpecialUI is passed.
		// The queue field is cleared either way, even when a copy was passed in.
		if (popupText != string.Empty && (UISceneLoading.Instance.m_SceneType == SceneType.mainCity || UISceneLoading.Instance.m_SceneType == SceneType.map || UISceneLoading.Instance.m_SceneType == SceneType.ShopScene || bSpecialUI))
		{
			UIPanel numberPanel = NGUITools.AddChild<UIPanel>(Mgr.UI.Root.gameObject);
			// The panel is created under the UI root with a large depth, so NGUI draws it above
			// panels of lower depth.
			numberPanel.depth = 100000;
			PlayNumberEffect(numberPanel.transform, popupText);
		}
		m_ItemIDAndItemNumInfos.Clear();
	}

	/// <summary>
	/// Plays the get-item sound once, then shows the lines through the NumberEffect coroutine.
	/// </summary>
	public void PlayNumberEffect(Transform pos, string showString)
	{
		MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.Music_GetItem), false, 1f, true);
		StartCoroutine(NumberEffect(pos, showString));
	}

	/// <summary>
	/// Shows one line every 0.5 s, waits 2.5 s after the last one, then destroys the panel's
	/// GameObject. For example, 3 lines take 3 × 0.5 + 2.5 = 4 s.
	/// </summary>
	private IEnumerator NumberEffect(Transform pos, string showString)
	{
		string[] showNum = showString.Split('\n');
		for (int i = 0; i < showNum.Length; i++)
		{
			if (showNum[i] != null)
			{
				UINumber.CreatUINumberEx(pos, showNum[i]);
				yield return new WaitForSeconds(0.5f);
			}
		}
		yield return new WaitForSeconds(2.5f);
		UnityEngine.Object.Destroy(pos.gameObject);
	}

	/// <summary>
	/// No sound plays in the battle, battle-init, player-creation or login scenes, or for
	/// Money_ID_None. Each sound starts only while its field is null, and that field then keeps the
	/// returned handle.
	/// </summary>
	public void PlayGetMoneyMusic(MoneyID enMoneyID)
	{
		bool isMutedScene = UISceneLoading.Instance.m_SceneType == SceneType.battle || UISceneLoading.Instance.m_SceneType == SceneType.initBattle || UISceneLoading.Instance.m_SceneType == SceneType.CreatPlayer || UISceneLoading.Instance.m_SceneType == SceneType.login;
		if (enMoneyID != MoneyID.Money_ID_None && !isMutedScene)
		{
			switch (enMoneyID)
			{
			case MoneyID.Money_ID_Diamond:
			{
				if (AdddiamondMusic == null)
				{
					AdddiamondMusic = MusicPlayer.StartPlayMusic("adddiamond", false, 1f, true);
				}
				break;
			}
			case MoneyID.Money_ID_Gold:
			{
				if (AddGoldMusic == null)
				{
					AddGoldMusic = MusicPlayer.StartPlayMusic("addgold", false, 1f, true);
				}
				break;
			}
			case MoneyID.Money_ID_Fatigue:
			{
				if (AdddpowerMusic == null)
				{
					AdddpowerMusic = MusicPlayer.StartPlayMusic("adddpower", false, 1f, true);
				}
				break;
			}
			}
		}
	}
}
