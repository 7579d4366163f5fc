/// <summary>
/// 礼包表(Present)的 m_Type: 2 五选一, 3 随机礼包(四象仪式)
/// </summary>
internal enum Present_Type
{
    PT_ChooseItem = 2,
    PT_RandItem = 3,
}
