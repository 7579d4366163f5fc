/// <summary>
/// Kinds of monster: the monster table's type column (CData_Monster_Element.m_MonsterType, copied
/// to HeroProperty.monsterType): 1 hero, 2 small monster, 3 big monster (middle boss), 4 boss.
/// </summary>
public enum MonsterTypeID
{
    MonType_MiddleBoss = 3,
    MonType_WorldBoss = 4,
    MonType_Summon = 5,
}

/// <summary>
/// The monster table's type column as the battle AI compares it (BaseUnitAIBase.monstertype).
/// </summary>
public static class Common_ExportEnum
{
    public static class MonsterType
    {
        /// <summary>
        /// A trap that neither walks nor turns; it attacks what comes into range.
        /// </summary>
        public const int OctopusTrap = 6;
    }
}
