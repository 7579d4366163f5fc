/// <summary>
/// There is no None member, so the default value 0 means Gold.
/// </summary>
internal enum Enum_GetItemType
{
    Gold,           //金币 道具类型为道具使用子类型（0）：包括体力药水、免费钻石
    Diamond,        //钻石
    Power,          //体力
    Item,           //使用道具
}
