/// <summary>
/// 表格的行: 第1行字段名(类型), 第2行字段说明, 数据从第3行开始 (同 Enum_Line)
/// </summary>
internal enum tableARRAY
{
    type = 1,
    detail = 2,
    name = 3,
}
