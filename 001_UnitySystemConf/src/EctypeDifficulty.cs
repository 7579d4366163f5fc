/// <summary>
/// 黑暗狩猎副本的 m_EctypeDifficulty, 同 EctypeType.Activity14..17
/// </summary>
internal enum EctypeDifficulty
{
    ECT_Normal = 14,
    ECT_Hard = 15,
    ECT_Nightmare = 16,
    ECT_Hell = 17,
}
