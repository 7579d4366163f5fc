/*
 * Holds small enums and an icon record used by map, combat and UI code; most enums start from a
 * none value at zero.
 */
using UnityEngine;

public enum MapSource
{
    none,
    mainCity,//封邑
    task,//任务
    battle,//战斗
    map,//关卡
    item,//背包物品
}

public enum MapType
{
    None,
    Flatland = 1,//平原
}

public struct IconFW
{
    public int _id;
    public DescTipType _type;
    public Transform _tran;
}

public enum HurtType
{
    none,
    dot = 1,
    multiple,
    one,
    normal,

}

public enum KeyFrameType
{
    /// <summary>
    /// Each value is the previous one plus one, so they run 0 to 4 in order.
    /// </summary>
    KF_ActiveSkill 			=	0,				// 主动技能
    KF_BenchHero 			=	KF_ActiveSkill+1,		// 上阵英雄
    KF_FindTarget 			=	KF_BenchHero + 1,		// 寻找攻击目标
    KF_Version              =   KF_FindTarget+1,        //客户端版本
    KF_PetInfo              =KF_Version+1,         //宠物信息
}

public enum HeroCampType
{
    none,
    light,
    dark,
}
