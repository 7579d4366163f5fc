/// <summary>
/// Kinds of the key frames a battle's result sends (stBattleKeyFrame.type).
/// </summary>
public enum BattleFrameType
{
    BFT_EnemyOrgTotalHP = 3,    // the enemies' HP at the start, for a boss kill
    BFT_ClientInfo = 4,         // the player's pet
}
