/// <summary>
/// 物品表(Item)的 m_Type: 5 英雄碎片(物品ID-100为英雄ID), 7 英雄(物品ID-1000为英雄ID)
/// </summary>
internal enum ITEM_TYPE_ID
{
    _TYPE_ID_HERO_LITTLE = 5,
    _TYPE_ID_HERO_RGB = 7,
}
