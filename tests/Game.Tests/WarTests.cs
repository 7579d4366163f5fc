using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// War activities: the city's war list, territory patrols, hunter's home, dark hunting, hard challenge,
// spring hunting, the vortex and no man's land.
[Collection("Game")]
public class WarTests
{

	static byte[] Body(GameRun game, ushort id)
	{
		return game.Server.Requests().Last(r => r.m_usID == id).m_body;
	}

	static int Count(GameRun game, ushort id)
	{
		return game.Server.Requests().Count(r => r.m_usID == id);
	}

	[Fact]
	public void TheWarListOpensTheTerritoriesWhoseFindsArePatrolledTakenAndEnded()
	{
		using (GameRun game = TaskTests.ToCity())
		{
			// the city's war list: one slot an activity, by their ActiveID levels
			string city = game.WaitForScreen(10, "m_ActInfo/m_Title/m_Label_Title  UILabel  No Man's Land");
			string[] titles = Regex.Matches(city, @"UI_WarChoice/m_uipos/m_ActInfo/m_Title/m_Label_Title  UILabel  ([^\n]*)  enabled")
				.Select(m => m.Groups[1].Value).ToArray();
			Assert.Equal(new[] { "Dark Hunting", "Hunter's Home", "Territory", "Spring Hunting", "Hard Challenge", "Vortex", "No Man's Land" }, titles);

			// the Old Forest's next event (30 s after the login) asks for the territories again
			int asked = Count(game, (ushort)MessageKind.ID_C2S_REQ_GET_TERRITORY_INFO);
			game.Exec("wait 900");
			game.WaitForScreen(10, "m_Label_AvatarName");
			Assert.True(Count(game, (ushort)MessageKind.ID_C2S_REQ_GET_TERRITORY_INFO) > asked);

			// the territories: the Old Forest patrolled with two events, the Frost Peak above the level
			game.Exec("click m_Button_war#3");
			string map = game.WaitForScreen(10, "m_Label_PointName  UILabel  Red Canyon", "m_Label_PointDecNum  UILabel  Level 40");
			Assert.Contains("m_GameObject_HeveReward/m_Label_HeveRewardNum  UILabel  2", map);
			game.Exec("click m_Button_OpenExplore#1");
			string forest = game.WaitForScreen(10, "m_Label_MapExploring  UILabel  No.1 Blade drove off the bandits and found 3 Iron Shard.\\nNo.2 Blade dug up 1 Health Potion by the river.");
			Assert.Contains("m_Label_MapTime  UILabel  Time left: 03:", forest);
			Assert.Contains("m_Hero_HeadIcon  UISprite  head_blade", forest);
			// the finds: the events' 3 Iron Shards and the patrol's 2, as many as the 1212 reply puts in the bag
			Assert.Contains("m_GotRewardPos/UI_ItemIcon/m_num  UILabel  5", forest);

			game.Exec("click m_Button_GetReward");
			game.Exec("click m_Button_StopTerritory");
			game.WaitForScreen(10, "m_Label_MapTitle  UILabel  Old Forest");
			TaskTests.WaitForRequests(game, 10, (ushort)MessageKind.ID_C2S_REQ_END_TERRITORY_PATROL, 1);
			Assert.Equal(new byte[] { 1 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_GET_TERRITORY_REWARD));
			Assert.Equal(new byte[] { 1 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_END_TERRITORY_PATROL));

			// a patrol of the Red Canyon with the lead; the long one is refused below VIP 3
			game.Exec("click m_Button_CloseMap");
			game.Exec("click m_Button_OpenExplore#2");
			game.Exec("click m_Button_AddHero");
			game.Exec("click m_Button_TwoHour");
			game.WaitForScreen(10, "Long patrols open at VIP 3.");
			game.Exec("click m_HeroList/UI_SelHeroHead");
			game.WaitForScreen(10, "m_Label_RewardQuality  UILabel  1 heroes: an event every 15 min");
			game.Exec("click m_Button_Confirm");
			game.Exec("wait 30");
			TaskTests.WaitForRequests(game, 10, (ushort)MessageKind.ID_C2S_REQ_BEGIN_TERRITORY_PATROL, 1);
			Assert.Equal(new byte[] { 2, 1, 1, 1, 0, 0, 0 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_BEGIN_TERRITORY_PATROL));
		}
	}

	[Fact]
	public void ALaterTerritorysNextEventAsksForTheTerritoriesToo()
	{
		// the Red Canyon patrolled in the Old Forest's stead: its next event (15 min apart) comes 30 s after the login too
		using (GameRun game = TaskTests.ToCity(GameServer.Script.Default.Replace("Byte:1 \\\n\tByte:1 Byte:1 UInt:1700048630", "Byte:1 \\\n\tByte:2 Byte:1 UInt:1700048630")))
		{
			int asked = Count(game, (ushort)MessageKind.ID_C2S_REQ_GET_TERRITORY_INFO);
			game.Exec("wait 900");
			game.WaitForScreen(10, "m_Label_AvatarName");
			Assert.True(Count(game, (ushort)MessageKind.ID_C2S_REQ_GET_TERRITORY_INFO) > asked);
		}
	}

	[Fact]
	public void TheHuntersHomeShowsItsHuntsRefreshesThemAndSendsOneToTheTeam()
	{
		using (GameRun game = TaskTests.ToCity())
		{
			game.Exec("click m_Button_war#2");
			string home = game.WaitForScreen(10, "m_Label_HunterTaskNam2  UILabel  Troll Bridge");
			// the level's hunts (EctypeHunterExp: 5 a day, 2 done), the exp to the next level, each hunt's rewards
			Assert.Contains("m_Label_HunterTitle  UILabel  Novice Hunter", home);
			Assert.Contains("GameObject_HunterTitle/m_Label_DoubleMarkDec  UILabel  Double rewards today!", home);
			Assert.Contains("m_Label_HunterTaskTimeNum  UILabel  3", home);
			Assert.Contains("m_Label_HunterExpNum1  UILabel  60", home);
			Assert.Contains("m_Label_HunterExpNum2  UILabel  100", home);
			Assert.Contains("m_RewardPos1/UI_ItemIcon/m_num  UILabel  1000", home);
			Assert.Contains("m_RewardPos2/UI_ItemIcon  UIButton  icon_chest", home);

			// a five-star hunt asks before new hunts are bought (the question hidden until then)
			Assert.DoesNotContain("m_UI_BuyTaskRefresh/", home);
			game.Exec("click m_Button_Refresh");
			game.WaitForScreen(10, "button_BuyTaskRefresh/m_Label_BuyConfirmText  UILabel  A five-star hunt is on offer. Refresh the hunts anyway?",
				"button_BuyTaskRefresh/m_Label_BuyConfirmnums  UILabel  20");
			Assert.Equal(0, Count(game, (ushort)MessageKind.ID_C2S_REQ_HUNTER_REFRESH));
			game.Exec("click m_Button_BuyConfirm");
			game.WaitForScreen(10, "m_Label_HunterTaskNam0  UILabel  Troll Bridge", "m_Label_HunterTaskNam1  UILabel  Wolf Pack");

			game.Exec("click m_Button_HunterTitlePic");
			string info = game.WaitForScreen(10, "m_Label_HunterPowerNum2  UILabel  50%");
			Assert.Contains("m_Label_HunterPowerNumN1  UILabel  8", info);

			game.Exec("click GameObject_HunterTask0/2003");
			game.WaitForScreen(10, "SelHero/m_AllHero/m_HeroGroup/UI_SelHeroHead/m_uipos/HeadPos/m_Hero_HeadIcon  UISprite  head_blade");

			// the hunt won: its EctypeHunterReward row (1: 500 gold, 20 hunter exp) beside the battle's 100 gold
			game.Exec("click m_HeroGroup/UI_SelHeroHead#2");
			game.Exec("click SelHero/m_Anchor_BottomCenter/m_Enter");
			game.WaitForScreen(60, "UI_EctypeResultWin/m_ItemList/m_ItemGroup/59/m_num  UILabel  20", "UI_EctypeResultWin/m_ItemList/m_ItemGroup/51/m_num  UILabel  600");
		}
	}

	[Fact]
	public void DarkHuntingShowsTheDaysStagesAndSendsAnOpenOneToTheTeam()
	{
		using (GameRun game = TaskTests.ToCity())
		{
			// the daily stages from the activity data, the random ones from the push
			game.WaitForScreen(10, "m_ActInfo/Times/m_Label_LeftTime  UILabel  Stages left: 1");
			game.Exec("click m_Button_war#1");
			string map = game.WaitForScreen(10, "m_Label_GoldRandName1  UILabel  Lv.20 Goblin Hoard", "m_Label_ExpRandName1  UILabel  Lv.25 Lost Library");
			Assert.Contains("m_Label_GoldDailyName  UILabel  Lv.13 Gold Mine", map);
			Assert.Contains("m_Label_ExpDailyName  UILabel  Lv.13 Sunken Ruins", map);
			// a Wednesday: ActiveDouble row 1's double rewards
			Assert.Contains("UI_ActDarkHunting/m_uipos/m_Label_DoubleMarkDec  UILabel  Double dark hunting rewards today!", map);

			// a stage done today can't be fought again
			game.Exec("click m_GameObject_ExpDaily");
			string done = game.WaitForScreen(10, "m_Label_BattleText  UILabel  Spirits haunt the sunken ruins.");
			Assert.Contains("m_GameObject_BattleIntro/m_Label_BattleFinished", done);
			Assert.DoesNotContain("m_GameObject_BattleIntro/m_Button_Battle", done);

			game.Exec("click m_GameObject_GoldDaily");
			string mine = game.WaitForScreen(10, "m_Label_BattleText  UILabel  Goblins guard the old gold mine.");
			Assert.Contains("m_RewardPos1/UI_ItemIcon/m_GameObject_InterZoneNum/m_num2  UILabel  1200", mine);
			game.Exec("click m_Button_Battle");
			game.WaitForScreen(10, "SelHero/m_AllHero/m_HeroGroup/UI_SelHeroHead/m_uipos/HeadPos/m_Hero_HeadIcon  UISprite  head_blade");

			// the fight won: DarkHuntWin's reward from the EctypeActIndex band the enemies' lost blood falls in, doubled on a Wednesday
			game.Exec("click m_HeroGroup/UI_SelHeroHead#2");
			game.Exec("click SelHero/m_Anchor_BottomCenter/m_Enter");
			string win = game.WaitForScreen(60, "UI_BlackHuntWin/m_uipos/m_ItemGroup/51/m_num  UILabel");
			int hurt = int.Parse(Regex.Match(win, @"m_DestoryNum  UILabel  (\d+)%").Groups[1].Value);
			int gold = hurt <= 30 ? 300 : hurt <= 60 ? 600 : hurt <= 80 ? 900 : hurt <= 95 ? 1200 : 1500;
			Assert.Contains("UI_BlackHuntWin/m_uipos/m_ItemGroup/51/m_num  UILabel  " + 2 * gold + "  ", win);
			Assert.Equal(2011, System.BitConverter.ToInt32(Body(game, (ushort)MessageKind.ID_C2S_BATTLE_OVER), 0));
			// the battle's statistics: the two heroes' damage and the enemies'
			string[] data = WorldMapTests.BattleData(game, "UI_BlackHuntWin/m_uipos/m_ButtoneNext");
			Assert.Equal(new[] { "Blade", "Hero" }, data.Take(2).Select(d => d.Split(' ')[0]));
			Assert.True(data.Length > 2 && data.Take(2).All(d => int.Parse(d.Split(' ')[1]) > 0), string.Join(", ", data));
		}
	}

	[Fact]
	public void TheHardChallengeShowsItsFlagsAndBossesAndSweepsAWonOne()
	{
		using (GameRun game = TaskTests.ToCity())
		{
			game.Exec("click m_Button_war#5");
			string main = game.WaitForScreen(10, "m_ModelPos2/UI_Point_All/m_HardChallenge_Name/m_Label_HardChallenge_Name  UILabel  Lich Queen");
			Assert.Contains("m_ModelPos1/UI_Point_All/m_HardChallenge_Name/m_Label_HardChallenge_Name  UILabel  Ogre Chief", main);
			Assert.Contains("m_Button_Flag(Clone)  UILabel  Flag 2", main);
			Assert.Contains("m_Label_TimeLeftNum  UILabel  5", main);

			// the second flag's boss, and back
			game.Exec("click m_Button_Flag(Clone)");
			game.WaitForScreen(10, "m_ModelPos1/UI_Point_All/m_HardChallenge_Name/m_Label_HardChallenge_Name  UILabel  Stone Giant");
			game.Exec("click m_Button_Flag");
			game.WaitForScreen(10, "m_ModelPos1/UI_Point_All/m_HardChallenge_Name/m_Label_HardChallenge_Name  UILabel  Ogre Chief");

			// the won Ogre Chief is swept: one of the day's five challenges
			game.Exec("click m_ModelPos1");
			game.WaitForScreen(10, "m_GameObject_After/m_Button_Rush");
			game.Exec("click m_Button_Rush");
			string swept = game.WaitForScreen(10, "m_GameObject_ItemPos3/UI_ItemIcon/m_num  UILabel  3", "m_Label_TimeLeftNum  UILabel  4");
			Assert.Contains("m_Label_SweepRound  UILabel  Sweep 1 times", swept);
			Assert.Equal(new byte[] { 1, 0x35, 8, 0, 0 }, Body(game, (ushort)MessageKind.ID_C2S_SWEEP_REQ));

			// a boss not yet won: its line-up, rewards and first-win diamonds, and the way to its team
			game.Exec("click m_ModelPos2");
			string queen = game.WaitForScreen(10, "m_Label_Descript  UILabel  The lich queen raises the dead.");
			Assert.Contains("m_EnemylineupGroup/UI_MonsterHead/m_Label_lv  UILabel  28", queen);
			Assert.Contains("m_GameObject_FirstWinRewadPos/UI_ItemIcon/m_num  UILabel  50", queen);
			game.Exec("click m_Button_Enter");
			game.WaitForScreen(10, "m_HeroGroup/UI_SelHeroHead/m_uipos/NamePos/m_Label_HeroName  UILabel  [feffd2]Blade[-]");
			game.Exec("click m_HeroGroup/UI_SelHeroHead#2");
			game.Exec("click SelHero/m_Anchor_BottomCenter/m_Enter");
			// won: the stage's EctypeCondition goals met, then the first win's rewards (UIHardChallengeReward) with its 50 diamonds
			string won = game.WaitForScreen(60, "UI_HardChallengeReward/m_RewardItemPos/pos/50/m_num  UILabel  50");
			Assert.Contains("m_Label_ChallengeCon2  UILabel  [74E551]Lose no more than 2 heroes.[-]", won);
			Assert.Equal(2102, System.BitConverter.ToInt32(Body(game, (ushort)MessageKind.ID_C2S_BATTLE_OVER), 0));
		}
	}

	[Fact]
	public void WithTheDaysAttemptsUsedAHuntAChallengeAVortexFightAndAPatrolAreRefused()
	{
		// the day's hunts (5), challenges (5) and vortex fights (5) used; the territories' reply brings the fatigue down to 5; VIP 1
		string script = GameServer.Script.Default.Replace("Byte:30 Int:520 Byte:1 Int:0 Byte:0 Int:0", "Byte:30 Int:520 Byte:1 Int:0 Byte:1 Int:0")
			.Replace("on 1202: 5117 Byte:2", "on 1202: 5117 Byte:5")
			.Replace("5039 Bytes:5 UInt:0 Bytes:4", "5039 Bytes:5 UInt:0 Byte:0 Byte:5 Bytes:2")
			.Replace("on 1264: 5182 Byte:1 Byte:3 Byte:0", "on 1264: 5182 Byte:1 Byte:5 Byte:0")
			+ "\non 1210: 5023 Byte:3 Byte:0 UInt:5 Int:0\n";
		using (GameRun game = TaskTests.ToCity(script))
		{
			game.Exec("click m_Button_war#6");
			game.WaitForScreen(10, "m_Label_VortexTimeNum  UILabel  0");
			game.Exec("click m_GameObject_Group2Pos_1/UI_VortexPoint/m_Sprite_BossPointBg");
			string screen = game.WaitForScreen(10, "No vortex fights left today.");
			Assert.DoesNotContain("UI_VortexBattleInfo/", screen);
			// VIP 1 buys one fight a day (Vip's m_Vortex)
			game.Exec("click m_Button_BuyVortexTime");
			game.WaitForScreen(10, "m_Label_BuyNum  UILabel  0/1");
			game.Exec("click UI_Vortex/m_uipos/m_Button_Confirm");
			game.WaitForScreen(10, "m_Label_VortexTimeNum  UILabel  1");
			Assert.Equal(1, Count(game, (ushort)MessageKind.ID_C2S_REQ_BUY_MAELSTROM_CNT));
			game.Exec("click UI_Vortex/m_uipos/m_CloseButton");

			game.Exec("click m_Button_war#2");
			game.WaitForScreen(10, "m_Label_HunterTaskTimeNum  UILabel  0");
			game.Exec("click GameObject_HunterTask0/2001");
			screen = game.WaitForScreen(10, "No hunts left today.");
			Assert.DoesNotContain("SelHero/", screen);
			game.Exec("click UI_HunterHome/m_uipos/m_TopTitle/m_CloseButton");

			game.Exec("click m_Button_war#5");
			game.WaitForScreen(10, "m_Label_TimeLeftNum  UILabel  [ff0000]0[-]");
			game.Exec("click m_ModelPos2");
			screen = game.WaitForScreen(10, "Today's challenges are used up.");
			Assert.DoesNotContain("HardTypePassFrame/", screen);
			game.Exec("click m_Close_HardChallengeMain");

			// a patrol of the Red Canyon needs 10 fatigue: the buy prompt, no patrol begun
			game.Exec("click m_Button_war#3");
			game.WaitForScreen(10, "m_Label_PointName  UILabel  Red Canyon", "m_Label_Spirt  UILabel  5/");
			game.Exec("click m_Button_OpenExplore#2");
			game.Exec("click m_Button_AddHero");
			game.Exec("click m_HeroList/UI_SelHeroHead");
			game.Exec("click m_Button_Confirm");
			screen = game.WaitForScreen(10, "UI_BuyFatigueBrush/m_uipos/m_Labell_BuyDocument  UILabel  Bought today: 0/2");
			Assert.Equal(0, Count(game, (ushort)MessageKind.ID_C2S_REQ_BEGIN_TERRITORY_PATROL));
		}
	}

	[Fact]
	public void SpringHuntingSweepsToTheRoadsChestBuysYesterdaysRewardAndShowsTheNextBoss()
	{
		using (GameRun game = TaskTests.ToCity())
		{
			game.Exec("click m_Button_war#4");
			string road = game.WaitForScreen(10, "m_Button_Sweep/m_Label_Sweep  UILabel  Sweep to stage 3", "m_Label_CurStepNum  UILabel  Stage 1");
			Assert.Contains("m_MonsterPos3/UI_Point_All/m_SpringHunting_Name/m_Label_SpringHunting_Name  UILabel  Stage 3", road);
			Assert.Contains("m_Button_Reward/m_Label_Reward  UILabel  3", road);
			// the stages passed before are swept before a fight
			game.Exec("click m_Button_Battle");
			game.WaitForScreen(10, "Sweep the stages you have passed first.");

			// yesterday's reward (EctypeCrusadeReward row 3) at its price
			game.Exec("click m_Button_Reward");
			string offer = game.WaitForScreen(10, "m_Label_DiscountBuyItemName  UILabel  Supply Chest");
			Assert.Contains("m_Label_OriPriceNum  UILabel  40", offer);
			game.Exec("click m_Button_DiscountBuy");
			game.Exec("wait 30");
			TaskTests.WaitForRequests(game, 10, (ushort)MessageKind.ID_C2S_RECEIVE_CRUSADE_PROGRESS_AWARD_REQ, 1);
			Assert.Equal(new byte[] { 2, 3 }, Body(game, (ushort)MessageKind.ID_C2S_RECEIVE_CRUSADE_PROGRESS_AWARD_REQ));

			game.Exec("click m_Button_Sweep");
			game.WaitForScreen(10, "m_Label_SweepRound  UILabel  Stage 3 swept");
			game.Exec("click UI_EctypeSweepInfo/m_uipos/m_Button_Close");
			game.Exec("click m_GameObject_Top/m_Button_close");
			game.Exec("click m_Button_war#4");
			game.WaitForScreen(10, "m_Label_CurStepNum  UILabel  Stage 4");

			// the road's chest, then the next road's boss with the blood it lost before
			game.Exec("click m_Button_Chest");
			game.WaitForScreen(10, "UI_BaoXiangGetInfo/m_ItemGroup/UI_ItemIcon/m_name  UILabel  Supply Chest", "UI_BaoXiangGetInfo/m_Button_Close  UIEventListener");
			Assert.Equal(new byte[] { 3 }, Body(game, (ushort)MessageKind.ID_C2S_RECEIVE_CRUSADE_AWARD_REQ));
			game.Exec("click UI_BaoXiangGetInfo/m_Button_Close");
			game.Exec("wait 300");                              // the hero walks on and the map changes
			game.WaitForScreen(10, "m_MonsterPos1/UI_Point_All/m_SpringHunting_Name/m_Label_SpringHunting_Name  UILabel  Stage 4");
			game.Exec("click m_Button_Battle");
			string boss = game.WaitForScreen(10, "m_Label_Descript  UILabel  The Forest Troll blocks the spring road.");
			Assert.Contains("m_EnemyLineup/UI_MonsterHead/m_HPv  UISlider  0.6", boss);
			game.Exec("click UI_ActSpringHuntingBattleInfo/m_uipos/m_Enter");
			game.WaitForScreen(10, "SelHero/m_Anchor_BottomCenter/m_Enter");

			// the fight won: the blood the bosses lost sent in battle (1170), the win screen with the stage's gold
			game.Exec("click m_HeroGroup/UI_SelHeroHead#2");
			game.Exec("click SelHero/m_Anchor_BottomCenter/m_Enter");
			game.WaitForScreen(60, "UI_EctypeResultWin/m_ItemList/m_ItemGroup/51/m_num  UILabel  2100");
			Assert.Equal(1, Count(game, (ushort)MessageKind.ID_C2S_CRUSADE_HURT_MONSTER_BLOOD));
			Assert.Equal(2204, System.BitConverter.ToInt32(Body(game, (ushort)MessageKind.ID_C2S_BATTLE_OVER), 0));
		}
	}

	[Fact]
	public void ARestartTheServerRefusesLeavesTheSpringHuntWhereItWas()
	{
		// VIP 8 may start the spring hunt again once its passed stages are swept
		string script = GameServer.Script.Default.Replace("Byte:30 Int:520 Byte:1 Int:0 Byte:0 Int:0", "Byte:30 Int:520 Byte:1 Int:0 Byte:8 Int:0")
			.Replace("on 1189: 5104 Byte:0", "on 1189: 5104 Byte:1");
		using (GameRun game = TaskTests.ToCity(script))
		{
			game.Exec("click m_Button_war#4");
			game.WaitForScreen(10, "m_Label_CurStepNum  UILabel  Stage 1");
			game.Exec("click m_Button_Sweep");
			game.WaitForScreen(10, "m_Label_SweepRound  UILabel  Stage 3 swept");
			game.Exec("click UI_EctypeSweepInfo/m_uipos/m_Button_Close");
			game.Exec("click m_GameObject_Top/m_Button_close");
			game.Exec("click m_Button_war#4");
			game.WaitForScreen(10, "m_Label_CurStepNum  UILabel  Stage 4", "UI_ActSpringHunting/m_uipos/m_Button_Reset");
			game.Exec("click m_Button_Reset");
			game.Exec("click UI_MessageConfirm/m_uipos/m_Button_BuyDiamond");
			game.Exec("wait 30");
			TaskTests.WaitForRequests(game, 10, (ushort)MessageKind.ID_C2S_REQ_CRUSADE_RESTART, 1);
			Assert.Equal(1, Count(game, (ushort)MessageKind.ID_C2S_REQ_CRUSADE_RESTART));
			string road = game.WaitForScreen(10, "UI_ActSpringHunting/m_uipos/m_Button_Reset");
			Assert.DoesNotContain("UI_ActSpringHunting/m_uipos/m_Button_Sweep", road);
		}
	}

	[Fact]
	public void TheVortexShowsItsWorldTakesAStarBoxSweepsAThreeStarStageAndRefusesABuyAboveTheVip()
	{
		using (GameRun game = TaskTests.ToCity())
		{
			// the frontier world (the second: the first cleared), its stars, the day's fights left (VortexNum 5, 3 fought)
			game.Exec("click m_Button_war#6");
			string vortex = game.WaitForScreen(10, "m_Label_VortexTitleName  UILabel  Frozen Vortex", "m_Label_VortexTimeNum  UILabel  2");
			Assert.Contains("m_Label_Box1  UILabel  3", vortex);
			Assert.Contains("UI_Vortex/m_uipos/m_Label_TopTitle  UILabel  Vortex", vortex);      // WarEnterCfg's war 6
			Assert.Contains("m_Label_StarNum2  UILabel  6", vortex);
			Assert.Contains("m_GameObject_Group2Pos_0/UI_VortexPoint/m_Sprite_BossPointBgWin", vortex);
			Assert.Contains("m_GameObject_Group2Pos_1/UI_VortexPoint/m_Sprite_BossPointBg", vortex);

			// the first star box (3 stars reached): EctypeStarReward 204 taken, the world asked for again
			game.Exec("click m_Button_Box1");
			game.WaitForScreen(10, "m_Label_WinNumTitle  UILabel  3 stars in the Frozen Vortex");
			int asked = Count(game, (ushort)MessageKind.ID_C2S_REQ_MAELSTROM_INFO);
			game.Exec("click UI_Vortex_GetReward/m_GameObject_GetReward/m_Button_Confirm");
			game.Exec("wait 30");
			TaskTests.WaitForRequests(game, 10, (ushort)MessageKind.ID_C2S_REQ_MAELSTROM_INFO, asked + 1);
			TaskTests.WaitForRequests(game, 10, (ushort)MessageKind.ID_C2S_RECEIVESTARAWARD, 1);
			Assert.Equal(new byte[] { 204, 0, 0, 0 }, Body(game, (ushort)MessageKind.ID_C2S_RECEIVESTARAWARD));
			Assert.True(Count(game, (ushort)MessageKind.ID_C2S_REQ_MAELSTROM_INFO) > asked);
			Assert.Contains("m_Label_Money  UILabel  1,000", game.Exec("show"));      // none of the map's chest's gold

			// a three-star stage is swept: one fight of the day's
			game.Exec("click m_GameObject_Group2Pos_0/UI_VortexPoint/m_Sprite_BossPointBgWin");
			game.WaitForScreen(10, "m_Label_LevelTitle2  UILabel  Ice Gate", "m_Label_sweep10time  UILabel  Sweep 2 times");
			game.Exec("click m_Button_sweep1time");
			game.WaitForScreen(10, "UI_SweepInfo/m_GameObject_SweepList/m_GameObject_ItemRewardPos/m_GameObject_ItemPos1/UI_ItemIcon/m_num  UILabel  2",
				"m_Label_VortexTimeNum  UILabel  1");
			Assert.Equal(new byte[] { 1, 0, 9, 0, 0 }, Body(game, (ushort)MessageKind.ID_C2S_SWEEP_REQ));
			game.Exec("click UI_EctypeSweepInfo/m_uipos/m_Button_Close");
			game.Exec("click UI_VortexBattleInfo/m_uipos/m_TopTitle/m_Button_Close");

			// no buys at VIP 0
			game.Exec("click m_Button_BuyVortexTime");
			game.Exec("click UI_Vortex/m_uipos/m_Button_Confirm");
			game.WaitForScreen(10, "UI_MessageConfirm/m_uipos/m_Label_MessageConfirmText");
			Assert.Equal(0, Count(game, (ushort)MessageKind.ID_C2S_REQ_BUY_MAELSTROM_CNT));

			// the next stage's team
			game.Exec("click m_GameObject_Group2Pos_1/UI_VortexPoint/m_Sprite_BossPointBg");
			game.WaitForScreen(10, "m_Label_LevelTitle2  UILabel  Frost Queen");
			game.Exec("click UI_VortexBattleInfo/m_uipos/Anchor_Bottom/GameObject_LeveInt/m_Button_Enter");
			game.WaitForScreen(10, "UI_SelHeroMorePvP/m_uipos/m_AllHero/m_HeroGroup/UI_SelHeroHead/m_uipos/HeadPos/m_Hero_HeadIcon  UISprite  head_blade");

			// the fight won: CvortexWin with the stage's star goals (EctypeCondition) and the battle's drops
			game.Exec("click UI_SelHeroMorePvP/m_uipos/m_AllHero/m_HeroGroup/UI_SelHeroHead#2");
			game.Exec("click UI_SelHeroMorePvP/m_uipos/m_Anchor_BottomCenter/m_Enter");
			string won = game.WaitForScreen(60, "UI_VortexWin/m_uipos/m_ChallengeCon/m_Label_ChallengeCon2  UILabel  Lose no more than 2 heroes.",
				"UI_VortexWin/m_uipos/m_ItemPos/UI_ItemIcon(Clone)/m_num  UILabel  100");
			game.WaitForScreen(10, "UI_VortexWin/m_uipos/m_Offset/Star1/m_Sprite_Star1  UISprite  -  enabled");
			Assert.Equal(2305, System.BitConverter.ToInt32(Body(game, (ushort)MessageKind.ID_C2S_BATTLE_OVER), 0));
		}
	}

	[Fact]
	public void NoMansLandShowsItsFoesBuysAFightRefreshesShowsAFoeAndTheRanksAndTheirRewards()
	{
		using (GameRun game = TaskTests.ToCity())
		{
			// the login's own request answered first (a second answer while the view opens lays its foes out twice)
			for (int i = 0; i < 100 && Count(game, (ushort)MessageKind.ID_C2S_REQ_NOMANLAND_INFO) == 0; i++)
				game.Exec("wait 5");
			System.Threading.Thread.Sleep(200);
			game.Exec("wait 5");

			// three foes, each a stage's monster with its EctypeNoManLandAddValueCfg mood; the top three
			game.Exec("click m_Button_war#7");
			string land = game.WaitForScreen(10, "m_GameObject_EctypeEnter(Clone)/m_Label_MonsterName  UILabel  [e878ff]Savage Stone Giant[-]",
				"m_Label_ScoreRankPlayerName  UILabel  Brann");
			Assert.Contains("m_GameObject_EctypeEnter(Clone)/m_Label_MonsterName  UILabel  [8cd96b]Weak Ogre Chief[-]", land);
			Assert.Contains("m_Label_TotalScore  UILabel  340", land);
			Assert.Equal(new byte[] { 1 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_NOMANLAND_RANK));

			// the day's ten free fights used: the buy button, one bought
			Assert.Contains("m_Label_TodayLeftOverTime  UILabel  Fights left today: 0", land);
			game.Exec("click m_Button_BuyTime");
			game.Exec("click UI_EctypeNoManLand/m_uipos/m_Button_Confirm");
			game.WaitForScreen(10, "m_Label_TodayLeftOverTime  UILabel  Fights left today: 1", "m_Label_BuyNum  UILabel  1/6");

			// new foes (a free refresh), once the foes have all come in
			game.WaitForScreen(10, "UI_EctypeNoManLand/m_uipos/m_Button_Refresh  UIButton  -  enabled");
			game.Exec("click m_Button_Refresh");
			string fresh = game.WaitForScreen(10, "m_GameObject_EctypeEnter(Clone)/m_Label_MonsterName  UILabel  [5aa0ff]Savage Ogre Chief[-]",
				"m_Label_RefreshFreeTimeNum  UILabel  2");
			Assert.Contains("m_Label_MonsterName  UILabel  [8cd96b]Weak Stone Giant[-]", fresh);
			Assert.Equal(1, Count(game, (ushort)MessageKind.ID_C2S_REQ_NOMANLAND_REFRESH));

			game.Exec("click m_Button_EctypeEnter#2");
			string foe = game.WaitForScreen(10, "UI_EctypeNoManLandInfo/GameObject_pos/m_Label_EctypeName  UILabel  [5aa0ff]Savage Ogre Chief[-]");
			Assert.Contains("m_Label_AddValueProperty  UILabel  HP +50%Attack +30%", foe);
			Assert.Contains("m_Label_KillScore  UILabel  120", foe);
			game.Exec("click UI_EctypeNoManLandInfo/GameObject_pos/m_Enter");
			game.WaitForScreen(10, "SelHero/m_Anchor_BottomCenter/m_Enter");
			game.Exec("click SelHero/m_Back");

			// the ranks with the players, then the rank rewards (EctypeNoManLandReward)
			game.Exec("click m_Button_UnionPvPAllRank");
			string ranks = game.WaitForScreen(10, "m_RankSigle(Clone)/m_Label_PersonName  UILabel  Brann", "m_Label_MyRank  UILabel  Rank 2");
			Assert.Contains("m_RankSigle(Clone)/m_Label_PersonLvNum  UILabel  32", ranks);
			Assert.Equal(new byte[] { 0 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_NOMANLAND_RANK));
			game.Exec("click m_Button_RewardList");
			string rewards = game.WaitForScreen(10, "m_GameObject_RankMainRewardView(Clone)/m_Label_RankMainRewardNum1  UILabel  Rank 2 - 3");
			Assert.Contains("m_GameObject_RankMainRewardView(Clone)/m_Label_RankMainRewardNum2  UILabel  Rank 4 - 10", rewards);

			// the foe fought and won: UIBloodPartyWin's no man's land title and the stage's 1000 gold (EctypeCfg 2401) beside the drops
			game.Exec("click UI_EctypeNoManLandRankReward/m_uipos/m_Button_Close");
			game.Exec("click m_Button_EctypeEnter#2");
			game.Exec("click UI_EctypeNoManLandInfo/GameObject_pos/m_Enter");
			game.WaitForScreen(10, "m_HeroGroup/UI_SelHeroHead/m_uipos/NamePos/m_Label_HeroName  UILabel  [feffd2]Blade[-]");
			game.Exec("click m_HeroGroup/UI_SelHeroHead#2");
			game.Exec("click SelHero/m_Anchor_BottomCenter/m_Enter");
			game.WaitForScreen(60, "UI_BloodFeastWin/m_uipos/m_ItemGroup/pos/51/m_num  UILabel  1000", "UI_BloodFeastWin/m_uipos/m_BattleWinBG/m_Label_VictoryNomanland");
			Assert.Equal(2401, System.BitConverter.ToInt32(Body(game, (ushort)MessageKind.ID_C2S_BATTLE_OVER), 0));
			string[] data = WorldMapTests.BattleData(game, "UI_BloodFeastWin/m_uipos/m_ButtoneNext");
			Assert.Equal(new[] { "Blade", "Hero" }, data.Take(2).Select(d => d.Split(' ')[0]));
			Assert.True(data.Length > 2 && data.Take(2).All(d => int.Parse(d.Split(' ')[1]) > 0), string.Join(", ", data));
		}
	}
}
