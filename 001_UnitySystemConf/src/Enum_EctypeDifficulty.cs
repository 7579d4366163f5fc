/// <summary>
/// 副本表的 m_EctypeDifficulty, 同 EctypeType: 27 无人之地
/// </summary>
internal enum Enum_EctypeDifficulty
{
    ENUM_EctypeDifficulty_9_KILL = 27,
}
