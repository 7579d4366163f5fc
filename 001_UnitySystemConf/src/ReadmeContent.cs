/// <summary>
/// 说明内容
/// </summary>
internal static class ReadmeContent
{
    /// <summary>
    /// 说明界面(UIReadMe)的说明表(Readme)ID, 见 CReadMe.eType
    /// </summary>
    public enum ContentType
    {
        type_SpringHunting = 2,     //春日狩猎
    }
}
