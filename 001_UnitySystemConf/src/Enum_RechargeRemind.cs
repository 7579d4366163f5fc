/// <summary>
/// Unnumbered members run from 0, so Null (system error) is the default value and LittPk_PatchTip
/// is 15. Inserting a member renumbers everything after it.
/// </summary>
public enum Enum_RechargeRemind
{
	Null,						// 系统异常【⑤-1】
	BuyConfirmFull,				// 购买确认背包已满【⑤-2】
	NotEnougMoney,              // 金币不足【⑤-3】
    CanCallProFiteer,           // 可召唤奸商【⑤-4】
    CanCallBlackShop,           // 可召唤黑市商人【⑤-5】
	GoldHand_NotEnougMoney,     // 黄金手操作金币不足【⑤-7】
    GoldHand_NotEnougVIP,       // 黄金手操作VIP等级不足【5-8】
    BackLogin,                  // 重新登录【5-9】
    BuyEliteCount_NotEnougMoney,    // 购买精英次数钻石不足【5-10】
    BuyEliteCount_NotEnougVIP,      // 购买精英次数VIP等级不足【5-11】
    BuyEliteCount_NotCount,         // 购买精英次数只能购买1次【5-12】
    BuyEliteCount,                  // 购买精英次数【5-13】
	/// <summary>
	/// The two ladder give-up prompts are 12 and 13.
	/// </summary>
	PVPLaddingGiveupTips1, // “连胜场次还未有赏金，放弃会造成连胜场次中断，确定放弃匹配吗？”
    PVPLaddingGiveupTips2, // “再次连胜还未有赏金，放弃会立即结束连胜，但可在下次连胜时继续获赏，确认要结束挑战吗？”
    SelHero_TipUnlockHero,//“推荐阵型需要解锁下阵门客，是否解锁？”
	LittPk_PatchTip,//“该时段只能补充一次，确定使用补充吗？”
};
