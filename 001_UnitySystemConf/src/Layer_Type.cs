/// <summary>
/// The layers the battle draws its fighters on.
/// </summary>
public enum Layer_Type
{
    Role = 8,
    Companion = 9,
}
