/// <summary>
/// 充值项类型(ChargeInfo.m_ucType): 1 首充 2 日常 3 节日 4 VIP 5 月卡 6-8 礼包, 9 英雄礼包
/// </summary>
internal enum EnHeroPackType
{
    HeroPack = 9,
}
