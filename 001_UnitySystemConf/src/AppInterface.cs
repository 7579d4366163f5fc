/*
 * Declares the requests a client-side implementation must provide: world map, battle start and
 * end, star, achievement and task awards, hero hall and hero list, dropped items, activity data,
 * the boss tower, sweeps and resource copy purchases. It also defines integer result codes for
 * award claims and battle results, a battle state, activity IDs and a callback delegate that takes
 * no arguments.
 */
using UnityEngine;



interface AppInterface
{
    //世界地图
    void worldMap(int mapID);
    //出战
    void battleBegin(byte[] bt, int angerID, int passID, byte heroSoulID, byte achieveEctype);
    //结束战斗
    void battleOver(int passID, byte isWIn, byte condition, byte DrakHuntHurtPercent, BetterMain bm);
    //领取活动星奖励
    void starAward(byte index);
    //领取成就
    void achieveAward(byte type);
    void achieveAwardData(byte type, int number);
    //请求英雄大厅数据
    void heroHall();
    //领取掉落道具
    void openDropItem(int m_uiDropItemID);
    //完成任务
    void completeTask(int taskID);
    //请求活动数据
    void activity();
    //领取boss塔奖励
    void bossTowerAward(int bossTowerFloor);
    //重置boss塔
    void resetBossTower();
    //boss塔战斗数据
    void bossTowerReduceHP(int bossHP, BossTowerHeroInfo[] heroHP);
    //请求英雄列表
    void reqHeroList();
    //请求扫荡
    void reqSweep(int sweepCount, int passID);
    //购买资源副本次数
    void BuyResEctypeCount(int passID);
    

}

enum AchieveAwardType : int
{
    Ret_Success = 0,
    Ret_Alread_Award = 1,
    Ret_Not_Reached = 2,
    Ret_Error = 3,
}

public enum AutoRecoveryID : int
{
    AR_Shovel = 1,
};

enum BattleOverType : int
{
    Ret_Success = 0,
    Ret_Illegal = 1,
};

public enum BattleState : int
{
    BaType_None = 0,
    BaType_Start = 1,
    BaType_End = 2,
}

/// <summary>
/// The values are not contiguous: 1 to 9, 20 to 25, 108, 109 and 255 for error. Casting a server
/// integer that matches none of them gives an unnamed enum value rather than an exception.
/// </summary>
public enum ActiveID : int
{
    Act_DarkHurt = 1,                   //新暗黑伤害统计 始终配置
    Act_springhunt = 2,                 //春节砸欧气彩蛋
    Act_HeroSkill = 3,                  //英雄技能赛
    Act_HunterHome = 4,                 //打猎回家
    Act_PlunderCastle = 5,              //掠夺城堡
    Act_MorePVP = 6,                    //战国个人战
    Act_TianTi = 7,                     //天梯个人赛
    Act_Vortex = 8,                     //涡旋炼金术
    Act_NoManLand = 9,					//无名之地 新版暗黑伤害统计                 
    Act_RechargeFirst = 20,             //首次充值
    Act_7Day = 21,                      //7天登入
    Act_GlodHand = 22,                  //金手指
    Act_Bar = 23,                       //酒馆活动
    Act_RechargePack = 24,              //充值礼包
    Act_RechargeHeroPack = 25,          //英雄礼包
    Act_Union = 108,                    //unionact
    Act_Equip = 109,                    //装备职业
    Act_Error = 255,                    //错误

};

public delegate void AnimationOver();
