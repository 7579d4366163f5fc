///////////////////////////////////////////////////////////////////////


using System;
/// <summary>
/// 角色扮演中的网络通信，服务器端来命令处理
/// </summary>
class ClientImpl : ClientInterface
{
	#region 战斗部分反馈命令的调用
	// 战斗开始/结果
	private BattleCmd battleCmd = new BattleCmd();
	// 战斗开始
	public void BattleBegin(BattleBeginWrap battleBeginWrap)
	{
		// Begin and over replies both go to the one BattleCmd created with this object.
		battleCmd.Begin(battleBeginWrap);
	}
	
	// 战斗结果
	public void BattleOver(BattleOverWrap battleOverWrap)
	{
		battleCmd.Over(battleOverWrap);
	}

	#endregion

	#region AddOrUpdateCmd 服务器主动反馈命令处理 -------------------------------------

	// 服务器主动反馈命令处理
	private AddOrUpdateCmd addOrUpdateCmd = new AddOrUpdateCmd();

	// 领取星级奖励
	public void StarAwardAddOrUpdate(byte reqcode, UInt32 index)
	{
		// The unsigned index is converted to int before forwarding, along with the request code.
		addOrUpdateCmd.StarAwardAddOrUpdate(reqcode, (int)index);
	}

    // 领取成就奖励
    public void AchieveAwardAddOrUpdate(byte reqcode, byte type)
    {
        addOrUpdateCmd.AchieveAwardUpdate(reqcode, type);
    }

	// (采花)开启物品：
	public void OpenDrapItemAddOrUpdate(OpenDropItemWrap dropItem)
	{
		addOrUpdateCmd.DropItemUpdate( dropItem );
	}

    // 接受任务反馈
    public void AcceptTaskAddOrUpdate(AcceptTaskWrap acceptTask)
    {
		addOrUpdateCmd.AcceptTaskUpdate(acceptTask);
    }

    // 完成任务反馈
    public void ComleteTaskAddOrUpdate(byte ucRet , Int32 uiTaskID)
    {
        // The result code and task ID are forwarded unchanged to the shared update handler.
        addOrUpdateCmd.ComleteTaskUpdate(ucRet,uiTaskID);
    }

    // 信息活动
    public void ActivityAddOrUpdate(ActivityWrap activity)
    {
        addOrUpdateCmd.ActivityAdd(activity);
    }


    // 领取热血城堡宝箱
    public void ReceiveBossTowerAwardUpdate(BossTowerAwardWrap towerAward)
    {
        // The boss-tower reward, unlock and reset replies below all pass their wrapped data
        // straight to the same update handler.
        addOrUpdateCmd.ReceiveBossTowerAwardUpdate(towerAward);
    }

    //开启下一层热血城堡
    public void UnlockBossTowerUpdate(UnlockBossTowerWrap bossTower)
    {
        addOrUpdateCmd.UnlockBossTowerUpdate(bossTower);
    }

    //重置热血城堡所有层
    public void ResetBossTowerUpdate(ResetBossTowerWrap resetBossTower)
    {
        addOrUpdateCmd.ResetBossTowerUpdate(resetBossTower);
    }
    //扫荡返回
    public void RetSweep(SweepWrap sweep)
    {
        // The sweep result is forwarded as received.
        addOrUpdateCmd.RetSweep(sweep);
    }
    // 购买攻打副本额外次数
    public void BuyResEctypeCount()
    {
        // Carries no data; only the handler call signals the purchase reply.
        addOrUpdateCmd.BuyResEctypeCount();
    }
	#endregion
}
