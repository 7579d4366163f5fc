/// <summary>
/// The places of the five heroes of a team (BaseUnitAIBase.posNum, 1-based).
/// </summary>
public enum RolePosition
{
    RolePos_ZhuanzhiTeamPost1 = 1,
    RolePos_ZhuanzhiTeamPost2 = 2,
    RolePos_ZhuanzhiTeamPost3 = 3,
    RolePos_ZhuanzhiTeamPost4 = 4,
    RolePos_ZhuanzhiTeamPost5 = 5,
}

/// <summary>
/// How a unit is held while the screen is locked for a skill (BaseUnitAIBase.eLockType).
/// </summary>
public enum RoleCamType
{
    RoleCam_Nocam = (int)CharLockType.eLT_UnLocked,
}

/// <summary>
/// Operation codes of effects (CData_effect_Element.m_OperEnum), as StateLogic.StateAffect runs them.
/// </summary>
public enum RState
{
    /// <summary>
    /// The special states (Value0: Enum_Special and the invincibilities 11 to 15).
    /// </summary>
    Unbeatable = 9,
}

/// <summary>
/// Value0 of the special state effects.
/// </summary>
public enum RolePowerType
{
    /// <summary>
    /// Invincible: hits do nothing to the unit.
    /// </summary>
    ingoreHit = 13,
}
