/*
 * Handles server packets for hero, account, VIP, pet and hunter progress, chat, world notices,
 * mail, naming and equipment. Each handler turns the Packet into a message struct with
 * PackUtil.Unpack, then either updates the shared static SystemData state and refreshes whichever
 * Mgr.UI panels are active, or passes the struct straight to a UI singleton.
 * ChangeData_ReceiveEvent does the most work. It forms a new total from a base value plus a signed
 * delta. For the experience types it then rebuilds the level by walking a config table upward
 * until a threshold is not met or the lookup reports an error. The chat, horn and mail handlers
 * add entries to shared lists in SystemData or to CMailMgr before they notify the chat and mail
 * panels.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;

using UnitySystemConf;
using LitJson;
using System.Linq;




using UnitySystemConf;



public partial class GameAllEx : GameBaseAll
{
	//系统广播
	public void ChangeData_ReceiveEvent(Packet stPacket)
	{
		Receive_ChangeData ret = (Receive_ChangeData)PackUtil.Unpack(typeof(Receive_ChangeData), stPacket);
		// The signed delta is cast to uint and added to the base, so a negative delta wraps back
		// to the right total in the default unchecked context. For example, base 100 and delta -30
		// give 4294967266 + 100, which wraps to 70. This total is what every experience case
		// stores and compares against.
		uint fChangeNum = ret.m_uiBaseNum + (uint)ret.m_iChangeNum;
		// Every handled case returns straight away. HunterExp and default break instead, and that
		// also ends the method because nothing follows the switch.
		switch ((ChangeType)ret.m_ucChangeType)
		{
			case ChangeType.ChangeType_HeroExp:
				{
					ChangeData.setHeroData(ret);

					// The total experience is stored before the level is rebuilt, so the hero's
					// data shows the new experience even if no level is gained.
					SystemData.m_heroInfos[ret.m_ucHeroID].m_heroExp = (int)fChangeNum;
					int Level = (int)UnitySystemConf.SystemData.m_heroInfos[ret.m_ucHeroID].m_heroLevel;
					CData_Exp_Element csvHero = CData_Exp.GetInstance().GetValue_BytypeAndLevel((int)CData_Exp.ExpType.Hero, Level);
					// This loop starts at the current level and steps up while the total meets
					// that row's m_NeedExp. The error check runs only after an increment, so the
					// first lookup at the current level is never checked. When the loop stops,
					// Level is one past the last row that was met. For example, level 3 with
					// thresholds 100, 250 and 400 and a total of 300 ends at Level 5, so level 4
					// is stored.
					while (fChangeNum >= csvHero.m_NeedExp)
					{
						Level++;
						csvHero = CData_Exp.GetInstance().GetValue_BytypeAndLevel((int)CData_Exp.ExpType.Hero, Level);
						if (csvHero.GetError())
							break;
					}
					// The level is assigned unconditionally, so the hero level can go down as well
					// as up. When the table ran out, Level points at the missing row and Level - 1
					// is the last row found.
					UnitySystemConf.SystemData.m_heroInfos[ret.m_ucHeroID].m_heroLevel = Level - 1;
					Class_HeroProperty hero_pro = Data_HeroProperty.GetData().m_Data[ret.m_ucHeroID];
					// The hero's properties are rebuilt with the LevelUp refresh type on every
					// hero experience change, even when the level did not move.
					hero_pro.RefreshData(Class_HeroProperty.Enum_RefreshType.LevelUp);

					ShowHeroExpList dlg = Mgr.UI.GetPanel<ShowHeroExpList>(FrameID.FRFRAME_HEROEATEXP);
					if (dlg.Actived)
					{
						dlg.RefreshHeroInfo(ret.m_ucHeroID);
					}
				}
				return;
			//主角经验变化 升级
			case ChangeType.ChangeType_LoardExp:
				{
					// Account experience is also copied into the main hero's entry, so the main
					// hero's experience and account experience stay equal.
					ChangeData.setPlayerData(ret);
					UnitySystemConf.SystemData.m_uiExp = (int)fChangeNum;
					SystemData.m_heroInfos[Data_HeroProperty.MainHeroID].m_heroExp = SystemData.m_uiExp;
					int Level = (int)UnitySystemConf.SystemData.m_ucLevel;
					bool islevelup = false;
					// This is the same level walk as for heroes, but it reads the Acount
					// experience type.
					CData_Exp_Element csvLoard = CData_Exp.GetInstance().GetValue_BytypeAndLevel((int)CData_Exp.ExpType.Acount, Level);
					while (fChangeNum >= csvLoard.m_NeedExp)
					{
						Level++;
						csvLoard = CData_Exp.GetInstance().GetValue_BytypeAndLevel((int)CData_Exp.ExpType.Acount, Level);
						if (csvLoard.GetError())
							break;
					}
					int levelChange = Level - 1;
					int oldLv = UnitySystemConf.SystemData.m_ucLevel;
					// Only a rise is applied. If the computed level is equal to or lower than the
					// stored account level, m_ucLevel is left unchanged and the block below is
					// skipped.
					if (UnitySystemConf.SystemData.m_ucLevel < levelChange)
					{
						UnitySystemConf.SystemData.m_ucLevel = levelChange;
						LanraTra.SAY("New_AccountLevel#" + levelChange);
						// During a battle scene only m_IsLeveUp is set, so the level-up popup,
						// sounds and tutorial check run only outside battle.
						if (UISceneLoading.Instance.m_SceneType == SceneType.battle)
						{
							OpenLevelup.Instance().m_IsLeveUp = true;
						}
						else
						{
							LevelupData pData;
							pData.m_Vc3 = UnityEngine.Vector3.zero;
							Mgr.UI.Active(FrameID.FRFRAME_LEVEUP, pData, true, eUIPrioType.Prio_Default);
							OpenLevelup.Instance().m_IsLeveUp = false;
							MusicPlayer.StartPlayMusic("playerlevelup", false);
							MusicPlayer.PlayGameMusic(MusicPlayer.MuscicType.MT_MAINROLE_LEVELUP);
							int tutoId = CTutorial.GetIdByCondition(CTutorial.OnTutorCondition.TC_LevelUP,
								UnitySystemConf.SystemData.m_ucLevel); 
							// A level-up tutorial starts only when one exists for the new level
							// (id > 0) and its id is not below the current guide id.
							if (tutoId > 0 && tutoId >= CTutorial.GetGuideId())
							{
								CTutorial.Begin(tutoId);
							}
						}
						//更新主角属性
						islevelup = true;
                        // The main hero's level is kept equal to the account level, and its
                        // properties are refreshed at once.
                        UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.MainHeroID].m_heroLevel = UnitySystemConf.SystemData.m_ucLevel;
                        Class_HeroProperty hero_pro = Data_HeroProperty.GetData().m_Data[Data_HeroProperty.MainHeroID];
					    hero_pro.RefreshData(Class_HeroProperty.Enum_RefreshType.LevelUp);
					}
					// islevelup is true only when the account level actually rose above its old
					// value.
					if (islevelup)
					{
						//更新对话框 是否显示小额充值按钮
						CAchievementLvUp pAchievenmentLvUpUI = Mgr.UI.GetPanel<CAchievementLvUp>(FrameID.FRAME_ACHIEVEMENTLVUP);
						if (pAchievenmentLvUpUI.actived)
						{
							Mgr.UI.Active(FrameID.FRAME_ACHIEVEMENTLVUP, null, true, eUIPrioType.Prio_Default);
						}
						Mgr.UI.GetPanel<CRechargeGiftNew>(FrameID.UI_RechargeGiftNew).SetAllRechargeTimes();
						Mgr.UI.GetPanel<CRechargeGiftNew>(FrameID.UI_RechargeGiftNew).InitRechargeTimes();

						UI_CityMainLogic cityMain = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
						if (cityMain.Actived)
						{
							cityMain.ShowGrowPoint();
							cityMain.RefreshRedSummon();
							cityMain.ShowFestivalActivity();
						}
						// The achievement manager receives the level from before and after this
						// packet, so a jump of several levels is reported in one call.
						CAchievementCompleteTipMgr.onAchievementValueChanged(1, oldLv, UnitySystemConf.SystemData.m_ucLevel);
						if (Mgr.UI.GetPanel<TaskFrame>(FrameID.TASK_FRAME).actived)
						{
							Mgr.UI.GetPanel<TaskFrame>(FrameID.TASK_FRAME).RefreshShow();
                        }

                        //升级活动
                        GameAllEx.Instance.SendGetActiveDataMsg();
                    }


                    // This runs on every account experience change, whether or not the level rose.
                    // It rewrites the avatar level label whenever m_UIinfo is set.
                    if (UI_CityMainLogic.Instance().m_UIinfo)
					{
						UI_CityMainLogic.Instance().m_UIinfo.m_Label_AvatarLevel.text = "" + UnitySystemConf.SystemData.m_ucLevel;
						UI_CityMainLogic.Instance().SetWarPointState();
					}
				}
				return;
			case ChangeType.ChangeType_CommandExp:
				{
					// Command experience is only stored. No level is derived from it here.
					UnitySystemConf.SystemData.m_uiCommandExp = (int)fChangeNum;
					Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefreshGunRedPoint();
				}
				return;
			case ChangeType.ChangeType_Fatigue:
				{
					// The old value is kept so the signed gain or loss can be worked out after the
					// new total is stored.
					int OldFatigue = UnitySystemConf.SystemData.m_ucFatigue;//记录旧疲劳值
					UnitySystemConf.SystemData.m_ucFatigue = (int)fChangeNum;
					
					CResourceBar pCResourceBar = Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR);
					if(pCResourceBar.Actived)
					{ 
						pCResourceBar.SetFatigue();
					}

					// The flag is set before the coroutine starts, so later fatigue packets do not
					// start a second GetItemTime while the flag stays true.
					if (!bGetItemStart)
					{
						bGetItemStart = true;
						StartCoroutine(GetItemTime());
					}
				
					int GetFatigue = UnitySystemConf.SystemData.m_ucFatigue - OldFatigue;//获得疲劳值差值
					// Only gains greater than 1 are collected, so a gain of exactly 1 shows no
					// effect. For example, 10 → 15 adds 5 under key 52 in m_ItemIDAndItemNumInfos,
					// which builds up until it is played.
					if (1 < GetFatigue)//如果是加疲劳值
					{
						if (m_ItemIDAndItemNumInfos.ContainsKey(52))
						{
							m_ItemIDAndItemNumInfos[52] = m_ItemIDAndItemNumInfos[52] + GetFatigue;
						}
						else
						{
							m_ItemIDAndItemNumInfos.Add(52, GetFatigue);
						}

						if (m_ItemIDAndItemNumInfos.Count > 0)
						{
							playItemNumEffect(m_ItemIDAndItemNumInfos);
						}
					}

					// Spending is added to the activity counter as a positive number. For example,
					// 20 → 14 gives GetFatigue -6 and adds 6 to m_iMinusFatigue.
					if (GetFatigue < 0)//如果是消耗疲劳值，疲劳消耗活跃度
					{
						SystemGlobal.m_activity.m_iMinusFatigue += -GetFatigue;
					}
					//通告更新副本boss冲锋令数量
					EctypePassFrame _EctypePassFrame = Mgr.UI.GetPanel<EctypePassFrame>(FrameID.ECTYPEPASS_FRAME);
					if (_EctypePassFrame.Actived)
					{
						_EctypePassFrame.AddOrUpdateInfo(Mgr.Prop.WorldMap.PassID);
					}
				}
				return;
			case ChangeType.ChangeType_PassStar:
				{
					// The pass-star case passes the raw delta, not the computed total.
					Mgr.Prop.WorldMap.AddOrUpdatePassSchedule(ret.m_iChangeNum);
				}
				return;
			case ChangeType.ChangeType_VipExp:
				{
					// The previous VIP experience is kept so the amount gained can be shown later
					// in the add-experience frame.
					int lastVipExp = SystemData.m_ucVipExp;
					SystemData.m_ucVipExp = (int)fChangeNum;
					LanraTra.SAY("VIPEXP_Changed#" + UnitySystemConf.SystemData.m_ucVipExp);
					CData_Vip_Element csvVip = CData_Vip.GetInstance().GetValue_ByVipLv(SystemData.m_ucVipLv);
					int oldVipLv = (int)UnitySystemConf.SystemData.m_ucVipLv;
					int Viplevel = oldVipLv;
					// This is the same walk as for experience, but it compares against
					// m_RechargeValue of each VIP level's row, starting from the current VIP
					// level. The stored level is Viplevel - 1 for the same reason as in the hero
					// case.
					while (UnitySystemConf.SystemData.m_ucVipExp >= (csvVip).m_RechargeValue)
					{
						Viplevel++;
						csvVip = CData_Vip.GetInstance().GetValue_ByVipLv(Viplevel);
						if (csvVip.GetError())
							break;
					}
					UnitySystemConf.SystemData.m_ucVipLv = Viplevel - 1;
					int newVipLv = (int)UnitySystemConf.SystemData.m_ucVipLv;
					// The level-up sound plays only when the VIP level rose. The city panel calls
					// and the refreshes below still run on every VIP experience packet.
					if (oldVipLv < newVipLv)
					{
						MusicPlayer.StartPlayMusic("vipup", false);
					}
					Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).PopShootPush();
					UI_CityMainLogic cityMain = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
					if (cityMain.Actived)
					{
						cityMain.m_UIinfo.m_Label_VipLevel.text = "" + UnitySystemConf.SystemData.m_ucVipLv;
						cityMain.ShowRecharpeBtn();
						cityMain.ShowCanGetReward();
					}
					if(CRechargeVip.Instance().mUI_GetRechargeVip != null)
					{
						CRechargeVip.Instance().ShowVIPExpUI();
						CRechargeVip.Instance().ShowRechargeInfos(false);
					}
					//显示充值增加经验特效
					int nAdd = (int)fChangeNum - lastVipExp;
					Mgr.UI.Active(FrameID.UI_RechargeVIPExpAddShow, nAdd, true, eUIPrioType.Prio_Default);
					UI_RechargeAddReward_Dlg pUI_RechargeAddReward = Mgr.UI.GetFrame(FrameID.UI_RechargeAddReward) as UI_RechargeAddReward_Dlg;
					if(pUI_RechargeAddReward != null && pUI_RechargeAddReward.actived)
					{
						pUI_RechargeAddReward.RefreshVipExp();
					}
					// Each hero's properties are refreshed with the NULL refresh type after a VIP
					// change, and then the attribute frame is redrawn if it is active.
					foreach (KeyValuePair<int, Class_HeroProperty> data1 in Data_HeroProperty.GetData().m_Data)
					{
						data1.Value.RefreshData(Class_HeroProperty.Enum_RefreshType.NULL);
					}
					UIHeroAttribute pHeroAttribute = Mgr.UI.GetFrame(FrameID.FRAME_HEROATTRIBUTE) as UIHeroAttribute;
					if(pHeroAttribute != null && pHeroAttribute.actived)
					{
						pHeroAttribute.RefreshShow();
					}
				}
				return;
			case ChangeType.ChangeType_GM_PassIndex:
				{
					// For this GM case the map id is base + 1 and the stage index is the raw
					// delta, both truncated to byte. For example, base 4 and delta 2 give map 5,
					// index 2.
					UnitySystemConf.SystemData.m_ucNowOrdinaryMapID = (byte)(ret.m_uiBaseNum+1);
					UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex = (byte)ret.m_iChangeNum;
				}
				return;
			case ChangeType.ChangeType_GM_EliteIndex:
				{
					UnitySystemConf.SystemData.m_ucNowEliteMapID = (byte)(ret.m_uiBaseNum+1);
					UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex = (byte)ret.m_iChangeNum;
				}
				return;
			case ChangeType.ChangeType_PetExp:
				{
					// A pet change for a hero that has no summon entry is ignored.
					if (!LeadSummon.Instance().m_SummonInfo.ContainsKey(ret.m_ucHeroID))
						return;
					var info = LeadSummon.Instance().m_SummonInfo[(int)ret.m_ucHeroID];
					info.m_uiPetExp = (uint)fChangeNum;
					int level = (int)info.m_ucPetLevel;
					CData_PetExp_Element csvTemp = CData_PetExp.GetInstance().GetValue_ByPetLv(level);
					// This is the same table walk, using m_PetExp per pet level. The result is
					// truncated to byte when it is compared and stored.
					while (fChangeNum >= csvTemp.m_PetExp)
					{
						level++;
						csvTemp = CData_PetExp.GetInstance().GetValue_ByPetLv(level);
						if (csvTemp.GetError())
							break;
					}
					int lvchange = level - 1;
					// If the level did not change, the method returns before the achievement
					// update. The new experience was already stored on info above.
					if (info.m_ucPetLevel == (byte)lvchange)
						return;
					// SummonMaxLv is read before and after the assignment, so the achievement
					// receives the highest summon level before and after this pet's change.
					int oldLv = LeadSummon.Instance().SummonMaxLv();
					info.m_ucPetLevel = (byte)lvchange;
					CAchievementCompleteTipMgr.onAchievementValueChanged(16, oldLv, LeadSummon.Instance().SummonMaxLv());
				}
				return;
			case ChangeType.ChangeType_HunterExp:
			{
				UnitySystemConf.SystemData.m_HunterExp = (int)fChangeNum;
				int nHunterLv = UnitySystemConf.SystemData.m_HunterLv;
				CData_EctypeHunterExp_Element dataElement = CData_EctypeHunterExp.GetInstance().GetValue_ByLevel((int)nHunterLv);
				// At most one level is gained per packet. The current level's row and the next row
				// both need an m_Exp strictly below the stored total. For example, rows of 100 at
				// level 2 and 200 at level 3 with a total of 250 give level 3, while a total of
				// 150 stays at level 2.
				if (!dataElement.GetError() && dataElement.m_Exp < UnitySystemConf.SystemData.m_HunterExp)
				{
					++nHunterLv;
					dataElement = CData_EctypeHunterExp.GetInstance().GetValue_ByLevel((int)nHunterLv);
					if (!dataElement.GetError() && dataElement.m_Exp < UnitySystemConf.SystemData.m_HunterExp)
					{
						UnitySystemConf.SystemData.m_HunterLv = nHunterLv;
						UI_HunterHome panel = Mgr.UI.GetPanel<UI_HunterHome>(FrameID.FRAME_HUNTERHOME);
						if (panel != null)
							panel.IsLvlUp = true;
					}
				}
				
				break;
			}
			default:
				{
					break;
				}
		}
	}

	//系统广播
	public void ShowMsg_ReceiveEvent(Packet stPacket)
	{
		Receive_ShowMsg ret = (Receive_ShowMsg)PackUtil.Unpack(typeof(Receive_ShowMsg), stPacket);
		ushort eTip = ret.ucType;
		// Type 107 sets m_bVersionInvalid, closes the shared socket and opens the re-update
		// dialog. Any other type becomes a buy-success tip that carries the type value.
		if (eTip == 107)
		{
			ReceiveMessage.m_bVersionInvalid = true;
			GameBaseAll.mjfSorket.Closed();
			ReUpdateVersion.Instance.ShowReUpdateDialog();
		}
		else
			MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, ret.ucType);//购买成功
	}

	/// <summary>
	/// 装备穿戴
	/// </summary>
	public void WearEquip_ReceiveEvent(Packet stPacket)
	{
		// This forwards to the item info panel, which handles the result of wearing the equipment.
		Receive_WearHeroEquip Recv = (Receive_WearHeroEquip)PackUtil.Unpack(typeof(Receive_WearHeroEquip), stPacket);
		UIItemInfo ItemInfoUI = Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO);
		ItemInfoUI.WearEquip_ReceiveEvent(Recv);
	}

	public void EnterPVPRet(Packet stPacket)
	{

	}

	public void PVPEndRet(Packet stPacket)
	{

	}
	public void ChangePVPDefenceRet(Packet stPacket)
	{
		S2CMsgChangePVPDefence stMsg= (S2CMsgChangePVPDefence)PackUtil.Unpack(typeof(S2CMsgChangePVPDefence), stPacket);
		// The defence pet id changes only when the result code is 0. Any other result leaves it as
		// it was.
		if(stMsg.m_ucResult == 0)
		{
			SystemData.m_GurPVPDefPetID  = stMsg.m_ucPetID;
		}
	}
	//进化龙升级
	private void EvolutionUp_ReceiveEvent(Packet stPacket)
	{
		Receive_UpdateQuality Recv = (Receive_UpdateQuality)PackUtil.Unpack(typeof(Receive_UpdateQuality), stPacket);
		// Type 0 goes to hero evolution and type 1 goes to the equipment upgrade panel. Any other
		// type is dropped.
		if (Recv.m_ucType == 0)
		{
			UIHeroEvolutionNew.Instance().EvolutionUp_ReceiveEvent(Recv);
			
		}
		else if (Recv.m_ucType == 1)//装备升级
		{
			UIHeroEquipUpInfo EquipInfoUI = Mgr.UI.GetPanel<UIHeroEquipUpInfo>(FrameID.FRAME_HEROEQUIPUPINFO);
			EquipInfoUI.EquipUp_ReceiveEvent(Recv);
		}
	}
	
	/// <summary>
	/// 技能升级
	/// </summary>
	public void SkillLevelUp_ReceiveEvent(Packet stPacket)
	{
		// The skill panel singleton handles the whole skill level-up result.
		Receive_UpSkillLevel Recv = (Receive_UpSkillLevel)PackUtil.Unpack(typeof(Receive_UpSkillLevel), stPacket);
		UIHeroSkills.GetInstance().SkillLevelUp_ReceiveEvent(Recv);
	}
	
	/// <summary>
	/// 装备强化
	/// </summary>
	public void Intensify_ReceiveEvent(Packet stPacket)
	{
		Receive_UpGridLevel Recv = (Receive_UpGridLevel)PackUtil.Unpack(typeof(Receive_UpGridLevel), stPacket);
		UIHeroEquipIntensifyInfo.Instance().Intensify_ReceiveEvent(Recv);
	}
	
	/// <summary>
	/// 商店物品列表
	/// </summary>
	public void ShopInfo_ReceiveEvent(Packet stPacket)
	{
		// The shop message singleton receives the unpacked shop list unchanged.
		ShopReceiveWrap ret = (ShopReceiveWrap)PackUtil.Unpack(typeof(ShopReceiveWrap), stPacket);
		UishopMessage.GetInstance().ShopInfo_ReceiveEvent(ret);
	}
	
	/// <summary>
	/// 商店购买物品
	/// </summary>
	public void BuyGoods_ReceiveEvent(Packet stPacket)
	{
		S2CMsgBuyPlayerShopItemRet Recv = (S2CMsgBuyPlayerShopItemRet)PackUtil.Unpack(typeof(S2CMsgBuyPlayerShopItemRet), stPacket);
		UIItemInfo UIInfo = Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO);
		UIInfo.BuyGoods_ReceiveEvent(Recv);
	}
	/// <summary>
	/// 领取金币
	/// </summary>
	public void GetGold_ReceiveEvent(Packet stPacket)
	{
		S2CMsgUseHandGoldRet Recv = (S2CMsgUseHandGoldRet)PackUtil.Unpack(typeof(S2CMsgUseHandGoldRet), stPacket);
		GoldHand.Instance().GetGold_ReceiveEvent(Recv);
	}
	/// <summary>
	/// 领取每日签到奖励
	/// </summary>
	public void MonthReward_ReceiveEvent(Packet stPacket)
	{
		C2SMsgSign_Ret stRet = (C2SMsgSign_Ret)PackUtil.Unpack(typeof(C2SMsgSign_Ret), stPacket);
		CreatMonthReward.m_CreatMonthReward.MonthReward_ReceiveEvent(stRet);
        // The sign-in result is always forwarded, and the city main screen rechecks rewards only
        // when bHasGetActivityPack is set.
        if (SystemGlobal.bHasGetActivityPack)
        {
            UI_CityMainLogic.Instance().CheckCanGetReward();
        }

    }
	/// <summary>
	/// 修改头像
	/// </summary>
	public void ChangeHead_ReceiveEvent(Packet stPacket)
	{
		S2CMsgChangeHead_Ret Recv = (S2CMsgChangeHead_Ret)PackUtil.Unpack(typeof(S2CMsgChangeHead_Ret), stPacket);
		PlayerHead.Instance().ChangeHeadRet(Recv);
	}

	public void FeedDragon_ReceiveEvent(Packet stPacket)
	{
		PackUtil.Unpack(typeof(S2CMsgFeedDragon_Ret), stPacket);
	}

	public void SkillUpDragon_ReceiveEvent(Packet stPacket)
	{
		PackUtil.Unpack(typeof(S2CMsgUpDragonSkill_Ret), stPacket);
	}

	/// <summary>
	/// 添加一只龙
	/// </summary>
	public void AddHero_ReceiveEvent(Packet stPacket)
	{
		// The hero count is taken before the new hero is added, so the achievement update below
		// reports old → old + 1.
		int oldHeroNum = SystemData.m_heroInfos.Count;
		S2CMsgAddHero_Ret Recv = (S2CMsgAddHero_Ret)PackUtil.Unpack(typeof(S2CMsgAddHero_Ret), stPacket);
		// A new hero starts at level 1 with no experience, stage or equipment. Only the first of
		// its four skill slots is set to 1, and it has five zero intensify slots and two zero
		// awake slots.
		SystemData.HeroKeyInfo TempHeroInfo = new SystemData.HeroKeyInfo();
		TempHeroInfo.Init();
		int HeroID = TempHeroInfo.m_heroID = Recv.m_ucHeroID;
		TempHeroInfo.m_heroQuality = Recv.m_ucQuality;
		TempHeroInfo.m_heroLevel = 1;
		TempHeroInfo.m_heroExp = 0;
		TempHeroInfo.m_heroStage = 0;
		TempHeroInfo.m_heroEquips = 0;
		TempHeroInfo.m_heroSkills = new List<int>() { 1, 0, 0, 0 };
		TempHeroInfo.m_heroEquipIntensify = new List<int>() { 0, 0, 0, 0, 0 };
		TempHeroInfo.m_heroAwakes = new List<int>() { 0, 0 };

		TempHeroInfo.m_uiBossTowerHurtHP = 0;
		// The starting skill id is element 1 of the hero's m_BornSkill list, not element 0.
		TempHeroInfo.m_uiSkillID = (uint)CData_Hero.GetInstance().GetValue_ByID(HeroID).m_BornSkill[1];
		int cheatsCount = CData_HeroCheats.GetInstance().GetValue_ByHeroId(HeroID).Count;
		// The cheat-skill list gets one zero byte for each cheat row configured for this hero.
		byte[] bTemp = new byte[cheatsCount];
		TempHeroInfo.m_vecCheatSkill = new List<byte>(bTemp);
		SystemData.m_heroInfos.Add(HeroID, TempHeroInfo);
		Data_HeroProperty.GetData().AddHero(HeroID);
		bool bShowHero = true;
		// The new-hero popup is suppressed while the luck-draw frame is visible or during a battle
		// scene. The hero is still added and the lists below are still refreshed.
		if (UI_HeroLuckDraw.GetInstance().frameObj != null && UI_HeroLuckDraw.GetInstance().frameObj.activeSelf)
		{
			bShowHero = false;
		}
		else if (UISceneLoading.Instance.m_SceneType == SceneType.battle)
		{
			bShowHero = false;
		}
		if (bShowHero)
		{
			HeroGetInfo data = new HeroGetInfo();
			data.m_nHeroID = HeroID;
			data.m_bIsNewHero = true;
			Mgr.UI.Active(FrameID.FRAME_GETHERO, data, true, eUIPrioType.Prio_Default);//神使列表
		}
		
        StaticMethod.RefreshRedHeroList();
		UIheroList pHeroList = Mgr.UI.GetPanel<UIheroList>(FrameID.FRAME_HEROLIST);
		// The hero list entry is told about the new hero only if the list has been created and
		// already holds an entry for this id.
		if (pHeroList.BeCreate && pHeroList.m_heroInfo.ContainsKey(HeroID))
		{
			pHeroList.m_heroInfo[HeroID].AddHero_ReceiveEvent(Recv);
		}

		UI_CityMainLogic pCityMainUI = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
		if (pCityMainUI.Actived)
		{
			pCityMainUI.RefreshRedSummon();
			pCityMainUI.RefreshTotalPower();
			
		}
		CAchievementCompleteTipMgr.onAchievementValueChanged(4, oldHeroNum, oldHeroNum + 1);
	}
	//服务器发送客户端 广播
	public void ResponseTalk_ReceiveEvent(Packet stPacket)
	{
		//客户端--收到服务器广播
		CSMsgResponseTalk ret = (CSMsgResponseTalk)PackUtil.Unpack(typeof(CSMsgResponseTalk), stPacket);
		// Only result 0 is processed. Any other result drops the message without notice.
		if (0 == (int)ret.m_usResultID)//成功时
		{
			// The blacklist is checked against m_uiDstAccID, and the same id is stored as the
			// message's source account below.
			if (CreatePlayerChat.GetInstance().IsLaHei(ret.m_uiDstAccID))			//如果来人是黑名单有接收屏蔽他的聊天信息
			{
				return;
			}

			// The record is filled with the local player's own level, VIP level and name and is
			// added as MyChat, so this packet is handled as the player's own message coming back.
			UnitySystemConf.SystemData.ChatMesasge pChatmesage = new UnitySystemConf.SystemData.ChatMesasge();
			pChatmesage.m_ucFlag1 = 0;
			pChatmesage.m_ucFlag2 = 0;
			pChatmesage.m_ucSrcLvl = (byte)UnitySystemConf.SystemData.m_ucLevel;
			pChatmesage.m_ucSrcVIP = (byte)UnitySystemConf.SystemData.m_ucVipLv;
			pChatmesage.m_uiSrcAccountID = ret.m_uiDstAccID;
			pChatmesage.m_szSrcName = UnitySystemConf.SystemData.m_strName;
			pChatmesage.m_usContentLen = ret.m_usContentLen;
			pChatmesage.m_szContent = ret.m_szContent.ToString();
			string authorandtext = CChatNew.Instance().GetPlayerName(pChatmesage.m_szSrcName) + pChatmesage.m_szContent;

			// The mini-chat channel defaults to world. Only the army branch changes it, so any
			// other non-private type is labelled as world in the mini chat.
			string chatMiniCheck = CChatNew.Instance().GetChatChannelName(ChatInfoType.WorldChat, 0);

			CreatePlayerChat pChatui = Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT);
			pChatmesage.m_Time = System.DateTime.Now.ToString("HH:mm");
			// Private messages go only to the friend system and return before the mini-chat update
			// at the end.
			if ((int)ChatInfoType.PrivateChat == (int)ret.m_ucType)
			{
				CFriendSystem.Instance.ReceiveMsgTalkToPlayer(ret.m_uiDstAccID, ret.m_szContent, 0);
				return;
			}
			else if ((int)ChatInfoType.Armychat == (int)ret.m_ucType)
			{
				UnitySystemConf.SystemData.m_lArmyChatInfo.m_ChatMsg.Add(pChatmesage);

				if (pChatui != null)
				{
					if (!pChatui.IsChatOpen(CreatePlayerChat.ChatType.Armychat))
					{
						// The unread counter grows only while the army tab is closed, and it stops
						// at m_ARMYCHATMAXCHATNUM.
						if (pChatui.m_ARMYCHATMAXCHATNUM > UnitySystemConf.SystemData.m_lArmyChatInfo.m_unReadChatMsgNum)
						{
							UnitySystemConf.SystemData.m_lArmyChatInfo.m_unReadChatMsgNum++;
						}
						pChatui.SetArmyChat(true);
					}
				}
				CreatePlayerChat.GetInstance().AddChatMsg(pChatmesage, CreatePlayerChat.ChatOwner.MyChat, CreatePlayerChat.ChatType.Armychat);
				chatMiniCheck = CChatNew.Instance().GetChatChannelName(ChatInfoType.Armychat, 0);

			}
			else
			{
				UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg.Add(pChatmesage);
				// Any type that is not private or army is stored in the world list but added to
				// the chat panel under its own type value, cast directly to ChatType.
				CreatePlayerChat.GetInstance().AddChatMsg(pChatmesage, CreatePlayerChat.ChatOwner.MyChat, (CreatePlayerChat.ChatType)ret.m_ucType);
			}
			// The mini chat receives the channel name together with the formatted player name
			// followed by the content.
			Mgr.UI.GetPanel<CChatMiniNew>(FrameID.FRAME_CHATMININEW).AddchatinfoMiniui(chatMiniCheck, authorandtext);

		}
	}

	//世界喇叭
	public void NotifyHornTalk_ReceiveEvent(Packet stPacket)
	{
		CSMsgNotifyHorn ret = (CSMsgNotifyHorn)PackUtil.Unpack(typeof(CSMsgNotifyHorn), stPacket);

		// Each of the m_usHornNum entries is handled on its own. The local player's own horns and
		// those of blacklisted senders are skipped.
		for (int i = 0; i < (int)ret.m_usHornNum; i++)
		{
			UnitySystemConf.SystemData.ChatMesasge pChatmesage = new UnitySystemConf.SystemData.ChatMesasge();
			if ((ret.m_astHornInfo[i].m_uiSrcAccountID != UnitySystemConf.SystemData.uID)			//发送不是我自己
				&& (!CreatePlayerChat.GetInstance().IsLaHei(ret.m_astHornInfo[i].m_uiSrcAccountID)))	//并且发送不是黑名单
			{
				pChatmesage.m_ucFlag1 = ret.m_astHornInfo[i].m_ucFlag1;
				pChatmesage.m_ucFlag2 = ret.m_astHornInfo[i].m_ucFlag2;
				pChatmesage.m_ucSrcLvl = ret.m_astHornInfo[i].m_ucSrcLvl;
				pChatmesage.m_ucSrcVIP = ret.m_astHornInfo[i].m_ucSrcVIP;
				pChatmesage.m_uiTalkID = ret.m_astHornInfo[i].m_uiTalkID;
				pChatmesage.m_uiSrcAccountID = ret.m_astHornInfo[i].m_uiSrcAccountID;
				pChatmesage.m_szSrcName = ret.m_astHornInfo[i].m_szSrcName;
				pChatmesage.m_usContentLen = ret.m_astHornInfo[i].m_usContentLen;
				pChatmesage.m_szContent = ret.m_astHornInfo[i].m_szContent;
				pChatmesage.m_Time = System.DateTime.Now.ToString("HH:mm");

				// An entry is added only when the world list does not already Contain an equal
				// record, as decided by ChatMesasge's equality. The record includes the freshly
				// set m_Time.
				if (!UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg.Contains(pChatmesage))
				{
					UnitySystemConf.SystemData.m_lWorldChatInfo.m_ChatMsg.Add(pChatmesage);					
					CreatePlayerChat.GetInstance().AddChatMsg(pChatmesage, CreatePlayerChat.ChatOwner.OtherPeopleChat, CreatePlayerChat.ChatType.WorldChat);
				}
			}
		}
	}

	public void WorldNotice_ReceiveEvent(Packet stPacket)
	{
        // While bIosReview is set, world notices are dropped before the packet is unpacked.
        if (InitServerConfig.bIosReview)
        {
            return;
        }
		CWorldNotice stMsg = (CWorldNotice)PackUtil.Unpack(typeof(CWorldNotice), stPacket);
		WorldNotice info = new WorldNotice();
		info.m_ucNoticeType = stMsg.m_ucNoticeType;
		info.m_szSrcName = stMsg.m_szSrcName;
		// Exactly three value slots are copied from the message into the notice.
		info.m_uiValue[0] = stMsg.m_uiValue[0];
		info.m_uiValue[1] = stMsg.m_uiValue[1];
		info.m_uiValue[2] = stMsg.m_uiValue[2];
		info.m_sContent = stMsg.m_strContent;
		// For a non-system notice with content, the trimmed sender name and the content are joined
		// into m_szSrcName. A trimmed name A and content B give "A|B".
		if (stMsg.m_ucNoticeType != (byte)WorldNoticeType.SYSTEM && "" != info.m_sContent)
		{
			info.m_szSrcName = CTools.Instance().GetStrTextTrim(stMsg.m_szSrcName) + "|" + info.m_sContent;
        }
		// System notices go to the global notice panel, and all other types go to the common
		// panel.
		if (stMsg.m_ucNoticeType == (byte)WorldNoticeType.SYSTEM)
		{
			WorldNoticeGlobal pWorldNoticeGlobal = Mgr.UI.GetPanel<WorldNoticeGlobal>(FrameID.FRAME_WORLDNOTICEGLOBAL);
			pWorldNoticeGlobal.AddWorldNotice(info);
		}
		else
		{
			WorldNoticeCommon pWorldNoticeCommon = Mgr.UI.GetPanel<WorldNoticeCommon>(FrameID.FRAME_WORLDNOTICECOMMON);
			pWorldNoticeCommon.AddWorldNotice(info);
		}

	}

	public void SystemEmail_ReceiveEvent(Packet stPacket)
	{
	    SCMsgResponseGetMail stMsg = (SCMsgResponseGetMail)PackUtil.Unpack(typeof(SCMsgResponseGetMail), stPacket);
        // Each mail whose sender id is 1 is filed as a war report, and every other mail as
        // ordinary unsaved mail. The mail panel redraws both the saved and unsaved lists
        // afterwards.
        for (int i = 0; i < stMsg.m_stAllMailData.m_arrMails.Length; ++i)
        {
			if (1 == stMsg.m_stAllMailData.m_arrMails[i].m_uiSenderID)//攻防战战报
			{
				CMailMgr.GetInstance().AddUnSavedWarReport(stMsg.m_stAllMailData.m_arrMails[i]);
			}
			else
			{
				CMailMgr.GetInstance().AddUnSavedMail(stMsg.m_stAllMailData.m_arrMails[i]);
			}


        }
        UIEmailPanel pUIEmailPanel = Mgr.UI.GetPanel<UIEmailPanel>(FrameID.FRAME_SYSMAIL);
		pUIEmailPanel.ShowSavedMail();
		pUIEmailPanel.ShowUnSavedMail();
	}
	public void DelEmail_ReceiveEvent(Packet stPacket)
	{
		SCMsgResponseDelMail stMsg = (SCMsgResponseDelMail)PackUtil.Unpack(typeof(SCMsgResponseDelMail), stPacket);
		// The mail panel removes the mail only on result 0. Any other result does nothing.
		if ((int)stMsg.m_usResultID == 0)
		{
			Mgr.UI.GetPanel<UIEmailPanel>(FrameID.FRAME_SYSMAIL).DelMail(stMsg);
		}
	}

	public void RecvRegisterName_ReceiveEvent(Packet stPacket)
	{
		S2CMsgRegisterName stMsg = (S2CMsgRegisterName)PackUtil.Unpack(typeof(S2CMsgRegisterName), stPacket);
		// Result codes not listed here give no feedback and leave the name unchanged.
		switch (stMsg.m_usResultID)
		{
			case (int)ReguestRegName.RegSucceed:
				{
					// The new name is decoded as UTF-8 from exactly the first m_MAXNAMELENGTH
					// bytes of m_Username, whatever the name's real length. The city and head
					// panels then redraw it.
					SystemData.m_strName = System.Text.Encoding.UTF8.GetString(stMsg.m_Username, 0, ClientComm.m_MAXNAMELENGTH);
					Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefreshAvatName();
					Mgr.UI.GetPanel<PlayerHead>(FrameID.FRFRAME_PlAYERHEAD).RefreshPlayerName();
				}
				break;
			case (int)ReguestRegName.RegNameIllegal_Length:
				{
					MessageTip.Instance().Creat(Enum_MessageTipType.NameLengthWrong);
				}
				break;
			case (int)ReguestRegName.RegNameIllegal_Moneynotenough:
				{
					// Not having enough money opens the recharge-confirm frame rather than showing
					// a short tip like the other failures.
					Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney ,true, eUIPrioType.Prio_Default);
				}
				break;
			case (int)ReguestRegName.RegNameIllegal_Repeat:
				{
					MessageTip.Instance().Creat(Enum_MessageTipType.NameExist);
				}
				break;
			case (int)ReguestRegName.RegNameIllegal_Syntax:
				{
					MessageTip.Instance().Creat(Enum_MessageTipType.NameInvalid);
				}
				break;
			case (int)ReguestRegName.RegSystemErr:
				{
					MessageTip.Instance().Creat(Enum_MessageTipType.SystemError);
				}
				break;
			case (int)ReguestRegName.RegTimeOut:
				{
					MessageTip.Instance().Creat(Enum_MessageTipType.OutOfTime);
				}
				break;
			case (int)ReguestRegName.RegMinLenth:
				{
					MessageTip.Instance().Creat(Enum_MessageTipType.NameLengthNotEnough);
				}
				break;
		}
	}

	public void CompoundItem_ReceiveEvent(Packet stPacket)
	{//装备合成
		// The compound panel handles the whole equipment-merge result.
		S2CMsgComposeEquip_Ret stMsg = (S2CMsgComposeEquip_Ret)PackUtil.Unpack(typeof(S2CMsgComposeEquip_Ret), stPacket);
		UIItemCompound pUIItemCompound = Mgr.UI.GetPanel<UIItemCompound>(FrameID.FRAME_ITEMCOMPOUND);
		pUIItemCompound.CompoundItem_ReceiveEvent(stMsg);
	}

	public void OneKeyEquip_ReceiveEvent(Packet stPacket)
	{
		// The one-key equip result is passed to the hero equipment singleton without any checks
		// here.
		S2CMsgOneKeyEquip_Ret stMsg = (S2CMsgOneKeyEquip_Ret)PackUtil.Unpack(typeof(S2CMsgOneKeyEquip_Ret), stPacket);
		UIHeroEquips pUIHeroEquips = UIHeroEquips.Instance();
		pUIHeroEquips.OneKeyEquip_ReceiveEvent(stMsg);
	}
}
