/// <summary>
/// Kinds of player value change: experience of several sorts, fatigue, stage stars, skill points,
/// VIP, GM chapter sends, pet, hunter and union. The values run without gaps from 0 to 11, each
/// listed in order.
/// </summary>
public enum ChangeType
{
    ChangeType_HeroExp    = 0          ,        //  玩家主角的经验值变化
    ChangeType_LoardExp   = 1            ,        //  玩家等级的经验值变化
    ChangeType_CommandExp = 2          ,        //  玩家领导力的经验值变化
    ChangeType_Fatigue = 3             ,        //  疲劳值变化
    ChangeType_PassStar = 4            ,        //  活动关挡星星数变化
    ChangeType_SkillPoints = 5         ,        //  主角技能积分变化
    ChangeType_VipExp = 6              ,        //  VIP经验变化
    ChangeType_GM_PassIndex = 7                ,        //  发送章节
    ChangeType_GM_EliteIndex = 8                ,        //  发送精英章节
    ChangeType_PetExp = 9                ,        //  宠物属性改变
    ChangeType_HunterExp = 10         ,        //  猎人升级
    ChangeType_UnionExp=11,                 //  公会属性
}
