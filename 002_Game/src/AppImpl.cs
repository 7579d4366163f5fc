/// <summary>
/// 应用层实现类
/// </summary>
using System;
using System.Collections.Generic;
class AppImpl : AppInterface
{
    /// <summary>
    /// 大地图
    /// </summary>
    public void worldMap(int mapID)
    {
        //设置地图信息
        Mgr.Prop.WorldMap.SetMapID(mapID);
        //发送请求副本列表消息
        AppInvoker.CallServer(1184, new object[0]);
        //通过地图进入信息
        object[] parameters = new object[1];
        // The map ID is stored locally before both requests go out, so WorldMap already holds it
        // when replies arrive. The second request carries mapID as its only argument.
        parameters[0] = mapID;
        AppInvoker.CallServer(1107, parameters);
    }
    /// <summary>
    /// 战斗开始
    /// </summary>
    /// <param name="bytes">战斗出场英雄</param>
    public void battleBegin(byte[] bytes, int angerID, int passID, byte heroSoulID, byte achieveEctype)
    {
        // Hero IDs always go out as exactly 10 bytes: extra entries are dropped and missing slots
        // are zero. For example, 3 heroes give their three IDs followed by seven zeros, and 12
        // heroes keep only the first 10.
        byte[] heroIDs = new byte[10];
        int bytesLength = bytes.Length;
        if (bytesLength > 10)
        {
            bytesLength = 10;
        }
        // Both loops share this index, so the zero fill starts exactly where the copy stopped; a
        // byte is wide enough because the index never passes 10.
        byte i = 0;
        for (; i < bytesLength; i++)
        {
            heroIDs[i] = bytes[i];
        }
        for (; i < 10; i++)
        {
            heroIDs[i] = 0;
        }
        // Arguments are positional (heroes, anger, pass, hero soul, achievement flag), so this
        // order has to match what request 1116 expects.
        object[] parameters = new object[5];
        parameters[0] = heroIDs;
        parameters[1] = angerID;
        parameters[2] = passID;
        parameters[3] = heroSoulID;
        parameters[4] = achieveEctype;
        AppInvoker.CallServer(1116, parameters);
    }
    /// <summary>
    /// 战斗结束
    /// </summary>
    public void battleOver(int passID, byte isWin, byte condition, byte DarkHuntHurtPercent, BetterMain bm)
    {
        // Routes by battle kind: ladder PVP, multi-hero PVP, or everything else. Each route sends
        // its own end message and then starts waiting for the matching reply.
        if (SystemGlobal.isNormalPVP())
        {
            List<SystemGlobal.stBattleHero> heroList = SystemGlobal.GetInstance().m_BattleHero;
            System.Collections.Generic.List<byte> HeroId_List = new System.Collections.Generic.List<byte>();
            // Hero IDs are narrowed to bytes, so an integer ID above 255 keeps only its low eight
            // bits.
            for (int i = 0; i < heroList.Count; i++)
            {
                HeroId_List.Add((byte)heroList[i].nHeroId);
            }

            // Ladder win flag: any nonzero isWin becomes 1, and zero stays 0.
            byte win = 1;
            if (isWin == 0)
                win = 0;

            CCSMsgReqLadderBattleEnd msg = new CCSMsgReqLadderBattleEnd();
            msg.m_ucWin = win;
            msg.m_ucHeroNum = (byte)(HeroId_List.Count);
            msg.m_arrHeros = HeroId_List.ToArray();
            msg.m_ucGunID = (byte)UnitySystemConf.SystemData.m_GurPVPSelGun;

            if (null != bm)
            {
                // Verification info is attached only when a BetterMain is supplied; with a null bm
                // the message is sent without it.
                msg.verifyinfo = bm.getClientVeriyInfo();
            }

            object[] parameters = new object[1];
            parameters[0] = msg;
            AppInvoker.CallServer(1354, parameters);
            // The wait starts right after the send, so the ladder end acknowledgement is tracked
            // from that point.
            ReceiveMessage.BeginWaitAck(MessageKind.ID_S2C_RES_LADDER_BATTLE_END);
        }
        else if (SystemGlobal.isMorePVP())
        {
            // First team IDs fill the front of the array and second team IDs follow. With 3 and 2
            // heroes, index 3 reads second team entry 0, for 5 IDs in all.
            int heroUpTeamNum = CPVPEnter.Instance().m_listMoreHeroFirstTeam.Count;
            int heroSealNum = heroUpTeamNum + CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count;
            byte[] HeroIDArray = new byte[heroSealNum];
            for (int i = 0; i < heroSealNum; ++i)
            {
                if (i < heroUpTeamNum)
                {
                    HeroIDArray[i] = (byte)CPVPEnter.Instance().m_listMoreHeroFirstTeam[i];
                }
                else
                {
                    HeroIDArray[i] = (byte)CPVPEnter.Instance().m_listMoreHeroSecondTeam[i - heroUpTeamNum];
                }
            }
            // Multi-hero modes use a different encoding from ladder: a win sends 2 and a loss
            // sends 1.
            byte win = 2;
            if (isWin == 0)
                win = 1;

            switch (SystemGlobal.s_morePvpBattleType)
            {
                // BaType_NONE sends nothing and starts no wait.
                case subMorePvpBattleType.BaType_NONE:
                    break;
                case subMorePvpBattleType.BaType_MOREPVP:
                    CCSMsgRequestMultiPvpEnd msg2 = new CCSMsgRequestMultiPvpEnd();
                    msg2.m_ucWin = win;
                    msg2.m_ucHeroNum = (byte)(heroSealNum);
                    msg2.m_arrHeros = HeroIDArray;
                    if (null != bm)
                    {
                        msg2.verifyinfo = bm.getClientVeriyInfo();
                    }
                    object[] parameters2 = new object[1];
                    parameters2[0] = msg2;
                    AppInvoker.CallServer(1208, parameters2);
                    ReceiveMessage.BeginWaitAck(MessageKind.ID_S2C_RES_MULTIPVP_END);
                    break;
                case subMorePvpBattleType.BaType_GroupBattle:
                    CCSMsgRequestGroupBattleEnd msgGroupBattle = new CCSMsgRequestGroupBattleEnd();
                    msgGroupBattle.m_ucWin = win;
                    msgGroupBattle.m_ucGunID = (byte)UnitySystemConf.SystemData.m_CurUnionPVPAttGunID;
                    msgGroupBattle.m_ucHeroNum = (byte)(heroSealNum);
                    msgGroupBattle.m_arrHeros = HeroIDArray;
                    if (null != bm)
                    {
                        msgGroupBattle.verifyinfo = bm.getClientVeriyInfo();
                    }
                    object[] parametersGroupBattle = new object[1];
                    parametersGroupBattle[0] = msgGroupBattle;
                    AppInvoker.CallServer(1235, parametersGroupBattle);
                    ReceiveMessage.BeginWaitAck(MessageKind.ID_S2C_RES_GROUP_BATTLE_END);
                    break;
                case subMorePvpBattleType.BaType_GroupFinal:
                    // The final variant sends no hero count and no gun ID, only the win flag, the
                    // heroes and the verification info.
                    CCSMsgRequestFinalEndVF msgRequestFinalEndVF = new CCSMsgRequestFinalEndVF();
                    msgRequestFinalEndVF.m_ucWin = win;
                    msgRequestFinalEndVF.m_vecHeroID = HeroIDArray;
                    if (null != bm)
                    {
                        msgRequestFinalEndVF.verifyinfo = bm.getClientVeriyInfo();
                    }
                    object[] parametersFinalEndVF = new object[1];
                    parametersFinalEndVF[0] = msgRequestFinalEndVF;
                    AppInvoker.CallServer(1247, parametersFinalEndVF);
                    ReceiveMessage.BeginWaitAck(MessageKind.ID_S2C_RES_FINAL_END);
                    break;
            }
        }
        else
        {
            // Non-PVP battles also report the highest combo and the interrupted-enemy count from
            // EctypeCondition's static counters, both cast to bytes.
            C2SMsgBattleOver_Req msg = new C2SMsgBattleOver_Req();
            msg.m_uiPassID = passID;
            msg.m_ucIsWIn = isWin;
            msg.m_ucConditions = condition;
            msg.m_ucDarkHuntHurtPercent = DarkHuntHurtPercent;
            msg.m_ucComboMax = (byte)EctypeCondition.s_CombMaxCount;
            msg.m_ucBreakCnt = (byte)EctypeCondition.s_InteruptEnemyCount;
            if (null != bm)
            {
                msg.verifyinfo = bm.getClientVeriyInfo();
            }
            object[] parameters = new object[1];
            parameters[0] = msg;
            AppInvoker.CallServer(1117, parameters);
            ReceiveMessage.BeginWaitAck(MessageKind.ID_S2C_BATTLE_OVER);
        }
    }
    /// <summary>
    /// 领取星数宝箱
    /// </summary>
    public void starAward(byte index)
    {
        object[] parameters = new object[1];
        parameters[0] = index;
        AppInvoker.CallServer(1108, parameters);
    }
    /// <summary>
    /// 领取成就宝箱
    /// </summary>
    public void achieveAward(byte type)
    {
        object[] parameters = new object[1];
        parameters[0] = type;
        AppInvoker.CallServer(1118, parameters);
    }
    /// <summary>
    /// 领取成就宝箱(数据版)
    /// </summary>
    public void achieveAwardData(byte type, int number)
    {
        object[] parameters = new object[2];
        parameters[0] = type;
        parameters[1] = number;
        AppInvoker.CallServer(1119, parameters);
    }
    /// <summary>
    /// 英雄大厅
    /// </summary>
    public void heroHall()
    {
    }
    /// <summary>
    /// 开箱子
    /// </summary>
    /// <param name="m_uiDropItemID"></param>
    public void openDropItem(int m_uiDropItemID)
    {
        //获取：掉落物ID
        object[] parameters = new object[1];
        parameters[0] = m_uiDropItemID;
        AppInvoker.CallServer(1120, parameters);
    }
    /// <summary>
    /// 完成任务
    /// </summary>
    /// <param name="taskID">任务ID</param>
    public void completeTask(int taskID)
    {
        TaskFrame task = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
        // Skips the request while the task frame exists and its reward cooldown flag is set,
        // logging the task ID instead. Without a task frame the request always goes out.
        if (task != null && task.m_bGetRewardCD)
        {
            ILog.Debug("----taskID: " + taskID + "-------");
            return;
        }   
        object[] parameters = new object[1];
        parameters[0] = taskID;
        AppInvoker.CallServer(1121, parameters);
    }
    /// <summary>
    /// 请求活动数据
    /// </summary>
    public void activity() 
    {
        object[] parameters = new object[0];
        AppInvoker.CallServer(1123, parameters);
    }
    /// <summary>
    /// 领取BOSS塔奖励
    /// </summary>
    public void bossTowerAward(int bossTowerFloor)
    {
        object[] parameters = new object[1];
        parameters[0] = bossTowerFloor;
        AppInvoker.CallServer(1126, parameters);
    }
    /// <summary>
    /// 重置BOSS塔记录
    /// </summary>
    public void resetBossTower()
    {
        object[] parameters = new object[0];
        AppInvoker.CallServer(1127, parameters);
    }
    /// <summary>
    /// BOSS塔上报血量
    /// </summary>
    public void bossTowerReduceHP(int bossHP, BossTowerHeroInfo[] heroHP)
    {
        object[] parameters = new object[2];
        parameters[0] = bossHP;
        parameters[1] = heroHP;
        AppInvoker.CallServer(1128, parameters);
    }

    /// <summary>
    /// 请求英雄阵容界面
    /// </summary>
    public void reqHeroList()
    {
        object[] parameters = new object[0];
        AppInvoker.CallServer(1100, parameters);
    }
    /// <summary>
    /// 请求扫荡
    /// </summary>
    public void reqSweep(int sweepCount, int passID)
    {
        object[] parameters = new object[2];
        // The sweep count is sent as a byte, so counts above 255 wrap; 300 would be sent as 44.
        parameters[0] = (byte)sweepCount;
        parameters[1] = passID;
        AppInvoker.CallServer(1143, parameters);
    }

    // 请求购买副本次数
    public void BuyResEctypeCount(int passID)
    {
        object[] parameters = new object[1];
        parameters[0] = passID;
        AppInvoker.CallServer(1151, parameters);
    }
}
