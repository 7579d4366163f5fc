/// <summary>
/// 客户端接口实现类
/// </summary>
class ClientImpl : ClientInterface
{
    /// <summary>
    /// Both command objects are created once per ClientImpl and reused for every reply.
    /// AddOrUpdateCmd keeps no fields, so its handlers act only on shared globals.
    /// </summary>
    private BattleCmd battleCmd = new BattleCmd();
    private AddOrUpdateCmd addOrUpdateCmd = new AddOrUpdateCmd();

    /// <summary>
    /// 应答:战斗开始
    /// </summary>
    /// <param name="battleBeginWrap">战斗原始数据</param>
    public void BattleBegin(BattleBeginWrap battleBeginWrap)
    {
        // Each reply method forwards straight to one command method without checks, so handling of
        // null or failed replies is whatever that command does.
        battleCmd.Begin(battleBeginWrap);
    }
    /// <summary>
    /// 应答:战斗结束
    /// </summary>
    public void BattleOver(BattleOverWrap battleOverWrap)
    {
        battleCmd.Over(battleOverWrap);
    }
    /// <summary>
    /// 应答:领取星数宝箱
    /// </summary>
    public void StarAwardAddOrUpdate(byte reqcode, uint index)
    {
        // The uint index is cast to int; under unchecked arithmetic, values above int.MaxValue
        // turn negative, so 2147483648 becomes -2147483648.
        addOrUpdateCmd.StarAwardAddOrUpdate(reqcode, (int)index);
    }
    /// <summary>
    /// 应答:领取成就宝箱
    /// </summary>
    public void AchieveAwardAddOrUpdate(byte reqcode, byte type)
    {
        addOrUpdateCmd.AchieveAwardUpdate(reqcode, type);
    }
    /// <summary>
    /// 应答:开箱子
    /// </summary>
    public void OpenDrapItemAddOrUpdate(OpenDropItemWrap dropItem)
    {
        // Drop results go to the map frame when one is active, otherwise to the chest reward
        // panel.
        addOrUpdateCmd.DropItemUpdate(dropItem);
    }
    /// <summary>
    /// 应答:接任务
    /// </summary>
    public void AcceptTaskAddOrUpdate(AcceptTaskWrap acceptTask)
    {
        addOrUpdateCmd.AcceptTaskUpdate(acceptTask);
    }
    /// <summary>
    /// 应答:完成任务
    /// </summary>
    public void ComleteTaskAddOrUpdate(byte ucRet, int uiTaskID)
    {
        addOrUpdateCmd.ComleteTaskUpdate(ucRet, uiTaskID);
    }
    /// <summary>
    /// 应答:活动数据
    /// </summary>
    public void ActivityAddOrUpdate(ActivityWrap activity)
    {
        addOrUpdateCmd.ActivityAdd(activity);
    }
    /// <summary>
    /// 应答:领取BOSS塔楼层奖励
    /// </summary>
    public void ReceiveBossTowerAwardUpdate(BossTowerAwardWrap towerAward)
    {
        addOrUpdateCmd.ReceiveBossTowerAwardUpdate(towerAward);
    }
    /// <summary>
    /// 应答通知:解锁BOSS塔
    /// </summary>
    public void UnlockBossTowerUpdate(UnlockBossTowerWrap bossTower)
    {
        addOrUpdateCmd.UnlockBossTowerUpdate(bossTower);
    }
    /// <summary>
    /// 应答：重置BOSS塔
    /// </summary>
    public void ResetBossTowerUpdate(ResetBossTowerWrap resetBossTower)
    {
        addOrUpdateCmd.ResetBossTowerUpdate(resetBossTower);
    }
    /// <summary>
    /// 应答扫荡
    /// </summary>
    public void RetSweep(SweepWrap sweep)
    {
        // Sweep replies are routed by the pass type configured for sweep.m_uiPassID.
        addOrUpdateCmd.RetSweep(sweep);
    }
    /// <summary>
    /// 应答:购买副本
    /// </summary>
    public void BuyResEctypeCount()
    {
        // This reply carries no payload; the command adjusts the shared counter and refreshes the
        // pass frame for the current pass.
        addOrUpdateCmd.BuyResEctypeCount();
    }
}
