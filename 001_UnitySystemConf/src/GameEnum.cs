/// <summary>
/// 哪儿在显示。
/// </summary>
public enum ViewFrom
{
    /// <summary>
    /// none is zero, the default for an unset field.
    /// </summary>
    none,
    map,
    pvp,
    darkHunt,       // 追逐
    springhunt      // 深空追猎
}

/// <summary>
/// 战斗类型。
/// </summary>
public enum PVPActType
{
    /// <summary>
    /// Unkonwn is -1 and zero is unused, so a default-initialized value matches no member.
    /// </summary>
    Unkonwn = -1,
    PVPRankDef = 1, // 排位赛防守方
    PVPRankAtt = 2, // 排位赛进攻方
    PVPMoreHero = 3,   // 多人的
    UnionPVPDef = 4,
    UnionPVPAtt = 5,
    UnionPvpFinalDef = 6,//军团战决赛
    UnionPvpFinalAtt = 7,//军团战决赛
}

/// <summary>
/// 资源文件夹类型，跟mResAssetBasePath对应。
/// </summary>
internal enum eRoleFrameSubType
{
    /// <summary>
    /// Type_MaxCount takes 6 after Type_Bag, so it counts only the members from 0 to 5; Type_Charm
    /// at 7 lies past it.
    /// </summary>
    Type_Default = -1,
    Type_Suit = 0,
    Type_Tresure = 1,
    Type_Lord = 2,
    Type_Gun = 3,
    Type_Summon = 4,
    Type_Bag = 5,
    Type_MaxCount,
    Type_Charm = 7,
}

/// <summary>
/// 测试用的，随机给抽奖赋的星级。
/// </summary>
internal enum StarAwardType
{
    /// <summary>
    /// Values count from zero, so Ret_Error is 4.
    /// </summary>
    Ret_Success = 0,    //成功
    Ret_Enough_Star,    //星级已经足够
    Ret_Index_Error,    //中奖索引错误
    Ret_Already_Award,  //已经领取
    Ret_Error,
}

internal enum eReceiptState
{
    eState_None,
    eState_Wait,
    eState_Procing,
    eState_Proced,
}

/// <summary>
/// 聊天的类型。
/// </summary>
internal enum eTalkType
{
    /// <summary>
    /// Starts at 1, so zero is not a valid talk type.
    /// </summary>
    eTT_Wisper = 1,
    eTT_InRoom = 2,
    eTT_Horn = 3,
}
internal enum eKK_TalkType
{
    eKKTT_World = 1,
    eKKTT_Private = 2,
}

internal enum TimeType
{
    S,
    MS
}
/// <summary>
/// Each value is the chip count it names, so it can be cast straight to an int count.
/// </summary>
public enum TreasyreAllChipNum
{
    None = 0,
    Four = 4,
    Five = 5,
    Six = 6,
    Nine = 9
}
public enum PassTypeEnmu
{
    UnKnow = 0,
    General = 1,          // 普通
    Elite = 2,            // 精英
    EliteAchieveEctype = 3,   // 成就
    Plunder = 4,      // 夺取
    PTE_NORMAL = General,
    PTE_ELITE = Elite,
    PTE_ACHIEVE = EliteAchieveEctype,
}
