/// <summary>
/// C2SMsgActivity.m_usType, 同 S2CMsgActivity.ActType: 6 成长基金(购买与领取), 7 全民福利(购买人数)
/// </summary>
internal enum EM_BUY_STATE
{
    EM_BUY_STATE_GrowFund = 6,
    EM_BUY_STATE_GrowFund1 = 6,
    EM_BUY_STATE_GrowFund2 = 7,
}
