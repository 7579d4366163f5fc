namespace UnitySystemConf
{
    /// <summary>
    /// States of a unit (BaseUnitAIBase.unit_statues).
    /// </summary>
    public enum Unit_Statues
    {
        DEAD = BaseUnitAIBase.UNIT_DEAD,
    }
}

/// <summary>
/// States of a unit (BaseUnitAIBase.unit_statues): standing, dead.
/// </summary>
public enum UnitStatues
{
    eStand = UnitySystemConf.BaseUnitAIBase.UNIT_NORMAL,
    eDie = UnitySystemConf.BaseUnitAIBase.UNIT_DEAD,
}
