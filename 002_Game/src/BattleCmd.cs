/*
 * Handles the start and end replies of a battle and turns them into client state changes. Begin
 * marks the battle type as PVE and, on success, stores the begin reply and tells the
 * hero-selection panel. Over returns early unless a battle type is set and the state is
 * BaType_Start, and it moves the state to BaType_End before anything else, so a repeated end reply
 * is ignored. On a success code it then applies per-dungeon-type updates, notifies BetterMain and
 * adjusts achievement counters.
 */
using System;
using UnityEngine;

/// <summary>
/// 战斗
/// </summary>
class BattleCmd
{
    public BattleCmd()
    {

    }
    internal void Begin(BattleBeginWrap battleBeginWrap)
    {
        // Set before the return code is read, so a rejected begin still leaves the type as PVE and
        // no longer Null, which lets Over pass its first check.
        SystemGlobal.s_BattleType = BattleType.BaType_PVE;
        if (battleBeginWrap.m_ucRet == 0)
        {
            // The begin reply is stored globally before the panel is told, so the panel can read
            // it during OnBattleBegin.
            SystemGlobal.m_battleAtt.m_BattleBeginWrap = battleBeginWrap;
            SelHeroFrame selheroframe;
            selheroframe = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
            selheroframe.OnBattleBegin(true);

        }
        else
        {
            if (battleBeginWrap.m_ucRet == 2)//主城经验不够
            {

            }
            else
            if (battleBeginWrap.m_ucRet == 7)//主城等级不够
            {
            }
            else
            if (battleBeginWrap.m_ucRet == 5)//主城体力不够
            {
            }
            else
            if (battleBeginWrap.m_ucRet == 6)//主城耐力不够
            {
            }
            else
            if (battleBeginWrap.m_ucRet == 1)//副本VIP不管够
            {
            }
            else
            if (battleBeginWrap.m_ucRet == 3)
            {
            }
            else
            if (battleBeginWrap.m_ucRet == 8)
            {
            }
            else
            if (battleBeginWrap.m_ucRet == 4)
            {
            }
            else if (battleBeginWrap.m_ucRet == 14)
            {
            }
            else if (battleBeginWrap.m_ucRet == 21) //活动次数不够
            {
                // Brings back the city main UI pieces: buttons, player, money, chat and mail.
                UI_CityMainLogic.Instance().ShowButton();
                UI_CityMainLogic.Instance().ShowPlayer();
                UI_CityMainLogic.Instance().ShowMoney();
                UI_CityMainLogic.Instance().ShowChat();
                UI_CityMainLogic.Instance().ShowMail();
                UI_CityMainLogic.Instance().ShowChat();
            }
        }
    }
    internal void Over(BattleOverWrap battleOverWrap)
    {
        if (SystemGlobal.s_BattleType == BattleType.BaType_Null)
        {
            return;
        }
        // The state moves to End on the next line, so a second Over for the same battle stops
        // here.
        if (SystemGlobal.s_BattleState != BattleState.BaType_Start)
        {
            return;
        }
        SystemGlobal.s_BattleState = BattleState.BaType_End;
        if (battleOverWrap.m_ucRet == 0)
        {
            //战斗结束
            CData_EctypeCfg_Element element = Mgr.Prop.WorldMap.Config;
            // element1 is read only inside the try block below.
            CData_EctypeStoryCfg_Element element1 = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(element.m_EctypeID);
            switch ((EctypeType)element.m_EctypeDifficulty)
            {
                case EctypeType.Castle:
                    if (battleOverWrap.m_ucIsWin == 0)
                    {
                        ACHIEVE_INIT init = ACHIEVE_INIT.CONQUER_CASTLE;
                        // Achievement enum values are one-based and the array is zero-based; for
                        // example, an enum value of 4 reads slot 3. The range check skips the
                        // update when the slot does not exist.
                        if ((int)init - 1 >= 0 && (int)init - 1 < UnitySystemConf.SystemData.achievesInfo.Length)
                        {
                            // The tip manager gets the old and new counts before the stored count
                            // is incremented, so both calls must keep this order.
                            CAchievementCompleteTipMgr.onAchievementValueChanged((short)init, UnitySystemConf.SystemData.achievesInfo[(int)init - 1].uiNowNum, UnitySystemConf.SystemData.achievesInfo[(int)init - 1].uiNowNum + 1);
                            UnitySystemConf.SystemData.achievesInfo[(int)init - 1].uiNowNum++;
                        }
                        Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME).RemoveBloodParty();
                        // Copies the reward diamond multiple from the reply onto the
                        // hard-challenge reward panel.
                        Mgr.UI.GetPanel<UIHardChallengeReward>(FrameID.FRAME_HARDCHALLENGEREWARD).m_BloodTimes = battleOverWrap.ucRewardDiamondMultiple;
                    }
                    break;
                case EctypeType.Lair:
                    break;
                case EctypeType.Devil:
                    break;
                case EctypeType.Dragon:
                    {
                        SystemGlobal.m_activity.m_ucDragonLairCount++;
                    }
                    break;
                case EctypeType.BossTower:
                    break;
                case EctypeType.Activity14:
                case EctypeType.Activity15:
                case EctypeType.Activity16:
                case EctypeType.Activity17:
                    {
                        if (battleOverWrap.m_ucIsWin == 0)
                        {
                            // Finds the first dark-hunt entry whose ectype ID matches this dungeon
                            // and sets its flag to 1; the loop stops at the first match.
                            for (int i = 0; i < UnitySystemConf.SystemData.m_vecDarkHunt.Count; i++)
                            {
                                if (UnitySystemConf.SystemData.m_vecDarkHunt[i].uiEctypeID == element.m_EctypeID)
                                {
                                    UnitySystemConf.SystemData.DarkHunt darkhunt;
                                    darkhunt.ucFlag = 1;
                                    darkhunt.uiEctypeID = UnitySystemConf.SystemData.m_vecDarkHunt[i].uiEctypeID;
                                    // DarkHunt is a value type and the list indexer returns a
                                    // copy, so the whole struct has to be written back into the
                                    // list.
                                    UnitySystemConf.SystemData.m_vecDarkHunt[i] = darkhunt;
                                    break;
                                }
                            }

                            ACHIEVE_INIT init = ACHIEVE_INIT.KILL_DARK;
                            if ((int)init - 1 >= 0 && (int)init - 1 < UnitySystemConf.SystemData.achievesInfo.Length)
                            {
                                CAchievementCompleteTipMgr.onAchievementValueChanged((short)init, UnitySystemConf.SystemData.achievesInfo[(int)init - 1].uiNowNum, UnitySystemConf.SystemData.achievesInfo[(int)init - 1].uiNowNum + 1);
                                UnitySystemConf.SystemData.achievesInfo[(int)init - 1].uiNowNum++;
                            }
                        }
                    }
                    break;
                case EctypeType.Activity21:
                    break;
                case EctypeType.NomanLand:
                    {
                        if (battleOverWrap.m_ucIsWin == 0)
                        {
                            Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).Clear();
                        }
                    }
                    break;
                case EctypeType.Vortex:
                    {
                        CVortex vortex = Mgr.UI.GetPanel<CVortex>(FrameID.FRAME_VORTEX);
                        // Called with true and the ectype ID whatever the win flag is.
                        vortex.BattleOver(true, element.m_EctypeID);
                    }
                    break;
            }
            // Searches the scene for a BetterMain; if none is present, the notice is skipped.
            BetterMain bettermain = GameObject.FindObjectOfType<BetterMain>();
            if (bettermain != null)
                bettermain.OnBattleOver(battleOverWrap.m_ucIsWin);
            // Any exception in the achievement update is logged as a warning and does not leave
            // Over.
            try
            {
                // Runs only when the story ability code is not 3 and the win flag is 0.
                if (element1.m_EctypeAbility != 3 && battleOverWrap.m_ucIsWin == 0)
                {
                    int CombNum = UnitySystemConf.SystemData.achievesInfo[5].uiNowNum;
                    // The combo record only goes up. For example, a stored 12 with a battle max of
                    // 20 reports 12 to 20 and stores 20, while a stored 25 is left unchanged.
                    if (CombNum < EctypeCondition.s_CombMaxCount)
                    {
                        CAchievementCompleteTipMgr.onAchievementValueChanged((short)ACHIEVE_INIT.MAX_INTERRUPT, CombNum, EctypeCondition.s_CombMaxCount);
                        UnitySystemConf.SystemData.achievesInfo[5].uiNowNum = EctypeCondition.s_CombMaxCount;
                    }
                    int InteruptNum = UnitySystemConf.SystemData.achievesInfo[6].uiNowNum;
                    // The interrupt total adds up across battles. For example, 30 stored plus 5
                    // interrupts this battle gives 35, reported as 30 to 35.
                    UnitySystemConf.SystemData.achievesInfo[6].uiNowNum += EctypeCondition.s_InteruptEnemyCount;
                    CAchievementCompleteTipMgr.onAchievementValueChanged((short)ACHIEVE_INIT.TOT_INTERRUPT, InteruptNum, UnitySystemConf.SystemData.achievesInfo[6].uiNowNum);
                }
            }
            catch(Exception exc)
            {
                ILog.Warn(exc.Message);
            }
        }
        else
        {
            // Of the non-zero codes, only 1 gets a reaction. It sends 1 to BetterMain. Any other
            // code only leaves the state at End.
            if (battleOverWrap.m_ucRet == 1)//战斗失败
            {
                BetterMain bettermain = GameObject.FindObjectOfType<BetterMain>();
                if (bettermain != null)
                    bettermain.OnBattleOver(1);
            }
        }
    }
}
