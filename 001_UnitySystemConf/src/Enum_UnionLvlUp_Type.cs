/// <summary>
/// 公会祈福类型, 公会加经验表(UnionAddExp)的类型, 发送给服务器
/// </summary>
internal enum Enum_UnionLvlUp_Type
{
    LvlUp1 = 1,
    LvlUp2 = 2,
    LvlUp3 = 3,
}
