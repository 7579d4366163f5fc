/// <summary>
/// 关系数据常量
/// </summary>
internal static class RelationBaseData
{
    /// <summary>
    /// 公会职位, 同 CUnion.UNION_POSITION: 10 会长, 5 副会长
    /// </summary>
    public enum UnionJob
    {
        CHAIRMAN_ASSISTANT = 5,
        CHAIRMAN = 10,
    }
}
