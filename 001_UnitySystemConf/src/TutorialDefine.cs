/// <summary>
/// 对话触发点。
/// </summary>
public enum TalkTriggerPoint
{
    /// <summary>
    /// None is -1, so the real trigger points start at 0.
    /// </summary>
    None = -1,
    BeforeGo = 0,
    ClickChapter = 1,
    OverChapter = 2,
    LeaderStop = 3,
}

/// <summary>
/// 新手引导完成方式。
/// </summary>
public enum TutorialFnshOp
{
    /// <summary>
    /// Values start at 1, so 0 matches no completion operation.
    /// </summary>
    OP_ClickBtn = 1,
    OP_NpcTalk = 2,
    OP_WaitSec = 3,
    OP_OpenPanel = 4,
    OP_BattleShield = 5,
}
