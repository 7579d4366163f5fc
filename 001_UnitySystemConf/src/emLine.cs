/// <summary>
/// 表格的行: 第1行字段名, 第2行字段说明, 数据从第3行开始 (同 Enum_Line)
/// </summary>
internal enum emLine
{
    emLine_PropertyName = 1,
    emLine_PropertyDesc = 2,
    emLine_CfgTab5 = 3,
}
