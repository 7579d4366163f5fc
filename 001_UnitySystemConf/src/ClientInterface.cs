/// <summary>
/// Callbacks a client implements to apply server replies to local data: battle start and end, award
/// claims, drop and stage info, task accept and completion, daily activities, boss tower award,
/// unlock and reset, sweeps, and bought stage counts. Most take a wrapper object; the award and
/// task-completion callbacks take a byte result code plus an index, type or task ID.
/// </summary>
internal interface ClientInterface
{

    //战斗开始
    void BattleBegin(BattleBeginWrap battleBeginWrap);

    // 战斗结束
    void BattleOver(BattleOverWrap battleOverWrap);

    // 领取评价后更新数据
    void StarAwardAddOrUpdate(byte reqcode, uint index);

    // 成就领取回包
    void AchieveAwardAddOrUpdate(byte reqcode, byte type);

    // 副本信息更新
    void OpenDrapItemAddOrUpdate(OpenDropItemWrap dropItem);

    // 接受任务回包
    void AcceptTaskAddOrUpdate(AcceptTaskWrap acceptTask);

    // 完成任务
    void ComleteTaskAddOrUpdate(byte m_ucRet, int m_uiTaskID);

    // 获得日常活动
    void ActivityAddOrUpdate(ActivityWrap activity);

    // 领取BOSS塔奖励回包更新数据
    void ReceiveBossTowerAwardUpdate(BossTowerAwardWrap towerAward);

    // 解锁BOSS塔回包更新
    void UnlockBossTowerUpdate(UnlockBossTowerWrap bossTower);

    // 重置回包更新BOSS塔
    void ResetBossTowerUpdate(ResetBossTowerWrap resetBossTower);

    // 副本挑战
    void RetSweep(SweepWrap sweep);

    // 购买副本成功
    void BuyResEctypeCount();
}
