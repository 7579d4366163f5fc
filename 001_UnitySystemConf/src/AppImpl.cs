/////////////////////////////////////////////////////////////////////////////////
using System;
using System.Collections.Generic;

/// <summary>
/// 角色扮演中的网络通信，应用接口的实现
/// </summary>
class AppImpl : AppInterface
{
    /// <summary>
    /// Records the map ID locally, then sends two requests in order: first one with no arguments,
    /// then one carrying the same map ID. Nothing is returned; the caller only causes the outgoing
    /// messages.
    /// </summary>
    public void worldMap( Int32 mapID )
    {
        // The local map ID is set before either request is sent, so it is already in place when
        // handling of the two requests begins.
        Mgr.Prop.WorldMap.SetMapID(mapID);
        AppInvoker.CallServer( (int)MessageKind.ID_C2S_REQ_WORLD_RAND , new object[0] );
        AppInvoker.CallServer( (int)MessageKind.ID_C2S_REQ_WORLD , new object[]{mapID});
    }

    #region 战斗开始命令

    //-------------------------------------------------------------------
    // 发送战斗开始命令
    public void battleBegin( byte[] bytes , Int32 angerID , Int32 passID , byte heroSoulID , byte achieveEctype)
    {
        // The fighter list is always sent as exactly 10 bytes. Longer input is cut to its first 10
        // entries and shorter input is padded with zeros; for example {4,7,9} goes out as
        // {4,7,9,0,0,0,0,0,0,0}.
        byte[] readyFighters = new byte[10];  //创建一个定长为10 的数组
        // A null bytes array throws here, before anything is sent.
        Int32 len = bytes.Length;
        //开始赋值 
        if ( len > 10 )
        {
            len = 10;
        }
        // The counter is declared outside both loops so the padding loop resumes at the index
        // where copying stopped.
        byte i = 0;
        for (; i < len; ++i)
        {
            readyFighters[i] = bytes[i];
        }
        for (; i < 10; ++i)
        {
            readyFighters[i] = 0;
        }

        // The five values travel positionally, with the fixed 10-byte array first.
        AppInvoker.CallServer((int)MessageKind.ID_C2S_BEGIN_BATTLE , new object[]{ readyFighters , angerID , passID , heroSoulID , achieveEctype});
    }

    #endregion

    #region 战斗结束命令
    /// <summary>
    /// Chooses one of three request paths from the global battle mode. Normal PVP sends a
    /// ladder-end request. Multi-PVP sends one of three requests by sub-type. Any other mode sends
    /// the plain battle-over request with pass, condition and combo data. Each path that sends also
    /// starts waiting for its matching acknowledgement.
    /// </summary>
    public void battleOver(int passID, byte isWin, byte condition, byte DarkHuntHurtPercent, BetterMain bm)
    {
        // Normal PVP is tested first and returns early, so the multi-PVP test below runs only when
        // it is false.
        if (SystemGlobal.isNormalPVP())
        {
			List<SystemGlobal.stBattleHero> battleHeros = SystemGlobal.GetInstance().m_BattleHero;
            List<byte> heroIDList = new List<byte>();
            // The hero IDs of the current battle are copied from the global battle-hero list, in
            // list order and narrowed to bytes.
            for (int i = 0; i < battleHeros.Count;i++ )
            {
                heroIDList.Add((byte)battleHeros[i].nHeroId);
            }
            // The flag is inverted from isWin: 0 becomes 1 and any other value becomes 0. For
            // example, isWin 2 gives win 0.
            byte win = 0;
            if (0 == isWin)
            {
                win = 1;
            }

            {
                CCSMsgReqLadderBattleEnd req = new CCSMsgReqLadderBattleEnd();
                req.m_ucWin = win;
                req.m_ucHeroNum = (byte) heroIDList.Count;
                req.m_arrHeros = heroIDList.ToArray ();

                // The gun ID comes from global system data, not from a parameter.
                req.m_ucGunID = (byte)UnitySystemConf.SystemData.m_GurPVPSelGun;

                // The verification info is attached only when bm is given; otherwise the field
                // keeps whatever the request was constructed with.
                if (null != bm)
                {
                    req.verifyinfo = bm.getClientVeriyInfo();
                }
                AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_LADDER_BATTLE_END, new object[] { req });
                // Waiting for the acknowledgement starts right after the send, in the same call.
                ReceiveMessage.BeginWaitAck(MessageKind.ID_S2C_RES_LADDER_BATTLE_END);
            }
            return;
        }
        if (SystemGlobal.isMorePVP())
        {
            // Both team lists are flattened into one array, first team then second. With 3 and 2
            // heroes, indices 0–2 take first-team entries 0–2 and indices 3–4 take second-team
            // entries 0–1.
            int battleHeroAmount = CPVPEnter.Instance().m_listMoreHeroFirstTeam.Count + CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count;
            byte[] battleHeroIds = new byte[battleHeroAmount];
            for ( int i = 0; i < battleHeroAmount; ++i )
            {
                if ( i < CPVPEnter.Instance().m_listMoreHeroFirstTeam.Count)
                {
                   battleHeroIds[i] = (byte) CPVPEnter.Instance().m_listMoreHeroFirstTeam[i];
                }
                else
                {
                    battleHeroIds[i] = (byte)CPVPEnter.Instance().m_listMoreHeroSecondTeam[i - CPVPEnter.Instance().m_listMoreHeroFirstTeam.Count];
                }
            }

            // This mapping differs from normal PVP: isWin 0 gives 1 and any other value gives 2,
            // so the flag is never 0 here.
            byte win = 2;
            if ( 0 == isWin )
            {
                win = 1;
            }
            // A sub-type not matched below falls to default, which sends nothing and waits for
            // nothing.
            switch ( SystemGlobal.s_morePvpBattleType)
            {
                case subMorePvpBattleType.BaType_MOREPVP:
                    {
                        CCSMsgRequestMultiPvpEnd req = new CCSMsgRequestMultiPvpEnd();

                        req.m_ucWin = win;
                        req.m_ucHeroNum = (byte)battleHeroAmount;
                        req.m_arrHeros = battleHeroIds;
                        if (null != bm)
                        {
                            req.verifyinfo = bm.getClientVeriyInfo();
                        }
                        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_MULTIPVP_END , new object[] { req });
                        ReceiveMessage.BeginWaitAck( MessageKind.ID_S2C_RES_MULTIPVP_END );
                    }
                    break;
                case subMorePvpBattleType.BaType_GroupBattle:
                    {
                        CCSMsgRequestGroupBattleEnd req = new CCSMsgRequestGroupBattleEnd();
                        req.m_ucWin = win;
                        // Group battles also carry the gun chosen for union PVP, taken from global
                        // system data.
                        req.m_ucGunID = (byte)UnitySystemConf.SystemData.m_CurUnionPVPAttGunID;
                        req.m_ucHeroNum = (byte)battleHeroAmount;
                        req.m_arrHeros = battleHeroIds;
                        if (null != bm)
                        {
                            req.verifyinfo = bm.getClientVeriyInfo();
                        }
                        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GROUP_BATTLE_END, new object[] { req });
                        ReceiveMessage.BeginWaitAck(MessageKind.ID_S2C_RES_GROUP_BATTLE_END);
                    }break;
                case subMorePvpBattleType.BaType_GroupFinal:
                    {
                        // The final request has no hero-count field, only the hero ID array.
                        CCSMsgRequestFinalEndVF req = new CCSMsgRequestFinalEndVF();

                        req.m_ucWin = win;
                        req.m_vecHeroID = battleHeroIds;
                        if (null != bm)
                        {
                            req.verifyinfo = bm.getClientVeriyInfo();
                        }
                        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FINAL_END, new object[] { req });
                        ReceiveMessage.BeginWaitAck(MessageKind.ID_S2C_RES_FINAL_END);
                    }break;
                default:
                    break;
            }
        }
        else
        {
            // Any mode other than the two PVP kinds lands here, and isWin is passed through
            // unchanged.
            C2SMsgBattleOver_Req req = new C2SMsgBattleOver_Req();
            req.m_uiPassID = passID;
            req.m_ucIsWIn = isWin;
            req.m_ucConditions = condition;
            req.m_ucDarkHuntHurtPercent = DarkHuntHurtPercent;
            // The combo maximum and interrupt count come from static counters and are narrowed to
            // bytes when copied.
            req.m_ucComboMax = (byte)EctypeCondition.s_CombMaxCount;
            req.m_ucBreakCnt = (byte)EctypeCondition.s_InteruptEnemyCount;
            if (null != bm)
            {
                req.verifyinfo = bm.getClientVeriyInfo();
            }
            AppInvoker.CallServer((int)MessageKind.ID_C2S_BATTLE_OVER, new object[] { req });
            ReceiveMessage.BeginWaitAck(MessageKind.ID_S2C_BATTLE_OVER);
        }
    }
    #endregion

    //-------------------------------------------------------------------
    // 请求领取星级奖励
	public void starAward( byte index )
	{
        AppInvoker.CallServer((int)MessageKind.ID_C2S_RECEIVESTARAWARD , new object[]{index});
	}

    //-------------------------------------------------------------------
    // 请求领取成就奖励
    public void achieveAward(byte type)
    {
        AppInvoker.CallServer((int)MessageKind.ID_C2S_RECEIVE_ACHIEVE_AWARD , new object[]{type});
    }

    //-------------------------------------------------------------------
    // 请求领取成就奖励（带数值）
    public void achieveAwardData(byte type , Int32 number)
    {
        AppInvoker.CallServer((int)MessageKind.ID_C2S_CHANGEACHIEVEDATA , new object[]{type , number});
    }

    public void heroHall()
    {
        
    }

    // 掉落物品(采花)
    public void openDropItem(Int32 m_uiDropItemID)
    {
        AppInvoker.CallServer((int)MessageKind.ID_C2S_OPEMDROPITEM , new object[]{m_uiDropItemID});
    }

    //提交任务
    public void completeTask(Int32 taskID)
    {
        //提交任务增加cd处理
        TaskFrame tFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
        // While the task frame reports its reward cooldown, the submit is dropped and only logged.
        // If the frame is missing, the request is not blocked.
        if(tFrame !=null && tFrame.m_bGetRewardCD)
        {
            ILog.Debug("----taskID: " + taskID + "-------");
            return;
        }
        AppInvoker.CallServer((int)MessageKind.ID_C2S_COMLETETASK_REQ , new object[]{taskID});
    }

    /// <summary>
    /// 信息活动
    /// </summary>
    public void activity()
    {
        AppInvoker.CallServer((int)MessageKind.ID_C2S_GETACTIVITYDATA_REQ, new object[0]);
    }

    //-------------------------------------------------------------------
    // 领取热血城堡宝箱
    //bossTowerFloor:层号
    public void bossTowerAward(Int32 bossTowerFloor)
    {
        // The floor number is sent as the only argument.
        AppInvoker.CallServer((int)MessageKind.ID_C2S_RECEIVE_BOSSTOWER_REQ , new object[]{bossTowerFloor});
    }


    //-------------------------------------------------------------------
    // 重置热血城堡所有层
    public void resetBossTower()
    {
        AppInvoker.CallServer((int)MessageKind.ID_C2S_RESET_BOSS_TOWER_REQ, new object[0]);
    }

    //-------------------------------------------------------------------
    // 攻击boss 扣除boss血量（热血城堡）
    public void bossTowerReduceHP(Int32 bossHP ,BossTowerHeroInfo[] heroHP)
    {
        // The boss HP and the per-hero array are sent together in one message, boss HP first.
        AppInvoker.CallServer((int)MessageKind.ID_C2S_BOSS_TOWER_REDUCE_HP, new object[]{bossHP ,heroHP});
    }

    //-------------------------------------------------------------------
    // 请求英雄列表
    public void reqHeroList()
    {
        AppInvoker.CallServer((int)MessageKind.ID_C2S_ENTERHEROHALL, new object[0]);
    }

    //-------------------------------------------------------------------
    //向服务器发送请求英雄扫荡
    public void reqSweep(Int32 sweepCount, Int32 passID)
    {
        // The sweep count is narrowed to a byte before sending, while passID stays Int32.
        AppInvoker.CallServer((int)MessageKind.ID_C2S_SWEEP_REQ, new object[] { (byte)sweepCount, passID });
    }
    //-------------------------------------------------------------------
    //向服务器发送 购买出战额外次数
    public void BuyResEctypeCount(Int32 passID)
    {
        AppInvoker.CallServer((int)MessageKind.ID_C2S_BUY_RESECTYPECOUNT_REQ ,new object[]{passID});
    }

}
