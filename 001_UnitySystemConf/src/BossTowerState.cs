/// <summary>
/// The values start at 1, so default(BossTowerState), which is 0, matches none of the three states.
/// </summary>
internal enum BossTowerState
{
    TowerState_No_Through = 1, // 1-不可通过 2-可领取通过奖励 3-已领取通过奖励 
    TowerState_Have_Reward = 2,
    TowerState_Already_Reward = 3,
}
