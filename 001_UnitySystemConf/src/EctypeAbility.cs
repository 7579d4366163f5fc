/// <summary>
/// 副本剧情表(EctypeStoryCfg)的 m_EctypeAbility: 2 精英
/// </summary>
internal enum EctypeAbility
{
    EA_ELITE = 2,
}
