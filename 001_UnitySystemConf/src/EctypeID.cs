/// <summary>
/// 需要检查通关的副本ID (WarEnter.CheckFinished)
/// </summary>
internal enum EctypeID
{
    Ectype_ID_1013 = 1013,  //boss英雄活动
}
