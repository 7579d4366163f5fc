/// <summary>
/// Implicit numbering: None 0, Item 1, Hero 2.
/// </summary>
public enum Enum_EatExpType
{
    None,//空
    Item,//经验道具
    Hero,//领主
};
