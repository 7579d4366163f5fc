/// <summary>
/// The values are not declared in numeric order. The implicit members follow 21, giving PVPMoreHero
/// 22, UnionPVPMoreHero 23 and UnionPvpFinal 24. NomanLand follows Vortex and becomes 27. Values 20
/// and 25 are unused.
/// </summary>
public enum EctypeType
{
    Unkonwn = -1,
    Normal = 0,       // 普通
    General = 1,      // 普通, as PassTypeEnmu.General
    Elite = 2,        // 精英, as PassTypeEnmu.Elite
    Finish = 3,       // 成就
    GuardLine = 20,
    MilitaryRank = 25,
    Flag = 1,         // 通过
    Boss = 8,         // Boss塔
    Castle = 6,       // 领地
    Lair = 7,         // 魔域
    PlunderCastle = 5,// 领地掠夺类型
    Dragon = 9,       // 巨龙之心
    BossTower = 4,    // 试练塔
    Devil = 10,       // 魔神之井
    RandPos = 11,     // 随机站位挑战
    Temple = 12,      // 神殿挑战
    PlunderRandPos = 13,//随机站位领地掠夺类型
    Activity14 = 14, //以青春之名名为随机站位校庆吧
    Activity15 = 15,//幸运转盘
    Activity16 = 16,//猎魔
    Activity17 = 17,//名将副本
    Activity18 = 18,//暗夜猎杀
    PVP = 19,
    Activity21 = 21,//圣诞节活动
    PVPMoreHero,//3V3
    UnionPVPMoreHero,//公会3v3
    UnionPvpFinal,//公会3v3终极
    Vortex = 26,//异域漩涡
    NomanLand,//No Man Land
    /// <summary>
    /// Chests is pinned to 100, far above the other types.
    /// </summary>
    Chests = 100                    // 宝箱副本
}
