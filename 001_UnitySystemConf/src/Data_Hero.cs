/// <summary>
/// 英雄数据常量
/// </summary>
internal static class Data_Hero
{
    /// <summary>
    /// 创建角色时选择的主角ID(性别): 1 男, 2 女; 0 表示未选择
    /// </summary>
    public enum E_SextType
    {
        Male = 1,
        Female = 2,
    }
}
