/// <summary>
/// 物品表(Item)的 m_Type, 道具信息界面用: 3 装备碎片, 5 英雄碎片, 50 装备 (同 ItemType)
/// </summary>
internal enum item_type
{
    item_equipDebris = 3,       //装备碎片
    item_Hero = 5,              //英雄碎片
    item_heroExp = 14,          //英雄经验道具
    item_returnCutCost = 15,    //返还消耗道具(直接使用)
    item_head = 50,             //装备
}
