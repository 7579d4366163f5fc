/// <summary>
/// 请求结果。
/// </summary>
public enum SituationType
{
    Req_Win = 0,
    Req_Failure = 1,
    Req_Err = 2,
}

/// <summary>
/// 帐号类型。
/// </summary>
public enum eAccountType
{
    eAccount_Test = 0,
    eAccount_Guest = 1,
    eAccount_3rdPlat = 2,
}

/// <summary>
/// 奖励原因。
/// </summary>
public enum eAwardReason
{
    eARC_Unkonw = 0,
    eARC_PVPRankUp = 1,
    eARC_PvPBattle = 2,
    eARC_MysteryReward = 3,
    /// <summary>
    /// eARCCount is 4, one past the highest reason, so it equals the number of reasons and can
    /// bound loops over them.
    /// </summary>
    eARCCount = 4,
}

/// <summary>
/// 系统提示框类型。
/// </summary>
public enum eSystemTipType
{
    none = -1,
    SimpleTxt_Confirm = 0,
    SimpleTxt_ConfirmAndCancel = 1,
}

/// <summary>
/// 起名结果。
/// </summary>
public enum enumNameResult
{
    eNR_Succeed = 0,
    /// <summary>
    /// Every failure code is 1000 or above, while success is 0.
    /// </summary>
    eNR_Exist = 1000,
    eNR_InvalidName = 1001,
    eNR_SystemErr = 1002,
    eNR_TimeOut = 1003,
    eNR_ShortName = 1004,
    eNR_NoPower = 1005,
    eNR_GuestNotExist = 1006,
    eNR_AccountHasBind = 1007,
    eNR_InvalidToken = 1008,
}

/// <summary>
/// 多人战斗子类型。
/// </summary>
public enum subMorePvpBattleType
{
    BaType_NONE = 0,
    BaType_MOREPVP = 1,
    BaType_GroupBattle = 2,
    BaType_GroupFinal = 3,
}

/// <summary>
/// 资源文件夹类型。
/// </summary>
public enum eResFolderType
{
    eResFolder_Art = 1,
    eResFolder_Scene = 2,
    eResFolder_Audio = 3,
    /// <summary>
    /// eResFolder_Max is 4, one past the last folder. Values start at 1, so 0 names no folder.
    /// </summary>
    eResFolder_Max = 4,
}

/// <summary>
/// 场景下载状态。
/// </summary>
internal enum eSceneDownLoadState
{
    /// <summary>
    /// Values start at 1, so a default-initialized field (0) matches none of these states.
    /// </summary>
    eSDLSt_Start = 1,
    eSDLSt_Failed = 2,
    eSDLSt_Complete = 3,
}

/// <summary>
/// 玩家信息。
/// </summary>
public struct playerInfo
{
    /// <summary>
    /// As a struct, this is copied on assignment, and a default instance holds zero ids and null
    /// strings.
    /// </summary>
    public uint m_accId;
    public string mName;
    public int mIconID;
    public int mWide;
    public int mLevel;
    public int mVipLv;
    public string mUnionName;
    public uint mUnionID;
    public uint m_iSrcServerID;
}
