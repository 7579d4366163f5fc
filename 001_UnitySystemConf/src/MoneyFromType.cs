/// <summary>
/// Values start at 1 and each later member is one more than the previous, so inserting a member
/// mid-list renumbers everything after it.
/// </summary>
public enum MoneyFromType
{
	eGCR_GM = 1, //GM命令添加
	eGCR_Cash,   //现金充值
	eGCR_ShopBuy,  //商店购买
	eGCR_PlayerShopRefresh,  //玩家商店刷新
	eGCR_PlayerShopBuy,	//玩家商店购买
	eGCR_HandGold,		//挂金
	eGCR_BuyFatigue, //购买体力
	eGCR_TalkHorn, //喇叭
	eGCR_WorldStarAward,   //世界－星级
	eGCR_AchieveAward,     //成就
	eGCR_SignAward,   	  //签到
	eGCR_EctypeAward,	  //野外副本
	eGCR_Mail,			  //系统邮件
	eGCR_Task,			  //支线任务
	eGCR_RegisterName,	//游客改名
	eGCR_BuyPVPFightCount,  //竞技-购买挑战次数
	eGCR_CrusadeAward,		//远征玩法的奖励
	eGCR_CrusadeBuy,		//远征构买
	eGCR_LuaScriptsAdd,		//Lua script的数值变化
	eGCR_LuaScriptsMinus,	//Lua script的数值消耗
	eGCR_TurnCard,			//翻牌
	eGCR_LuckDraw,			//抽奖
	eGCR_VipGift,			//Vip 礼包
	eGCR_GiftAward,			//领取gift
	eGCR_BuyPVPCD,			//购买PVPCD时间
	eGCR_RandAttr,			//机甲随机属性
	eGCR_Shoot,				//打靶
	eGCR_Hunter,			//追猎翻牌
	eGCR_ReplaceReceiveFatigue,	//代领取活动体力
	eGCR_Territory,			//地界
	eGCR_MultiPvp,			//军团战挑战
	eGCR_Holiday,			//节日活动
	eGCR_GroupPrayAdd,		//军团奖池(加)
	eGCR_GroupPrayMinus,	//军团奖池(扣除)
	eGCR_GroupCreate,		//创建军团
	eGCR_IWeb,				//i唯独领取官网地址
	/// <summary>
	/// eGCR_Final is not the last member; the entries after it continue numbering from it.
	/// </summary>
	eGCR_Final,
	eGCR_BuyMaelstrom,      // 购买万花筒
	eGCR_CancelHeroCheats,  // 取消卡牌作弊
    eGCR_NomanlandRefresh,  //无人区刷新消耗
    eGCR_NomanlandBuyTimes,  //无人区购买挑战次数
    eGCR_SpaceMazeOpenMystery,//太空遗迹打开宝箱
    eGCR_MonthCard,         //月卡奖励
    eGCR_ForceOpenMystery,  //战挑完成打开宝箱
    eGCR_LadderSeason,
    eGCR_LadderAdvanced
}
