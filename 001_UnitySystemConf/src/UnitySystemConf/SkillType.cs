namespace UnitySystemConf
{
    /// <summary>
    /// How a skill's bullet goes (RoleAttackBase.skill_type, the skill table's target selection
    /// column); BulletTriggerAoe runs ControlBt, ControlBt1 ... by these numbers.
    /// </summary>
    public enum SkillType
    {
        normal = 0,         // played on the caster
        direct = 1,         // flies straight at the target
        direct2 = 2,        // goes to the target, then fires
        calltrap = 3,       // lands as a trap on a fixed point
        selffire = 5,       // fired from the caster at 48 degrees
        handplaneB = 6,
    }
}
