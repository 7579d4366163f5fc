/// <summary>
/// Battle categories; zero, BaType_Err, is the value an unset field holds.
/// </summary>
public enum BattleType
{
    BaType_Err = 0,
    BaType_PVE = 1,
    BaType_PVP = 2,
    BaType_TUTORIAL = 3,
}
