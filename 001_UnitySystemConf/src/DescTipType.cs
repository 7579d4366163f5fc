/// <summary>
/// Desc tip type.
/// </summary>
public enum DescTipType
{
    /// <summary>
    /// None is 0. Monster is written as 1&lt;&lt;1, which is 2, so the members run 0 to 5 as plain
    /// codes. They are not bit flags, because Item (3) equals Hero | Monster.
    /// </summary>
    None,

    Hero=1,

    Monster=1<<1,

    Item=3,

    Prop=4,

    Weapon=5
}
