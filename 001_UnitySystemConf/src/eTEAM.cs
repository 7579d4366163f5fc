using UnitySystemConf;

/// <summary>
/// The sides of a battle, as BaseUnitAIBase.myTeam holds them.
/// </summary>
public static class eTEAM
{
    public const BaseUnitAIBase.TeamType eEnemy = BaseUnitAIBase.TeamType.EmenyTeam;
}
