using System.IO;
using System.Linq;
using System.Text;
using Xunit;

// Activities and recharge (issue 19): the activity centre and its tabs, seven-day, the new-server race, recharge and
// VIP, gift packs, month card and growth fund, activity rank, festival; each from the main city of the known account.
[Collection("Game")]
public class ActivityTests
{
	static string Script(string file)
	{
		return File.ReadAllText(Path.Combine(GameRun.Repo, "stubs", "GameServer", file));
	}

	static GameRun City(string script = null)
	{
		GameRun game = new GameRun(script);
		game.WaitForScreen(60, "m_Label_ServerName  UILabel  Server 1");
		game.Exec("click m_uipos/m_Button_Close");
		game.Exec("click m_Button_Guest");
		game.WaitForScreen(60, "m_Label_AvatarName  UILabel  [feffd2]Hero[-]");
		return game;
	}

	static void WaitForLog(GameRun game, string text)
	{
		for (int i = 0; i < 200 && !game.Log.Contains(text); i++)
		{
			game.Exec("wait 5");
			System.Threading.Thread.Sleep(20);
		}
		Assert.Contains(text, game.Log);
	}

	static int Count(GameRun game, ushort id)
	{
		return game.Server.Requests().Count(r => r.m_usID == id);
	}

	// The activity centre pops up at the day's first login on its monthly sign-in (MonthReward's days).
	static GameRun SignIn(string script = null)
	{
		GameRun game = City(script);
		game.WaitForScreen(20, "UI_MonthReward/m_uipos/UIGrid/30/m_ItemIcon/m_Label_day  UILabel  Day 30");
		return game;
	}

	[Fact]
	public void TheActivityCentreSignsInOnceADayAndGivesItsTabsRewards()
	{
		using (GameRun game = SignIn())
		{
			// today's sign-in (day 1: 2 Health Potions, doubled from VIP 1); a second click sends nothing and tells of the double
			Assert.Contains("UIGrid/1/m_Label_VipNeed  UILabel  1", game.Exec("show"));
			game.Exec("click UIGrid/1");
			game.WaitForScreen(10, "m_Label_SignTime  UILabel  Signed in 1 days this month", "UIGrid/1/m_Sprite_GetComplate  UISprite  -  enabled");
			game.Exec("click UIGrid/1");
			game.WaitForScreen(10, "m_Label_VIPHinttext  UILabel  Reach VIP 1 to double this day's reward.");
			Assert.Equal(1, Count(game, 1125));

			// daily welfare: the first tier (0 diamonds spent) is claimed, the second is out of reach
			game.Exec("click m_Button_BusActInfo#2");
			string well = game.WaitForScreen(10, "m_Label_ConditionNum  UILabel  Spend 100 diamonds today", "m_Label_lackNum  UILabel  100");
			Assert.Single(well.Split('\n'), l => l.Contains("UI_BusActDayWell/") && l.Contains("/m_Button_get  "));
			game.Exec("click UI_BusActDayWell/m_uipos/m_RewardBox/m_Panel/UI_BusActRewardInfo/m_uipos/m_Button_get");
			well = game.WaitForScreen(10, "m_Label_Money  UILabel  1,300");
			Assert.DoesNotContain("/m_Button_get  ", well);
			Assert.Equal(new byte[] { 1, 1 }, game.Server.Requests().Single(r => r.m_usID == 1185).m_body);

			// the gift code: the untouched input (its prompt) is not sent; a typed code gives the gift's items
			game.Exec("click m_Button_BusActInfo#6");
			game.WaitForScreen(10, "m_Label_CodeInput  UILabel  Type your gift code here");
			game.Exec("click UI_BusPresentCode/m_uipos/m_Button_Enter");
			game.Exec("wait 10");
			Assert.Equal(0, Count(game, 1174));
			game.Exec("type UI_BusPresentCode/m_uipos/m_Label_CodeInput HARVEST2023");
			game.Exec("click UI_BusPresentCode/m_uipos/m_Button_Enter");
			game.WaitForScreen(10, "m_CodeItemPos/UI_ItemIcon/m_name  UILabel  Health Potion", "m_CodeItemPos/UI_ItemIcon/m_num  UILabel  1000");
			Assert.Equal("HARVEST2023", Encoding.ASCII.GetString(game.Server.Requests().Single(r => r.m_usID == 1174).m_body));

			// the shooting wheel: its prizes, a shot for 20 diamonds that wins 30
			game.Exec("click m_Button_BusActInfo#8");
			game.WaitForScreen(10, "m_Label_reward6  UILabel  100", "m_Label_OneCostNum  UILabel  20");
			game.Exec("click UI_BusShotTurntable/m_uipos/m_Button_Shot");
			// (the replies come before the wheel's turn ends, as on a device: the won diamonds wait for it)
			System.Threading.Thread.Sleep(500);
			game.WaitForScreen(10, "m_Label_DiamondsNum  UILabel  30", "m_Label_Diamond  UILabel  110");

			// the exchange shop from the city's button (ShopActiveOpenTime's shop 3, open till the 25th)
			// (closing the activity centre brings the day's next pop-ups: the recharge packs, the seven-day goals)
			game.Exec("click UI_BusAct/m_uipos/m_TopTitle/m_Button_close");
			game.WaitForScreen(10, "UI_RechargePack/");
			game.Exec("click UI_RechargePack/m_UI_Pos/m_Anchor_Middle/m_Button_Close");
			game.WaitForScreen(10, "m_Close_7day");
			game.Exec("click m_Close_7day");
			game.WaitForScreen(10, "m_Label_ActShopName  UILabel  Old coin exchange");
			game.Exec("click m_ActShopID3");
			game.WaitForScreen(10, "m_Label_lackNum  UILabel  0/2", "m_ExchangeItem/UI_ItemIcon/m_num  UILabel  500");
			game.Exec("click UI_BusExchangeShopInfo/m_uipos/m_Button_exchange#1");
			game.WaitForScreen(10, "m_Label_lackNum  UILabel  1/2");
			game.Exec("click UI_BusExchangeShopInfo/m_uipos/m_Button_exchange#3");
			game.WaitForScreen(10, "m_Label_MessageConfirmText  UILabel  Not enough diamonds. Recharge now?");
			Assert.Equal(new byte[] { 3, 0 }, game.Server.Requests().Single(r => r.m_usID == 1196).m_body);
		}
	}

	[Fact]
	public void AVipPlayerRetroSignsAMissedDayAndTakesTheDoubles()
	{
		using (GameRun game = SignIn(Script("vip.script")))
		{
			game.WaitForScreen(10, "m_Label_ReplaceSign1  UILabel  Retro-signs left: 2", "m_Label_GetVipItem  UILabel  Claim the VIP doubles");
			game.Exec("click UIGrid/6");
			game.WaitForScreen(10, "m_Label_SignTime  UILabel  Signed in 6 days this month", "UIGrid/7/m_Sprite_ReplaceSign  UISprite  -  enabled");
			game.Exec("click UIGrid/7");
			game.WaitForScreen(10, "m_Label_SignTime  UILabel  Signed in 7 days this month", "m_Label_ReplaceSign1  UILabel  Retro-signs left: 1");
			game.Exec("click m_Button_GetVipItem");
			game.WaitForScreen(10, "UI_MonthRewardVIPGet/m_uipos/m_GameObject_GetItem/m_GameObject_ItemPos/UI_ItemIcon/m_name  UILabel  Health Potion");
			game.Exec("click UI_MonthRewardVIPGet/m_uipos/m_Button_Confirm");
			string done = game.WaitForScreen(10, "UIGrid/1/m_Sprite_GetComplatevip  UISprite  -  enabled");
			Assert.DoesNotContain("m_Button_GetVipItem", done);
			Assert.Equal(new[] { 1, 1, 1 }, new ushort[] { 1125, 1139, 1137 }.Select(id => Count(game, id)).ToArray());
		}
	}

	[Fact]
	public void TheSevenDayGoalsShowTheirProgressClaimAndRefuseADayNotYetOpen()
	{
		using (GameRun game = SignIn())
		{
			// day 2 of the account (created the day before): day 1's goals from SevenDayCfg / SevenDayAchievement
			game.Exec("click m_Button_NewSever");
			game.Exec("click m_Button_day1");
			game.WaitForScreen(10, "7dayAchievementName/m_Label_name  UILabel  Day 1's free gift");
			game.Exec("click m_Button_evo");
			string evo = game.WaitForScreen(10, "m_Label_name  UILabel  Reach level 20", "m_GetItemGroup/m_Label_value  UILabel  30/40");
			Assert.Single(evo.Split('\n'), l => l.EndsWith("/m_GetItemGroup/m_ButtonGet  UIEventListener  -  enabled"));
			game.Exec("click UI_7dayInfo/m_uipos/m_GetItemGroup/m_ButtonGet");
			string claimed = game.WaitForScreen(10, "m_Label_Diamond  UILabel  130");
			Assert.DoesNotContain("/m_GetItemGroup/m_ButtonGet  ", claimed);
			Assert.Equal(new byte[] { 0, 3, 2 }, game.Server.Requests().Single(r => r.m_usID == 1181).m_body);

			// day 3 is not open yet: its goals show, with nothing to claim or go to
			game.Exec("click m_Button_day3");
			string locked = game.WaitForScreen(10, "m_Label_name  UILabel  Raise the lead to quality 2", "m_Button_day3_Lock");
			Assert.DoesNotContain("m_ButtonGet", locked);
			Assert.DoesNotContain("m_ButtonGoto", locked);
		}
	}

	[Fact]
	public void TheNewServerRaceListsTheWeeksEventsAndClaimsATier()
	{
		using (GameRun game = SignIn())
		{
			// the server opened two days before the login (the 9017 push): day 3 of week 1 in NewServerDate
			game.Exec("click m_Button_NewServerActivity");
			string race = game.WaitForScreen(10, "m_Label_ActInfo  UILabel  Big spender", "m_Label_ActInfo  UILabel  Hero collector",
				"m_Label_ActInfo  UILabel  Hero quality", "m_Label_ConditionNum  UILabel  100");
			Assert.Single(race.Split('\n'), l => l.Contains("UI_NewServerActivityInfo/") && l.EndsWith("/m_ButtonGet  UIEventListener  -  enabled"));
			game.Exec("click UI_NewServerActivityInfo/m_uipos/m_GameObject_Reward/m_GetItemGroup/m_ButtonGet");
			string claimed = game.WaitForScreen(10, "m_Label_Money  UILabel  1,300");
			Assert.DoesNotContain("/m_ButtonGet  UIEventListener", claimed);
			Assert.Equal(new byte[] { 1, 1 }, game.Server.Requests().Single(r => r.m_usID == 1185).m_body);
		}
	}

	[Fact]
	public void ARechargeTierGoesToTheBillingWhichAnswersUnpaidUnlessTheTestPays()
	{
		using (GameRun game = SignIn())
		{
			// the tiers from the reload list, then the VIP privileges
			game.Exec("click m_Button_addDiamond");
			game.WaitForScreen(10, "UI_RechargeInfo/m_uipos/m_Label_name  UILabel  300 Diamonds", "m_Label_FristCardreward  UILabel  600",
				"m_Label_moneynums  UILabel  USD 9.99", "m_Label_conditions1  UILabel  Recharge 100 more for VIP 1");
			Assert.Contains((ushort)2901, game.Server.Requests().Select(r => r.m_usID));
			game.Exec("click m_Button_seevip");
			game.Exec("click m_Button_uppage");
			game.WaitForScreen(10, "m_Label_VipText  UILabel  VIP 1: two retro-signs a month, two gold hands a day.");
			game.Exec("click m_Button_AtOncePay");

			// the billing answers unpaid: no receipt to verify, no diamonds
			game.Exec("click UI_RechargeInfo/m_uipos/m_Button_choose#1");
			WaitForLog(game, "device: payment(gem300+");
			game.Exec("wait 30");
			Assert.Equal(0, Count(game, 1010));

			// paid (the test's own call): the receipt is verified, the diamonds and VIP exp are the reply's
			game.SetStatic("UnityEngine", "UnityEngine.AndroidActivity", "Paid", true);
			game.Exec("click UI_RechargeInfo/m_uipos/m_Button_choose#1");
			game.WaitForScreen(10, "m_Label_Describe  UILabel  VIP exp +120", "m_Label_VipLevel1  UILabel  1", "m_Label_vipschedulebar  UILabel  120/500");
			Assert.Equal(1, Count(game, 1010));
			// (the recharge button closed the day's activity centre, whose next pop-up, the recharge packs, hides the resource bar)
			game.Exec("click UI_RechargePack/m_UI_Pos/m_Anchor_Middle/m_Button_Close");
			game.WaitForScreen(10, "m_Label_Diamond  UILabel  700");
		}
	}

	[Fact]
	public void TheGiftPacksShowTheRepliedPacksAndTheirTimesAndABuyGoesUnpaid()
	{
		using (GameRun game = SignIn())
		{
			game.Exec("click m_Button_RechargheroPack");
			game.WaitForScreen(10, "m_Label_HeroName  UILabel  Heroine", "m_Label_BuyTimeLimitValue  UILabel  0/1", "m_Label_TimeLimit  UILabel  16:4");
			game.Exec("click UI_RechargeHeroPack/m_UI_Pos/m_Anchor_Middle/m_Button_Close");
			game.Exec("click m_Button_RechargePack");
			game.WaitForScreen(10, "UI_RechargePackInfo/m_UI_Pos/m_Label_name  UILabel  Supply Pack", "UI_RechargePackInfo/m_UI_Pos/m_Label_name  UILabel  Shard Pack",
				"m_Label_TimeLimit  UILabel  1 day ");
			game.Exec("click UI_RechargePackInfo/m_UI_Pos/m_GameObject_BuyButtonGroup/5");
			WaitForLog(game, "device: payment(");
			Assert.Equal(new byte[] { 5 }, game.Server.Requests().Single(r => r.m_usID == 1175).m_body);
			Assert.Equal(0, Count(game, 1010));
		}
	}

	[Fact]
	public void TheMonthCardGivesItsDayAndTheGrowthFundRefusesLevelsAboveThePlayers()
	{
		using (GameRun game = SignIn())
		{
			// the silver card, owned until the 8th of next month (the login's SMC time)
			game.Exec("click m_Button_MonthCard");
			game.WaitForScreen(10, "m_Label_name  UILabel  Silver Month Card", "m_Label_LeftTime  UILabel  22day", "m_Label_name  UILabel  Gold Month Card");
			game.Exec("click m_CardInfoPos/3");
			string card = game.WaitForScreen(10, "m_Label_Diamond  UILabel  200");
			Assert.DoesNotContain("m_CardInfoPos/3  ", card);
			Assert.Equal(new byte[] { 0, 3 }, game.Server.Requests().Single(r => r.m_usID == 1012).m_body);

			// the growth fund: the buyers from the reply; the rewards above level 30 cannot be taken
			game.Exec("click UI_MonthCard/m_uipos/m_Button_Close");
			game.Exec("click m_Button_BusActInfo#10");
			string fund = game.WaitForScreen(10, "m_Label_buypeoplesbg  UILabel  68 players bought the fund", "m_Label_name  UILabel  Reach level 50");
			Assert.Equal(2, fund.Split('\n').Count(l => l.EndsWith("/m_Button_choose  UIButton  -  disabled")));
			Assert.Equal(3, fund.Split('\n').Count(l => l.EndsWith("/m_Button_choose  UIButton  -  enabled")));
		}
	}

	[Fact]
	public void TheActivityRankShowsTheRepliedRankingAndThePlacesRewards()
	{
		using (GameRun game = SignIn())
		{
			game.Exec("click m_Button_Activity");
			string rank = game.WaitForScreen(10, "m_Label_ActivityAName  UILabel  Aria", "m_Label_ActivityALevel  UILabel  5200",
				"m_Label_ActivityAName  UILabel  Cato", "m_Label_ActivityTime  UILabel  Ends in 4 day");
			Assert.Equal(new byte[] { 1 }, game.Server.Requests().Last(r => r.m_usID == 1381).m_body);
			// the first place's rewards (ActivityRank rows 1-1): 500 diamonds and 5,000 gold
			Assert.Contains("UI_ItemIcon(Clone)/m_num  UILabel  500", rank);
			Assert.Contains("UI_ItemIcon(Clone)/m_num  UILabel  5000", rank);
		}
	}

	[Fact]
	public void TheFestivalGivesTheDaysComeSoFarAndRefusesTheDaysToCome()
	{
		using (GameRun game = SignIn())
		{
			game.Exec("click m_Button_FestivalActivity");
			string festival = game.WaitForScreen(10, "m_Label_ActInfo  UILabel  Daily gifts", "m_Label_ActInfo  UILabel  Festival shop",
				"m_Label_InfoName1  UILabel  Day 7", "m_Label_LastTime  UILabel  11/13 05:00 - 11/20 05:00");
			// the festival began on the 13th: days 1-3 can be taken, 4-7 not yet
			Assert.Equal(3, festival.Split('\n').Count(l => l.EndsWith("/m_ButtonGet  UIButton  -  enabled")));
			Assert.Equal(4, festival.Split('\n').Count(l => l.EndsWith("/m_ButtonGet  UIButton  -  disabled")));
			game.Exec("click UI_FestivalActivityInfo/m_uipos/m_GameObject_FestivalA1/m_GetItemGroup/m_ButtonGet#1");
			game.WaitForScreen(10, "m_GetItemGroup/m_Sprite_Complete  UISprite");
			Assert.Equal(new byte[] { 1, 1 }, game.Server.Requests().Single(r => r.m_usID == 1230).m_body);
		}
	}
}
