/// <summary>
/// 主角英雄ID: 1, 2
/// </summary>
internal enum FighterIndex
{
    Index_Self = 1,
    Index_Captain = 2,
}
