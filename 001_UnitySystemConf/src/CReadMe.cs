/// <summary>
/// 说明界面(UIReadMe)的说明表(Readme)ID
/// </summary>
internal static class CReadMe
{
    /// <summary>
    /// 已用ID: 1 黑暗狩猎, 3 领主, 4 能力, 5 宝物, 12 公会战决赛, 17 竞技排名
    /// </summary>
    public enum eType
    {
        EctypeNoManLand = 8,    //无人之地
    }
}
