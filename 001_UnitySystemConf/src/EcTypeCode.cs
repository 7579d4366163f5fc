/// <summary>
/// Result codes for a request to enter or challenge a stage. Code_Success is zero, and each value
/// from 1 to 24 names one reason the request was refused, with no gaps in the numbering, so a code
/// above 24 matches no member. The reasons cover hero, level, star, entry-count and fatigue checks,
/// then weekday, tower floor, territory and dragon heart checks.
/// </summary>
internal enum EcTypeCode
{
    /// <summary>
    /// Only this zero value allows entry; any nonzero code is a refusal.
    /// </summary>
    Code_Success = 0,                       // 允许挑战   
    Code_No_Hero = 1,                       // 没有英雄，前置英雄未通关    
    Code_Anger = 2,                         // 怒气不足  
    Code_No_Pass = 3,                       // 没有通关,PK关卡没有开  
    Code_Unlock_Pass = 4,                   // 关卡没有解锁  
    Code_Enough_Level = 5,                  // 等级不足  
    Code_Enough_Start = 6,                  // 通关的星星个数不足  
    Code_Enough_EnterNum = 7,               // 挑战次数不足  
    Code_Pro_Pass_Unlock = 8,               // 前置任务关卡没有解锁  
    Code_Hero_Sex = 9,                      // 不满足性别条件  
    Code_Hero_Pos = 10,                     // 英雄站位开启条件不满足  
    Code_Hero_Attr = 11,                    // 英雄属性条件不满足  
    Code_Hero_Num = 12,                     // 不满足英雄个数  
    Code_Hero_ID = 13,                      // 不满足指定英雄  
    Code_Enough_Fatigue = 14,               // 疲劳不足  
    Code_Enough_Count = 15,                 // 已购买次数不足
    Code_No_Hero_Soul = 16,                 // 英雄殒落
    Code_No_WeekDay = 17,                   // 不在星期
    Code_No_Lock_Floor = 18,                // 层数没解锁
    Code_No_Lock_Tower = 19,                // 爬塔没开启
    Code_No_Castle = 20,                    // 领地不存在
    Code_Already_Battle = 21,               // 正在战斗
    Code_Castle_Error = 22,                 // 领地战斗出错
    Code_Award_Error = 23,                  // 奖励错误
    Code_No_Dragon = 24,                    // 巨龙之心不存在
};
