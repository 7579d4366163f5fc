/*
 * Handles server replies and notifications for heroes, chat, world notices, mail, naming,
 * equipment, kicks, PVP, rankings, business activities and payment. Each handler turns the packet
 * into its typed message with PackUtil.Unpack, writes the result into the shared static state in
 * SystemData or SystemGlobal, and then refreshes UI panels got from Mgr.UI.GetPanel. Most
 * refreshes run only when the panel is active. State is written before the refresh calls, so the
 * panels read the new values. Several handlers do nothing unless the message's result field is
 * zero.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnitySystemConf;

public partial class GameAllEx : UnitySystemConf.GameBaseAll
{
    //! 龙技能升级
    public void SkillUpDragon_ReceiveEvent(Packet stPacket)
    {
        S2CMsgUpDragonSkill_Ret kMsgRet;
        kMsgRet = (S2CMsgUpDragonSkill_Ret)PackUtil.Unpack(typeof(S2CMsgUpDragonSkill_Ret), stPacket);
    }

    //! 招募武将
    public void AddHero_ReceiveEvent(Packet stPacket)
    {
        // Taken before the Add below, so the achievement call at the end gets the old and new
        // counts (for example 5 and 6).
        int nHeroNum = SystemData.m_heroInfos.Count;
        S2CMsgAddHero_Ret msgRet = (S2CMsgAddHero_Ret)PackUtil.Unpack(typeof(S2CMsgAddHero_Ret), stPacket);
        SystemData.HeroKeyInfo heroInfo = new SystemData.HeroKeyInfo();

        // Init is called first and then the fields are overwritten. A recruited hero always starts
        // at level 1 with zero experience, stage and equips, whatever Init sets.
        heroInfo.Init();
        int heroID = heroInfo.m_heroID = (int)msgRet.m_ucHeroID;
        int nSkillID;
        byte[] cheatLevel;
        bool bShowText = true;

        heroInfo.m_heroQuality = (int)msgRet.m_ucQuality;
        heroInfo.m_heroLevel = 1;
        heroInfo.m_heroExp = 0;
        heroInfo.m_heroStage = 0;
        heroInfo.m_heroEquips = 0;
        // Four skill slots with the first at level 1, five equip-intensify slots and two awake
        // slots, all zero.
        heroInfo.m_heroSkills = new List<int>() { 1, 0, 0, 0 };
        heroInfo.m_heroEquipIntensify = new List<int>() { 0, 0, 0, 0, 0 };

        heroInfo.m_heroAwakes = new List<int>() { 0, 0 };

        heroInfo.m_uiBossTowerHurtHP = 0;

        // The hero's active skill is element 1, the second entry, of the hero table's born-skill
        // list for this hero ID.
        nSkillID = CData_Hero.GetInstance().GetValue_ByID(heroID).m_BornSkill[1];
        heroInfo.m_uiSkillID = (uint)nSkillID;

        // One cheat-skill level per cheat row configured for this hero. The new byte array is
        // zero-filled, so with 3 rows the list is {0,0,0}.
        int cheatsCount = CData_HeroCheats.GetInstance().GetValue_ByHeroId(heroID).Count;
        cheatLevel = new byte[cheatsCount];
        heroInfo.m_vecCheatSkill = new List<byte>(cheatLevel);

        // The hero is registered in SystemData and in the property data before any UI refresh, so
        // the panels below can see it.
        SystemData.m_heroInfos.Add(heroID, heroInfo);
        Data_HeroProperty.GetData().AddHero(heroID);

        // The gain popup is hidden while the luck-draw frame is visible or while the battle scene
        // is loading or running. Otherwise FRAME_GETHERO opens with the hero marked as new.
        if (UI_HeroLuckDraw.GetInstance().frameObj != null && UI_HeroLuckDraw.GetInstance().frameObj.activeSelf)
        {
            bShowText = false;
        }

        if ( UISceneLoading.Instance.m_SceneType == SceneType.battle)
        {
            bShowText = false;
        }

        if (bShowText)
        {
            Mgr.UI.Active(FrameID.FRAME_GETHERO, new HeroGetInfo() { m_nHeroID = heroID, m_bIsNewHero = true }, true, eUIPrioType.Prio_Default);
        }

        StaticMethod.RefreshRedHeroList();

        UIheroList kPanelHeroList = Mgr.UI.GetPanel<UIheroList>(FrameID.FRAME_HEROLIST);

        // The hero-list panel is told only if it has been created and already holds an entry for
        // this hero ID.
        if (kPanelHeroList.BeCreate && kPanelHeroList.m_heroInfo.ContainsKey(heroID))
        {
            kPanelHeroList.m_heroInfo[heroID].AddHero_ReceiveEvent(msgRet);
        }

        UI_CityMainLogic kMainPanel = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
        if (kMainPanel.Actived)
        {
            kMainPanel.RefreshRedSummon();
            kMainPanel.RefreshTotalPower();
        }
        CAchievementCompleteTipMgr.onAchievementValueChanged(AchievementTargetType.EGettingHero, nHeroNum, nHeroNum + 1);
    }

    //! 聊天
    public void ResponseTalk_ReceiveEvent(Packet stPacket)
    {
        CSMsgResponseTalk kMsgResponseTalk = (CSMsgResponseTalk)PackUtil.Unpack(typeof(CSMsgResponseTalk), stPacket);
        // A nonzero result is dropped with no feedback.
        if (kMsgResponseTalk.m_usResultID == 0)
        {
            // The reply is dropped if the destination account is on the local blacklist.
            if (CreatePlayerChat.GetInstance().IsLaHei(kMsgResponseTalk.m_uiDstAccID))
                return;
            CSMsgResponseTalk.enType enType = (CSMsgResponseTalk.enType)kMsgResponseTalk.m_ucType;
            // The entry is built as if the local player sent it. Level, VIP and name come from
            // SystemData, but the account ID is the destination's and the content is the echoed
            // text.
            SystemData.ChatMesasge kTalk = new SystemData.ChatMesasge();
            kTalk.m_ucFlag1 = 0;
            kTalk.m_ucFlag2 = 0;
            kTalk.m_ucSrcLvl = (byte)SystemData.m_ucLevel;
            kTalk.m_ucSrcVIP = (byte)SystemData.m_ucVipLv;
            kTalk.m_uiSrcAccountID = kMsgResponseTalk.m_uiDstAccID;
            kTalk.m_szSrcName = SystemData.m_strName;
            kTalk.m_usContentLen = kMsgResponseTalk.m_usContentLen;
            kTalk.m_szContent = kMsgResponseTalk.m_szContent.ToString();
            string conContent = CChatNew.Instance().GetPlayerName(kTalk.m_szSrcName) + kTalk.m_szContent;
            // The mini-chat label defaults to the world channel name. The army branch replaces it
            // with the army channel name.
            string conlableName = CChatNew.Instance().GetChatChannelName(ChatInfoType.WorldChat, 0);

            CreatePlayerChat kCreatePlayerChat = Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT);
            kTalk.m_Time = DateTime.Now.ToString("HH:mm");
            // Private messages go to the friend system and return early, so they never reach the
            // world or army lists or the mini chat.
            if (enType == CSMsgResponseTalk.enType.ePlayer)
            {
                CFriendSystem.Instance.ReceiveMsgTalkToPlayer(kMsgResponseTalk.m_uiDstAccID, kMsgResponseTalk.m_szContent, false);
                return;
            }
            else if (enType == CSMsgResponseTalk.enType.eArmy)
            {
                SystemData.m_lArmyChatInfo.m_ChatMsg.Add(kTalk);

                // The unread counter rises only while the army chat is not open, and it is capped
                // at m_ARMYCHATMAXCHATNUM. At the cap it stays unchanged, but the army-chat
                // indicator is still set.
                if (kCreatePlayerChat != null && !kCreatePlayerChat.IsChatOpen(CreatePlayerChat.ChatType.Armychat))
                {
                    if (SystemData.m_lArmyChatInfo.m_unReadChatMsgNum < kCreatePlayerChat.m_ARMYCHATMAXCHATNUM)
                    {
                        SystemData.m_lArmyChatInfo.m_unReadChatMsgNum++;
                    }
                    kCreatePlayerChat.SetArmyChat(true);
                }

                CreatePlayerChat.GetInstance().AddChatMsg(kTalk, CreatePlayerChat.ChatOwner.MyChat, CreatePlayerChat.ChatType.Armychat);
                conlableName = CChatNew.Instance().GetChatChannelName(ChatInfoType.Armychat, 0);
            }
            else
            {
                SystemData.m_lWorldChatInfo.m_ChatMsg.Add(kTalk);
                // Any other type goes to the world list. The raw m_ucType is cast straight to
                // ChatType, so these handlers rely on the two enums sharing numeric values.
                CreatePlayerChat.GetInstance().AddChatMsg(kTalk, CreatePlayerChat.ChatOwner.MyChat, (CreatePlayerChat.ChatType)kMsgResponseTalk.m_ucType);
            }
            // This runs for the army and world branches only, since private messages have already
            // returned.
            Mgr.UI.GetPanel<CChatMiniNew>(FrameID.FRAME_CHATMININEW).AddchatinfoMiniui(conlableName, conContent);
        }
    }

    //! 喇叭消息
    public void NotifyHornTalk_ReceiveEvent(Packet stPacket)
    {
        CSMsgNotifyHorn kMsgHorn = (CSMsgNotifyHorn)PackUtil.Unpack(typeof(CSMsgNotifyHorn), stPacket);
        // Only the first m_usHornNum entries of m_astHornInfo are read.
        for (int i = 0; i < kMsgHorn.m_usHornNum; i++)
        {
            SystemData.ChatMesasge kTalk = new SystemData.ChatMesasge();

            // Horns sent by the local player and horns from blacklisted senders are skipped.
            if (kMsgHorn.m_astHornInfo[i].m_uiSrcAccountID == SystemData.uID)
            {
                continue;
            }

            if (CreatePlayerChat.GetInstance().IsLaHei(kMsgHorn.m_astHornInfo[i].m_uiSrcAccountID))
            {
                continue;
            }

            kTalk.m_ucFlag1 = kMsgHorn.m_astHornInfo[i].m_ucFlag1;
            kTalk.m_ucFlag2 = kMsgHorn.m_astHornInfo[i].m_ucFlag2;
            kTalk.m_ucSrcLvl = kMsgHorn.m_astHornInfo[i].m_ucSrcLvl;
            kTalk.m_ucSrcVIP = kMsgHorn.m_astHornInfo[i].m_ucSrcVIP;
            kTalk.m_uiTalkID = kMsgHorn.m_astHornInfo[i].m_uiTalkID;
            kTalk.m_uiSrcAccountID = kMsgHorn.m_astHornInfo[i].m_uiSrcAccountID;
            kTalk.m_szSrcName = kMsgHorn.m_astHornInfo[i].m_szSrcName;
            kTalk.m_usContentLen = kMsgHorn.m_astHornInfo[i].m_usContentLen;
            kTalk.m_szContent = kMsgHorn.m_astHornInfo[i].m_szContent;
            // The time shown is the local receive time, not the send time.
            kTalk.m_Time = DateTime.Now.ToString("HH:mm");
            // Contains compares with ChatMesasge's own equality. Whether a repeated horn is
            // filtered therefore depends on how that type compares entries.
            if (!SystemData.m_lWorldChatInfo.m_ChatMsg.Contains(kTalk))
            {
                SystemData.m_lWorldChatInfo.m_ChatMsg.Add(kTalk);
                CreatePlayerChat.GetInstance().AddChatMsg(kTalk, CreatePlayerChat.ChatOwner.OtherPeopleChat, CreatePlayerChat.ChatType.WorldChat);
            }
        }
    }

    public void WorldNotice_ReceiveEvent(Packet stPacket)
    {
        // While the iOS review flag is set, every world notice is ignored before it is unpacked.
        if (InitServerConfig.bIosReview)
        {
            return;
        }

        CWorldNotice stMsg = (CWorldNotice)PackUtil.Unpack(typeof(CWorldNotice), stPacket);

        WorldNotice data = new WorldNotice();

        data.m_ucNoticeType = stMsg.m_ucNoticeType;
        data.m_szSrcName = stMsg.m_szSrcName;

        // Exactly three values are copied, so both arrays must hold at least three elements.
        data.m_uiValue[0] = stMsg.m_uiValue[0];
        data.m_uiValue[1] = stMsg.m_uiValue[1];
        data.m_uiValue[2] = stMsg.m_uiValue[2];

        data.m_sContent = stMsg.m_strContent;

        // For non-global notices that have content, the trimmed sender name and the content are
        // joined into the name field as "name|content". Global notices keep the raw name.
        if (stMsg.m_ucNoticeType != (byte)CWorldNotice.NoticeType.EGlobal && data.m_sContent != string.Empty)
        {
            data.m_szSrcName = CTools.Instance().GetStrTextTrim(stMsg.m_szSrcName) + "|" + data.m_sContent;
        }

        // Global notices go to the global panel and all other types go to the common panel.
        if (stMsg.m_ucNoticeType == (byte)CWorldNotice.NoticeType.EGlobal)
        {
            WorldNoticeGlobal kWorldNotice = Mgr.UI.GetPanel<WorldNoticeGlobal>(FrameID.FRAME_WORLDNOTICEGLOBAL);
            kWorldNotice.AddWorldNotice(data);
        }
        else
        {
            WorldNoticeCommon kWordNoticeCommon = Mgr.UI.GetPanel<WorldNoticeCommon>(FrameID.FRAME_WORLDNOTICECOMMON);
            kWordNoticeCommon.AddWorldNotice(data);
        }
    }

    //! 系统邮件
    public void SystemEmail_ReceiveEvent(Packet stPacket)
    {
        SCMsgResponseGetMail msgRet = (SCMsgResponseGetMail)PackUtil.Unpack(typeof(SCMsgResponseGetMail), stPacket);
        // Each mail is sorted by its sender ID. If that ID equals the war-report mail type value,
        // it goes to the war-report store; otherwise it goes to the ordinary unsaved store. An
        // empty array only triggers the two refreshes.
        for (int i = 0; i < msgRet.m_stAllMailData.m_arrMails.Length; i++)
        {
            if (msgRet.m_stAllMailData.m_arrMails[i].m_uiSenderID == (uint)CMailMgr.MailType.enWarReport)
            {
                CMailMgr.GetInstance().AddUnSavedWarReport(msgRet.m_stAllMailData.m_arrMails[i]);
            }
            else
            {
                CMailMgr.GetInstance().AddUnSavedMail(msgRet.m_stAllMailData.m_arrMails[i]);
            }
        }

        // Both the saved and unsaved lists are redrawn after every batch, not only the list that
        // changed.
        Mgr.UI.GetPanel<UIEmailPanel>(FrameID.FRAME_SYSMAIL).ShowSavedMail();
        Mgr.UI.GetPanel<UIEmailPanel>(FrameID.FRAME_SYSMAIL).ShowUnSavedMail();
    }

    //! 刪除邮件
    public void DelEmail_ReceiveEvent(Packet stPacket)
    {
        SCMsgResponseDelMail delMailMsg = (SCMsgResponseDelMail)PackUtil.Unpack(typeof(SCMsgResponseDelMail), stPacket);

        // Only a zero result reaches the mail panel, which receives the whole reply.
        if (delMailMsg.m_usResultID == 0)
        {
            Mgr.UI.GetPanel<UIEmailPanel>(FrameID.FRAME_SYSMAIL).DelMail(delMailMsg);
        }
    }

    //! 建角色时返回名字是否正确
    public void RecvRegisterName_ReceiveEvent(Packet stPacket)
    {
        S2CMsgRegisterName msg = (S2CMsgRegisterName)PackUtil.Unpack(typeof(S2CMsgRegisterName), stPacket);

        switch (msg.m_usResultID)
        {
            // Result 0 accepts the name. Every other listed code shows a tip or dialog and leaves
            // SystemData.m_strName unchanged.
            case 0:
                {
                    // Exactly m_MAXNAMELENGTH bytes of the fixed-size buffer are decoded as UTF-8.
                    // The buffer must be at least that long or GetString throws.
                    SystemData.m_strName = System.Text.Encoding.UTF8.GetString(msg.m_Username, 0, ClientComm.m_MAXNAMELENGTH);

                    // Both name displays are refreshed after the name is stored, so they show the
                    // new value.
                    Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefreshAvatName();
                    Mgr.UI.GetPanel<PlayerHead>(FrameID.FRFRAME_PlAYERHEAD).RefreshPlayerName();
                    break;
                }
            case 1:
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.NameLengthWrong);
                    break;
                }
            case 2:
                {
                    // Result 2 opens the not-enough-money confirm dialog instead of a short tip.
                    Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney, true, eUIPrioType.Prio_Default);
                    break;
                }
            case 1000:
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.NameExist);
                    break;
                }
            case 1001:
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.NameInvalid);
                    break;
                }
            case 1002:
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.SystemError);
                    break;
                }
            case 1003:
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.OutOfTime);
                    break;
                }
            case 1004:
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.NameLengthNotEnough);
                    break;
                }
            // Result codes not listed here are ignored silently.
            default:
                break;

        }
    }

    //! 合成装备
    public void CompoundItem_ReceiveEvent(Packet stPacket)
    {
        // The compound, one-key equip and one-key compound handlers only unpack and forward. All
        // their logic lives in the receiving UI.
        S2CMsgComposeEquip_Ret msgRet = (S2CMsgComposeEquip_Ret)PackUtil.Unpack(typeof(S2CMsgComposeEquip_Ret), stPacket);
        UIItemCompound uICompoundItem = Mgr.UI.GetPanel<UIItemCompound>(FrameID.FRAME_ITEMCOMPOUND);
        uICompoundItem.CompoundItem_ReceiveEvent(msgRet);
    }

    //! 一键装备
    public void OneKeyEquip_ReceiveEvent(Packet stPacket)
    {
        S2CMsgOneKeyEquip_Ret msgRet = (S2CMsgOneKeyEquip_Ret)PackUtil.Unpack(typeof(S2CMsgOneKeyEquip_Ret), stPacket);
        UIHeroEquips.Instance().OneKeyEquip_ReceiveEvent(msgRet);

    }
    
    //! 一键合成
    public void OneKeyCompound_ReceiveEvent(Packet stPacket)
    {
        S2CMsgOnKeyComposeEquip_Ret msgRet = (S2CMsgOnKeyComposeEquip_Ret)PackUtil.Unpack(typeof(S2CMsgOnKeyComposeEquip_Ret), stPacket);
        UIHeroEquipOneKey.Instance().S2COneKeyCompound(msgRet);
     }

    public void DisConnect(Packet stPacket)
    {
        CSMsgNotifyServerKick notify = (CSMsgNotifyServerKick)PackUtil.Unpack(typeof(CSMsgNotifyServerKick), stPacket);

        // Each kick reason maps to its own message-text ID, and any unlisted reason uses the
        // default ID.
        switch ((CSMsgNotifyServerKick.enRes)notify.m_usReasonID)
        {
            case CSMsgNotifyServerKick.enRes.eSKT_ReLogin:
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10054);
                    break;
                }
            case CSMsgNotifyServerKick.enRes.eSKT_Cheat:
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10055);
                    break;
                }
            case CSMsgNotifyServerKick.enRes.eSKT_GMKick:
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10057);
                    break;
                }
            case CSMsgNotifyServerKick.enRes.eSKT_CCOffLine:
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10056);
                    break;
                }
            default:
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10058);
                break;
        }
        // Whatever the reason, the dialog ID is reset to -1 and the client goes back to the login
        // scene after the tip is queued.
        SystemData.shDialogID = -1;
        GotoLoginScene();
    }
    //! 服务器返回玩家获得军团经验成功 
    public void AddLordExpRet(Packet stPacket)
    {
        S2CMsgAddLordExp_Ret msgRet = (S2CMsgAddLordExp_Ret)PackUtil.Unpack(typeof(S2CMsgAddLordExp_Ret), stPacket);
        // Experience is added to the shared total even when the rank panel is closed. The panel is
        // only asked to show the gain when it is active.
        SystemData.m_uiCommandExp += (int)msgRet.m_uiAddExp;
        LordRank lordRank = Mgr.UI.GetPanel<LordRank>(FrameID.FRAME_LORDRANK);
        if (lordRank.actived)
        {
            LordRank.GetInstance().AddLordExp(msgRet);
        }
    }

    /// <summary>
    /// PVP info is handed whole to the CPVPEnter singleton.
    /// </summary>
    public void GetPVPRet(Packet stPacket)
    {
        SCMsgGetPVP msgPVPInfo = (SCMsgGetPVP)PackUtil.Unpack(typeof(SCMsgGetPVP), stPacket);
        CPVPEnter.Instance().S2CGetPVP(msgPVPInfo);
    }

    public void GetBattlePointRankRet(Packet stPacket)
    {
        CCSMsgResPlayerGPRank msgPVPInfo = (CCSMsgResPlayerGPRank)PackUtil.Unpack(typeof(CCSMsgResPlayerGPRank), stPacket);
        // The top-ten list is stored on the union PVP panel even when that panel is inactive, so
        // it is ready when the panel opens.
        Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).m_UnionPointTopTenInfos = msgPVPInfo.m_PlayerInfos;
        if (Mgr.UI.GetPanel<CUnionPvpRank>(FrameID.FRAME_UNITIONPVPRANK).actived)
        {
            Mgr.UI.GetPanel<CUnionPvpRank>(FrameID.FRAME_UNITIONPVPRANK).CreateUnionPersonRank();
        }

        // When m_ucType is 2 and the common rank list is already open, the list is reactivated in
        // union-person rank mode so it redraws with the new data.
        if (msgPVPInfo.m_ucType == 2 && Mgr.UI.GetPanel<CCommonRankList>(FrameID.FRAME_COMMONRANKLIST).actived)
        {
            Mgr.UI.Active(FrameID.FRAME_COMMONRANKLIST, CCommonRankList.RankType.RT_UnionPlayerUnionPerson, true, eUIPrioType.Prio_Default);
        }
    }

    public void GetBattlePointRankRet_Simple(Packet stPacket)
    {
        CCSMsgResPlayerSimpleGPRank msgPVPInfo = (CCSMsgResPlayerSimpleGPRank)PackUtil.Unpack(typeof(CCSMsgResPlayerSimpleGPRank), stPacket);
        // This works like the full rank handler but refreshes only the union PVP panel's point
        // ranking, and only when it is active.
        Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).m_UnionPointTopTenInfos = msgPVPInfo.m_PlayerInfos;
        if (Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).actived)
        {
            Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).CreateUnionPointRankInfo();
        }
    }

    public void GetRankRet(Packet stPacket)
    {
        S2CResRankInfo msgRankInfo = (S2CResRankInfo)PackUtil.Unpack(typeof(S2CResRankInfo), stPacket);
        // Only the success result does anything. The loading, wrong-type and unknown results are
        // ignored.
        switch ((S2CResRankInfo.eResult)msgRankInfo.m_ucResult)
        {
            case S2CResRankInfo.eResult.eResult_Loading:
                break;
            case S2CResRankInfo.eResult.eResult_Suc:
                {
                    // A hall-of-fame list opens the hall-of-fame frame only when ucFameSize is
                    // above zero. An empty hall-of-fame reply falls through to the common rank
                    // list.
                    if (msgRankInfo.m_ucType == (byte)UnitySystemConf.SystemData.EGetRanklistType.EGrt_HallFame
                    && msgRankInfo.ucFameSize > 0)
                    {
                        Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).m_PlayerInfos = msgRankInfo.m_PlayerInfos;
                        Mgr.UI.Active(FrameID.FRAME_HALLFAME);
                    }
                    else
                    {
                        if (msgRankInfo.m_ucType == (byte)UnitySystemConf.SystemData.EGetRanklistType.EGrt_Union_FirstName)
                        {
                            bool bIsHallFame = Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).bIsHallFame;
                            // bIsHallFame marks a union first-name request made for the hall of
                            // fame. It is cleared after one reply, so the next reply of this type
                            // goes to the rank dialog or the common list instead.
                            if (bIsHallFame)
                            {
                                Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).m_PlayerInfos = msgRankInfo.m_PlayerInfos;
                                if (Mgr.UI.GetPanel<CPVPEnter>(FrameID.FRAME_PVPENTER).actived)
                                {
                                    Mgr.UI.GetPanel<CPVPEnter>(FrameID.FRAME_PVPENTER).RefTop5();
                                }
                                Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).bIsHallFame = false;
                                // Each break here leaves the whole switch, so the common rank list
                                // below is skipped.
                                break;
                            }
                            else
                            {
                                // With no hall-of-fame request pending, an open rank dialog takes
                                // the list. If the dialog is closed, control falls through to the
                                // common rank list.
                                UI_Rank_Dlg uiRankDlg = Mgr.UI.GetPanel<UI_Rank_Dlg>(FrameID.UI_Rank);
                                if (uiRankDlg.Actived)
                                {
                                    uiRankDlg.m_PlayerInfos = msgRankInfo.m_PlayerInfos;
                                    uiRankDlg.ShowUI();
                                    break;
                                }
                            }
                        }
                        Mgr.UI.GetPanel<CCommonRankList>(FrameID.FRAME_COMMONRANKLIST).m_PlayerInfos = msgRankInfo.m_PlayerInfos;
                        // The common list is opened with the rank type plus 2 as its argument; for
                        // example, type 3 opens with 5.
                        Mgr.UI.Active(FrameID.FRAME_COMMONRANKLIST, (int)msgRankInfo.m_ucType + 2);
                    }
                }
                break;
            case S2CResRankInfo.eResult.eResult_WrongType:
                break;
            default:
                break;
        }
    }

    public void GetBusActRewardRet(Packet stPacket)
    {
        S2CMsgResBusActReward msgRet = (S2CMsgResBusActReward)PackUtil.Unpack(typeof(S2CMsgResBusActReward), stPacket);
        // Both the activity type and the well ID are 1-based. Type 1 with well 3 updates flag
        // element 0 at position 2. A type of 0 gives index -1 and throws.
        SystemGlobal.m_activity.m_ucBusActFlag[msgRet.m_ucType-1] = CTools.Instance().SetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[msgRet.m_ucType - 1], msgRet.m_ucWellID - 1ul);
        // The flag is written first, so every panel refreshed below sees the reward as claimed.
        if (Mgr.UI.GetPanel<CNewServerActivity>(FrameID.FRAME_NEWSERVERACTIVITY).actived)
        {
            Mgr.UI.GetPanel<CNewServerActivity>(FrameID.FRAME_NEWSERVERACTIVITY).RefBtnState();
        }

        if (SystemGlobal.bHasGetActivityPack)
        {
            UI_CityMainLogic.Instance().CheckCanGetReward();
            UI_CityMainLogic.Instance().ShowRecharpeBtn();
        }
        UI_CityMainLogic.Instance().ShowRecharpeBtn();
        if (Mgr.UI.GetPanel<CBusActWell>(FrameID.FRAME_BUSINESSACTDAYWELL).actived)
        {
            CBusActWell.Instance().ShowbusActDayWellInfos();
        }
        if (Mgr.UI.GetPanel<UI_RechargeAddReward_Dlg>(FrameID.UI_RechargeAddReward).actived)
        {
            Mgr.UI.GetPanel<UI_RechargeAddReward_Dlg>(FrameID.UI_RechargeAddReward).RefreshView();
            CBusAct.Instance().CheckGanGetReward();
        }

        // An open first-recharge panel is closed rather than refreshed.
        if (Mgr.UI.GetPanel<CRechargeFirst>(FrameID.FRAME_RECHARGEFIRST).actived)
        {
            Mgr.UI.GetPanel<CRechargeFirst>(FrameID.FRAME_RECHARGEFIRST).Close();
        }

        CBusAct.Instance().CheckGanGetReward();

        if (Mgr.UI.GetPanel<CBusAcDayRecharge>(FrameID.FRAME_BUSACDAYRECHARGE).actived)
        {
            Mgr.UI.GetPanel<CBusAcDayRecharge>(FrameID.FRAME_BUSACDAYRECHARGE).ShowUI();
            UI_CityMainLogic.Instance().ShowRecharpeBtn();
        }

        if (Mgr.UI.GetPanel<CBusActChallenge>(FrameID.FRAME_BUSINESSACTCHALLENGE).actived)
        {
            CBusActChallenge.Instance().ShowBusActChallengeInfos();
        }

        if (Mgr.UI.GetPanel<CBusActVIP>(FrameID.FRAME_BUSINESSACTVIP).actived)
        {
            // Only the VIP panel is given the well ID, so it can update that entry's value and
            // bought state.
            CBusActVIP.Instance().ShowVIPValue(msgRet.m_ucWellID);
            Mgr.UI.GetPanel<CBusActVIP>(FrameID.FRAME_BUSINESSACTVIP).RefHasBuyInfos(msgRet.m_ucWellID);
        }
        if (Mgr.UI.GetPanel<UI_RechargePack_Dlg>(FrameID.UI_RechargePack).actived)
        {
            Mgr.UI.GetPanel<UI_RechargePack_Dlg>(FrameID.UI_RechargePack).RefreshView();
        }
        if (Mgr.UI.GetPanel<UI_RechargeHeroPack_Dlg>(FrameID.UI_RechargeHeroPack).actived)
        {
            Mgr.UI.GetPanel<UI_RechargeHeroPack_Dlg>(FrameID.UI_RechargeHeroPack).RefreshView();
        }
    }

    public void GetAchevementItemsInfo(Packet stPacket)
    {
        S2CMsgResBuyAchieveShopItem msgRet = (S2CMsgResBuyAchieveShopItem)PackUtil.Unpack(typeof(S2CMsgResBuyAchieveShopItem), stPacket);
        Mgr.UI.GetPanel<UIAchievementItemInfo>(FrameID.FRAME_ACHIEVEMENTITEMINFO).BuyAchievementGoods_ReceiveEvent(msgRet);
    }

   public void GetTotalAddChangeRet(Packet stPacket)
    {
        // The old total is read before it is overwritten. The achievement fires only when the
        // total grows, with both values; for example, 100 to 160 reports 100 and 160.
        int nTotalBeforeGet = (int)SystemData.m_uiTotalCashAdd;
        S2CMsgNotifyTotalAddChange msgRet = (S2CMsgNotifyTotalAddChange)PackUtil.Unpack(typeof(S2CMsgNotifyTotalAddChange), stPacket);
        SystemData.m_uiTotalCashAdd = msgRet.m_uiTotalAdd;
        if (nTotalBeforeGet < (int)SystemData.m_uiTotalCashAdd)
        {
            CAchievementCompleteTipMgr.onAchievementValueChanged(AchievementTargetType.ECollectedInGame, nTotalBeforeGet, (int)SystemData.m_uiTotalCashAdd);
        }

    
        // Today's added amount replaces the stored value rather than adding to it.
        SystemGlobal.m_activity.m_iAddGold = (int)msgRet.m_uiTodayAdd;
        if (Mgr.UI.GetPanel<CSevenDayAct>(FrameID.FRAME_SEVENDAYACT).actived)
        {
            Mgr.UI.GetPanel<CSevenDayAct>(FrameID.FRAME_SEVENDAYACT).ShowAct();
        }
        if (Mgr.UI.GetPanel<CBusActFestival>(FrameID.FRAME_BUSINESSACTFESTIVAL).actived)
        {
            Mgr.UI.GetPanel<CBusActFestival>(FrameID.FRAME_BUSINESSACTFESTIVAL).ShowUI();
        }
        if (Mgr.UI.GetPanel<CBusAcDayRecharge>(FrameID.FRAME_BUSACDAYRECHARGE).actived)
        {
            Mgr.UI.GetPanel<CBusAcDayRecharge>(FrameID.FRAME_BUSACDAYRECHARGE).ShowUI();
        }
        UI_CityMainLogic.Instance().ShowRecharpeBtn();
    }
    
    public void Get7DayRet(Packet stPacket)
    {
        S2CMsgResSevenDay msgRet = (S2CMsgResSevenDay)PackUtil.Unpack(typeof(S2CMsgResSevenDay), stPacket);

        S2CMsgResSevenDay.RetType eRetType = (S2CMsgResSevenDay.RetType)msgRet.m_ucResult;

        // Only kResSuccess sets the seven-day flag. Every other result is ignored.
        switch (eRetType)
        {
            case S2CMsgResSevenDay.RetType.kResSuccess:
                {
                    Mgr.UI.GetPanel<CSevenDayAct>(FrameID.FRAME_SEVENDAYACT).SetFlag();
                }
                break;
            default:
                break;
        }
    }

    public void GetAllChargeRet(Packet stPacket)
    {
        CSMsgResponseAllChargeNum msgRet = (CSMsgResponseAllChargeNum)PackUtil.Unpack(typeof(CSMsgResponseAllChargeNum), stPacket);

        // The cumulative charge amount replaces the stored value, and the grow-fund views redraw
        // only when their panel is active.
        SystemData.m_uiCashNum = msgRet.m_uiAllChargeNum;

        if (Mgr.UI.GetPanel<GrowFund>(FrameID.FRFRAME_GROWFUND).actived)
        {
            Mgr.UI.GetPanel<GrowFund>(FrameID.FRFRAME_GROWFUND).ShowPage();
            GrowFund.Instance().ShowGrowFundTextUI();
            GrowFund.Instance().ShowBuyPeopleUI();
        }
    }

    public void GetPVPInfoRet(Packet stPacket)
    {
        S2CMsgResPvpInfo msgRet = (S2CMsgResPvpInfo)PackUtil.Unpack(typeof(S2CMsgResPvpInfo), stPacket);

        // The reply's contents are not read. Its arrival marks the PVP start time as valid and
        // records Time.time, the seconds since the game started, as the reference point.
        bStartTimeOK = true;
        fTime = Time.time;

        UI_CityMainLogic.Instance().ShowCanGetReward();
        
        if (Mgr.UI.GetPanel<CPVPEnter>(FrameID.FRAME_PVPENTER).actived)
        {
            CPVPEnter.Instance().UpdateView();
        }
    }

    public void ReceiveGBuyGroupBattle(Packet stPacket)
    {
        CSMsgResBuyGroupBattle msgRet = (CSMsgResBuyGroupBattle)PackUtil.Unpack(typeof(CSMsgResBuyGroupBattle), stPacket);
        // On success, one purchased battle is counted and the battle counter is decreased by one.
        // The open union PVP panel then redraws its counts and closes its price popup, passing
        // null as the event argument.
        if (msgRet.m_ucResult == 0)
        {
            SystemData.m_UnionPVPInfo.m_ucBattleBuyNum++;
            SystemData.m_UnionPVPInfo.m_ucBattleNum--;
            if (Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).actived)
            {
                Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).RefBuyNumUI();
                Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).OnBtnClosePrice(null);
            }
        }
    }

    public void ReceiveGroupPointChange(Packet stPacket)
    {
        CSMsgNotifyGPChange msgRet = (CSMsgNotifyGPChange)PackUtil.Unpack(typeof(CSMsgNotifyGPChange), stPacket);
        // All three point values are replaced from the notification before the panel shows them.
        SystemData.m_UnionPVPInfo.m_uiBasePoint = (uint)msgRet.m_usGroupBasePoint;
        SystemData.m_UnionPVPInfo.m_iExtraPoint = msgRet.m_iGroupPoint;
        SystemData.m_UnionPVPInfo.m_uiTotalPoint = msgRet.m_uiGroupTotalPoint;
        if (Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).actived)
        {
            Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).ShowMyInfo();
        }
    }

    public void ReceiveGroupBattleInfo(Packet stPacket)
    {
        CSMsgResGroupBattleInfo msgRet = (CSMsgResGroupBattleInfo)PackUtil.Unpack(typeof(CSMsgResGroupBattleInfo), stPacket);
    }
  
    public void GetOrderRet(Packet stPacket)
    {
        ILog.Warn("Rec msg GetOrderRet");
        CSMsgResponseGetOrder msgRet = (CSMsgResponseGetOrder)PackUtil.Unpack(typeof(CSMsgResponseGetOrder), stPacket);
        // A nonzero result, or a charge ID not in m_DicChargeInfo, ends the handler without
        // starting a payment.
        if (msgRet.m_ucResultID == 0)
        {
            if (!SystemData.m_DicChargeInfo.ContainsKey(msgRet.m_ucChargeID))
            {
                return;
            }

            SystemData.ChargeInfo chargeInfo = SystemData.m_DicChargeInfo[msgRet.m_ucChargeID];

            // The commodity text is decoded from UTF-8 and then trimmed with CTools before it is
            // passed to the SDK.
            string strText = Encoding.UTF8.GetString(msgRet.m_szCommodity);

            // The display name comes from the recharge-text table, looked up by the charge's type
            // and ID. If the lookup reports an error, no payment is started.
            CData_RechargeText_Element element = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(chargeInfo.m_ucType, chargeInfo.m_ucChargeID);

            strText = CTools.Instance().GetStrTextTrim(strText);

            ILog.Warn("GetOrderRet strText: " + strText);
            if (!element.GetError())
            {
                string strItemName = element.m_RechargeName;
                // The current recharge ID is recorded before the SDK call. It is recorded even
                // when the Android/iOS flag is off and no payment call is made.
                SystemData.m_nCurRechargeID = msgRet.m_ucChargeID;
                if (SdkConector.g_useAndroidAndIos)
                {
                    SdkConector.SdkPay(msgRet.m_ullOrderID, strText, msgRet.m_iCash, chargeInfo.m_iBase, strItemName);
                }
            }
        }
    }

    public void CardVerifyRet(Packet stPacket)
    {
        S2CMsgResCardVerify msgRet = (S2CMsgResCardVerify)PackUtil.Unpack(typeof(S2CMsgResCardVerify), stPacket);

        // Success shows nothing. Error results and unknown results both show the error state on
        // the present-code panel, and the other three results show tips by message-text ID.
        switch ((S2CMsgResCardVerify.RetType)msgRet.ucResult)
        {
            case S2CMsgResCardVerify.RetType.eCR_Success:
                break;
            case S2CMsgResCardVerify.RetType.eCR_Error:
                Mgr.UI.GetPanel<CBusPresentCode>(FrameID.FRAME_BUSPRESENTCODE).ShowErrorRet();
                break;
            case S2CMsgResCardVerify.RetType.eCR_NeedWait:
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10095);
                break;
            case S2CMsgResCardVerify.RetType.eCR_Have:
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10096);
                break;
            case S2CMsgResCardVerify.RetType.eCR_Invalid:
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10097);
                break;
            default:
                Mgr.UI.GetPanel<CBusPresentCode>(FrameID.FRAME_BUSPRESENTCODE).ShowErrorRet();
                break;
        }
    }
}
