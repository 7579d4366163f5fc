/// <summary>
/// 战斗关键帧类型(stBattleKeyFrame.type), 同 BattleFrameType (3 敌方初始血量, 4 宠物)
/// </summary>
internal enum CreateType
{
    createMainAssist = 2,       //主角援助技能
}
