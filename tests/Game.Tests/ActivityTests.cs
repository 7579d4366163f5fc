using System.IO;
using System.Linq;
using System.Text;
using Xunit;

// Activities and recharge: the activity centre and its tabs, seven-day, the new-server race, recharge and
// VIP, gift packs, month card and growth fund, activity rank, festival; each from the main city of the known account.
[Collection("Game")]
public class ActivityTests
{
	static string Script(string file)
	{
		return File.ReadAllText(Path.Combine(GameRun.Repo, "stubs", "GameServer", file));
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

	static void WaitForGone(GameRun game, string text)
	{
		for (int i = 0; i < 100 && game.Exec("show").Contains(text); i++)
		{
			game.Exec("wait 5");
			System.Threading.Thread.Sleep(20);
		}
		Assert.DoesNotContain(text, game.Exec("show"));
	}

	static int Count(GameRun game, ushort id)
	{
		return game.Server.Requests().Count(r => r.m_usID == id);
	}

	// The activity centre pops up at the day's first login on its monthly sign-in (MonthReward's days).
	static GameRun SignIn(string script = null, string runFolder = null)
	{
		GameRun game = TaskTests.ToCity(script, runFolder);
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
			Assert.Equal(1, Count(game, (ushort)MessageKind.ID_C2S_SIGN_REQ));

			// daily welfare: the first tier (0 diamonds spent) is claimed, the second is out of reach
			game.Exec("click m_Button_BusActInfo#2");
			string well = game.WaitForScreen(10, "m_Label_ConditionNum  UILabel  Spend 100 diamonds today", "m_Label_lackNum  UILabel  100");
			Assert.Single(well.Split('\n'), l => l.Contains("UI_BusActDayWell/") && l.Contains("/m_Button_get  "));
			game.Exec("click UI_BusActDayWell/m_uipos/m_RewardBox/m_Panel/UI_BusActRewardInfo/m_uipos/m_Button_get");
			well = game.WaitForScreen(10, "m_Label_Money  UILabel  1,300");
			Assert.DoesNotContain("/m_Button_get  ", well);
			Assert.Equal(new byte[] { 1, 1 }, game.Server.Requests().Single(r => r.m_usID == (ushort)MessageKind.ID_C2S_REQ_BUS_ACT_REWARD).m_body);

			// the gift code: the untouched input (its prompt) is not sent; a typed code gives the gift's items
			game.Exec("click m_Button_BusActInfo#6");
			game.WaitForScreen(10, "m_Label_CodeInput  UILabel  Type your gift code here");
			game.Exec("click UI_BusPresentCode/m_uipos/m_Button_Enter");
			game.Exec("wait 10");
			Assert.Equal(0, Count(game, (ushort)MessageKind.ID_C2S_REQ_CARD_VERIFY));
			game.Exec("type UI_BusPresentCode/m_uipos/m_Label_CodeInput HARVEST2023");
			game.Exec("click UI_BusPresentCode/m_uipos/m_Button_Enter");
			game.WaitForScreen(10, "m_CodeItemPos/UI_ItemIcon/m_name  UILabel  Health Potion", "m_CodeItemPos/UI_ItemIcon/m_num  UILabel  1000");
			Assert.Equal("HARVEST2023", Encoding.ASCII.GetString(game.Server.Requests().Single(r => r.m_usID == (ushort)MessageKind.ID_C2S_REQ_CARD_VERIFY).m_body));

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
			Assert.Equal(new byte[] { 3, 0 }, game.Server.Requests().Single(r => r.m_usID == (ushort)MessageKind.ID_C2S_REQ_BUY_ACT_SHOP).m_body);

			// back in the city from the world map: the wheel's next shot (EctypeShoot's second, 30 diamonds) is within the 110, its push
			game.Exec("click m_Button_BuyCancel");
			game.Exec("click m_MissionEnter");
			game.WaitForScreen(30, "MapFrame/m_BackHome");
			// the loading screen covers the map until it is in
			TaskTests.WaitForGone(game, 60, "UI_ScenesLoading/");
			game.Exec("click m_BackHome");
			// (about one trip to the map in ten brings the recharge packs back first, StaticMethod.IsMustPopRechargePack: their close goes on to the push)
			string home = "";
			for (System.DateTime end = System.DateTime.UtcNow.AddSeconds(30); !home.Contains("UI_ShotTurntable_Push/") && !home.Contains("UI_RechargePack/") && System.DateTime.UtcNow < end; System.Threading.Thread.Sleep(20))
				home = game.Exec("wait 5") + game.Exec("show");
			game.Exec("click UI_RechargePack/m_UI_Pos/m_Anchor_Middle/m_Button_Close");
			game.WaitForScreen(30, "UI_ShotTurntable_Push/m_uipos/m_Label_HaveGem  UILabel  You have 110 diamonds: the wheel is ready for a shot!");
		}
	}

	[Fact]
	public void AVipPlayerRetroSignsTakesTheDoublesTheFirstRechargeAndAPrivilegePack()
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
			TaskTests.WaitForRequests(game, 10, (ushort)MessageKind.ID_C2S_RECEIVE_VIP_SIGN_AWARD_REQ, 1);
			Assert.Equal(new[] { 1, 1, 1 }, new ushort[] { (ushort)MessageKind.ID_C2S_SIGN_REQ, (ushort)MessageKind.ID_C2S_RETROACTIVE_SIGN_REQ, (ushort)MessageKind.ID_C2S_RECEIVE_VIP_SIGN_AWARD_REQ }.Select(id => Count(game, id)).ToArray());

			// the first recharge (VIP exp, its reward not yet taken): BusActWell 5-1's items, taken; the panel and the city's button go
			game.Exec("click UI_BusAct/m_uipos/m_TopTitle/m_Button_close");
			game.WaitForScreen(10, "m_Close_7day");
			game.Exec("click m_Close_7day");
			game.Exec("click m_FirstRecharge");
			game.WaitForScreen(10, "UI_RechargeFrist/m_uipos/m_Iconpos/UI_ItemIcon/m_num  UILabel  2000", "UI_RechargeFrist/m_uipos/m_Button_GetConfirm");
			game.Exec("click m_Button_GetConfirm");
			string taken = game.WaitForScreen(10, "m_Label_Money  UILabel  3,000", "m_Label_Diamond  UILabel  200");
			Assert.DoesNotContain("UI_RechargeFrist/", taken);
			Assert.DoesNotContain("Buttonpos/m_FirstRecharge  ", taken);
			Assert.Equal(new byte[] { 5, 1 }, game.Server.Requests().Single(r => r.m_usID == (ushort)MessageKind.ID_C2S_REQ_BUS_ACT_REWARD).m_body);

			// VIP 1's privilege pack (Vip row 1: 100 diamonds) bought; VIP 2's (250) is more than the 100 left: the recharge prompt
			game.Exec("click m_Button_addDiamond");
			game.Exec("click m_Button_seevip");
			game.WaitForScreen(10, "m_Label_VipLevel  UILabel  VIP 1 privileges", "m_Label_rebatenew  UILabel  Was: 200", "m_Label_rebateold  UILabel  Price: 100",
				"m_vipuipos/m_Button_sellvip  ");
			game.Exec("click m_Button_sellvip");
			string bought = game.WaitForScreen(10, "m_Label_Diamond  UILabel  100");
			Assert.DoesNotContain("m_vipuipos/m_Button_sellvip  ", bought);
			game.Exec("click m_Button_uppage");
			game.Exec("click m_Button_sellvip");
			game.WaitForScreen(10, "m_Label_VipLevel  UILabel  VIP 2 privileges", "m_Label_MessageConfirmText  UILabel  Not enough diamonds. Recharge now?");
			Assert.Equal(new byte[] { 5, 0, 1, 0 }, game.Server.Requests().Single(r => r.m_usID == (ushort)MessageKind.ID_C2S_ACTIVITYEVENT).m_body);

			// with the first recharge's reward taken, the centre shows the recharge rebate: BusActWell 5-2's 500 against the VIP exp
			game.Exec("click m_Button_BuyCancel");
			game.Exec("click m_Close_Recharge");
			game.Exec("click m_Signin");
			game.WaitForScreen(10, "m_Label_BusActInfo  UILabel  Recharge rebate");
			game.Exec("click m_Button_BusActInfo#11");
			game.WaitForScreen(10, "m_Label_RechargeTarget  UILabel  Recharge 500 in all for the reward", "m_Label_NowRechageValue  UILabel  100/500");
		}
	}

	[Fact]
	public void TheActivityCentresOtherTabsListTheirTiersAndTakeTheReachedOnes()
	{
		using (GameRun game = SignIn())
		{
			// today's spending (BusActWell type 2): its tiers against today's recharge
			game.Exec("click m_Button_BusActInfo#3");
			game.WaitForScreen(10, "m_Label_ConditionNum  UILabel  Recharge 0 diamonds today", "m_Label_ConditionNum  UILabel  Recharge 300 diamonds today");

			// today's challenge (type 3): the first tier (0 stamina used) is taken, the second (120) is out of reach
			game.Exec("click m_Button_BusActInfo#5");
			game.WaitForScreen(10, "m_Label_ConditionNum  UILabel  Use 0 stamina today", "m_Label_ConditionNum  UILabel  Use 120 stamina today",
				"UI_BusActChallenge/m_uipos/m_RewardBox/m_Panel/UI_BusActRewardInfo/m_uipos/m_Button_get  ");
			game.Exec("click UI_BusActChallenge/m_uipos/m_RewardBox/m_Panel/UI_BusActRewardInfo/m_uipos/m_Button_get");
			WaitForGone(game, "UI_BusActChallenge/m_uipos/m_RewardBox/m_Panel/UI_BusActRewardInfo/m_uipos/m_Button_get  ");
			Assert.Contains("m_Label_ConditionNum  UILabel  Use 0 stamina today", game.Exec("show"));
			Assert.Equal(new byte[] { 3, 1 }, game.Server.Requests().Single(r => r.m_usID == (ushort)MessageKind.ID_C2S_REQ_BUS_ACT_REWARD).m_body);

			// the VIP gifts (type 4): a bag for each VIP level; VIP 0's bought for its 50 diamonds, then VIP 1's shows
			game.Exec("click m_Button_BusActInfo#4");
			game.WaitForScreen(10, "m_Label_GiftInfoTitle1  UILabel  VIP 0", "m_Label_GiftVIPPriceNum  UILabel  50", "m_Label_BagIcon  UILabel  Lv2");
			game.Exec("click m_Button_GiftBuy");
			game.WaitForScreen(10, "m_Label_Diamond  UILabel  50", "m_Label_Money  UILabel  2,000", "m_yigouuipos/m_Label_BagIconyigou  UILabel  Lv0",
				"m_Label_GiftInfoTitle1  UILabel  VIP 1");
			Assert.Equal(new byte[] { 4, 1 }, game.Server.Requests().Last(r => r.m_usID == (ushort)MessageKind.ID_C2S_REQ_BUS_ACT_REWARD).m_body);

			// the VIP gift packs: each VIP level's pack at its VIP price; VIP 0's to buy, those above the player's VIP 0 only a recharge
			game.Exec("click m_Button_BusActInfo#7");
			string packs = game.WaitForScreen(10, "m_Label_RewardCondition  UILabel  VIP 0 gift pack", "m_Label_RewardCondition  UILabel  VIP 2 gift pack",
				"m_Label_lackNum  UILabel  250");
			Assert.Single(packs.Split('\n'), l => l.Contains("UI_BusActVIPSingleGift/") && l.EndsWith("/m_Button_buy  UIEventListener  -  enabled"));
			Assert.Equal(2, packs.Split('\n').Count(l => l.Contains("UI_BusActVIPSingleGift/") && l.EndsWith("/m_Button_charge  UIEventListener  -  enabled")));

			// the level rewards (Achievement's level type) against the total recharged (none yet): both only a recharge
			game.Exec("click m_Button_BusActInfo#9");
			string levels = game.WaitForScreen(10, "m_Label_AchievementProgress  UILabel  0 / 5", "m_Label_AchievementProgress  UILabel  0 / 23");
			Assert.Equal(2, levels.Split('\n').Count(l => l.Contains("UI_BusAchievement/") && l.EndsWith("/m_Button_charge  UIEventListener  -  enabled")));

			// the limited recharge (HolidayDate type 3, its row after the tabs): HolidayReward's tiers against the 300 recharged in the event
			game.Exec("click m_Button_BusActInfo#11");
			game.WaitForScreen(10, "m_Label_BusActInfo  UILabel  Limited recharge", "UI_BusLimitCharge/m_uipos/m_Label_num  UILabel  300",
				"m_Label_AchievementProgress  UILabel  100 / 100", "m_Label_AchievementProgress  UILabel  300 / 500");
			game.Exec("click UI_BusLimitCharge/m_uipos/m_RewardBox/m_Panel/UI_BusActRewardInfo/m_uipos/m_Button_get");
			// the 9020 push with it: 600 recharged in the event, the 500 tier reached
			game.WaitForScreen(10, "UI_BusLimitCharge/m_uipos/m_Label_num  UILabel  600", "m_Label_AchievementProgress  UILabel  500 / 500");
			Assert.Equal(new byte[] { 3, 1 }, game.Server.Requests().Single(r => r.m_usID == (ushort)MessageKind.ID_C2S_REQ_GET_HOLIDAY_REWARD).m_body);

			// the city's wheel button opens the centre on the shooting wheel
			game.Exec("click UI_BusAct/m_uipos/m_TopTitle/m_Button_close");
			game.WaitForScreen(10, "UI_RechargePack/");
			game.Exec("click UI_RechargePack/m_UI_Pos/m_Anchor_Middle/m_Button_Close");
			game.WaitForScreen(10, "m_Close_7day");
			game.Exec("click m_Close_7day");
			game.Exec("click m_Button_TurnTable");
			game.WaitForScreen(10, "UI_BusShotTurntable/", "m_Label_OneCostNum  UILabel  20");
		}
	}

	[Fact]
	public void TheDownloadRewardIsTakenOnceTheSmallPackagesResourcesAreDownloaded()
	{
		using (GameRun game = SignIn())
		{
			// the device's native side says the package is the small one: the centre, opened again, lists the download reward
			game.Exec("send GameAll SetUseLittleDataPk");
			game.Exec("click UI_BusAct/m_uipos/m_TopTitle/m_Button_close");
			game.WaitForScreen(10, "UI_RechargePack/");
			game.Exec("click UI_RechargePack/m_UI_Pos/m_Anchor_Middle/m_Button_Close");
			game.WaitForScreen(10, "m_Close_7day");
			game.Exec("click m_Close_7day");
			game.Exec("click m_Signin");
			game.WaitForScreen(10, "m_Label_BusActInfo  UILabel  Download reward");
			game.Exec("click m_Button_BusActInfo#10");
			// the reward (ParameterConfig's ShareReward: Present 1902) waits for the resources
			string before = game.WaitForScreen(10, "UI_BusActDownload/m_uipos/m_Button_StartDownload  ", "m_GetItem_Pos/UI_ItemIcon/m_num  UILabel  500");
			Assert.DoesNotContain("UI_BusActDownload/m_uipos/m_Button_Get  ", before);
			game.Exec("click UI_BusActDownload/m_uipos/m_Button_StartDownload");
			game.WaitForScreen(30, "UI_BusActDownload/m_uipos/m_Button_Get  ");
			// taking it shares first (type 1), then asks for the reward (type 2)
			game.Exec("click UI_BusActDownload/m_uipos/m_Button_Get");
			string taken = game.WaitForScreen(10, "UI_BusActDownload/m_uipos/m_Sprite_Got", "m_Label_Money  UILabel  1,500");
			Assert.DoesNotContain("UI_BusActDownload/m_uipos/m_Button_Get  ", taken);
			Assert.Equal(new byte[] { 3, 1, 2 }, game.Server.Requests().Where(r => r.m_usID == (ushort)MessageKind.ID_C2S_REQ_SHARE).Select(r => r.m_body[0]).ToArray());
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
			Assert.Equal(new byte[] { 0, 3, 2 }, game.Server.Requests().Single(r => r.m_usID == (ushort)MessageKind.ID_C2S_REQ_SENVEN_DAY).m_body);

			// day 3 is not open yet: its goals show, with nothing to claim or go to
			game.Exec("click m_Button_day3");
			string locked = game.WaitForScreen(10, "m_Label_name  UILabel  Raise the lead to quality 2", "m_Button_day3_Lock");
			Assert.DoesNotContain("m_ButtonGet", locked);
			Assert.DoesNotContain("m_ButtonGoto", locked);
		}

		// created a day earlier, day 3 is open: the spring hunt goal's Go opens the war entry panel, whose card opens the spring hunt
		using (GameRun game = SignIn(GameServer.Script.Default.Replace("Byte:255 UInt:1700000000", "Byte:255 UInt:1699913600")))
		{
			game.Exec("click m_Button_NewSever");
			game.Exec("click m_Button_day3");
			game.Exec("click m_Button_game");
			game.WaitForScreen(10, "m_Label_name  UILabel  Reach spring hunt stage 8", "m_GetItemGroup/m_Label_value  UILabel  5/8");
			game.Exec("click UI_7dayInfo/m_uipos/m_GetItemGroup/m_ButtonGoto");
			game.WaitForScreen(10, "UI_WarEnter/m_uipos/m_Anchor_BottomCenter/m_ChoiceBox/m_Panel/UI_WarChoice/m_uipos/m_ActInfo/m_Title/m_Label_Title  UILabel  Spring Hunting");
			game.Exec("click UI_WarEnter/m_uipos/m_Anchor_BottomCenter/m_ChoiceBox/m_Panel/UI_WarChoice/m_uipos/m_Button_war#3");
			game.WaitForScreen(10, "UI_ActSpringHunting/m_uipos/CurStep/m_Label_CurStepNum  UILabel  Stage 1");
		}
	}

	[Fact]
	public void TheTimedGiftAndTheLevelGiftListTheirGiftsRefuseALevelBelowAndDropABoughtOrRunOutLevelGift()
	{
		// the Level 20 Gift (charge 21) bought: bit 20 of the login's gold flag
		string run;
		using (GameRun game = SignIn(GameServer.Script.Default.Replace("UInt:0 UInt:1702000000", "UInt:1048576 UInt:1702000000")))
		{
			run = game.RunFolder;
			// HolidayDate 6 is on: its type-6 packs, each with its diamonds, items, price and the holiday's countdown
			game.Exec("click m_Button_RechargeGift");
			string gifts = game.WaitForScreen(10, "UI_RechargeInfo/m_uipos/m_Label_name  UILabel  Supply Pack", "m_Label_moneynums  UILabel  USD 1.99",
				"UI_RechargeInfo/m_uipos/m_Label_name  UILabel  Champion Pack", "m_Label_moneynums  UILabel  USD 9.99", "m_Label_RechargeGiftReward  UILabel  500 diamonds",
				"m_GameObject_RechargeGift/UI_ItemIcon(Clone)/m_num  UILabel  5", "m_Label_TimeLimit  UILabel  4 day 16:4");
			// the Champion Pack is from level 40: refused at 30; the Supply Pack goes to the billing, which answers unpaid
			game.Exec("click UI_RechargeGiftNew/m_uipos/m_GameObject_ItemList/m_ItemList/UI_RechargeInfo/m_uipos/m_Button_choose#2");
			game.WaitForScreen(10, "m_Label_MessageTip  UILabel  Reach level 40 to claim this reward.");
			Assert.Equal(0, Count(game, (ushort)MessageKind.ID_C2S_REQ_GET_ORDER));
			game.Exec("click UI_RechargeGiftNew/m_uipos/m_GameObject_ItemList/m_ItemList/UI_RechargeInfo/m_uipos/m_Button_choose#1");
			WaitForLog(game, "device: payment(");
			Assert.Equal(new byte[] { 5 }, game.Server.Requests().Single(r => r.m_usID == (ushort)MessageKind.ID_C2S_REQ_GET_ORDER).m_body);
			Assert.Equal(0, Count(game, (ushort)MessageKind.ID_C2S_REQ_VERIFY_RECEIPT));

			// back from the world map the city, the recharge list in, starts the level gifts' day: the Level 10 Gift's, not the bought one's
			game.Exec("click UI_RechargeGiftNew/m_uipos/m_TopTitle/m_CloseButton");
			game.Exec("click m_MissionEnter");
			game.WaitForScreen(60, "MapFrame/m_BackHome");
			// the loading screen covers the map until it is in
			TaskTests.WaitForGone(game, 60, "UI_ScenesLoading/");
			game.Exec("click m_BackHome");
			game.WaitForScreen(60, "m_Button_LevelGift/m_Label_LevelGiftTime  UILabel  23:59:");
			game.Exec("click m_Button_LevelGift");
			string level = game.WaitForScreen(10, "UI_RechargeInfo/m_uipos/m_Label_name  UILabel  Level 10 Gift", "m_Label_moneynums  UILabel  USD 0.99",
				"m_GameObject_RechargeGift/m_Label_TimeLimit  UILabel  23:59:");
			Assert.Single(level.Split('\n'), l => l.Contains("UI_RechargeGiftNew/") && l.EndsWith("/m_Label_name  UILabel  Level 10 Gift  enabled"));
			Assert.DoesNotContain(level.Split('\n'), l => l.Contains("UI_RechargeGiftNew/") && l.Contains("/m_Label_name  UILabel  ") && !l.Contains("Level 10 Gift"));
		}

		// two days on (the login's server time), the Level 10 Gift's day has run out: no level gift in the city
		using (GameRun game = SignIn(GameServer.Script.Default.Replace("Short:0 UInt:1700050400", "Short:0 UInt:1700223200"), run))
		{
			game.Exec("click m_MissionEnter");
			game.WaitForScreen(60, "MapFrame/m_BackHome");
			// the loading screen covers the map until it is in
			TaskTests.WaitForGone(game, 60, "UI_ScenesLoading/");
			game.Exec("click m_BackHome");
			TaskTests.WaitForGone(game, 60, "MapFrame/");
			game.Exec("wait 60");
			Assert.DoesNotContain("m_Button_LevelGift", game.WaitForScreen(10, "Buttonpos/m_Button_RechargeGift  "));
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
			Assert.Equal(new byte[] { 1, 1 }, game.Server.Requests().Single(r => r.m_usID == (ushort)MessageKind.ID_C2S_REQ_BUS_ACT_REWARD).m_body);
		}
	}

	// default.script refuses every receipt (5219 result 1); this test's server accepts one: result 0, the order, 600 diamonds,
	// 120 VIP exp; the pushes 9010 (the gold flag: bit 0, the first tier's double used; the month cards' ends as at login),
	// 9012 (recharged in all 5, today 300) and 9036 (the limit flag: nibble 2, the Power Pack's (index 3) one buy, used)
	static string Paying()
	{
		return Script("default.script").Replace("on 1010: 5219 Byte:1", "on 1010: 5219 Byte:0\non 1010: 9100 ULong:90001 Byte:1 Int:499\n"
			+ "on 1010: 5022 Byte:50 UInt:100 Int:600 Byte:0\non 1010: 5023 Byte:6 Byte:0 UInt:0 Int:120\n"
			+ "on 1010: 9010 UInt:1 UInt:1702000000 UInt:0\non 1010: 9012 UInt:5 UInt:300\non 1010: 9036 UInt:256");
	}

	[Fact]
	public void ARechargeTierGoesToTheBillingWhichAnswersUnpaidUnlessTheTestPays()
	{
		using (GameRun game = SignIn(Paying()))
		{
			// the tiers from the reload list, then the VIP privileges
			game.Exec("click m_Button_addDiamond");
			game.WaitForScreen(10, "UI_RechargeInfo/m_uipos/m_Label_name  UILabel  300 Diamonds", "m_Label_FristCardreward  UILabel  600",
				"m_Label_moneynums  UILabel  USD 9.99", "m_Label_conditions1  UILabel  Recharge 100 more for VIP 1",
				"UI_RechargeGiftInfo/m_uipos/m_Label_moneynums  UILabel  USD 2.99", "UI_RechargeGiftInfo/m_uipos/m_Label_OriginalPriceMoneynums  UILabel  USD 4.49");
			Assert.Contains((ushort)MessageKind.ID_C2S_REQ_GET_RELOAD_VER, game.Server.Requests().Select(r => r.m_usID));

			// the tiered gift (type 5, charge 8) beside the tiers: its detail lists the reply's items and base diamonds
			game.Exec("click UI_RechargeGiftInfo/m_uipos/8");
			string gift = game.WaitForScreen(10, "UI_RechargeGift/m_uipos/m_Label_ItemName  UILabel  Power Pack", "UI_RechargeGift/m_uipos/m_GameObject_ValueAddGroup/m_Label_ValueAdd  UILabel  150%");
			Assert.Equal(new[] { "3", "150", "10" }, gift.Split('\n').Where(l => l.Contains("UI_RechargeGift/m_uipos/GameObject_ItemPos/m_Buttonpos/UI_ItemIcon/m_num  UILabel  "))
				.Select(l => l.Split(new[] { "  " }, System.StringSplitOptions.None)[2]));
			game.Exec("click UI_RechargeGift/m_uipos/m_Button_Close");
			game.Exec("click m_Button_seevip");
			game.Exec("click m_Button_uppage");
			game.WaitForScreen(10, "m_Label_VipText  UILabel  VIP 1: two retro-signs a month, two gold hands a day.");
			game.Exec("click m_Button_AtOncePay");

			// the billing answers unpaid: no receipt to verify, no diamonds
			game.Exec("click UI_RechargeInfo/m_uipos/m_Button_choose#1");
			WaitForLog(game, "device: payment(gem300+");
			game.Exec("wait 30");
			Assert.Equal(0, Count(game, (ushort)MessageKind.ID_C2S_REQ_VERIFY_RECEIPT));

			// paid (the test's own call): the receipt is verified, the diamonds and VIP exp are the reply's
			game.SetStatic("UnityEngine", "UnityEngine.AndroidActivity", "Paid", true);
			game.Exec("click UI_RechargeInfo/m_uipos/m_Button_choose#1");
			string paid = game.WaitForScreen(10, "m_Label_Describe  UILabel  VIP exp +120", "m_Label_VipLevel1  UILabel  1", "m_Label_vipschedulebar  UILabel  120/500");
			Assert.Equal(1, Count(game, (ushort)MessageKind.ID_C2S_REQ_VERIFY_RECEIPT));
			// the 9010 push: the first tier's double used; the 9036 push: the Power Pack bought out leaves the open screen
			Assert.DoesNotContain("m_Label_FristCardreward  UILabel  600", paid);
			Assert.DoesNotContain("UI_RechargeGiftInfo/m_uipos/8", paid);
			// (the recharge button closed the day's activity centre, whose next pop-up, the recharge packs, hides the resource bar)
			game.Exec("click UI_RechargePack/m_UI_Pos/m_Anchor_Middle/m_Button_Close");
			game.WaitForScreen(10, "m_Label_Diamond  UILabel  700");
			// the 9012 push: 5 recharged in all, the level rewards' first tier reached
			game.Exec("click m_Close_7day");
			game.Exec("click m_Signin");
			game.Exec("click m_Button_BusActInfo#9");
			game.WaitForScreen(10, "m_Label_AchievementProgress  UILabel  5 / 5", "m_Label_AchievementProgress  UILabel  5 / 23");
		}
	}

	[Fact]
	public void AReceiptTheChatsGmLineQueuesIsVerifiedAndRefused()
	{
		using (GameRun game = TaskTests.ToCity())
		{
			// default.script answers every receipt with 5219 result 1: nothing is credited
			game.Exec("click m_Button_chatinto");
			game.Exec("type UI_PlayerChat/m_uipos/m_Input_ChatInputbg @verpay a b c d");
			game.Exec("click UI_PlayerChat/m_uipos/m_Button_EnterChat");
			WaitForLog(game, "OnNetMsgAckVerifyReceipt :1");
			Assert.Equal(1, Count(game, (ushort)MessageKind.ID_C2S_REQ_VERIFY_RECEIPT));
			game.Exec("wait 30");
			Assert.Contains("m_Label_Diamond  UILabel  100", game.Exec("show"));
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
				"m_Label_TimeLimit  UILabel  1 day ", "m_Label_moneynums  UILabel  USD 1.99", "m_Label_OriginalPriceMoneynums  UILabel  USD 3.98", "m_Label_ValueAdd  UILabel  200%");
			game.Exec("click UI_RechargePackInfo/m_UI_Pos/m_GameObject_BuyButtonGroup/5");
			WaitForLog(game, "device: payment(");
			Assert.Equal(new byte[] { 5 }, game.Server.Requests().Single(r => r.m_usID == (ushort)MessageKind.ID_C2S_REQ_GET_ORDER).m_body);
			Assert.Equal(0, Count(game, (ushort)MessageKind.ID_C2S_REQ_VERIFY_RECEIPT));
		}
	}

	[Fact]
	public void AnUnlimitedHeroPackOffersItsBuyButtonsNotSoldOut()
	{
		// the Heroine Pack with buy limit 0 (unlimited), none bought
		using (GameRun game = SignIn(GameServer.Script.Default.Replace("Byte:0 Byte:0 Byte:1 UInt:100 UInt:0 UInt:0 UInt:0 Byte:2 UInt:1002", "Byte:0 Byte:0 Byte:0 UInt:100 UInt:0 UInt:0 UInt:0 Byte:2 UInt:1002")))
		{
			game.Exec("click m_Button_RechargheroPack");
			string pack = game.WaitForScreen(10, "m_Label_HeroName  UILabel  Heroine", "m_GameObject_BuyButtonGroup/m_Label_moneynums  UILabel  USD 9.99");
			Assert.DoesNotContain("m_GameObject_SoldoutBigInfoPos/", pack);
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
			Assert.Equal(new byte[] { 0, 3 }, game.Server.Requests().Single(r => r.m_usID == (ushort)MessageKind.ID_C2S_REQ_ACTIVITY_REWARD).m_body);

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
			game.WaitForScreen(10, "UI_ItemIcon(Clone)/m_num  UILabel  5000");   // the places' rewards, filled a frame after the names
			// the list's 9058 push: a place lost
			string rank = game.WaitForScreen(10, "m_Label_ActivityAName  UILabel  Aria", "m_Label_ActivityALevel  UILabel  5200",
				"m_Label_ActivityAName  UILabel  Cato", "m_Label_ActivityTime  UILabel  Ends in 4 day", "m_Label_MessageTip  UILabel  You dropped to place 4 in the activity rank.");
			Assert.Equal(new byte[] { 1 }, game.Server.Requests().Last(r => r.m_usID == (ushort)MessageKind.ID_C2S_REQ_ACTIVITYRANK_GET_RANKDATA).m_body);
			// the first place's rewards (ActivityRank rows 1-1): 500 diamonds and 5,000 gold
			Assert.Contains("UI_ItemIcon(Clone)/m_num  UILabel  500", rank);
			Assert.Contains("UI_ItemIcon(Clone)/m_num  UILabel  5000", rank);
		}
	}

	[Fact]
	public void TheActivitysGoalsListEachStepOnce()
	{
		// the login's 19th achievement (Achievement's type 19, the goals tab) at step 1, taken: three rows, step 1 done
		string script = GameServer.Script.Default.Replace("Int:1 Bytes:108 ", "Int:1 Bytes:96 Byte:0 Byte:1 Int:0 Bytes:6 ");
		using (GameRun game = SignIn(script))
		{
			game.Exec("click m_Button_Activity");
			game.Exec("click m_Button_Activity2");
			string goals = game.WaitForScreen(10, "m_Label_ActivityBPass  UILabel  Reach chapter 4.");
			Assert.Equal(3, goals.Split('\n').Count(l => l.Contains("/m_Label_ActivityBPass  UILabel  ")));
		}
	}

	[Fact]
	public void TheFestivalGivesTheDaysComeSoFarRefusesTheDaysToComeAndSellsInItsShop()
	{
		using (GameRun game = SignIn())
		{
			game.Exec("click m_Button_FestivalActivity");
			string festival = game.WaitForScreen(10, "m_Label_ActInfo  UILabel  Daily gifts", "m_Label_ActInfo  UILabel  Limited recharge", "m_Label_ActInfo  UILabel  Festival shop",
				"m_Label_InfoName1  UILabel  Day 7", "m_Label_LastTime  UILabel  11/13 05:00 - 11/20 05:00", "m_Label_bg1  UILabel  Harvest Festival");
			// the festival began on the 13th: days 1-3 can be taken, 4-7 not yet
			Assert.Equal(3, festival.Split('\n').Count(l => l.EndsWith("/m_ButtonGet  UIButton  -  enabled")));
			Assert.Equal(4, festival.Split('\n').Count(l => l.EndsWith("/m_ButtonGet  UIButton  -  disabled")));
			game.Exec("click UI_FestivalActivityInfo/m_uipos/m_GameObject_FestivalA1/m_GetItemGroup/m_ButtonGet#1");
			game.WaitForScreen(10, "m_GetItemGroup/m_Sprite_Complete  UISprite");
			Assert.Equal(new byte[] { 1, 1 }, game.Server.Requests().Single(r => r.m_usID == (ushort)MessageKind.ID_C2S_REQ_GET_HOLIDAY_REWARD).m_body);

			// the festival shop (ShopActiveItem's shop 101): 2 tokens for 3 Health Potions, bought once of 3
			game.Exec("click m_Button_ActInfo(Clone)#4");
			game.WaitForScreen(10, "m_Label_Dec1  UILabel  Harvest goods for festival tokens.", "m_GameObject_FestivalA2/m_Label_lackNum  UILabel  0/3",
				"m_GameObject_FestivalA2/m_Label_lackNum  UILabel  0/1");
			game.Exec("click UI_FestivalActivityInfo/m_uipos/m_GameObject_FestivalA2/m_Button_exchange#1");
			game.WaitForScreen(10, "m_GameObject_FestivalA2/m_Label_lackNum  UILabel  1/3");
			Assert.Equal(new byte[] { 101, 0 }, game.Server.Requests().Single(r => r.m_usID == (ushort)MessageKind.ID_C2S_REQ_BUY_ACT_SHOP).m_body);
		}
	}
}
