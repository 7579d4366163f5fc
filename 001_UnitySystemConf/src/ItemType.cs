/// <summary>
/// 物品表(Item)的 m_Type. 已由代码确定: 3 装备碎片, 5 英雄碎片, 50 装备 (见 ShowTip/UIEquipPro);
/// 其余类型的编号由物品表约定.
/// </summary>
internal enum ItemType
{
    item = 1,                   //道具
    skillbook = 2,              //技能书
    chip = 3,                   //装备碎片
    WarriorAccomplishments = 4, //勇士成就(不在背包显示, 不显示拥有数量)
    HeroChip = 5,               //英雄碎片
    MissionMaterial = 6,        //任务材料
    /// <summary>
    /// Values are compared with the Item table's m_Type; 7 and 10 have no member here.
    /// </summary>
    Diamond = 8,                //钻石道具
    Consumables = 9,            //消耗品(直接使用)
    VortexMarks = 11,           //漩涡印记
    VortexKey = 12,             //漩涡钥匙
    ItemType_PresentBox = 13,   //礼包
    equip = 50,                 //装备
}
