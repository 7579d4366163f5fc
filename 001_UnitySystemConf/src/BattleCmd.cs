///////////////////////////////////////////////////////////////////////////////////////
// 描  述：战斗反馈命令处理
// 创建日期：2013/02/22
///////////////////////////////////////////////////////////////////////////////////////


/////////////////////////////// 战斗反馈类/////////////////////////////////////////////
internal class BattleCmd
{
	#region 战斗开始命令的调用

    //-------------------------------------------------------------------
    // 名称：战斗开始
    // 描述：收到服务器战斗开始反馈
    internal void Begin(BattleBeginWrap battleBeginWrap)
    {
        // The battle type is set to PVE on every begin reply, whatever the result code.
        SystemGlobal.s_BattleType = BattleType.BaType_PVE;
        // Only result 0 stores the reply and tells the hero-selection frame to start. Codes 1–8
        // and 14 have empty branches, so those replies change nothing beyond the battle type. Code
        // 21 restores the main-city widgets.
        if (0 == battleBeginWrap.m_ucRet)    //战斗开始成功
        {
            // The reply is kept in the global battle attributes, where it stays after this method
            // returns.
            SystemGlobal.m_battleAtt.m_BattleBeginWrap = battleBeginWrap;
            SelHeroFrame frame = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
            frame.OnBattleBegin(true);
        }
        else if (2 == battleBeginWrap.m_ucRet) //体力点不足 
        { 
        }
        else if (7 == battleBeginWrap.m_ucRet) //战斗序列不存在 
        { 
        }
        else if (5 == battleBeginWrap.m_ucRet) //英雄已经在战斗中 
        { 
        }
        else if (6 == battleBeginWrap.m_ucRet) //关卡不存在 
        { 
        }
        else if (1 == battleBeginWrap.m_ucRet) //战斗序列中有英雄已经阵亡 
        { 
        }
        else if (3 == battleBeginWrap.m_ucRet) //战斗序列中有英雄形式不正确(坐骑不是1或2) 
        { 
        }
        else if (8 == battleBeginWrap.m_ucRet)  //体力点不足请购买 
        { 
        }
        else if (4 == battleBeginWrap.m_ucRet)//今天次数已用完，请购买 
        { 
        }    
        else if (14 == battleBeginWrap.m_ucRet)//战场已满
        {             
        }
        else if (21 == battleBeginWrap.m_ucRet) //恢复主城界面显示
        {
            // Code 21 re-shows the city interface parts one after another. Any code not listed
            // falls through with no action.
            UI_CityMainLogic.Instance().ShowButton();
            UI_CityMainLogic.Instance().ShowPlayer();
            UI_CityMainLogic.Instance().ShowMoney();
            UI_CityMainLogic.Instance().ShowChat();
            UI_CityMainLogic.Instance().ShowMail();
            UI_CityMainLogic.Instance().ShowChat();
        }
    }

	#endregion

	#region 战斗结果命令的调用
    
    //-------------------------------------------------------------------
    // 名称：战斗结果
    // 描述：收到服务器战斗结果反馈
    internal void Over(BattleOverWrap battleOverWrap)
    {
        // Over is ignored when no battle type is set. It also proceeds only once per battle: the
        // state must be Start, and it is switched to End before any other work, so a repeated over
        // message stops at the second check.
        if ( 0 == SystemGlobal.s_BattleType )
        {
            return;
        }
        if ( SystemGlobal.s_BattleState != BattleState.BaType_Start )
        {
            return;
        }
        else
        {
            SystemGlobal.s_BattleState = BattleState.BaType_End;
        }
        // Result 0 updates per-dungeon-type state and achievements and notifies the main battle
        // interface. Result 1 only notifies it with 1. Other results do nothing beyond the state
        // change above.
        if ( battleOverWrap.m_ucRet == 0 ) //副本战斗结果
        {
            // The current world-map config decides which dungeon branch runs. Its dungeon ID also
            // selects the story config used after the switch.
            CData_EctypeCfg_Element mapElem = Mgr.Prop.WorldMap.Config;
            CData_EctypeStoryCfg_Element storyElem = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID( mapElem.m_EctypeID );
            switch ( (EctypeType) mapElem.m_EctypeDifficulty)
            {
                case EctypeType.Castle:
                {
                    if (battleOverWrap.m_ucIsWin == 0)
                    {
                        int achieveTypeIndex = (int)AchieveCondition.BloodPass;
                        // achievesInfo is indexed by condition value minus one, so a value of 1
                        // reads slot 0. The bound check keeps the lookup inside the array. The tip
                        // is raised with the old count and old+1 before the stored count is
                        // bumped.
                        if ((achieveTypeIndex - 1) >= 0 && (achieveTypeIndex - 1) < UnitySystemConf.SystemData.achievesInfo.Length)
                        {
                            CAchievementCompleteTipMgr.onAchievementValueChanged((short)achieveTypeIndex,
                                                                                UnitySystemConf.SystemData.achievesInfo[achieveTypeIndex - 1].uiNowNum,
                                                                                UnitySystemConf.SystemData.achievesInfo[achieveTypeIndex - 1].uiNowNum + 1);
                            ++UnitySystemConf.SystemData.achievesInfo[(int)AchieveCondition.BloodPass - 1].uiNowNum;
                        }
                        // After a counted castle battle, the map frame drops its blood party and
                        // the reward frame stores the diamond multiple from the reply.
                        Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME).RemoveBloodParty();
                        Mgr.UI.GetPanel<UIHardChallengeReward>(FrameID.FRAME_HARDCHALLENGEREWARD).m_BloodTimes = battleOverWrap.ucRewardDiamondMultiple;
                    }
                }
                break;
                case EctypeType.Dragon:
                    {
                        // The dragon lair count rises after every successful over reply, whatever
                        // the win flag.
                        ++SystemGlobal.m_activity.m_ucDragonLairCount;
                        break;
                    }
                case EctypeType.Activity14:
                case EctypeType.Activity15:
                case EctypeType.Activity16:
                case EctypeType.Activity17:
                    {
                        if (0 == (int)battleOverWrap.m_ucIsWin)
                        {
                            // Only the first dark-hunt entry with a matching dungeon ID is
                            // replaced, by a fresh element with flag 1 and the same dungeon ID.
                            // Any other fields take their defaults.
                            for (int i = 0; i < UnitySystemConf.SystemData.m_vecDarkHunt.Count; ++i)
                            {
                                if ((long)UnitySystemConf.SystemData.m_vecDarkHunt[i].uiEctypeID == mapElem.m_EctypeID)
                                {
                                    UnitySystemConf.SystemData.DarkHunt vecDarkHunt = new UnitySystemConf.SystemData.DarkHunt();
                                    vecDarkHunt.ucFlag = 1;
                                    vecDarkHunt.uiEctypeID = UnitySystemConf.SystemData.m_vecDarkHunt[i].uiEctypeID;
                                    UnitySystemConf.SystemData.m_vecDarkHunt[i] = vecDarkHunt;
                                    break;
                                }
                            }
                            int achieveTypeIndex = (int)AchieveCondition.DarkHunter;
                            if ((achieveTypeIndex - 1) >= 0 && (achieveTypeIndex - 1) < UnitySystemConf.SystemData.achievesInfo.Length)
                            {
                                CAchievementCompleteTipMgr.onAchievementValueChanged((short)achieveTypeIndex,
                                                                                UnitySystemConf.SystemData.achievesInfo[achieveTypeIndex - 1].uiNowNum,
                                                                                UnitySystemConf.SystemData.achievesInfo[achieveTypeIndex - 1].uiNowNum + 1);
                                ++UnitySystemConf.SystemData.achievesInfo[(int)AchieveCondition.DarkHunter - 1].uiNowNum;
                            }
                        }
                    }
                    break;
                case EctypeType.NomanLand:
                    {
                        if (0 == (int)battleOverWrap.m_ucIsWin)
                        {
                            // The no-man's-land frame is cleared only when the win flag is 0.
                            CNoManLand mFrame = Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND);
                            mFrame.Clear();
                        }
                    }break;
                case EctypeType.Vortex:
                    {
                        CVortex pFrame = Mgr.UI.GetPanel<CVortex>(FrameID.FRAME_VORTEX);
                        // The vortex frame is told the battle ended with true and the dungeon ID,
                        // regardless of the win flag.
                        pFrame.BattleOver(true,mapElem.m_EctypeID);
                    }break;
                // The remaining dungeon types take no type-specific action.
                case EctypeType.BossTower:
                    break;
                case EctypeType.PlunderCastle:
                    break;
                case EctypeType.Lair:
                    break;
                case EctypeType.Boss:
                    break;
                case EctypeType.Devil:
                    break;
                case EctypeType.RandPos:
                    break;
                case EctypeType.Temple:
                    break;
                case EctypeType.PlunderRandPos:
                    break;
                case EctypeType.Activity18:
                    break;
                case EctypeType.PVP:
                    break;
                case EctypeType.Activity21:
                    break;
                default:
                    break;
            }
            

            // The battle interface is found by searching the scene. If none exists, the
            // notification is skipped and processing continues.
            BetterMain mainUI = UnityEngine.Object.FindObjectOfType<BetterMain>();
            if (mainUI != null)
            {
                mainUI.OnBattleOver(battleOverWrap.m_ucIsWin);
            }

            // The story config and achievement slot lookups below sit inside a try. Any exception,
            // such as a missing story config, is logged as a warning and ends the method.
            try
            {
                // Skipped when the story ability is 3 or when the win flag is nonzero.
                if (3 != storyElem.m_EctypeAbility && 0 == (int)battleOverWrap.m_ucIsWin)
                {
                    int currentCount = UnitySystemConf.SystemData.achievesInfo[(int)AchieveCondition.Combood - 1].uiNowNum;
                    // The combo achievement keeps the highest combo seen. A stored 12 with 15 this
                    // battle becomes 15 with a tip from 12 to 15. A stored 15 with 12 now is left
                    // alone.
                    if (currentCount < EctypeCondition.s_CombMaxCount)
                    {
                        CAchievementCompleteTipMgr.onAchievementValueChanged((short)AchieveCondition.Combood,
                            currentCount, EctypeCondition.s_CombMaxCount);
                        UnitySystemConf.SystemData.achievesInfo[(int)AchieveCondition.Combood - 1].uiNowNum = EctypeCondition.s_CombMaxCount;
                    }

                    // The breaker count accumulates: each qualifying battle adds its interrupt
                    // count. The tip reports the old and new totals even when zero was added.
                    int oldCounter = UnitySystemConf.SystemData.achievesInfo[(int)AchieveCondition.Breaker - 1].uiNowNum;
                    UnitySystemConf.SystemData.achievesInfo[(int)AchieveCondition.Breaker - 1].uiNowNum += EctypeCondition.s_InteruptEnemyCount;
                    CAchievementCompleteTipMgr.onAchievementValueChanged((short)AchieveCondition.Breaker,
                        oldCounter, UnitySystemConf.SystemData.achievesInfo[(int)AchieveCondition.Breaker - 1].uiNowNum);
                }
            }
            catch (System.Exception w)
            {
                ILog.Warn(w.Message);
                return;
            }
        }
        else if (battleOverWrap.m_ucRet == 1) //没体力 
        {
            BetterMain mainUI = UnityEngine.Object.FindObjectOfType<BetterMain>();
            if (mainUI != null)
            {
                // For result 1, the interface is notified with a fixed 1 instead of the reply's
                // win flag.
                mainUI.OnBattleOver(1);
            }
        }

    }
	#endregion

}
