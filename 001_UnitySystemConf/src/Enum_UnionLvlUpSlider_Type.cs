/// <summary>
/// 公会升级进度条的段序号(从 0 开始)
/// </summary>
internal enum Enum_UnionLvlUpSlider_Type
{
    slider1Type = 0,
    slider2Type = 1,
    slider3Type = 2,
}
