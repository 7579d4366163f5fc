/// <summary>
/// The values fall into bands, each delimited by a Begin/End pair. A member's band is found by
/// comparing it against those bounds, so every new member must stay inside its band.
/// </summary>
public enum EctypeConditionType
{
    // 进入条件
    EnterCondBegin = 1,
    /// <summary>
    /// MustSelHeroID shares value 1 with EnterCondBegin. Implicit numbering then gives
    /// MustSelHeroType 2, MustSelHeroMenh 3, MustSelCount 4 and EnterCondEnd 5.
    /// </summary>
    MustSelHeroID = EnterCondBegin,  // 小于EnterCondBegin的值必须前置参数获取，因为属性获取中用到了
    MustSelHeroType,
    MustSelHeroMenh,             //必不可选ID            
    MustSelCount,                //必须上阵数量  公用参数为人数量，1~8
    EnterCondEnd,

    LimitCondBegin = 51,

    /// <summary>
    /// The limit band runs from 51: TeamDeadMaxCount is 52, and so on up to TeamHpLessLimit at 56.
    /// </summary>
    MaxActSklCastCount = LimitCondBegin, //玩家技能施放数量 公用参数为技能数量  
    TeamDeadMaxCount,               //玩家阵亡人数     公用参数为死亡人数
    EnemyMaxCount,                  //敌人最大产生数量 公用参数为出现数量  
    TeamHitEffectMax,               //全体受击次数     公用参数为攻击数量
    PassLimitTime,                  //挑战时间         公用参数单位为秒
    TeamHpLessLimit,                //全体HP低于X 公用参数为生命体
    /// <summary>
    /// LimitCondEnd is pinned to 57 so that it stays one past TeamHpLessLimit (56). Adding a limit
    /// before it would collide with this value.
    /// </summary>
    LimitCondEnd = 57,
    /// <summary>
    /// TeamHpLessLimit2 is 100, outside the 51 to 57 limit band, so a range test on that band does
    /// not match it.
    /// </summary>
    TeamHpLessLimit2 = 100,
    TeamDeadIsWin = 99,             //全体阵亡也算胜利, outside the limit band as TeamHpLessLimit2


    GoalCondBegin = 101,
    /// <summary>
    /// The goal band runs from 101: FDDComb is 102, FDDComb1 103, FDDComb2 104, HeroIDKillCount
    /// 105, PingPong 106 and GoalCondEnd 107.
    /// </summary>
    MonsMustDeadInMSec = GoalCondBegin,//一定时间干掉怪 时间单位为MS

    FDDComb,                        //Fight Dead Dream

    FDDComb1,
    FDDComb2,
    HeroIDKillCount,                        // 某个英雄ID击杀怪物的数量


    PingPong,
    GoalCondEnd,

    StarConditionBegin = 150,//星星条件开始


    /// <summary>
    /// The star band is 150, 151 and 152; StarConditionEnd, at 153, is one past the last star
    /// condition.
    /// </summary>
    KillAllEnemy = StarConditionBegin, //1  杀光所有敌人
    MyDeadLess,                      //2  阵亡X人       公用参数为死亡人数
    PassInMSec,                        //3  用时X毫秒内
    StarConditionEnd = 153,//星星条件结束

    JustATip = 254, 
    /// <summary>
    /// 255 is the largest value a byte can hold.
    /// </summary>
    ECMaxCount = 255                    // 最后值
};
