/// <summary>
/// 英雄阵营(CData_Hero_Element.m_CampType), 直接与 int 比较: 1 暗
/// </summary>
internal static class eCamp
{
    public const int CAMP_DARK = 1;
}
