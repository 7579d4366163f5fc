/// <summary>
/// 副本表的 m_EctypeDifficulty, 同 EctypeType: 26 异域漩涡
/// </summary>
internal enum Enum_EctypeType
{
    Enum_Vortex = 26,
}
