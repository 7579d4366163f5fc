/// <summary>
/// Numbers of the effect table that the state timer (StateController) treats apart: the ids of
/// the battle's own effects, and two operation codes (CData_effect_Element.m_OperEnum).
/// </summary>
public enum EffectState
{
    // Operation codes.
    SPSubtract = 4,         // 蓝量变更: the rage changes
    AddAttribute = 5,       // 属性变更: a stat changes
    // Effect ids.
    Control = 10,           // the control effect; Value0 is the special state (30 flight ...)
    BloodAdd = 17,
    BloodSubtract = 18,
    BulletAoe = 19,
    AddSkillCold = 20,      // skill cooldown, kept when a battle is won
}

/// <summary>
/// Value0 of an attribute effect (EffectState.AddAttribute): 1 lowers the stat, other values raise it.
/// </summary>
public enum AttributeFlag
{
    Battlestatus_movespeed = 2,     // the move-speed buff
}
