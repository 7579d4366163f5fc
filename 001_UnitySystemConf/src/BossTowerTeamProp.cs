/// <summary>
/// boss塔上传的战队信息
/// </summary>
class BossTowerTeamProp
{
    /// <summary>
    /// bossid
    /// </summary>
    public int BossID { get; set; }
}
