/*
 * Registers the client's handlers for incoming server messages. CreatEvent passes each
 * server-to-client MessageKind id and a handler to DisPatch.AddEvent. For many client requests it
 * also calls SetMsgIDLockMap, which pairs the request id with the reply id it answers to. Most
 * handlers are GameAllEx methods, while the friend replies are bound to methods on
 * CFriendSystem.Instance. Every id whose name contains NOTIFY or NTF gets a handler only, except
 * ID_S2C_NOTIFY_CHEST_ITEM, which is paired with the use-item request.
 */
using UnityEngine;
using UnitySystemConf;

public partial class GameAllEx : GameBaseAll
{
    /// <summary>
    /// This method only registers. It reads no state, returns nothing, and makes no calls besides
    /// DisPatch.AddEvent and SetMsgIDLockMap, so its whole effect is what those two calls record.
    /// Every handler is wrapped in a new OnMsgRetCallback, so each method named below must match
    /// that delegate's signature or the class does not compile.
    /// </summary>
    private void CreatEvent()
    {
        // The bag-change reply is registered before the two pairings below it, which both start
        // from the use-item request.
        DisPatch.AddEvent(MessageKind.ID_S2C_CHANGE_BAG, new OnMsgRetCallback(ChangeBag_ReceiveEvent));
		// Using an item is paired with two reply ids: the bag change here and the chest-item
		// notice on the next line. Both SetMsgIDLockMap calls pass the same request id as their
		// first argument.
		SetMsgIDLockMap(MessageKind.ID_C2S_USE_ITEM, MessageKind.ID_S2C_CHANGE_BAG);
        // The chest-item notice paired here gets its handler, RecvNotifyChestItem, further down
        // this method. So this pairing names a reply id before any handler for it is added here.
        SetMsgIDLockMap(MessageKind.ID_C2S_USE_ITEM, MessageKind.ID_S2C_NOTIFY_CHEST_ITEM);
        // Money changes and generic data changes are registered without a SetMsgIDLockMap call,
        // like the show-message, login and hero-list replies that follow.
        DisPatch.AddEvent(MessageKind.ID_S2C_CHANGE_MONEY, new OnMsgRetCallback(ChangeMoney_ReceiveEvent));
        DisPatch.AddEvent(MessageKind.ID_S2C_CHANGE_DATA, new OnMsgRetCallback(ChangeData_ReceiveEvent));
        DisPatch.AddEvent(MessageKind.ID_S2C_SHOWMSG, new OnMsgRetCallback(ShowMsg_ReceiveEvent));
		// The login response gets a handler, but no request id is paired with it in this method.
		DisPatch.AddEvent(MessageKind.ID_S2C_RESPONSELOGIN, new OnMsgRetCallback(Login_ReceiveEvent));
        DisPatch.AddEvent(MessageKind.ID_S2C_ENTERHEROHALL, new OnMsgRetCallback(GetHeroList_ReceiveEvent));
        // Equipment wearing follows the pattern used through most of this method. AddEvent
        // registers the reply id, and then SetMsgIDLockMap pairs the matching C2S id with that
        // same reply id.
        DisPatch.AddEvent(MessageKind.ID_S2C_WEAREQUIP, new OnMsgRetCallback(WearEquip_ReceiveEvent));
		SetMsgIDLockMap(MessageKind.ID_C2S_WEAREQUIP, MessageKind.ID_S2C_WEAREQUIP);
        // EvolutionUp_ReceiveEvent handles the quality-upgrade reply, so the handler name and the
        // message name differ. Trace this feature by its MessageKind.
        DisPatch.AddEvent(MessageKind.ID_S2C_UPDATEQUALITY, new OnMsgRetCallback(EvolutionUp_ReceiveEvent));
		SetMsgIDLockMap(MessageKind.ID_C2S_UPDATEQUALITY, MessageKind.ID_S2C_UPDATEQUALITY);
        // The skill level-up reply and its request are paired the same way as the quality upgrade
        // above.
        DisPatch.AddEvent(MessageKind.ID_S2C_UP_SKILL_LEVEL, new OnMsgRetCallback(SkillLevelUp_ReceiveEvent));
		SetMsgIDLockMap(MessageKind.ID_C2S_UP_SKILL_LEVEL, MessageKind.ID_S2C_UP_SKILL_LEVEL);
        // Intensify_ReceiveEvent handles the grid-level reply, and the next line pairs the
        // grid-level request with it.
        DisPatch.AddEvent(MessageKind.ID_S2C_UPGRID_LEVEL, new OnMsgRetCallback(Intensify_ReceiveEvent));
		SetMsgIDLockMap(MessageKind.ID_C2S_UPGRID_LEVEL, MessageKind.ID_S2C_UPGRID_LEVEL);
        // Shop info is registered without a pairing, but the buy flow below is paired. Its request
        // ID_C2S_BUYPLAYERSHOPITEM maps to ID_S2C_BUYPLAYERSHOPITEMRET, whose name ends in RET
        // rather than repeating the request name.
        DisPatch.AddEvent(MessageKind.ID_S2C_PLAYERSHOPITEM, new OnMsgRetCallback(ShopInfo_ReceiveEvent));
        DisPatch.AddEvent(MessageKind.ID_S2C_BUYPLAYERSHOPITEMRET, new OnMsgRetCallback(BuyGoods_ReceiveEvent));
		SetMsgIDLockMap(MessageKind.ID_C2S_BUYPLAYERSHOPITEM, MessageKind.ID_S2C_BUYPLAYERSHOPITEMRET);
        // GetGold_ReceiveEvent handles the USEHANDGOLD reply, and the next line pairs the request
        // of the same name with it.
        DisPatch.AddEvent(MessageKind.ID_S2C_USEHANDGOLD, new OnMsgRetCallback(GetGold_ReceiveEvent));
		SetMsgIDLockMap(MessageKind.ID_C2S_USEHANDGOLD, MessageKind.ID_S2C_USEHANDGOLD);
		// MonthReward_ReceiveEvent handles the sign reply, and ID_C2S_SIGN_REQ is paired with it
		// on the next line.
		DisPatch.AddEvent(MessageKind.ID_S2C_SIGN_RET, new OnMsgRetCallback(MonthReward_ReceiveEvent));
		SetMsgIDLockMap(MessageKind.ID_C2S_SIGN_REQ, MessageKind.ID_S2C_SIGN_RET);
        // The two dragon replies, feeding and dragon skill upgrade, get handlers but no request
        // pairing.
        DisPatch.AddEvent(MessageKind.ID_S2C_FEED_DRAGON_RET, new OnMsgRetCallback(FeedDragon_ReceiveEvent));
        DisPatch.AddEvent(MessageKind.ID_S2C_UP_DRAGON_SKILL_RET, new OnMsgRetCallback(SkillUpDragon_ReceiveEvent));
        // Hero additions, talk responses, horn notices, world notices and the two mail replies are
        // all registered with no pairing.
        DisPatch.AddEvent(MessageKind.ID_S2C_ADDHERO, new OnMsgRetCallback(AddHero_ReceiveEvent));
        DisPatch.AddEvent(MessageKind.ID_S2C_RESPONSETALK, new OnMsgRetCallback(ResponseTalk_ReceiveEvent));
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFYHORN, new OnMsgRetCallback(NotifyHornTalk_ReceiveEvent));
        DisPatch.AddEvent(MessageKind.ID_S2C_WORLDNOTICE, new OnMsgRetCallback(WorldNotice_ReceiveEvent));
        DisPatch.AddEvent(MessageKind.ID_S2C_GET_MAIL, new OnMsgRetCallback(SystemEmail_ReceiveEvent));
        DisPatch.AddEvent(MessageKind.ID_S2C_DEL_MAIL, new OnMsgRetCallback(DelEmail_ReceiveEvent));
        // RecvRegisterName_ReceiveEvent handles ID_S2C_RegisterName. This id is separate from
        // ID_S2C_RESPONSEREGISTER, which RegistName_ReceiveEvent handles further down, and each
        // has its own handler.
        DisPatch.AddEvent(MessageKind.ID_S2C_RegisterName, new OnMsgRetCallback(RecvRegisterName_ReceiveEvent));
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_CHEST_ITEM, new OnMsgRetCallback(RecvNotifyChestItem));
		
		// The head-change reply is paired with ID_C2S_CHANGE_HEAD_REQ right after being
		// registered.
		DisPatch.AddEvent(MessageKind.ID_S2C_CHANGE_HEAD_RET, new OnMsgRetCallback(ChangeHead_ReceiveEvent));
		SetMsgIDLockMap(MessageKind.ID_C2S_CHANGE_HEAD_REQ, MessageKind.ID_S2C_CHANGE_HEAD_RET);
		
		// Compounding a single item has a handler but no pairing, unlike the one-key compound
		// reply two blocks below.
		DisPatch.AddEvent(MessageKind.ID_S2C_COMPOSEEQUIP, new OnMsgRetCallback(CompoundItem_ReceiveEvent));
		
		// The one-key equip reply is paired with its REQ id on the next line, as the one-key
		// compound reply is after it.
		DisPatch.AddEvent(MessageKind.ID_S2C_ONE_KEY_EQUIP_RET, new OnMsgRetCallback(OneKeyEquip_ReceiveEvent));
		SetMsgIDLockMap(MessageKind.ID_C2S_ONE_KEY_EQUIP_REQ, MessageKind.ID_S2C_ONE_KEY_EQUIP_RET);
		
		DisPatch.AddEvent(MessageKind.ID_S2C_ONE_KEY_COMPOSEEQUIP_RET, new OnMsgRetCallback(OneKeyCompound_ReceiveEvent));
		SetMsgIDLockMap(MessageKind.ID_C2S_ONE_KEY_COMPOSEEQUIP_REQ, MessageKind.ID_S2C_ONE_KEY_COMPOSEEQUIP_RET);
		
		// The server's kick notice is routed to DisConnect, with no request pairing.
		DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFYSERVERKICK, new OnMsgRetCallback(DisConnect));
		
        // The lord-experience reply is paired with ID_C2S_ADD_LORD_EXP_REQ.
        DisPatch.AddEvent(MessageKind.ID_S2C_ADD_LORD_EXP_RET, new OnMsgRetCallback(AddLordExpRet));
        SetMsgIDLockMap(MessageKind.ID_C2S_ADD_LORD_EXP_REQ, MessageKind.ID_S2C_ADD_LORD_EXP_RET);
        // The activity-event reply uses the same base name on both sides of the pairing,
        // ID_C2S_ACTIVITYEVENT and ID_S2C_ACTIVITYEVENT.
        DisPatch.AddEvent(MessageKind.ID_S2C_ACTIVITYEVENT, new OnMsgRetCallback(ActivityRet));
        SetMsgIDLockMap(MessageKind.ID_C2S_ACTIVITYEVENT, MessageKind.ID_S2C_ACTIVITYEVENT);
        // GetGoldFlagRet receives the gold-flag notice, which has no pairing.
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFYGOLDFLAG, new OnMsgRetCallback(GetGoldFlagRet));
        // Task-activity awards pair on the RECTASKACTYVITY spelling used in MessageKind. Both ids
        // must be written exactly as they are declared there.
        DisPatch.AddEvent(MessageKind.ID_S2C_RECTASKACTYVITY_AWARD_RET, new OnMsgRetCallback(ReceiveTaskActivityAwardRet));
        SetMsgIDLockMap(MessageKind.ID_C2S_RECTASKACTYVITY_AWARD_REQ, MessageKind.ID_S2C_RECTASKACTYVITY_AWARD_RET);
        // SuitUp handles the call-fashion reply and ChangeSuit further down handles the
        // change-fashion reply. Each is paired with its own request.
        DisPatch.AddEvent(MessageKind.ID_S2C_CALL_FASHION_RET, new OnMsgRetCallback(SuitUp));
        SetMsgIDLockMap(MessageKind.ID_C2S_CALL_FASHION_REQ, MessageKind.ID_S2C_CALL_FASHION_RET);
        // ID_S2C_UP_AURE_LEVEL_RET is given two handlers in a row, CharmUp here and CharmRandAttr
        // on the next line, through two separate AddEvent calls with the same id.
        DisPatch.AddEvent(MessageKind.ID_S2C_UP_AURE_LEVEL_RET, new OnMsgRetCallback(CharmUp));
        DisPatch.AddEvent(MessageKind.ID_S2C_UP_AURE_LEVEL_RET, new OnMsgRetCallback(CharmRandAttr));
        // The random-attribute request is paired with the aura level-up reply id instead of an id
        // of its own. This matches CharmRandAttr being registered on that reply id just above.
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_RAND_ATTR, MessageKind.ID_S2C_UP_AURE_LEVEL_RET);
        // CharmRandAttr is registered a second time here, for the use-random-attribute reply, so
        // the one method is reached from two different message ids.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_USE_RAND_ATTR, new OnMsgRetCallback(CharmRandAttr));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_USE_RAND_ATTR, MessageKind.ID_S2C_RES_USE_RAND_ATTR);
        // The change-fashion reply is paired with ID_C2S_CHANGE_FASHION_REQ.
        DisPatch.AddEvent(MessageKind.ID_S2C_CHANGE_FASHION_RET, new OnMsgRetCallback(ChangeSuit));
        SetMsgIDLockMap(MessageKind.ID_C2S_CHANGE_FASHION_REQ, MessageKind.ID_S2C_CHANGE_FASHION_RET);
        // The treasure level-up reply is paired with its request. The unlock-new-skill notice on
        // the line after the pairing gets only a handler.
        DisPatch.AddEvent(MessageKind.ID_S2C_UP_TREASURE_LEVEL_RET, new OnMsgRetCallback(TreasureLevelUp));
        SetMsgIDLockMap(MessageKind.ID_C2S_UP_TREASURE_LEVEL_REQ, MessageKind.ID_S2C_UP_TREASURE_LEVEL_RET);
        DisPatch.AddEvent(MessageKind.ID_S2C_UNLOCK_NEW_SKILL, new OnMsgRetCallback(UnlockNewSkill));
        // AddPower handles the fatigue-receive reply. RetBuyFatigue, registered in the
        // no-man's-land block, handles the separate fatigue-buy reply.
        DisPatch.AddEvent(MessageKind.ID_S2C_RECEIVE_FATIGUE_RET, new OnMsgRetCallback(AddPower));
        SetMsgIDLockMap(MessageKind.ID_C2S_RECEIVE_FATIGUE_REQ, MessageKind.ID_S2C_RECEIVE_FATIGUE_RET);
        // Card turning uses two ids. The server notice goes to NotifyTurnCard with no pairing. The
        // turn result goes to TurnCardRet and is paired with the turn request.
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_TURN_CARD, new OnMsgRetCallback(NotifyTurnCard));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_TURN_CARD, new OnMsgRetCallback(TurnCardRet));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_TURN_CARD, MessageKind.ID_S2C_RES_TURN_CARD);
        // The dark-hunt copy addition and the PVP fetch reply are registered without pairings.
        DisPatch.AddEvent(MessageKind.ID_S2C_ADD_DRAK_HUNT_ECTYPE, new OnMsgRetCallback(AddDarkHuntEctype));
        DisPatch.AddEvent(MessageKind.ID_S2C_GetPVP, new OnMsgRetCallback(GetPVPRet));


        // The rank info reply and both battle-point rank replies, full and simple, have their own
        // handlers. None of them is paired.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_RANK_INFO, new OnMsgRetCallback(GetRankRet));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_PLAYER_GP_RANK, new OnMsgRetCallback(GetBattlePointRankRet));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_PLAYER_SIMPLE_GP_RANK, new OnMsgRetCallback(GetBattlePointRankRet_Simple));
        DisPatch.AddEvent(MessageKind.ID_S2C_EnterPVP, new OnMsgRetCallback(EnterPVPRet));

        SetMsgIDLockMap(MessageKind.ID_C2S_EnterPVP, MessageKind.ID_S2C_EnterPVP);
        DisPatch.AddEvent(MessageKind.ID_S2C_PVPEnd, new OnMsgRetCallback(PVPEndRet));

        SetMsgIDLockMap(MessageKind.ID_C2S_PVPEnd, MessageKind.ID_S2C_PVPEnd);
        // Changing the PVP defence is paired with its reply. The new-mail notice after it is
        // registered alone.
        DisPatch.AddEvent(MessageKind.ID_S2C_ChangePVPDefence, new OnMsgRetCallback(ChangePVPDefenceRet));
        SetMsgIDLockMap(MessageKind.ID_C2S_ChangePVPDefence, MessageKind.ID_S2C_ChangePVPDefence);
        DisPatch.AddEvent(MessageKind.ID_S2C_NEW_MAIL, new OnMsgRetCallback(OnReceiveNewMail));
        // BuyPVPCount handles the added-fight-count reply, paired with ID_C2S_ADDPVPFIGHTCOUNT.
        DisPatch.AddEvent(MessageKind.ID_S2C_ADDPVPFIGHTCOUNT, new OnMsgRetCallback(BuyPVPCount));
        SetMsgIDLockMap(MessageKind.ID_C2S_ADDPVPFIGHTCOUNT, MessageKind.ID_S2C_ADDPVPFIGHTCOUNT);
      
        // ShowMsg2_ReceiveEvent handles the NOTIFYSHOWMSG id. This is separate from
        // ShowMsg_ReceiveEvent, registered near the top for ID_S2C_SHOWMSG.
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFYSHOWMSG, new OnMsgRetCallback(ShowMsg2_ReceiveEvent));
        // The register response, card verification, order fetch and PVP info replies are all
        // registered without pairings.
        DisPatch.AddEvent(MessageKind.ID_S2C_RESPONSEREGISTER, new OnMsgRetCallback(RegistName_ReceiveEvent));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_CARD_VERIFY, new OnMsgRetCallback(CardVerifyRet));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_ORDER, new OnMsgRetCallback(GetOrderRet));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_PVP_INFO, new OnMsgRetCallback(GetPVPInfoRet));

        // GetAllChargeRet receives the all-charge-count reply, which has no pairing.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_ALLCHARGENUM, new OnMsgRetCallback(GetAllChargeRet));

        // Get7DayRet handles the seven-day reply. Its MessageKind names use the SENVEN spelling on
        // both sides of the pairing.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_SENVEN_DAY, new OnMsgRetCallback(Get7DayRet));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_SENVEN_DAY, MessageKind.ID_S2C_RES_SENVEN_DAY);

        // The total-add change notice is registered alone, as server notices are throughout this
        // method.
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_TOTALADD_CHANGE, new OnMsgRetCallback(GetTotalAddChangeRet));

        // The business-activity reward reply is paired with ID_C2S_REQ_BUS_ACT_REWARD.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_BUS_ACT_REWARD, new OnMsgRetCallback(GetBusActRewardRet));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_BUS_ACT_REWARD, MessageKind.ID_S2C_RES_BUS_ACT_REWARD);

        // GetAchevementItemsInfo is bound to the achievement-shop buy reply and has no pairing,
        // while the mall-buy reply further down is paired.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_BUY_ACHIEVE_SHOP_ITEM, new OnMsgRetCallback(GetAchevementItemsInfo));
  
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_WORLD, new OnMsgRetCallback(Enter_WorldMap));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_WORLD, MessageKind.ID_S2C_RES_WORLD);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_WORLD_RAND, new OnMsgRetCallback(WorldRand));

        // Battle begin and battle over are both paired with their requests. Each reply has its own
        // handler, Battle_Begin and Battle_Over.
        DisPatch.AddEvent(MessageKind.ID_S2C_BEGIN_BATTLE, new OnMsgRetCallback(Battle_Begin));
        SetMsgIDLockMap(MessageKind.ID_C2S_BEGIN_BATTLE, MessageKind.ID_S2C_BEGIN_BATTLE);

        DisPatch.AddEvent(MessageKind.ID_S2C_BATTLE_OVER, new OnMsgRetCallback(Battle_Over));
        SetMsgIDLockMap(MessageKind.ID_C2S_BATTLE_OVER, MessageKind.ID_S2C_BATTLE_OVER);

        //游戏:关卡/章节/地图
        DisPatch.AddEvent(MessageKind.ID_S2C_RECEIVESTARAWARD, new OnMsgRetCallback(StarAwardAddOrUpdate));

        //新成就系统
        DisPatch.AddEvent(MessageKind.ID_S2C_RECEIVE_ACHIEVE_AWARD, new OnMsgRetCallback(AchieveAwardAddOrUpdate));
        // The achievement-award reply registered just above is paired with the request of the same
        // name.
        SetMsgIDLockMap(MessageKind.ID_C2S_RECEIVE_ACHIEVE_AWARD, MessageKind.ID_S2C_RECEIVE_ACHIEVE_AWARD);

        //游戏:任务
        DisPatch.AddEvent(MessageKind.ID_S2C_COMLETETASK_RET, new OnMsgRetCallback(ComleteTaskAddOrUpdate));
        // Completing a task is paired with its reply, but accepting a task on the next line is
        // not.
        SetMsgIDLockMap(MessageKind.ID_C2S_COMLETETASK_REQ, MessageKind.ID_S2C_COMLETETASK_RET);
        DisPatch.AddEvent(MessageKind.ID_S2C_ACCEPT_TASK, new OnMsgRetCallback(AcceptTaskAddOrUpdate));

        //游戏:关卡/活动 
        DisPatch.AddEvent(MessageKind.ID_S2C_OPEMDROPITEM, new OnMsgRetCallback(OpenDrapItemAddOrUpdate));
        // Opening a drop item is paired with its reply. The activity-data reply after it has no
        // pairing.
        SetMsgIDLockMap(MessageKind.ID_C2S_OPEMDROPITEM, MessageKind.ID_S2C_OPEMDROPITEM);
        DisPatch.AddEvent(MessageKind.ID_S2C_GETACTIVITYDATA_RET, new OnMsgRetCallback(ActivityAddOrUpdate));
        //游戏:boss属性爬塔
        DisPatch.AddEvent(MessageKind.ID_S2C_UNLOCK_BOSS_TOWER, new OnMsgRetCallback(UnlockBossTowerUpdate));
        // Boss-tower award and reset replies get handlers but no pairings, like the unlock notice
        // above them.
        DisPatch.AddEvent(MessageKind.ID_S2C_RECEIVE_BOSSTOWER_RET, new OnMsgRetCallback(ReceiveBossTowerAwardUpdate));
        DisPatch.AddEvent(MessageKind.ID_S2C_RESET_BOSS_TOWER_RET, new OnMsgRetCallback(ResetBossTowerUpdate));
        // Sweeping and buying more copy attempts are each paired with their replies.
        // RetBuEctypeCount handles the purchase.
        DisPatch.AddEvent(MessageKind.ID_S2C_SWEEP_RET, new OnMsgRetCallback(RetSweep));
        SetMsgIDLockMap(MessageKind.ID_C2S_SWEEP_REQ, MessageKind.ID_S2C_SWEEP_RET);
        DisPatch.AddEvent(MessageKind.ID_S2C_BUY_RESECTYPECOUNT_RET, new OnMsgRetCallback(RetBuEctypeCount));
        SetMsgIDLockMap(MessageKind.ID_C2S_BUY_RESECTYPECOUNT_REQ, MessageKind.ID_S2C_BUY_RESECTYPECOUNT_RET);
        //游戏:无主之地
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_NOMANLAND_INFO, new OnMsgRetCallback(RetNomanLandInfo));
        // None of the no-man's-land refresh, buy-times and two rank replies is paired here.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_NOMANLAND_REFRESH, new OnMsgRetCallback(RetNomanLandRefresh));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_NOMANLAND_BUY_TIMES, new OnMsgRetCallback(RetNomanLandBuyTimes));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_NOMANLAND_RANK_BASE, new OnMsgRetCallback(RetNomanLandRankBase));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_NOMANLAND_RANK_DETAIL, new OnMsgRetCallback(RetNomanLandRankDetail));
        // RetBuyFatigue handles the fatigue purchase reply, which is separate from the
        // fatigue-receive reply that AddPower handles.
        DisPatch.AddEvent(MessageKind.ID_S2C_BUY_FATIGUE_RET, new OnMsgRetCallback(RetBuyFatigue));
        // ReceiveBarInfo handles the draw-info reply and ReceiveLuckDraw handles the draw result.
        // Only the draw request is paired.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_DRAWINFO, new OnMsgRetCallback(ReceiveBarInfo));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_LUCKDRAW, new OnMsgRetCallback(ReceiveLuckDraw));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_LUCKDRAW, MessageKind.ID_S2C_RES_LUCKDRAW);

        // The hello response, the sign notice and the sign-verification reply are registered
        // without pairings.
        DisPatch.AddEvent(MessageKind.ID_S2C_RESPONSEHELLO, new OnMsgRetCallback(ReceiveHelloRet));
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFYSIGN, new OnMsgRetCallback(ReceiveNotifySign));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_VERIFYSIGN, new OnMsgRetCallback(ReceiveVerifySign));
        // Opening a pet is paired with its reply. The pet-info notice goes to ChangeSummon, and
        // the RES_PET_INFO reply registered later goes to ReceiveSummonInfo.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_OPEN_PET, new OnMsgRetCallback(OpenPet));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_OPEN_PET, MessageKind.ID_S2C_RES_OPEN_PET);
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_PET_INFO, new OnMsgRetCallback(ChangeSummon));
        // OnNewChatFlag_ReceiveEvent takes the new-horn notice. This is a separate id from
        // ID_S2C_NOTIFYHORN, which NotifyHornTalk_ReceiveEvent handles.
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_NEWHORN, new OnMsgRetCallback(OnNewChatFlag_ReceiveEvent));
        // BuyPVPCDPet handles the PVP cooldown purchase reply, paired with ID_C2S_REQ_BUY_PVP_CD.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_BUY_PVP_CD, new OnMsgRetCallback(BuyPVPCDPet));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_BUY_PVP_CD, MessageKind.ID_S2C_RES_BUY_PVP_CD);
        //进入狂猎 返回进度
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_CRUSADE_RESTART, new OnMsgRetCallback(SpringHuntingCrusadeRestart));
        // The crusade restart request is paired with the reply registered just above.
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_CRUSADE_RESTART, MessageKind.ID_S2C_RES_CRUSADE_RESTART);

        // 封号
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_FORBID, new OnMsgRetCallback(ReceiveNotifyForbid));
        // 禁言
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_TALK, new OnMsgRetCallback(ReceiveNotifyTalk));

        // 公会聊天推送信息
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_KTALK, new OnMsgRetCallback(ReceiveNotifyKTalk));
        // ReceiveKTalk handles the direct talk reply, and the reset-data notice after it gets its
        // own handler.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_KTALK, new OnMsgRetCallback(ReceiveKTalk));
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_RESET_DATA, new OnMsgRetCallback(ReceiveNotifyResetData));
        //服务器开始时间
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_SERVER_OPEN_TIME, new OnMsgRetCallback(ReceiveNotifyServerOpenTime));

        // The crusade sweep reply and the crusade progress-award reply have handlers but no
        // pairing.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_CRUSADE_SWEEP, new OnMsgRetCallback(ReceiveSpringHuntingSweep));

        DisPatch.AddEvent(MessageKind.ID_S2C_RECEIVE_CRUSADE_PROGRESS_AWARD_RET, new OnMsgRetCallback(ReceiveSpringHuntingCrusadeAward));
        //狂猎精英关卡
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_ELITE_FLAG, new OnMsgRetCallback(ReceiveEliteFlag));
        // Upgrading the gun is paired with its reply.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_UP_GUN, new OnMsgRetCallback(ReceiveUpGun));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_UP_GUN, MessageKind.ID_S2C_RES_UP_GUN);
        // ReceiveSummonInfo handles the requested pet info, separate from the pushed pet-info
        // notice that ChangeSummon handles.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_PET_INFO, new OnMsgRetCallback(ReceiveSummonInfo));
        // Activity-shop info is unpaired, while buying from the activity shop is paired.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_ACT_SHOP_INFO, new OnMsgRetCallback(ReceiveActShopInfo));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_BUY_ACT_SHOP, new OnMsgRetCallback(ReceiveBuyActShop));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_BUY_ACT_SHOP, MessageKind.ID_S2C_RES_BUY_ACT_SHOP);
        // ReceiveBuyActShootInfo handles shoot info and ReceiveBuyActShoot handles the shoot
        // result. Only the shoot request is paired.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_ACT_SHOOT_INFO, new OnMsgRetCallback(ReceiveBuyActShootInfo));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_ACT_SHOOT, new OnMsgRetCallback(ReceiveBuyActShoot));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_ACT_SHOOT, MessageKind.ID_S2C_RES_ACT_SHOOT);
        // The open-function info reply is registered alone.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_OPEN_FUNCTION_INFO, new OnMsgRetCallback(ReceiveOpenFunctionInfo));
        // Hot lucky-draw info is unpaired, and the hot lucky-draw result is paired with its
        // request.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_LUCK_DRAW_HOT_INFO, new OnMsgRetCallback(ReceiveLuckDrawhotInfo));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_LUCK_DRAW_HOT, new OnMsgRetCallback(ReceiveLuckDrawhot));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_LUCK_DRAW_HOT, MessageKind.ID_S2C_RES_LUCK_DRAW_HOT);

        //多人对战
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_MULTIPVP_OPPONENT, new OnMsgRetCallback(ReceiveMultiPVPOppnent));
        // In multi-player PVP, the opponent and end requests are paired. The start reply on the
        // next line is registered alone.
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_MULTIPVP_OPPONENT, MessageKind.ID_S2C_RES_MULTIPVP_OPPONENT);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_MULTIPVP_START, new OnMsgRetCallback(ReceiveMultiPVPStart));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_MULTIPVP_END, new OnMsgRetCallback(ReceiveMultiPVPEnd));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_MULTIPVP_END, MessageKind.ID_S2C_RES_MULTIPVP_END);

        //公会PVP
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GROUP_BATTLE_OPPONENT, new OnMsgRetCallback(ReceiveGroupBattleOppnent));
        // In guild PVP only the battle-end request is paired. Start, defence change, purchase,
        // info and point-change messages get handlers only.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GROUP_BATTLE_START, new OnMsgRetCallback(ReceiveGroupBattleStart));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GROUP_BATTLE_END, new OnMsgRetCallback(ReceiveGroupBattleEnd));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_GROUP_BATTLE_END, MessageKind.ID_S2C_RES_GROUP_BATTLE_END);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GROUP_BATTLE_CHANGE_DEF, new OnMsgRetCallback(ReceiveGroupBattleChangeDef));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_BUY_GROUP_BATTLE, new OnMsgRetCallback(ReceiveGBuyGroupBattle));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GROUP_BATTLE_INFO, new OnMsgRetCallback(ReceiveGroupBattleInfo));       
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_GROUP_POINT_CHANGE, new OnMsgRetCallback(ReceiveGroupPointChange));

        //假日 运营活动礼包
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_HOLIDAY, new OnMsgRetCallback(ReceiveGetHolidayInfo));
        // The holiday reward reply has a handler but no request pairing of its own.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_HOLIDAY_REWARD, new OnMsgRetCallback(ReceiveGetHolidayReward));
        // The holiday request is paired with the RES_GET_HOLIDAY info reply registered just above.
        // It is not paired with the holiday reward reply id.
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_GET_HOLIDAY, MessageKind.ID_S2C_RES_GET_HOLIDAY);
        // The third holiday-flag notice is registered without a pairing.
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_HOLIDAY_FLAG3, new OnMsgRetCallback(ReceiveNotifyHolidayFlag3));

        //商城
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_BUY_MALL_ITEM,new OnMsgRetCallback(ReceiveBuyMallItem));
        // The mall-buy request is paired with its reply.
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_BUY_MALL_ITEM,MessageKind.ID_S2C_RES_BUY_MALL_ITEM);

        // Equipment-money and rank-match-count replies are registered without pairings.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_EQUIP_MONEYS, new OnMsgRetCallback(ReceiveEquipMoney));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_RANK_MATCH_NUM,new OnMsgRetCallback(ReceiveRankMatchNum));
        
        // The share reply and the award begin and end notices each get their own handler, none
        // paired.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_SHARE, new OnMsgRetCallback(ReceiveShare));
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_AWARD_BEGIN, new OnMsgRetCallback(ReceiveAwardBegin));
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_AWARD_END, new OnMsgRetCallback(ReceiveAwardEnd));

        //新名人堂
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_HUNTER_INFO, new OnMsgRetCallback(ReceiveHunterInfo));
        // Each fame-hall request from here to the end of this block (info, refresh, sign edit and
        // both kudo variants) is paired with its reply.
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_HUNTER_INFO, MessageKind.ID_S2C_RES_HUNTER_INFO);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_HUNTER_REFRESH, new OnMsgRetCallback(ReceiveRefreshHunterInfo));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_HUNTER_REFRESH, MessageKind.ID_S2C_RES_HUNTER_REFRESH);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_EDIT_FAME_SIGN, new OnMsgRetCallback(ReceiveEditFameSign));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_EDIT_FAME_SIGN, MessageKind.ID_S2C_RES_EDIT_FAME_SIGN);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_ADD_KUDO_TO_FAME, new OnMsgRetCallback(ReceiveAddKudoToFame));        
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_ADD_KUDO_TO_FAME, MessageKind.ID_S2C_RES_ADD_KUDO_TO_FAME);
        // ReceiveAddKudoToFame_New handles ID_S2C_RES_ADD_KUDO. This is a separate id from the
        // ADD_KUDO_TO_FAME reply above, and each has its own request pairing.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_ADD_KUDO, new OnMsgRetCallback(ReceiveAddKudoToFame_New));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_ADD_KUDO, MessageKind.ID_S2C_RES_ADD_KUDO);

        //领地
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_TERRITORY_INFO, new OnMsgRetCallback(ReceiveGetTerritoryInfo));
        // Territory info is unpaired, while ending patrol, beginning patrol and collecting rewards
        // are each paired with their own replies.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_END_TERRITORY_PATROL, new OnMsgRetCallback(ReceiveEndTerritoryPatrol));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_END_TERRITORY_PATROL, MessageKind.ID_S2C_RES_END_TERRITORY_PATROL);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_BEGIN_TERRITORY_PATROL, new OnMsgRetCallback(ReceiveBeginTerritoryPatrol));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_BEGIN_TERRITORY_PATROL, MessageKind.ID_S2C_RES_BEGIN_TERRITORY_PATROL);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_TERRITORY_REWARD, new OnMsgRetCallback(ReceiveGetTerritoryReward));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_GET_TERRITORY_REWARD, MessageKind.ID_S2C_RES_GET_TERRITORY_REWARD);

        //发送/下载 话语权语音
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_UPLOAD_FAME_VOICE, MessageKind.ID_S2C_RES_UPLOAD_FAME_VOICE);
        // Here the pairing calls come before the handler registrations, the reverse of most
        // earlier blocks. Both kinds of call complete before this method returns.
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_DOWNLOAD_FAME_VOICE, MessageKind.ID_S2C_RES_DOWNLOAD_FAME_VOICE);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_UPLOAD_FAME_VOICE, new OnMsgRetCallback(RetuUploadFrameVoice));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_DOWNLOAD_FAME_VOICE, new OnMsgRetCallback(RetuDownLoadFrameVoice));

        //战报信息
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_GET_BATTLE_REPORT, MessageKind.ID_S2C_RES_GET_BATTLE_REPORT);
        // The requested battle report and the pushed battle-report notice have separate handlers,
        // and only the request is paired.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_BATTLE_REPORT, new OnMsgRetCallback(ReceiveBattleReport));
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_BATTLE_REPORT, new OnMsgRetCallback(NoticeBattleReport));

        //公会系统
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GROUP_LIST, new OnMsgRetCallback(ReceiveUnionGroupList));
        // The guild list reply and the player's guild info reply are registered without pairings.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_PLAYER_GROUP_INFO,new OnMsgRetCallback(ReceivePlayGroupInfo));
        //公会:建立
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_CREATE_GROUP, MessageKind.ID_S2C_RES_CREATE_GROUP);
        // Creating a guild is paired with ID_S2C_RES_CREATE_GROUP on the line above.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_CREATE_GROUP, new OnMsgRetCallback(ReceiveCreateGroup));
        //公会:加入
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_JOIN_GROUP, MessageKind.ID_S2C_RES_JOIN_GROUP);
        // Joining a guild is paired with its reply on the line above.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_JOIN_GROUP, new OnMsgRetCallback(ReceiveJoinGroup));
        //公会:申请列表
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_GET_GROUP_JOIN_LIST, MessageKind.ID_S2C_RES_GET_GROUP_LIST);
        // ReceiveJoinGroupList handles ID_S2C_RES_GET_GROUP_LIST, the reply paired with the
        // join-list request. That id differs from ID_S2C_RES_GROUP_LIST, which
        // ReceiveUnionGroupList handles at the start of the guild block.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_GROUP_LIST, new OnMsgRetCallback(ReceiveJoinGroupList));
        // Processing an application is paired with its reply. The NOTIFY_JOIN_GROUP_RES notice
        // goes to a separate handler with no pairing.
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_JOIN_GROUP_APPLY_PROCESS, MessageKind.ID_S2C_RES_JOIN_GROUP_APPLY_PROCESS);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_JOIN_GROUP_APPLY_PROCESS, new OnMsgRetCallback(ReceiveApplyProcess));
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_JOIN_GROUP_RES, new OnMsgRetCallback(ReceiveApplyProcessOther));
        //公会:成员列表
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_GET_GROUP_MEMBERS, MessageKind.ID_S2C_RES_GET_GROUP_MEMBERS);
        // The member list reply is paired with ID_C2S_REQ_GET_GROUP_MEMBERS on the line above.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_GROUP_MEMBERS, new OnMsgRetCallback(ReceiveGroupMember));
        //公会:修改宣言
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_MODIFY_GROUP_DECLARE, MessageKind.ID_S2C_RES_MODIFY_GROUP_DECLARE);
        // Editing the guild declaration and editing the guild notice each have their own pair of
        // ids and handlers.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_MODIFY_GROUP_DECLARE, new OnMsgRetCallback(ReceiveModifyDeclare));
        //公会：修改公告
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_MODIFY_GROUP_NOTICE, MessageKind.ID_S2C_RES_MODIFY_GROUP_NOTICE);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_MODIFY_GROUP_NOTICE, new OnMsgRetCallback(ReceiveModifyNotice));
        //公会:退出
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_QUIT_GROUP, MessageKind.ID_S2C_RES_QUIT_GROUP);
        // Quitting, appointing, kicking and disbanding each pair their REQ id with the RES id of
        // the same name.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_QUIT_GROUP, new OnMsgRetCallback(ReceiveQuitGroup));
        //公会：任命职务
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_APPOINT_GROUP_JOB, MessageKind.ID_S2C_RES_APPOINT_GROUP_JOB);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_APPOINT_GROUP_JOB, new OnMsgRetCallback(ReceiveAppointGroup));
        //公会：踢出成员
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_KICK_GROUP_MEMBER, MessageKind.ID_S2C_RES_KICK_GROUP_MEMBER);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_KICK_GROUP_MEMBER, new OnMsgRetCallback(ReceiveKickMember));
        //公会：解散公会
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_DISBAND_GROUP, MessageKind.ID_S2C_RES_DISBAND_GROUP);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_DISBAND_GROUP, new OnMsgRetCallback(ReceiveDisbandGroup));
        //公会：膜拜
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_GROUP_PRAY, MessageKind.ID_S2C_RES_GROUP_PRAY);
        // Praying and collecting pray rewards are paired separately, with ReceiveGroupPray and
        // ReceivePrayReward as handlers.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GROUP_PRAY, new OnMsgRetCallback(ReceiveGroupPray));
        //公会：领取成员奖励
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_GET_GROUP_PRAY_REWARD, MessageKind.ID_S2C_RES_GET_GROUP_PRAY_REWARD);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_GROUP_PRAY_REWARD, new OnMsgRetCallback(ReceivePrayReward));
        //公会：公会动态
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_GET_GROUP_NEWS_LIST, MessageKind.ID_S2C_RES_GET_GROUP_NEWS_LIST);
        // The guild news list and the guild red-point reply are both paired with their requests.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_GROUP_NEWS_LIST, new OnMsgRetCallback(ReceiveGroupNews));
        //公会：红点信息
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_GET_GROUP_TIP, MessageKind.ID_S2C_RES_GET_GROUP_TIP);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_GROUP_TIP, new OnMsgRetCallback(ReceiveGroupRedPoint));
        //通知公会成员有人离开或者退出
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_KICK_GROUP_MEMBER, new OnMsgRetCallback(ReceiveKickGroupMember));
        //公会：冠军荣耀
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_FINAL_TOP, MessageKind.ID_S2C_RES_FINAL_TOP);
        // The champion-honour reply is paired with ID_C2S_REQ_FINAL_TOP. The money, battle-point
        // reward and rank replies that follow have no pairing.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_TOP, new OnMsgRetCallback(ReceiveUnionFinalTop));
        //公会：资金列表
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_GROUP_MONEY, new OnMsgRetCallback(ReceiveUnionMoney));
        //公会：战功奖励领取
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GROUP_BATTLE_POINT_REWARD, new OnMsgRetCallback(ReceiveUnionPvpRewardGet));
        //公会：公会战功排行
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_GROUP_RANK, new OnMsgRetCallback(ReceiveUnionPvpRankGet));
        //公会年度决赛
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_POS, new OnMsgRetCallback(ReceiveUnionPvpFinalPos));
        // Final-stage team, role and power replies each have a handler. Pairings in the
        // final-stage block exist only for ending a match and signing a team.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_DISPTEAM, new OnMsgRetCallback(ReceiveUnionPvpFinalDispTeam));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_DISPROLE, new OnMsgRetCallback(ReceiveUnionPvpFinalDispRole));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_DISPPOWER, new OnMsgRetCallback(ReceiveUnionPvpFinalDispPower));
        // The final start reply is unpaired, but the final end reply below is paired with
        // ID_C2S_REQ_FINAL_END.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_START, new OnMsgRetCallback(ReceiveUnionPvpFinalStart));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_END, new OnMsgRetCallback(ReceiveUnionPvpFinalEnd));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_FINAL_END, MessageKind.ID_S2C_RES_FINAL_END);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_GET_MYTEAM, new OnMsgRetCallback(ReceiveUnionPvpFinalGetMyTeam));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_GET_ALLTEAM, new OnMsgRetCallback(ReceiveUnionPvpFinalAllTeam));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_CANCELTEAM, new OnMsgRetCallback(ReceiveUnionPvpFinalCancelTeam));
        // Signing a team for the final is paired with its reply, while cancelling a team on the
        // line above is not.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_SIGNTEAM, new OnMsgRetCallback(ReceiveUnionPvpFinalSignTeam));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_FINAL_SIGNTEAM, MessageKind.ID_S2C_RES_FINAL_SIGNTEAM);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_KEYDISPTEAM, new OnMsgRetCallback(ReceiveUnionPvpFinalKeyDispTeam));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_OPPOGROUP, new OnMsgRetCallback(ReceiveUnionPvpFinalOppoUnion));
        // The final position-status notice and the NOTIFY_FINAL handlers below are pushed ids with
        // no pairings.
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_FINAL_POSSTATUS, new OnMsgRetCallback(ReceiveNotifyFinalPosStatus));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_USEDHERO, new OnMsgRetCallback(ReceiveUnionPvpFinalUsedHero));
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_FINAL_DISPROLE, new OnMsgRetCallback(ReceiveNotifyFinalDispRole));
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_FINAL_DISPPOWER, new OnMsgRetCallback(ReceiveNotifyNotifyFinalDispPower));
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_FINAL_DISPTEAM, new OnMsgRetCallback(ReceiveNotifyNotifyFinalDispTeam));
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_FINAL_CANCELTEAM, new OnMsgRetCallback(ReceiveNotifyNotifyFinalCancelTeam));
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_FINAL_KEYDISPTEAM, new OnMsgRetCallback(ReceiveNotifyNotifyKeyDispTeam));
        // The final rank and open-flag replies close the final-stage registrations and have no
        // pairing.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_RANK, new OnMsgRetCallback(ReceiveUnionPvpFinalRank));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FINAL_OPEN_FLAG, new OnMsgRetCallback(ReceiveUnionPvpFinalFlag));
        //漩涡副本
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_MAELSTROM_INFO, new OnMsgRetCallback(ReceiveVortexPassInfo));
        // Maelstrom info is paired with its request. Buying maelstrom attempts is paired at the
        // end of the guild-boss block.
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_MAELSTROM_INFO, MessageKind.ID_S2C_RES_MAELSTROM_INFO);
        //公会Boss
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_GROUP_BOSS_INFO, MessageKind.ID_S2C_RES_GROUP_BOSS_INFO);
        // Each of the four guild-boss requests (info, feed, skill upgrade, skill info) is paired
        // with the RES id of the same name.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GROUP_BOSS_INFO, new OnMsgRetCallback(ReceiveUnionBossInfo));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_FEED_GROUP_BOSS, MessageKind.ID_S2C_RES_FEED_GROUP_BOSS);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FEED_GROUP_BOSS, new OnMsgRetCallback(ReceiveFeedBossInfo));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_UP_GROUP_BOSS_SKILL, MessageKind.ID_S2C_RES_UP_GROUP_BOSS_SKILL);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_UP_GROUP_BOSS_SKILL, new OnMsgRetCallback(ReceiveLevelUpBossSkill));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_GROUP_SKILL_INFO, MessageKind.ID_S2C_RES_GROUP_SKILL_INFO);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GROUP_SKILL_INFO, new OnMsgRetCallback(ReceiveBossSkillInfo));
        // ReceiveVortexBuyBattleCount handles the maelstrom attempt purchase and is paired right
        // after.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_BUY_MAELSTROM_CNT, new OnMsgRetCallback(ReceiveVortexBuyBattleCount));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_BUY_MAELSTROM_CNT, MessageKind.ID_S2C_RES_BUY_MAELSTROM_CNT);

        //联平台
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFYHORN2, new OnMsgRetCallback(ReceiveNotifyHorn2));
        // Upgrading and cancelling a hero cheat and binding an account are each paired with their
        // replies.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_UP_HERO_CHEAT, new OnMsgRetCallback(ReceiveMsgUpCheats));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_UP_HERO_CHEAT, MessageKind.ID_S2C_RES_UP_HERO_CHEAT);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_CANCEL_HERO_CHEAT, new OnMsgRetCallback(ReceiveMsgCancelCheats));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_CANCEL_HERO_CHEAT, MessageKind.ID_S2C_RES_CANCEL_HERO_CHEAT);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_BIND_ACCOUNT, new OnMsgRetCallback(ReceiveMsgBindAccount));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_BIND_ACCOUNT, MessageKind.ID_S2C_RES_BIND_ACCOUNT);
        // Receipt verification, the order-complete notice, recharge list, reload version, recharge
        // activity data, limit flag and activity reward are all registered without pairings.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_VERIFY_RECEIPT,new OnMsgRetCallback(ReceiveMsgVerifyReceiptResult));
        DisPatch.AddEvent(MessageKind.ID_S2C_NTF_ORDER_COMPLETE,new OnMsgRetCallback(ReceiveMsgNtfOrderCompleted));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_RECHARGE_GET_ALL_INFO,new OnMsgRetCallback(ReceiveMsgGetChargelist_New));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_RELOAD_VER,new OnMsgRetCallback(ReceiveMsgGetReloadVer));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_RECHARGE_GET_ACTIVE_DATA,new OnMsgRetCallback(ReceiveMsgGetActiveData));
        DisPatch.AddEvent(MessageKind.ID_S2C_NOTIFY_LIMITFLAG,new OnMsgRetCallback(GetLimitFlagRet));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_ACTIVITY_REWARD,new OnMsgRetCallback(ReceiveMsgActivityReward));
        
        // The friend replies are bound to methods on CFriendSystem.Instance. A method-group
        // delegate captures the object that Instance returns at this moment, and a null Instance
        // here makes the delegate creation throw.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_FRIENDS_LIST, new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgFriendList));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_CONTACTERS_LIST, new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgNearFriendList));
        // Offline chat, recommendations and friend requests follow. None of the friend ids is
        // paired through SetMsgIDLockMap.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_OFFLINE_CHATMSG,new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgOfflineFriendMsg));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_RECOM_NEW_FRIENDS,new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgRecomNewFriends));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_ADD_NEW_FRIEND,new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgAddFriend));
        // The RES and NTF versions of add, accept and delete are separate ids with separate
        // CFriendSystem handlers.
        DisPatch.AddEvent(MessageKind.ID_S2C_NTF_ADD_FRIEND_APPLY,new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgNtfAddFriend));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_ADD_FRIENDS_LIST,new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgAddFriendsList));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_ACCEPT_ADD_FRIEND,new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgAcceptAddFriend));
        DisPatch.AddEvent(MessageKind.ID_S2C_NTF_ACCEPT_ADD_FRIEND,new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgNtfAcceptAddFriend));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_DENY_ADD_FRIEND,new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgDenyAddFriend));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_DEL_FRIEND,new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgDeleteFriend));
        DisPatch.AddEvent(MessageKind.ID_S2C_NTF_DEL_FRIEND,new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgNtfDeleteFriend));
        // Sending, receiving and collecting friend fatigue use three ids and three handlers.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_SEND_FRIEND_FATIGUE,new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgSendFriendFatigue));
        DisPatch.AddEvent(MessageKind.ID_S2C_NTF_FRIEND_SEND_FATIGUE,new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgNtfSendFriendFatigue));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_FRIEND_FATIGUE,new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgGetFriendFatigue));
        // ReceiveMsgSearchFriend handles the account-info reply, which is the last friend
        // registration.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_ACCOUNT_INFO,new OnMsgRetCallback(CFriendSystem.Instance.ReceiveMsgSearchFriend));

        // In the ladder block only matching and battle end are paired. Ladder info, battle begin
        // and the rest get handlers only.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_LADDER_INFO,new OnMsgRetCallback(ReceiveMsgLadderInfo));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_LADDER_MATCH,new OnMsgRetCallback(ReceiveMsgLadderMatch));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_LADDER_MATCH,MessageKind.ID_S2C_RES_LADDER_MATCH);
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_LADDER_BATTLE_END,new OnMsgRetCallback(ReceiveMsgLadderBattleEnd));
        SetMsgIDLockMap(MessageKind.ID_C2S_REQ_LADDER_BATTLE_END,MessageKind.ID_S2C_RES_LADDER_BATTLE_END);
        // ReceiveMsgLadderBattleBegin handles the battle-begin reply, which is not paired, unlike
        // the match and end replies around it.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_LADDER_BATTLE_BEGIN,new OnMsgRetCallback(ReceiveMsgLadderBattleBegin));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_LADDER_BATTLE_RECORD,new OnMsgRetCallback(ReceiveMsgLadderBattleRecord));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_LADDER_SEASON_RECORD,new OnMsgRetCallback(ReceiveMsgLadderSeasonRecord));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_LADDER_EXAM_INFO,new OnMsgRetCallback(ReceiveMsgLadderExamInfo));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_LADDER_QUIT_EXAM,new OnMsgRetCallback(ReceiveMsgLadderquitExam));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_LADDER_DEFENCE_INFO,new OnMsgRetCallback(ReceiveMsgLadderDefenceInfo));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_LADDER_SEASON_REWARD,new OnMsgRetCallback(ReceiveMsgLadderSeasonReward));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_LADDER_RANKINPOOL,new OnMsgRetCallback(ReceiveMsgLadderRankInPool));
        // The mystery list, open and reward-take replies and the three NTF mystery notices have
        // separate handlers and no pairings.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_GET_MYSTERYLIST,new OnMsgRetCallback(ReceiveMsgGetMysteryList));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_OPEN_MYSTERY,new OnMsgRetCallback(ReceiveMsgGetStartOpenMysteryRet));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_TAKE_MYSTERYREWARD,new OnMsgRetCallback(ReceiveMsgTakeMysteryrewardRet));
        DisPatch.AddEvent(MessageKind.ID_S2C_NTF_NEW_MYSTERY,new OnMsgRetCallback(ReceiveMsgNewMysteryRet));
        DisPatch.AddEvent(MessageKind.ID_S2C_NTF_OPENING_MYSTERY,new OnMsgRetCallback(ReceiveMsgOpeningMysteryRet));
        DisPatch.AddEvent(MessageKind.ID_S2C_NTF_DECS_MYSTERY_OPENING,new OnMsgRetCallback(ReceiveMsgDecsMyMysteryOpening));

        // The activity-rank active and rank-data replies, and the rank-changed notice after them,
        // end the registrations with no pairings.
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_ACTIVITYRANK_GET_ACTIVE, new OnMsgRetCallback(ReceiveMsgActivitRankGetActive));
        DisPatch.AddEvent(MessageKind.ID_S2C_RES_ACTIVITYRANK_GET_RANKDATA, new OnMsgRetCallback(ReceiveMsgActivitRankGetRankData));
        DisPatch.AddEvent(MessageKind.ID_S2C_NTF_ACTIVITYRANK_RANK_CHANGED, new OnMsgRetCallback(ReceiveNtfActivitRankChanged));

    }
}
