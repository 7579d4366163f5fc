/*
 * Holds one row of the arena rank settings and converts it to and from a Packet. UnSerialize reads
 * sixty-three fields strictly in declaration order, and Serialize writes the same sixty-three in
 * the same order. The packet carries no field tags, so the two methods must change together. Two
 * of the strings are localized on read, and the values written back are the localized ones.
 */
using UnityEngine;
using ResMgr;

/// <summary>
/// m_bError starts true and only SetError changes it, so an element that was never filled reports
/// GetError() as true.
/// </summary>
public class CData_PVPArenaSetting_Element
{
    public bool m_bError = true;
    public bool GetError()
    {
        return m_bError;
    }
    public void SetError(bool bError)
    {
        m_bError = bError;
    }

    public int m_PVPRankID; // 段位ID
    public string m_PVPRankName; // 排位名称
    public string m_RankPicture; // 排位图标
    public string m_RankPicRoma; // 名次角标
    public string m_RankSmallPic; // 排位小图标
    /// <summary>
    /// An int array that is null on a new element until UnSerialize assigns it from GetIntAry1.
    /// </summary>
    public int[] m_Boxlist; // 连胜奖励需求场数
    public string m_RankBox; // 连胜宝箱奖励名称
    public int m_RankPointsMax; // 本段位积分上限
    public int m_RankPointsMin; // 本段位积分下限
    public int m_INRankPoint; // 初始积分
    public int m_WinBasicPoint; // 积分加减基础系数
    public int m_WinPointPower; // 胜利积分差值系数
    public int m_WinPointAddUpLimit; // 胜利积分加分上限
    public int m_WinPointWeak; // 胜利弱队保底增加积分
    public int m_WinPointAddDownLimit; // 胜利积分加分下限
    public int m_LoseBasicPoint; // 失败积分加减基础系数
    public int m_LosePointPower; // 失败积分差值系数
    public int m_LosePointAddUpLimit; // 失败积分扣分上限
    public int m_LosePointWeak; // 失败强队保底扣分积分
    public int m_LosePointAddDownLimit; // 失败积分扣分下限
    public int m_PrimaryStandardPower; // 基础比较基准总战力
    public int m_PVPRankPowerMax; // 排位上限总战力
    /// <summary>
    /// The four correction factors are floats. A type change here that is not made in both
    /// UnSerialize and Serialize shifts every field read after it.
    /// </summary>
    public float m_PVPRankValue0; // 一级德鲁伊总战力系数修正值
    public float m_PVPRankValue1; // 二级德鲁伊总战力系数修正值
    public float m_PVPRankValue2; // 三级德鲁伊总战力系数修正值
    public float m_PVPRankValue3; // 四级德鲁伊总战力系数修正值
    public int m_RankUp; // 晋级判断
    public int m_RankDown; // 降级判断
    public int m_PointUp; // 大满贯晋级判断
    public int m_PointDown; // 大满贯降级判断
    public int m_FirstWinItemID1; // 玩家初始胜利给道具1
    public int m_FirstWinItemNum1; // 玩家初始胜利给道具1数量
    public int m_FirstWinItemID2; // 玩家初始胜利给道具2
    public int m_FirstWinItemNum2; // 玩家初始胜利给道具2数量
    public int m_FirstWinItemID3; // 玩家初始胜利给道具3
    public int m_FirstWinItemNum3; // 玩家初始胜利给道具3数量
    public int m_PerGameRewardID1; // 玩家每日对战获得奖励1ID
    public int m_PerGameRewardNum1; // 玩家每日对战获得奖励1数量
    public int m_LimitItemNum1; // 道具1掉落场数
    public int m_PerGameRewardID2; // 玩家每日对战获得奖励2ID
    public int m_PerGameRewardNum2; // 玩家每日对战获得奖励2数量
    public int m_LimitItemNum2; // 道具2掉落场数
    public int m_PerGameRewardID3; // 玩家每日对战获得奖励3ID
    public int m_PerGameRewardNum3; // 玩家每日对战获得奖励3数量
    public int m_LimitItemNum3; // 道具3掉落场数
    /// <summary>
    /// The only float among the reward fields. Its place between m_LimitItemNum3 and
    /// m_AdvancedRewardID1 must match in both UnSerialize and Serialize.
    /// </summary>
    public float m_AdvancedDiamondReward; // 高级场每局额外赠送红石钻土
    public int m_AdvancedRewardID1; // 高级场每日对战获得奖励1ID
    public int m_AdvancedRewardNum1; // 高级场每日对战获得奖励1数量
    public int m_AdvancedRewardID2; // 高级场每日对战获得奖励2ID
    public int m_AdvancedRewardNum2; // 高级场每日对战获得奖励2数量
    public int m_AdvancedRewardID3; // 高级场每日对战获得奖励3ID
    public int m_AdvancedRewardNum3; // 高级场每日对战获得奖励3数量
    public int m_DefItemID1; // 规则1道具1
    public int m_DefItemNum1; // 规则1道具1数量
    public int m_DefRewardLimit1; // 规则1奖励总数上限
    public int m_DefItemID2; // 规则1道具2
    public int m_DefItemNum2; // 规则1道具2数量
    public int m_DefRewardLimit2; // 规则1奖励总数上限
    public int m_DefItemID3; // 规则1道具3
    public int m_DefItemNum3; // 规则1道具3数量
    public int m_DefRewardLimit3; // 规则1奖励总数上限
    public int m_ExaminationNum; // 题目数量
    /// <summary>
    /// The second int array, which is null until UnSerialize. m_ExaminationNum is read as a
    /// separate int, and nothing here ties it to this array's length.
    /// </summary>
    public int[] m_ExaminationPool; // 题库
    /// <summary>
    /// Reads the fields strictly in declaration order. A new field must go at the same spot here
    /// and in Serialize, or every value after it is taken from the wrong bytes.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_PVPRankID = sPack.GetInt();
        m_PVPRankName = sPack.GetString();
        // Only the rank name and the box name go through CLanguage.getLanStr. The three picture
        // strings are kept as read.
        m_PVPRankName = CLanguage.getLanStr(m_PVPRankName);
        m_RankPicture = sPack.GetString();
        m_RankPicRoma = sPack.GetString();
        m_RankSmallPic = sPack.GetString();
        // The array is read as one value at this position, between the small picture name and the
        // box name.
        m_Boxlist = sPack.GetIntAry1();
        m_RankBox = sPack.GetString();
        m_RankBox = CLanguage.getLanStr(m_RankBox);
        m_RankPointsMax = sPack.GetInt();
        m_RankPointsMin = sPack.GetInt();
        m_INRankPoint = sPack.GetInt();
        m_WinBasicPoint = sPack.GetInt();
        m_WinPointPower = sPack.GetInt();
        m_WinPointAddUpLimit = sPack.GetInt();
        m_WinPointWeak = sPack.GetInt();
        m_WinPointAddDownLimit = sPack.GetInt();
        m_LoseBasicPoint = sPack.GetInt();
        m_LosePointPower = sPack.GetInt();
        m_LosePointAddUpLimit = sPack.GetInt();
        m_LosePointWeak = sPack.GetInt();
        m_LosePointAddDownLimit = sPack.GetInt();
        m_PrimaryStandardPower = sPack.GetInt();
        m_PVPRankPowerMax = sPack.GetInt();
        // Four float reads in a row. They must line up with the four PutFloat calls in Serialize.
        m_PVPRankValue0 = sPack.GetFloat();
        m_PVPRankValue1 = sPack.GetFloat();
        m_PVPRankValue2 = sPack.GetFloat();
        m_PVPRankValue3 = sPack.GetFloat();
        m_RankUp = sPack.GetInt();
        m_RankDown = sPack.GetInt();
        m_PointUp = sPack.GetInt();
        m_PointDown = sPack.GetInt();
        m_FirstWinItemID1 = sPack.GetInt();
        m_FirstWinItemNum1 = sPack.GetInt();
        m_FirstWinItemID2 = sPack.GetInt();
        m_FirstWinItemNum2 = sPack.GetInt();
        m_FirstWinItemID3 = sPack.GetInt();
        m_FirstWinItemNum3 = sPack.GetInt();
        m_PerGameRewardID1 = sPack.GetInt();
        m_PerGameRewardNum1 = sPack.GetInt();
        m_LimitItemNum1 = sPack.GetInt();
        m_PerGameRewardID2 = sPack.GetInt();
        m_PerGameRewardNum2 = sPack.GetInt();
        m_LimitItemNum2 = sPack.GetInt();
        m_PerGameRewardID3 = sPack.GetInt();
        m_PerGameRewardNum3 = sPack.GetInt();
        m_LimitItemNum3 = sPack.GetInt();
        // The single float read in the middle of the reward ints.
        m_AdvancedDiamondReward = sPack.GetFloat();
        m_AdvancedRewardID1 = sPack.GetInt();
        m_AdvancedRewardNum1 = sPack.GetInt();
        m_AdvancedRewardID2 = sPack.GetInt();
        m_AdvancedRewardNum2 = sPack.GetInt();
        m_AdvancedRewardID3 = sPack.GetInt();
        m_AdvancedRewardNum3 = sPack.GetInt();
        m_DefItemID1 = sPack.GetInt();
        m_DefItemNum1 = sPack.GetInt();
        m_DefRewardLimit1 = sPack.GetInt();
        m_DefItemID2 = sPack.GetInt();
        m_DefItemNum2 = sPack.GetInt();
        m_DefRewardLimit2 = sPack.GetInt();
        m_DefItemID3 = sPack.GetInt();
        m_DefItemNum3 = sPack.GetInt();
        m_DefRewardLimit3 = sPack.GetInt();
        m_ExaminationNum = sPack.GetInt();
        // The last field read. After this call the packet's position is just past this element.
        m_ExaminationPool = sPack.GetIntAry1();
    }
    /// <summary>
    /// Writes the same fields in the same order as UnSerialize. The two localized names are written
    /// as held, which after UnSerialize are the getLanStr results, not the original packet strings.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_PVPRankID);
        sPack.PutStringNoZeroEnd(m_PVPRankName);
        sPack.PutStringNoZeroEnd(m_RankPicture);
        sPack.PutStringNoZeroEnd(m_RankPicRoma);
        sPack.PutStringNoZeroEnd(m_RankSmallPic);
        // Written at the same position it is read, right after m_RankSmallPic.
        sPack.PutIntAry1(m_Boxlist);
        sPack.PutStringNoZeroEnd(m_RankBox);
        sPack.PutInt(m_RankPointsMax);
        sPack.PutInt(m_RankPointsMin);
        sPack.PutInt(m_INRankPoint);
        sPack.PutInt(m_WinBasicPoint);
        sPack.PutInt(m_WinPointPower);
        sPack.PutInt(m_WinPointAddUpLimit);
        sPack.PutInt(m_WinPointWeak);
        sPack.PutInt(m_WinPointAddDownLimit);
        sPack.PutInt(m_LoseBasicPoint);
        sPack.PutInt(m_LosePointPower);
        sPack.PutInt(m_LosePointAddUpLimit);
        sPack.PutInt(m_LosePointWeak);
        sPack.PutInt(m_LosePointAddDownLimit);
        sPack.PutInt(m_PrimaryStandardPower);
        sPack.PutInt(m_PVPRankPowerMax);
        // These four writes mirror the four GetFloat reads.
        sPack.PutFloat(m_PVPRankValue0);
        sPack.PutFloat(m_PVPRankValue1);
        sPack.PutFloat(m_PVPRankValue2);
        sPack.PutFloat(m_PVPRankValue3);
        sPack.PutInt(m_RankUp);
        sPack.PutInt(m_RankDown);
        sPack.PutInt(m_PointUp);
        sPack.PutInt(m_PointDown);
        sPack.PutInt(m_FirstWinItemID1);
        sPack.PutInt(m_FirstWinItemNum1);
        sPack.PutInt(m_FirstWinItemID2);
        sPack.PutInt(m_FirstWinItemNum2);
        sPack.PutInt(m_FirstWinItemID3);
        sPack.PutInt(m_FirstWinItemNum3);
        sPack.PutInt(m_PerGameRewardID1);
        sPack.PutInt(m_PerGameRewardNum1);
        sPack.PutInt(m_LimitItemNum1);
        sPack.PutInt(m_PerGameRewardID2);
        sPack.PutInt(m_PerGameRewardNum2);
        sPack.PutInt(m_LimitItemNum2);
        sPack.PutInt(m_PerGameRewardID3);
        sPack.PutInt(m_PerGameRewardNum3);
        sPack.PutInt(m_LimitItemNum3);
        // Mirrors the single GetFloat for m_AdvancedDiamondReward.
        sPack.PutFloat(m_AdvancedDiamondReward);
        sPack.PutInt(m_AdvancedRewardID1);
        sPack.PutInt(m_AdvancedRewardNum1);
        sPack.PutInt(m_AdvancedRewardID2);
        sPack.PutInt(m_AdvancedRewardNum2);
        sPack.PutInt(m_AdvancedRewardID3);
        sPack.PutInt(m_AdvancedRewardNum3);
        sPack.PutInt(m_DefItemID1);
        sPack.PutInt(m_DefItemNum1);
        sPack.PutInt(m_DefRewardLimit1);
        sPack.PutInt(m_DefItemID2);
        sPack.PutInt(m_DefItemNum2);
        sPack.PutInt(m_DefRewardLimit2);
        sPack.PutInt(m_DefItemID3);
        sPack.PutInt(m_DefItemNum3);
        sPack.PutInt(m_DefRewardLimit3);
        sPack.PutInt(m_ExaminationNum);
        // The final write, matching the last read so that consecutive elements in one packet line
        // up.
        sPack.PutIntAry1(m_ExaminationPool);
    }
}
