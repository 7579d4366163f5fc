/// <summary>
/// 套装属性在 m_EnumAttr 中的下标, 同 CData_Suit_Element.emAttr: 属性1类型, 属性1数值 ... 属性3数值
/// </summary>
internal enum TUITY_AttrType
{
    Table_AttrType0 = 0,
    Table_AttrType1 = 1,
    Table_AttrType2 = 2,
    Table_AttrType3 = 3,
    Table_AttrType4 = 4,
    Table_AttrType5 = 5,
}
