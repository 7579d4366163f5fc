//===============================================================================
//返回背包物品
class ChangeBagWrap : Wrapper
{
    public byte ucReason;
    public BagMsg[] m_bagMsgs;

    public override void Serialize(Packet pack) { }
    public override void UnSerialize(Packet pack)
    {
        // Compare the reason against eItemAddReason (below 100) or eItemOrMoneyRemoveReason (100
        // and up).
        ucReason = pack.GetByte();
        ushort usCount = pack.GetUShort();
        // A count of zero gives an empty array, never null.
        m_bagMsgs = new BagMsg[usCount];
        for (int i = 0; i < m_bagMsgs.Length; i++)
        {
            m_bagMsgs[i] = new BagMsg();
            m_bagMsgs[i].UnSerialize(pack);
        }
    }

    public class BagMsg : Wrapper
    {
        public ushort usItemID;
        public int iItemNum;

        public override void Serialize(Packet pack){ }
        /// <summary>
        /// Field order is fixed by the wire format: a ushort id followed by an int count.
        /// </summary>
        public override void UnSerialize(Packet pack)
        {
            usItemID = pack.GetUShort();
            iItemNum = pack.GetInt();
        }
    }
	/// <summary>
	/// Values are implicit and sequential, so inserting a member shifts every later code and breaks
	/// agreement with the server.
	/// </summary>
	public enum eItemAddReason
	{
		eIAR_Unknow = 0,///< 未知
		eIAR_ShopBuy,///< 商店购买
		eIAR_Battle,///< 战斗获得
		eIAR_Gift,///< 领取礼包
		eIAR_Activity,///< 活动领取
		eIAR_LuckDraw,///< 抽奖获得
		eIAR_WorldStar,///< 世界地图星星兑换
		eIAR_Compose,///< 合成物品合成
		eIAR_Achieve,///< 成就领取
		eIAR_Box,///< 开启宝箱
		eIAR_Sign,///< 签到领取
		eIAR_BossTower,// BOSS塔领取
		eIAR_Task,///< 每日任务领取
		eIAR_Crusade,///< 远征
		eIAR_GM,///< GM添加
		eIAR_Card,///< 翻牌
		eIAR_Castle,///< 城堡
		eIAR_Mail,///< 系統邮件
		eIAR_AddHero,///< 英雄转换
        eIAR_TurnCard,///< 英雄翻牌
		eIAR_HandGod,///< 出手万用神
		eIAR_Sel,///< 出手抽奖
		eIAR_SevenDay,///< 七天签到
		eIAR_Sweep,///< 战斗扫荡
		eIAR_BusAct,///< 商店活动
		eIAR_Treasure,///< 藏宝图
		eIAR_Territory,///< 领土战
		eIAR_AddKudos,///< 送赞
		eIAR_MultiPvpTotalWin,///< pvp 胜利
		eIAR_Holiday,///< 节日兑换
		eIAR_GroupPray,///< 军团祈祷
		eIAR_GroupPointBattle,///< 军团积分战
		eIAR_Final,///< 决战兑换
		eIAR_GroupFeedBoss,///< 投喂BOSS
		eIAR_LuckDrawHot,///< 热卖抽奖
        eIAR_HeroCheatCancel,///< 英雄强化取消
        eIAR_Share,///< 分享
        eIAR_MultiPvp,
        //星际迷航
        eIAR_SpaceMazeTreasure,//宝箱奖励
        eIAR_SpaceMazeMonster,//战斗奖励
        eIAR_SpaceMazeMystery,//神秘事件奖励
        eIAR_Cash,//火晶获得
        //暂作ID来源记录(pvp战斗)
        eIAR_PvPBattle,
        //暂作ID来源记录(神秘奖励)
        eIAR_MysteryReward,
        //天梯赛:2014-12-22 新增
        eIAR_LadderSeason,//天梯赛赛季排名奖励
        eIAR_LadderMatch,//天梯赛赛中奖励
        eIAR_LadderFirstWin,//天梯赛今日首胜
        eIAR_LadderDefence,//天梯赛防守奖励

		/// <summary>
		/// Sets the upper bound that keeps add codes apart from remove codes, which begin at 100.
		/// </summary>
		eIAR_Max = 100,
	};
	/// <summary>
	/// 物品/货币移除原因
	/// </summary>
	public enum eItemOrMoneyRemoveReason
	{
		/// <summary>
		/// Remove codes start at 100 so they never clash with add codes; new members go at the end.
		/// </summary>
		eIRR_Unknow = 100,///< 未知请求包
		eIRR_Use,///< 使用
		eIRR_Equip,///< 装备
		eIRR_Sel,///< 出手抽奖
		eIRR_Compose,///< 装备合成
		eIRR_TurnCard,///< 英雄翻牌
		eIRR_UpHeroQuality,///< 进化英雄
		eIRR_UpHeroGrid,///< 英雄格子
		eIRR_HeroAwake,///< 英雄觉醒
		eIRR_SkillUp,///< 技能升级
		eIRR_CallHero,///< 灵兽召唤
		eIRR_Dragon,///< 火龙请求处理
		eIRR_Castle,///< 城堡
		eIRR_UpAura,///< 升级NPC光环
		eIRR_CrusadeBuy,///< 远征购买
		eIRR_LuckDraw,///< 积分夺宝
		eIRR_BuyItem,///< 直接购买物品
		eIRR_OpenPet,///< 灵兽占有
		eIRR_UpGun,///< 火炮升级
        eIRR_RandAttr,// 战魂重铸
		eIRR_GroupPray,///< 军团祈祷
		eIRR_GroupFeedBoss,///< 投喂BOSS
		eIRR_UpGroupSkill,///< 提交军团技能
        eIRR_UpHeroCheat,///< 英雄强化
	};
}
