using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnitySystemConf;

public partial class GameAllEx : GameBaseAll
{
	/// <summary>
	/// The bag is updated from the delta in each entry, and every open screen that shows counts is
	/// then refreshed.
	/// </summary>
	public void ChangeBag_ReceiveEvent(Packet stPacket)
	{
		bool flag = false;
		bool flag2 = true;
		ChangeBagWrap changeBagWrap = (ChangeBagWrap)PackUtil.Unpack(typeof(ChangeBagWrap), stPacket);
		switch ((ChangeBagWrap.eItemAddReason)changeBagWrap.ucReason)
		{
		case ChangeBagWrap.eItemAddReason.eIAR_Box:
			flag2 = false;
			break;
		case ChangeBagWrap.eItemAddReason.eIAR_Battle:
			flag2 = false;
			break;
		case ChangeBagWrap.eItemAddReason.eIAR_Crusade:
			flag2 = false;
			break;
		case ChangeBagWrap.eItemAddReason.eIAR_LuckDraw:
			if (UI_HeroLuckDraw.GetInstance() != null)
			{
				UI_HeroLuckDraw.GetInstance().GetGoods(changeBagWrap);
			}
			break;
		case ChangeBagWrap.eItemAddReason.eIAR_TurnCard:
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
			flag = true;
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
			flag2 = false;
			break;
		case ChangeBagWrap.eItemAddReason.eIAR_MysteryReward:
			flag2 = false;
			break;
		}
		UIBagPanel uIBagPanel = Mgr.UI.GetFrame(FrameID.FRAME_BAG) as UIBagPanel;
		uIBagPanel.needRefreshBag = true;
		// The timer coroutine is started only once, until bGetItemStart is cleared again.
		if (!bGetItemStart)
		{
			bGetItemStart = true;
			StartCoroutine(GetItemTime());
		}
		for (int i = 0; i < changeBagWrap.m_bagMsgs.Length; i++)
		{
			CData_Item_Element value_ByItemID = CData_Item.GetInstance().GetValue_ByItemID(changeBagWrap.m_bagMsgs[i].usItemID);
			// Items of type 7 with a positive amount take this branch only: they are sent to the
			// server and are neither added to m_BagData nor collected for popups.
			if (!value_ByItemID.GetError() && value_ByItemID.m_Type == 7 && changeBagWrap.m_bagMsgs[i].iItemNum > 0)
			{
				// The type sent is 34 for the hot luck-draw reason and 0 otherwise.
				int nType = (!flag) ? 0 : 34;
				SendUseHero(changeBagWrap.m_bagMsgs[i].usItemID, nType);
				// num is the item id minus 1000, and it is given to the battle-win frame as
				// m_getHeroId.
				int num = changeBagWrap.m_bagMsgs[i].usItemID - 1000;
				if (UISceneLoading.Instance.m_SceneType == SceneType.battle)
				{
					BattleWinFrame panel = Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME);
					panel.m_beShowGetHero = true;
					panel.m_getHeroId = num;
				}
			}
			else
			{
				// flag2 is cleared for the box, battle, crusade, share and mystery reasons, so
				// those gains are not queued for the popup. They are still added to the bag below.
				if (changeBagWrap.m_bagMsgs[i].iItemNum > 0 && flag2)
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
				// The _New totals are collected only while bGetItemStart_New is set, and this
				// check does not depend on the reason.
				if (changeBagWrap.m_bagMsgs[i].iItemNum > 0 && bGetItemStart_New)
				{
					int num2 = changeBagWrap.m_bagMsgs[i].usItemID;
					// 910 is stored under 909, matching the merge done in playItemNumEffect.
					if (num2 == 910)
					{
						num2 = 909;
					}
					if (m_ItemIDAndItemNumInfos_New.ContainsKey(num2))
					{
						m_ItemIDAndItemNumInfos_New[num2] += changeBagWrap.m_bagMsgs[i].iItemNum;
					}
					else
					{
						m_ItemIDAndItemNumInfos_New.Add(num2, changeBagWrap.m_bagMsgs[i].iItemNum);
					}
				}
				if (SystemData.m_BagData.ContainsKey(changeBagWrap.m_bagMsgs[i].usItemID))
				{
					SystemData.m_BagData[changeBagWrap.m_bagMsgs[i].usItemID] += changeBagWrap.m_bagMsgs[i].iItemNum;
				}
				else
				{
					SystemData.m_BagData.Add(changeBagWrap.m_bagMsgs[i].usItemID, changeBagWrap.m_bagMsgs[i].iItemNum);
				}
				// A count that reaches zero or below removes the entry from m_BagData. If the bag
				// is open, the item info view is closed first.
				if (SystemData.m_BagData[changeBagWrap.m_bagMsgs[i].usItemID] <= 0)
				{
					if (uIBagPanel.Actived)
					{
						UIItemInfo panel2 = Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO);
						if (panel2.Actived)
						{
							panel2.ClosedItemView(null);
						}
					}
					SystemData.m_BagData.Remove(changeBagWrap.m_bagMsgs[i].usItemID);
				}
			}
		}
		// This reads m_bagMsgs[0] whatever the reason, so every bag packet is expected to carry at
		// least one entry; an empty array throws here.
		if (2002 == changeBagWrap.m_bagMsgs[0].usItemID && Mgr.UI.GetPanel<BuyConfirm>(FrameID.FRFRAME_BUYCONFIRM).actived)
		{
			Mgr.UI.GetPanel<BuyConfirm>(FrameID.FRFRAME_BUYCONFIRM).RefFatigueItemNum();
		}
		CData_ParameterConfig_Element value_ByIndex = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ShareReward");
		// When the first item matches the ShareReward parameter, it is used right away on the main
		// hero. int.Parse throws if the configured value is not a number.
		if (!value_ByIndex.GetError() && int.Parse(value_ByIndex.m_Value) == changeBagWrap.m_bagMsgs[0].usItemID)
		{
			C2SMsgUseItem c2SMsgUseItem = new C2SMsgUseItem();
			c2SMsgUseItem.m_ucHeroID = (byte)Data_HeroProperty.MainHeroID;
			c2SMsgUseItem.m_usUseCount = 1;
			c2SMsgUseItem.m_uiItemID = changeBagWrap.m_bagMsgs[0].usItemID;
			object[] param = new object[1]
			{
				c2SMsgUseItem
			};
			AppInvoker.CallServer(1115, param);
		}
		ShowHeroExpList panel3 = Mgr.UI.GetPanel<ShowHeroExpList>(FrameID.FRFRAME_HEROEATEXP);
		if (panel3.Actived)
		{
			for (int j = 0; j < changeBagWrap.m_bagMsgs.Length; j++)
			{
				panel3.RefreshItemInfo(changeBagWrap.m_bagMsgs[j].usItemID);
			}
			// Exp items picked on this panel are sent only after the bag update has refreshed
			// their counts.
			if (panel3.m_usedItemNum > 0)
			{
				panel3.SendEatExp();
			}
		}
		StaticMethod.RefreshRedLead();
		StaticMethod.RefreshRedHeroList();
		UIOpenGift uIOpenGift = Mgr.UI.GetFrame(FrameID.FRAME_OPENGIFT) as UIOpenGift;
		if (uIOpenGift != null && uIOpenGift.Actived)
		{
			uIOpenGift.UpdateGiftData();
			uIOpenGift.RefreshPanel();
		}
		else if (Mgr.UI.GetFrame(FrameID.FRAME_CITYMAIN).Actived || Mgr.UI.GetFrame(FrameID.MAP_FRAME).Actived)
		{
			// The gift frame is refreshed if it is already open; otherwise it is opened only from
			// the city or map frames.
			Mgr.UI.Active(FrameID.FRAME_OPENGIFT, null, true, eUIPrioType.Prio_Default);
		}
		UISummonLvUp panel4 = Mgr.UI.GetPanel<UISummonLvUp>(FrameID.FRAME_SUMMONLEVELUP);
		if (panel4.Actived)
		{
			panel4.ReceiveLvUp();
		}
		Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefreshGunRedPoint();
		UI_CityMainLogic panel5 = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
		if (panel5.Actived)
		{
			panel5.RefreshRedSummon();
		}
		UIHeroEvolutionNew panel6 = Mgr.UI.GetPanel<UIHeroEvolutionNew>(FrameID.FRAME_HEROEVOLUTIONNEW);
		if (panel6.Actived)
		{
			panel6.FreshBagItem();
		}
		if (uIBagPanel.Actived)
		{
			uIBagPanel.RefreshPanel();
		}
		if (Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).actived)
		{
			Mgr.UI.GetPanel<UI_PVPCase_Dlg>(FrameID.UI_PVPCase).RefNum();
		}
		// ucReason is read a second time as a removal reason, so one byte value selects a case in
		// both switches; the value for eIRR_Use may also match an add reason above.
		switch ((ChangeBagWrap.eItemOrMoneyRemoveReason)changeBagWrap.ucReason)
		{
		case ChangeBagWrap.eItemOrMoneyRemoveReason.eIRR_Use:
		{
			UIHeroEvolutionNew panel9 = Mgr.UI.GetPanel<UIHeroEvolutionNew>(FrameID.FRAME_HEROEVOLUTIONNEW);
			if (panel9.Actived)
			{
				panel9.RefreshSoulCompound();
				// The pending popup totals are copied before Clear so the copy can be passed on.
				// playItemNumEffect also clears m_ItemIDAndItemNumInfos when it finishes.
				Dictionary<int, int> itemIDAndItemNumInfos = new Dictionary<int, int>(m_ItemIDAndItemNumInfos);
				m_ItemIDAndItemNumInfos.Clear();
				playItemNumEffect(itemIDAndItemNumInfos);
			}
			break;
		}
		}
	}

	/// <summary>
	/// Sends a use request for one unit of the item. nType goes in the hero-id field of the
	/// message.
	/// </summary>
	private void SendUseHero(int nItemID, int nType = 0)
	{
		C2SMsgUseItem c2SMsgUseItem = new C2SMsgUseItem();
		c2SMsgUseItem.m_ucHeroID = (byte)nType;
		c2SMsgUseItem.m_usUseCount = 1;
		c2SMsgUseItem.m_uiItemID = (uint)nItemID;
		object[] param = new object[1]
		{
			c2SMsgUseItem
		};
		AppInvoker.CallServer(1115, param);
	}

	public void ChangeMoney_ReceiveEvent(Packet stPacket)
	{
		Receive_ChangeMoney receive_ChangeMoney = (Receive_ChangeMoney)PackUtil.Unpack(typeof(Receive_ChangeMoney), stPacket);
		bool flag = false;
		if (!bGetItemStart)
		{
			bGetItemStart = true;
			StartCoroutine(GetItemTime());
		}
		switch ((MoneyID)receive_ChangeMoney.m_ucMoneyID)
		{
		case MoneyID.Money_ID_Diamond:
			flag = true;
			if (Mgr.UI.GetPanel<CBusShotTurntable>(FrameID.FRAME_BUSSHOTTURNTABLE).bIsInShoot)
			{
				// While the turntable is shooting, the new diamond total is parked in nTempDamond
				// and SystemData.m_uiDamond, the resource bar and the later diamond steps are all
				// left untouched.
				Mgr.UI.GetPanel<CBusShotTurntable>(FrameID.FRAME_BUSSHOTTURNTABLE).nTempDamond = (int)((long)receive_ChangeMoney.m_uiBaseMoneyNum + receive_ChangeMoney.m_iChangeNum);
			}
			else
			{
				// Every balance is rebuilt as base plus change in long before the cast, so a
				// negative change applied to a large unsigned base is not wrapped in 32-bit
				// arithmetic. For example, base 4000000000 with change -100 gives 3999999900 as a
				// long before the cast to int.
				SystemData.m_uiDamond = (int)((long)receive_ChangeMoney.m_uiBaseMoneyNum + receive_ChangeMoney.m_iChangeNum);
				Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetDiamond();
				if (receive_ChangeMoney.m_iChangeNum < 0)
				{
					// The change is negative here, so subtracting it makes m_iMinusGold grow by
					// the amount spent. For example, a change of -50 adds 50.
					SystemGlobal.m_activity.m_iMinusGold -= receive_ChangeMoney.m_iChangeNum;
				}
				if (Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).actived)
				{
					CBusAct.Instance().CheckGanGetReward();
				}
				if (receive_ChangeMoney.m_iChangeNum > 0 && UISceneLoading.Instance.m_SceneType != SceneType.battle)
				{
					Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).PopShootPush();
				}
				switch ((MoneyFromType)receive_ChangeMoney.m_ucReason)
				{
				case MoneyFromType.eGCR_Cash:
					Mgr.UI.GetPanel<CRechargeGiftNew>(FrameID.UI_RechargeGiftNew).SetRechargeLvGiftBuyFlag(SystemData.m_nCurRechargeID);
					break;
				}
			}
			break;
		case MoneyID.Money_ID_Gold:
		{
			SystemData.m_uiGold = (int)((long)receive_ChangeMoney.m_uiBaseMoneyNum + receive_ChangeMoney.m_iChangeNum);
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
			SystemData.m_uiArenaGold = (int)((long)receive_ChangeMoney.m_uiBaseMoneyNum + receive_ChangeMoney.m_iChangeNum);
			UIShop uIShop = Mgr.UI.GetFrame(FrameID.FRAME_SHOP) as UIShop;
			if (uIShop.Actived)
			{
				uIShop.SetArenaGold();
			}
			Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetPvPcurrency();
			break;
		}
		case MoneyID.Money_ID_BossGold:
		{
			SystemData.m_uiCursadeGold = (int)((long)receive_ChangeMoney.m_uiBaseMoneyNum + receive_ChangeMoney.m_iChangeNum);
			UIShop uIShop2 = Mgr.UI.GetFrame(FrameID.FRAME_SHOP) as UIShop;
			if (uIShop2.Actived)
			{
				uIShop2.SetSadeGold();
			}
			Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetSpringHuntCoin();
			break;
		}
		case MoneyID.Money_ID_MedalGold:
		{
			SystemData.m_uiMedalGold = (int)((long)receive_ChangeMoney.m_uiBaseMoneyNum + receive_ChangeMoney.m_iChangeNum);
			UIShop uIShop3 = Mgr.UI.GetFrame(FrameID.FRAME_SHOP) as UIShop;
			if (uIShop3.Actived)
			{
				uIShop3.SetBadgeGold();
			}
			Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetBadgeCoin();
			break;
		}
		case MoneyID.Money_ID_HunterMoney:
			SystemData.m_HunterMoney = (int)((long)receive_ChangeMoney.m_uiBaseMoneyNum + receive_ChangeMoney.m_iChangeNum);
			Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetHunterHome();
			break;
		case MoneyID.Money_ID_KingMedal:
			SystemData.m_iKingMedal = (int)((long)receive_ChangeMoney.m_uiBaseMoneyNum + receive_ChangeMoney.m_iChangeNum);
			Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetKingMedal();
			break;
		case MoneyID.Money_ID_HolidayMoney1:
			SystemData.m_iHolidayMoney1 = (int)((long)receive_ChangeMoney.m_uiBaseMoneyNum + receive_ChangeMoney.m_iChangeNum);
			if (Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).actived)
			{
				Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).RefMoney();
			}
			break;
		case MoneyID.Money_ID_HolidayMoney2:
			SystemData.m_iHolidayMoney2 = (int)((long)receive_ChangeMoney.m_uiBaseMoneyNum + receive_ChangeMoney.m_iChangeNum);
			if (Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).actived)
			{
				Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).RefMoney();
			}
			break;
		case MoneyID.Money_ID_Union:
			SystemData.m_iUnionMoney = (int)((long)receive_ChangeMoney.m_uiBaseMoneyNum + receive_ChangeMoney.m_iChangeNum);
			Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetUnion();
			Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD).UpdateUnionMoney();
			if (Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).actived)
			{
				Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).RefMoney();
			}
			break;
		case MoneyID.Money_ID_EquipMoney1:
			SystemData.m_uiEquipMoney1 = (uint)((long)receive_ChangeMoney.m_uiBaseMoneyNum + receive_ChangeMoney.m_iChangeNum);
			Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetEquipShop();
			break;
		case MoneyID.Money_ID_EquipMoney2:
			SystemData.m_uiEquipMoney2 = (uint)((long)receive_ChangeMoney.m_uiBaseMoneyNum + receive_ChangeMoney.m_iChangeNum);
			Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetNoManLand();
			if (Mgr.UI.GetPanel<CHeroCheats>(FrameID.FRAME_HEROCHEATS).actived)
			{
				Mgr.UI.GetPanel<CHeroCheats>(FrameID.FRAME_HEROCHEATS).RefreshView();
			}
			break;
		}
		// flag marks a diamond change, and IsPlayPopNum uses it together with the reason to decide
		// whether a popup is queued.
		bool flag2 = StaticMethod.IsPlayPopNum(receive_ChangeMoney.m_ucReason, flag);
		// Only gains are queued. Money ids share the item-id key space with bag items in these
		// dictionaries.
		if (receive_ChangeMoney.m_iChangeNum > 0 && !IsSpecialUI(receive_ChangeMoney.m_ucMoneyID) && !SpringHunting.GetInstance().GetChestFlag)
		{
			if (flag2)
			{
				if (m_ItemIDAndItemNumInfos.ContainsKey(receive_ChangeMoney.m_ucMoneyID))
				{
					m_ItemIDAndItemNumInfos[receive_ChangeMoney.m_ucMoneyID] += receive_ChangeMoney.m_iChangeNum;
				}
				else
				{
					m_ItemIDAndItemNumInfos.Add(receive_ChangeMoney.m_ucMoneyID, receive_ChangeMoney.m_iChangeNum);
				}
			}
		}
		if (receive_ChangeMoney.m_iChangeNum > 0 && bGetItemStart_New)
		{
			if (m_ItemIDAndItemNumInfos_New.ContainsKey(receive_ChangeMoney.m_ucMoneyID))
			{
				m_ItemIDAndItemNumInfos_New[receive_ChangeMoney.m_ucMoneyID] += receive_ChangeMoney.m_iChangeNum;
			}
			else
			{
				m_ItemIDAndItemNumInfos_New.Add(receive_ChangeMoney.m_ucMoneyID, receive_ChangeMoney.m_iChangeNum);
			}
		}
	}

	public void playItemNumEffect(Dictionary<int, int> ItemIDAndItemNumInfos, bool bSpecialUI = false)
	{
		string text = string.Empty;
		Dictionary<int, int> dictionary = new Dictionary<int, int>();
		foreach (KeyValuePair<int, int> item in ItemIDAndItemNumInfos)
		{
			int num = item.Key;
			// Item 910 is shown under 909, and the amounts are summed into a new dictionary, so
			// the two ids appear as one popup line. The same mapping is used in
			// ChangeBag_ReceiveEvent for the _New totals.
			if (num == 910)
			{
				num = 909;
			}
			if (dictionary.ContainsKey(num))
			{
				dictionary[num] += item.Value;
			}
			else
			{
				dictionary.Add(num, item.Value);
			}
		}
		foreach (KeyValuePair<int, int> item2 in dictionary)
		{
			// Id 0 and ids flagged by IsSpecialUI are skipped, so they add no line and play no
			// sound.
			if (item2.Key != 0 && !IsSpecialUI(item2.Key))
			{
				if (text != string.Empty)
				{
					text += "\n";
				}
				// This placeholder name is used when the item table has no row for the id.
				string text2 = "????";
				CData_Item_Element value_ByItemID = CData_Item.GetInstance().GetValue_ByItemID(item2.Key);
				if (!value_ByItemID.GetError())
				{
					text2 = value_ByItemID.m_ItemName;
				}
				string text3 = " × ";
				// Ids 52 and 62 are shown with " + " instead of " × ".
				if (item2.Key == 52 || item2.Key == 62)
				{
					text3 = " + ";
				}
				// Each line is "name sign amount;id;amount", and lines are joined by newline.
				// NumberEffect splits on newline and passes each line to UINumber.CreatUINumberEx.
				text = text + text2 + text3 + item2.Value + ";" + item2.Key + ";" + item2.Value;
				PlayGetMoneyMusic(CTools.Instance().GetGetMoney(item2.Key));
			}
		}
		// The popup panel is created only in these scenes, or when bSpecialUI is set, and only
		// when at least one line was built. It is given depth 100000 so it draws above the other
		// panels under the root.
		if (text != string.Empty && (UISceneLoading.Instance.m_SceneType == SceneType.mainCity || UISceneLoading.Instance.m_SceneType == SceneType.map || UISceneLoading.Instance.m_SceneType == SceneType.ShopScene || bSpecialUI))
		{
			UIPanel uIPanel = NGUITools.AddChild<UIPanel>(Mgr.UI.Root.gameObject);
			uIPanel.depth = 100000;
			PlayNumberEffect(uIPanel.transform, text);
		}
		// This empties the shared accumulator, not the dictionary passed in. When the caller
		// passes m_ItemIDAndItemNumInfos itself, the totals are dropped after they are shown.
		m_ItemIDAndItemNumInfos.Clear();
	}

	public void PlayNumberEffect(Transform pos, string showString)
	{
		MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.Music_GetItem), false, 1f, true);
		StartCoroutine(NumberEffect(pos, showString));
	}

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
		// The panel created in playItemNumEffect is destroyed 2.5 s after the last line. For
		// example, three lines take 3 × 0.5 + 2.5 = 4 s.
		UnityEngine.Object.Destroy(pos.gameObject);
	}

	public void PlayGetMoneyMusic(MoneyID enMoneyID)
	{
		// Reward sounds are muted during battle, battle init, character creation and login.
		bool flag = UISceneLoading.Instance.m_SceneType == SceneType.battle || UISceneLoading.Instance.m_SceneType == SceneType.initBattle || UISceneLoading.Instance.m_SceneType == SceneType.CreatPlayer || UISceneLoading.Instance.m_SceneType == SceneType.login;
		if (enMoneyID != 0 && !flag)
		{
			switch (enMoneyID)
			{
			case MoneyID.Money_ID_Diamond:
			{
				// Each sound is started only while its stored handle is null, which keeps bursts
				// of rewards from stacking copies of the same clip.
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
