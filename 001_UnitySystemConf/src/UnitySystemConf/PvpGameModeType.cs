namespace UnitySystemConf
{
    /// <summary>
    /// 竞技模式: 普通竞技按积分取奖励档 (作为 CIntroduction.GetCurRankRewardIndex 的排名传入, 0 表示按积分)
    /// </summary>
    public enum PvpGameModeType
    {
        PvpGameModeType_Normal = 0,
    }
}
