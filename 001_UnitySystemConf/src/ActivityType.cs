/// <summary>
/// 副本剧情表(EctypeStoryCfg)的 m_EctypeAbility: 3 困难挑战 (同 UIHardChallengeMain)
/// </summary>
internal enum ActivityType
{
    HardChallenge = 3,
}
