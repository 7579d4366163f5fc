/// <summary>
/// 表格表头行: 表格第1行是字段名, 第2行是字段类型(解析出错时打印), 数据从第3行开始
/// </summary>
internal enum Enum_Line
{
    Line_Name = 1,
    Line_Type = 2
};
