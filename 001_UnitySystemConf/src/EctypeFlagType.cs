/// <summary>
/// 副本剧情表(EctypeStoryCfg)的 m_EctypeAbility: 1 普通, 2 精英, 3 精英成就 (同 PassTypeEnmu)
/// </summary>
internal enum EctypeFlagType
{
    Normal = 1,
    Elete = 2,
    Achieve = 3,
}
