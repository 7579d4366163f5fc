using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// PvP: the hub and the arena, the ranked ladder and its chests, 3-v-3, union PvP and the union finals.
[Collection("Game")]
public class PvPTests
{
	static string Script(string file)
	{
		return File.ReadAllText(Path.Combine(GameRun.Repo, "stubs", "GameServer", file));
	}

	static void ToCity(GameRun game)
	{
		game.WaitForScreen(60, "m_Label_ServerName  UILabel  Server 1");
		game.Exec("click m_uipos/m_Button_Close");
		game.Exec("click m_Button_Guest");
		game.WaitForScreen(60, "m_Label_AvatarName  UILabel  [feffd2]Hero");
	}

	static void ToHub(GameRun game)
	{
		ToCity(game);
		// the season (1280) is asked late in the login and the hub shows it as it opens
		Await(game, (ushort)MessageKind.ID_C2S_REQ_GET_RANK_MATCH_NUM);
		System.Threading.Thread.Sleep(50);
		game.Exec("wait 5");
		game.Exec("click m_Pvp");
		game.WaitForScreen(10, "UI_PVPEnter/m_uipos/m_Famous");
	}

	// runs frames until the server has had the request
	static byte[] Await(GameRun game, ushort id)
	{
		for (int i = 0; i < 200 && Count(game, id) == 0; i++)
		{
			game.Exec("wait 5");
			System.Threading.Thread.Sleep(20);
		}
		return Body(game, id);
	}

	static int Count(GameRun game, ushort id)
	{
		return game.Server.Requests().Count(r => r.m_usID == id);
	}

	static byte[] Body(GameRun game, ushort id)
	{
		return game.Server.Requests().Last(r => r.m_usID == id).m_body;
	}

	const string MyRank = "UI_RankList/m_uipos/m_RankView/MyRank/";

	[Fact]
	public void TheHubAndTheArenaRanksShowTheArenaDataOfTheStartAndItsHourlyPoints()
	{
		using (GameRun game = new GameRun())
		{
			// the hub's cards: the arena rank and 3-v-3's battles from the login's arena data, the season
			ToHub(game);
			string hub = game.WaitForScreen(10, "m_GameObject_PVPTypeRank/GameObject_Rank/m_Label_RankNum  UILabel  35", "m_Label_PVP_Season  UILabel  Season 3");
			Assert.Contains("m_GameObject_PVPTypeMoreHero/m_Label_LastTimePvpMoreHero  UILabel  3", hub);
			TaskTests.WaitForRequests(game, 10, (ushort)MessageKind.ID_C2S_GetPVP, 1);
			Assert.Equal(new byte[] { 1, 0, 0, 0, 0 }, Body(game, (ushort)MessageKind.ID_C2S_GetPVP));

			// the city's arena ranks: the lists asked one after another, the own place and the defence team's power
			game.Exec("click UI_PVPEnter/m_uipos/m_TopTitle/m_Button_close");
			game.Exec("click m_Button_Rank");
			game.WaitForScreen(10, "UI_RankList/m_uipos/RankType/TypePanel/m_Button_PVPRank1");
			game.Exec("click m_Button_PVPRank1");
			string ranks = game.WaitForScreen(10, MyRank + "m_Label_TodayRank  UILabel  35", "m_UI_PvPRankInfo(Clone)/m_Label_PlayerName  UILabel  Brann");
			Assert.Equal(new byte[] { 4, 5, 6, 7, 8 }, game.Server.Requests().Where(r => r.m_usID == (ushort)MessageKind.ID_C2S_GetPVP).Skip(1).Select(r => r.m_body[0]));
			Assert.Contains(MyRank + "m_GameObject_MyPower/m_Label_MyPowerBg  UILabel  637", ranks);

			// the points: the login's, then an hour's share of PVPIntegralReward for rank 35 five minutes on
			game.Exec("click m_Button_PVPRank2");
			game.WaitForScreen(10, MyRank + "m_GameObject_MyPlayerPoint/m_Label_MyPointNum  UILabel  1200");
			game.Exec("wait 9000");
			game.Exec("click m_Button_PVPRank1");
			game.WaitForScreen(10, MyRank + "m_Label_TodayRank  UILabel  35");
			game.Exec("click m_Button_PVPRank2");
			game.WaitForScreen(10, MyRank + "m_GameObject_MyPlayerPoint/m_Label_MyPointNum  UILabel  1212");
		}
	}

	const string Case = "m_GameObject_Case/m_GameObject_CasePos";

	[Fact]
	public void TheLadderShowsTheSeasonTheRewardsTheChestsAndAMatchFought()
	{
		using (GameRun game = new GameRun())
		{
			ToHub(game);
			// the ladder: the login's rank from PVPArenaSetting, the season's end from PVPAneraSeasonTime; last season's
			// reward, then the defence log
			game.Exec("click m_Button_PVP#1");
			string ladder = game.WaitForScreen(10, "m_Label_LaddingName  UILabel  Silver Blade", "m_GameObject_SeasonReward/m_Label_SeasonArenaGrade  UILabel  Silver Blade");
			Assert.Contains("m_Label_PvPPoint  UILabel  2000", ladder);
			Assert.Contains("m_Label_NextRank  UILabel  Gold Blade", ladder);
			Assert.Contains("m_Label_SeasonTime  UILabel  5 day 07:", ladder);
			Assert.Contains("m_GameObject_SeasonRewardPos/UI_ItemIcon(Clone)/m_num  UILabel  100", ladder);
			game.Exec("click m_Button_TipsYes");
			game.WaitForScreen(10, "m_Label_DefDescription  UILabel  You held off 3 attacks.");
			game.Exec("click m_Button_TipsYes");

			// a chest starts opening; another is refused while it opens; the opened one gives what the reply held
			game.Exec("click " + Case + "2/m_GameObject_Casexx(Clone)/m_Sprite_Box");
			game.WaitForScreen(10, "m_Label_CaseName  UILabel  Gold Chest");
			game.Exec("click m_GameObject_Case/m_Button_Open");
			game.WaitForScreen(10, Case + "2/m_GameObject_Casexx(Clone)/m_Sprite_Time");
			Assert.Equal(new byte[] { 1 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_STARTOPEN_MYSTERY));
			game.Exec("click " + Case + "3/m_GameObject_Casexx(Clone)/m_Sprite_Box");
			game.Exec("click m_GameObject_Case/m_Button_Open");
			game.WaitForScreen(10, "A chest is already opening.");
			Assert.Equal(1, Count(game, (ushort)MessageKind.ID_C2S_REQ_STARTOPEN_MYSTERY));
			game.Exec("click UI_PVPCase/m_UI_Pos/GameObject_BG/m_Background_close");
			game.Exec("click " + Case + "1/m_GameObject_Casexx(Clone)/m_Sprite_Box");
			string got = game.WaitForScreen(10, "m_GameObject_IconGet/UI_ItemIcon(Clone)/m_num  UILabel  10", Case + "1/m_Label_No1");
			Assert.Equal(new byte[] { 0, 0 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_TAKE_MYSTERYREWARD));

			// the top of the ladder under its reward brackets (PVPArenaReward)
			game.Exec("click UI_PVPCaseGet/m_UI_Pos/m_Anchor_Middle/m_Sprite_MapBG");
			game.Exec("click m_Button_Rank");
			string top = game.WaitForScreen(10, "m_RankInfoxx(Clone)/m_GameObject_PVPRank/m_Label_PlayerName  UILabel  Brann", "m_RankRewardxx(Clone)/m_Label_RankReward  UILabel  Rank 21 and below");
			Assert.Contains("m_RankInfoxx(Clone)/m_GameObject_PVPRank/Rank/m_RankNomal/m_Label_Place  UILabel  12", top);
			game.Exec("click m_Button_RankList");

			// the rules: the top tier (the last row of PVPArenaSetting), then the ranks below it
			game.Exec("click m_Button_Rules");
			string rules = game.WaitForScreen(10, "UI_PvPRankInstruction/", "m_Label_EndRankName  UILabel  Gold Blade");
			Assert.Equal(new[] { "3", "Gold Blade", "1", "Bronze Blade", "2", "Silver Blade" }, rules.Split('\n')
				.Where(l => l.Contains("UI_PvPRankInstruction/") && Regex.IsMatch(l, "m_Label_(End)?(Num|RankName)  "))
				.Select(l => l.Split(new[] { "  " }, System.StringSplitOptions.None)[2]));
			game.Exec("click UI_PvPRankInstruction/m_UI_Pos/m_Anchor_Middle/m_Button_Close");

			// a match: the opponent of the reply; no hero picked is refused
			game.Exec("click m_Button_LaddingMate");
			game.WaitForScreen(20, "m_Label_EnemyPlayerName  UILabel  Aria", "m_Button_Fight");
			game.Exec("click m_Button_Fight");
			game.WaitForScreen(10, "Pick at least one hero.");
			Assert.Equal(0, Count(game, (ushort)MessageKind.ID_C2S_REQ_LADDER_BATTLE_BEGIN));

			// a hero picked, the fight against Aria's team: won by the code's count, 1 sent; the win's points and rank
			Fight(game);
			// the fight's end cuts the opening chest's time (9057)
			string end = game.WaitForScreen(90, "m_RankWin/m_Label_RankNumWin  UILabel  10", "m_LaddingPointExp/m_Label_LaddingGrade  UILabel  2030",
				"m_Label_MessageTip  UILabel  The chest opens 30 minutes sooner.");
			Assert.Contains("m_RankWin/m_Label_RankAddNumWin  UILabel  2", end);
			Assert.Equal(1, Body(game, (ushort)MessageKind.ID_C2S_REQ_LADDER_BATTLE_END)[0]);
			// the win's 9055: past the day's first-win rewards (Silver Blade's row of PVPArenaSetting), the new chest
			game.Exec("click UI_PvPPointUP/m_UI_Pos/m_Anchor_Middle/m_GameObject_Stars/m_Button_Close");
			string firstWin = game.WaitForScreen(10, "m_FirstWinItemPos/UI_ItemIcon(Clone)  UISprite  icon_shard");
			Assert.Equal(new[] { "icon_gold", "2000", "icon_potion", "2", "icon_shard", "5" }, firstWin.Split('\n')
				.Where(l => Regex.IsMatch(l, "m_FirstWinItemPos/UI_ItemIcon\\(Clone\\)(  UISprite|/m_num  UILabel)  "))
				.Select(l => l.Split(new[] { "  " }, System.StringSplitOptions.None)[2]));
			game.Exec("click m_Button_FirstWinClose");
			game.WaitForScreen(10, "UI_PVPCaseGet/m_UI_Pos/m_Anchor_Middle/m_GameObject_Shake/m_Label_CaseName  UILabel  Gold Chest");
		}
	}

	// the ladder's team select from the match: Blade joins the Hero, the fight starts
	static void Fight(GameRun game)
	{
		game.Exec("click m_Button_Choose");
		game.WaitForScreen(10, "m_HeroGroup/UI_SelHeroHead");
		game.Exec("click m_HeroGroup/UI_SelHeroHead#2");
		game.Exec("click m_Button_PvPConfirm");
		game.Exec("wait 10");
		game.Exec("click m_Button_Fight");
	}

	// PvP fights are decided by both teams' rows: Aria with the lead, the Archer and the Mage at command level 12 (Lords:
	// +600 hp, +120 attack each) kills the Hero and Blade; Sentry's Blade at quality 20,
	// command level 12, cannon master level 3 (GunsMaster: +600 hp) and all five equips (1,560 hp) outlasts the 90 seconds
	// against the Hero's 11 a hit, and the time-out is a loss; the replies to a loss (2 sent) show the loss screen
	[Fact]
	public void PvPFightsAreLostToTeamsFarStrongerByTheirRows()
	{
		string hero = " UInt:0 Byte:{0} Byte:0 Byte:0 Bytes:5 Byte:1 Byte:0 Byte:0 Byte:0 Bytes:3 Bytes:18 Byte:0";
		string script = Regex.Replace(Script("default.script"), @"(on 1352: .* Byte:40 )Byte:1( .*\\\n\s*)Byte:1 (Byte:14 Byte:38)",
			"${1}Byte:12${2}Byte:3 Byte:1 Byte:40" + string.Format(hero, 1) + " Byte:15 Byte:40" + string.Format(hero, 10) + " $3");
		script = Regex.Replace(script, @"(on 1207: .* Byte:28 )Byte:1( Byte:0 Byte:0 Byte:0 Byte:0 Byte:0 )Byte:0( \\\n\s*)Byte:1 Byte:14 Byte:28 UInt:0 Byte:10 Byte:0 Byte:0",
			"${1}Byte:12${2}Byte:3${3}Byte:1 Byte:13 Byte:28 UInt:0 Byte:20 Byte:0 Byte:31");
		// the ladder's loss costs 25 points, counted down in steps of 2: the count ends on the new score
		script = script.Replace("UInt:1985 ", "UInt:1975 ");
		using (GameRun game = new GameRun(script))
		{
			// the ladder: the Hero and Blade fall, 0 sent; the loss's points and rank
			ToHub(game);
			game.Exec("click m_Button_PVP#1");
			game.WaitForScreen(10, "m_GameObject_SeasonReward/m_Label_SeasonArenaGrade  UILabel  Silver Blade");
			game.Exec("click m_Button_TipsYes");
			game.WaitForScreen(10, "m_Label_DefDescription  UILabel  You held off 3 attacks.");
			game.Exec("click m_Button_TipsYes");
			game.Exec("click m_Button_LaddingMate");
			game.WaitForScreen(20, "m_Label_EnemyPlayerName  UILabel  Aria", "m_Button_Fight");
			Fight(game);
			game.WaitForScreen(90, "m_RankLose/m_Label_RankNumLose  UILabel  13", "m_LaddingPointExp/m_Label_LaddingGrade  UILabel  1975");
			Assert.Equal(0, Body(game, (ushort)MessageKind.ID_C2S_REQ_LADDER_BATTLE_END)[0]);

			// 3-v-3 against Sentry: the clock runs out with both standing, 2 (a loss) sent
			game.Exec("click m_GameObject_Stars/m_Button_Close");
			game.WaitForScreen(30, "m_Label_AvatarName  UILabel  [feffd2]Hero");
			game.Exec("click m_Pvp");
			game.WaitForScreen(10, "UI_PVPEnter/m_uipos/m_Famous");
			game.Exec("click m_Button_PVP#2");
			game.WaitForScreen(10, Row + "Label_Player0  UILabel  Sentry");
			game.Exec("click " + Row + "m_Button_Challenge1#1");
			game.WaitForScreen(10, "UI_SelHeroMorePvP/m_uipos/m_Anchor_BottomCenter/m_Enter");
			game.Exec("click m_Enter");
			for (int i = 0; i < 2000 && Count(game, (ushort)MessageKind.ID_C2S_REQ_MULTIPVP_END) == 0; i++)
			{
				game.Exec("wait 5");
				System.Threading.Thread.Sleep(5);
			}
			Assert.Equal(new byte[] { 2 }, game.Server.Requests().Where(r => r.m_usID == (ushort)MessageKind.ID_C2S_REQ_MULTIPVP_END).Select(r => r.m_body[0]));
			// the loss's reply: the loss screen, no turn cards
			Assert.DoesNotContain("UI_RandomReward/", game.WaitForScreen(30, "UI_EctypeResultLose/"));
		}

		// the union match and the finals against a Corin of Aria's heroes at command level 12: 2 sent, the loss screen
		string corin = @"(on 12(?:34|46): .*Corin Byte:4 Byte:1 Byte:31 )Byte:1((?:.*\\\n\s*)+?)Byte:1 (Byte:15 Byte:31)";
		string strong = "${1}Byte:12${2}Byte:3 Byte:1 Byte:40" + string.Format(hero, 1) + " Byte:14 Byte:40" + string.Format(hero, 10) + " $3";
		using (GameRun game = new GameRun(Regex.Replace(Script("union.script") + Script("unionpvp.script"), corin, strong)))
		{
			ToUnionMatch(game);
			game.WaitForScreen(10, Enemy + "0(Clone)/m_Button_Challenge(Clone)");
			game.Exec("click " + Enemy + "0(Clone)/m_Button_Challenge(Clone)");
			game.Exec("click m_Enter");
			Assert.DoesNotContain("UI_UnionPointPvPWin/", game.WaitForScreen(90, "UI_EctypeResultLose/"));
			Assert.Equal(2, Body(game, (ushort)MessageKind.ID_C2S_REQ_GROUP_BATTLE_END)[0]);
		}
		using (GameRun game = new GameRun(Regex.Replace(FinalsAt(1700339300, 3), corin, strong)))
		{
			ToCorinsPost(game);
			game.Exec("click m_Enter");
			Assert.DoesNotContain("UI_UnionPvPFinalWin/", game.WaitForScreen(90, "UI_EctypeResultLose/"));
			Assert.Equal(2, Body(game, (ushort)MessageKind.ID_C2S_REQ_FINAL_END)[0]);
		}
	}

	const string Row = "m_GameObject_PlayerPos/m_GameObject_Player0(Clone)/";

	const string Cards = "UI_RandomReward/m_uipos/GameObject_Reward/GameObject_LuckReward";

	[Fact]
	public void ThreeVThreeListsTheOpponentsAndTheChestsAndAChallengeWonTurnsACard()
	{
		using (GameRun game = new GameRun())
		{
			ToHub(game);
			// the battles left from the login's arena data; the opponents of the reply, the weakest first, the one
			// already fought marked won
			game.Exec("click m_Button_PVP#2");
			string list = game.WaitForScreen(10, Row + "Label_Player0  UILabel  Sentry", "m_Label_LastTimeNum  UILabel  8 hours left");
			Assert.Contains("m_GameObject_PVPTypeMoreHero/m_Label_LastTimePvpMoreHero  UILabel  3", list);
			Assert.Equal(new[] { "Sentry", "Brann", "Aria" }, Regex.Matches(list, Regex.Escape(Row) + @"Label_Player0  UILabel  (\w+)").Select(m => m.Groups[1].Value));
			Assert.Equal(2, Regex.Matches(list, Regex.Escape(Row + "m_Button_Challenge1  UIEventListener")).Count);
			Assert.Single(Regex.Matches(list, Regex.Escape(Row + "Label_Win0  UILabel")));
			// two wins today: the third's chest shows the PVPMoreHeroMain row of the login's level
			Assert.Contains("m_Label_DoubleMarkDec  UILabel  Double rewards today!", list);
			// the weakest's team
			game.Exec("click Button_Player0#1");
			game.WaitForScreen(10, "UI_PvPMoreHeroCheckList/GameObject_pos/m_Label_PlayerName  UILabel  Sentry", "m_FristTeamGroupPos/UI_HeroHead2/m_Label_lv  UILabel  28");
			game.Exec("click UI_PvPMoreHeroCheckList/GameObject_pos/m_Button_Close");
			game.Exec("click m_Sprite_RewardBox1");
			string chest = game.WaitForScreen(10, "m_Label_Title1Preview  UILabel  The chest for 3 wins");
			Assert.Contains("m_RewardPosPreview/UI_ItemIcon/m_num  UILabel  2000", chest);
			game.Exec("click m_Button_ConfirmPreview");

			// the teams: the second is refused before the first is full; the first goes to the server with the challenge
			game.Exec("click " + Row + "m_Button_Challenge1#1");
			game.WaitForScreen(10, "UI_SelHeroMorePvP/m_uipos/m_Anchor_BottomCenter/m_Enter");
			game.Exec("click m_Button_SecondTeam");
			game.WaitForScreen(10, "Fill the first team before the second.");
			game.Exec("click UI_SelHeroMorePvP/m_uipos/m_AllHero/m_HeroGroup/UI_SelHeroHead#2");
			game.Exec("click m_Enter");
			Assert.Equal(new byte[] { 2, 2, 13, 1 }, Await(game, (ushort)MessageKind.ID_C2S_REQ_MULTIPVP_START));

			// the fight against Sentry's team, won: the end asked with the code's outcome, then the turn cards of the push;
			// a card turned gives what the reply held
			game.WaitForScreen(90, Cards + "3/m_GameObject_RewardIcon3/UI_ItemIcon/m_name  UILabel  Gold");
			Assert.Equal(new byte[] { 1, 2, 13 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_MULTIPVP_END).Take(3));
			game.Exec("click m_Button_confirm");
			game.Exec("wait 100");
			game.Exec("click m_Button_pay0");
			// the next card's price: DrawTheFlop's row for level 30
			game.WaitForScreen(10, Cards + "0/m_GameObject_RewardIcon0/UI_ItemIcon/m_name  UILabel  Health Potion", "m_Label_NeedMoney1  UILabel  Cost: 2000");
			Assert.Equal(new byte[] { 1 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_TURN_CARD));
		}
	}

	[Fact]
	public void BelowLevel18TheHubHidesThreeVThree()
	{
		string script = Regex.Replace(Script("default.script"), @"(String:\S+ \\\n\tByte:)\d+", "${1}17");
		using (GameRun game = new GameRun(script))
		{
			ToHub(game);
			string hub = game.WaitForScreen(10, "m_Label_LvLimit  UILabel  Opens at level 18.");
			Assert.Single(Regex.Matches(hub, "UI_PVPChoice/m_uipos/m_Button_PVP  UIEventListener"));
			Assert.DoesNotContain("m_Label_LastTimePvpMoreHero", hub);
			Assert.Equal(0, Count(game, (ushort)MessageKind.ID_C2S_REQ_MULTIPVP_OPPONENT));
		}
	}

	const string Enemy = "m_GameObject_EnemyList/Enemy";

	static void ToUnionMatch(GameRun game)
	{
		ToCity(game);
		game.Exec("click m_Button_ArmyGroup");
		game.WaitForScreen(10, "UI_UnionBuild/m_uipos/m_Label_UnionName  UILabel  Lions");
		game.Exec("click m_Button_PlayerListClose");
		game.Exec("click m_Button_UnionPvP1");
	}

	[Fact]
	public void TheUnionMatchShowsThePointsReportsRewardsTakesADefenceBuysABattleAndWinsAChallenge()
	{
		using (GameRun game = new GameRun(Script("union.script") + Script("unionpvp.script")))
		{
			// the points of the login's match data, then of the push; the battles left from UnionDayMatchNum
			ToUnionMatch(game);
			string match = game.WaitForScreen(10, Enemy + "1(Clone)/m_Label_Name(Clone)  UILabel  Brann", "m_Label_MyScore  UILabel  170");
			Assert.Contains("m_Label_BattleNum  UILabel  3", match);
			Assert.Contains("m_GameObject_DefHero  UILabel  1 13", match);

			// the union match's battle reports
			game.Exec("click m_Button_Report");
			string reports = game.WaitForScreen(10, "UI_UnionPvPWarDateInfo/m_uipos/m_Label_UnionName  UILabel  Ravens", "UI_UnionPvPWarDateInfo/m_uipos/m_Label_PlayerName  UILabel  Brann");
			Assert.Matches(@"m_Label_WarTime1  UILabel  1h2\dmin\d+s ago  ", reports);
			Assert.Equal(new byte[] { 1 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_GET_BATTLE_REPORT));
			// a smaller rank number is better: Ravens' report (rank 3 to 2) is a win, Wolves' (2 to 4) a loss
			const string Row = "UI_UnionPvPWarDateInfo/m_uipos/";
			string[] rows = reports.Split(Row + "m_Label_Dec3");
			Assert.Contains(Row + "m_Sprite_Win", rows.Single(r => r.Contains(Row + "m_Label_UnionName  UILabel  Ravens")));
			Assert.DoesNotContain(Row + "m_Sprite_Win", rows.Single(r => r.Contains(Row + "m_Label_UnionName  UILabel  Wolves")));
			// a report's line-up: Brann's two heroes, his power and union
			game.Exec("click m_Sprite_bg1#1");
			string lineUp = game.WaitForScreen(10, "UI_PvPMoreHeroCheckList/GameObject_pos/m_Label_PlayerName  UILabel  Brann", "m_Label_AllPowerValue  UILabel  7600");
			Assert.Contains("m_Label_UnionPlayerName  UILabel  Union: Wolves", lineUp);
			Assert.Equal(new[] { "head_archer", "head_blade" }, Regex.Matches(lineUp, @"m_FristTeamGroupPos/UI_HeroHead2/m_Hero_HeadIcon  UISprite  (\w+)").Select(m => m.Groups[1].Value));
			game.Exec("click UI_PvPMoreHeroCheckList/GameObject_pos/m_Button_Close");
			game.Exec("click UI_PvPRankWarDate/m_uipos/m_Button_Close");

			// a battle bought; the points rewards of UnionBattlePointReward: the one reached is taken
			game.Exec("click m_Button_Buy");
			game.Exec("click m_GameObject_BuyNum/m_Button_Confirm");
			game.WaitForScreen(10, "m_Label_BattleNum  UILabel  4");
			game.Exec("click m_Button_Reward");
			string rewards = game.WaitForScreen(10, "m_InfoName/m_Label_InfoName  UILabel  500");
			Assert.Contains("m_GetItemGroup/m_ButtonGet  UIButton  -  disabled", rewards);
			game.Exec("click m_ButtonGet#1");
			game.WaitForScreen(10, "m_GetItemGroup/m_Sprite_Complete");
			Assert.Equal(new byte[] { 1 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_GROUP_BATTLE_POINT_REWARD));
			game.Exec("click UI_UnionPvPReward/m_uipos/m_Button_Close");

			// the defence team, then a challenge with the team picked
			game.Exec("click m_Button_Defence");
			game.Exec("click m_Button_UnionWarConfirm");
			game.WaitForScreen(10, "m_GameObject_DefHero  UILabel  1");
			TaskTests.WaitForRequests(game, 10, (ushort)MessageKind.ID_C2S_REQ_GROUP_BATTLE_CHANGE_DEF, 1);
			Assert.Equal(1, Body(game, (ushort)MessageKind.ID_C2S_REQ_GROUP_BATTLE_CHANGE_DEF)[2]);
			game.Exec("click " + Enemy + "0(Clone)/m_Button_Challenge(Clone)");
			game.WaitForScreen(10, "UI_SelHeroMorePvP/m_uipos/m_Anchor_BottomCenter/m_Enter");
			game.Exec("click UI_SelHeroMorePvP/m_uipos/m_AllHero/m_HeroGroup/UI_SelHeroHead#2");
			game.Exec("click m_Enter");
			Assert.Equal(new byte[] { 0, 2, 13, 1 }, Await(game, (ushort)MessageKind.ID_C2S_REQ_GROUP_BATTLE_START));

			// the fight, won: UnionMatchNum's fixed points for level 35, then the reply's extra points
			game.WaitForScreen(90, "m_Label_UnionPointPvPGetNumRegular  UILabel  20", "m_Label_UnionPointPvPGetNum  UILabel  30");
			Assert.Equal(1, Body(game, (ushort)MessageKind.ID_C2S_REQ_GROUP_BATTLE_END)[0]);
		}
	}

	[Fact]
	public void AfterItsHoursTheUnionMatchTakesNoChallenge()
	{
		// the login at 23:30, past UnionDayMatchEndTime
		string script = Script("union.script").Replace("Short:0 UInt:1700000000", "Short:0 UInt:1700004600") + Script("unionpvp.script");
		using (GameRun game = new GameRun(script))
		{
			ToUnionMatch(game);
			game.WaitForScreen(10, Enemy + "0(Clone)/m_Button_Challenge(Clone)");
			game.Exec("click " + Enemy + "0(Clone)/m_Button_Challenge(Clone)");
			game.Exec("wait 10");
			Assert.DoesNotContain("UI_SelHeroMorePvP/", game.Exec("show"));
		}
	}

	const string Rewards = "m_GameObject_UnionRankMainReward(Clone)/m_GameObject_UnionRankMainRewardView/";

	[Fact]
	public void TheUnionMatchsRanksListTheRewardsOfUnionMatchReward()
	{
		using (GameRun game = new GameRun(Script("union.script")))
		{
			ToCity(game);
			game.Exec("click m_Button_ArmyGroup");
			game.WaitForScreen(10, "UI_UnionBuild/m_uipos/m_Label_UnionName  UILabel  Lions");
			game.Exec("click m_Button_Top10");
			game.WaitForScreen(10, "UI_UnionPvPRank/m_Button_ChagneRankingReward");
			// the unions' rewards (match type 1), then the players' (3)
			game.Exec("click m_Button_ChagneRankingReward");
			string unions = game.WaitForScreen(10, Rewards + "m_Label_UnionRankMainRewardNum  UILabel  Rank 3", "m_GameObject_MyUnion/m_Label_MuDec3  UILabel  Rank 7");
			Assert.Contains(Rewards + "m_GameObject_UnionRankMainRewardPos1/UI_ItemIcon/m_num  UILabel  50K", unions);
			game.Exec("click m_Button_ChagneRanking2Reward");
			string players = game.WaitForScreen(10, Rewards + "m_GameObject_UnionRankMainRewardPos1/UI_ItemIcon/m_num  UILabel  10K");
			Assert.Equal(2, Regex.Matches(players, Regex.Escape(Rewards + "m_Label_UnionRankMainRewardNum  UILabel")).Count);
		}
	}

	const string Area0 = "m_GameObject_WarMapPos0/UI_UnionPvPFinalMapInfo/m_uipos/";
	const string Post = "m_GameObject_PointList1/UI_UnionPvPFinalInfo/m_uipos/";

	// unionfinal.script at another time of the finals' Saturday (17:13 the first defence, 18:45 the defence set,
	// 20:28 the battle) and 1253's stage byte
	static string FinalsAt(uint time, int stage)
	{
		return Script("unionfinal.script").Replace("UInt:1700327600", "UInt:" + time).Replace("on 1253: 5171 Byte:2 Byte:1", "on 1253: 5171 Byte:2 Byte:" + stage);
	}

	static void ToFinals(GameRun game)
	{
		ToCity(game);
		game.Exec("click m_Button_ArmyGroup");
		game.WaitForScreen(10, "UI_UnionBuild/m_uipos/m_Label_UnionName  UILabel  Lions");
		game.Exec("click m_Button_PvP2");
		game.Exec("click m_Button_UnionPvP2");
	}

	// in the battle, the opponent's High Gate: Corin on the second post, attacked
	static void ToCorinsPost(GameRun game)
	{
		ToFinals(game);
		game.WaitForScreen(10, Area0 + "m_Button_Map");
		game.Exec("click " + Area0 + "m_Button_Map");
		game.WaitForScreen(10, Post + "m_Label_PlayerName  UILabel  CorinTeam 1", "UI_UnionPvPFinalMap/m_uipos/m_Label_MapName  UILabel  High Gate");
		game.Exec("click " + Post + "m_Button_Battle#2");
		game.WaitForScreen(10, "UI_SelHeroMorePvP/m_uipos/m_Anchor_BottomCenter/m_Enter");
	}

	[Fact]
	public void TheFinalsShowTheOpponentAndTheAreasSignTheTeamsAndRefuseTheOneKeyOnTheFirstDay()
	{
		using (GameRun game = new GameRun(Script("unionfinal.script")))
		{
			// the opposing union and points, the result so far, each area's posts (UnionFinalMatchMain) less those taken
			ToFinals(game);
			string finals = game.WaitForScreen(10, "GameObject_Process/m_Label_UnionName1  UILabel  Ravens", Area0 + "m_Label_MapLastNum  UILabel  2");
			Assert.Contains("GameObject_Process/m_Label_UnionNum0  UILabel  120", finals);
			Assert.Contains("m_Label_PvPFinalType  UILabel  The grand final", finals);
			Assert.Contains(Area0 + "m_Label_Map  UILabel  High Keep", finals);
			Assert.Contains("m_GameObject_WarMapPos2/UI_UnionPvPFinalMapInfo/m_uipos/m_Label_MapLastNum  UILabel  5", finals);

			// sending every team at once is refused on the first day
			game.Exec("click m_Button_OneAddTeam");
			game.WaitForScreen(10, "On the first day the teams are placed by hand.");
			Assert.Equal(0, Count(game, (ushort)MessageKind.ID_C2S_REQ_FINAL_KEYDISPTEAM));

			// the own teams, then signing them (the teams short of five go as none)
			game.Exec("click UI_UnionPvPFinal/m_uipos/m_Anchor_Center/m_GameObject_ProcessFirst/m_Button_EditTeam");
			game.WaitForScreen(10, "UI_UnionPvPFinalShowTeam/m_uipos/m_Button_EditTeam");
			Assert.Equal(1, Count(game, (ushort)MessageKind.ID_C2S_REQ_FINAL_GET_MYTEAM));
			game.Exec("click UI_UnionPvPFinalShowTeam/m_uipos/m_Button_EditTeam");
			game.WaitForScreen(10, "UI_UnionPvPFinalEditTeam/m_uipos/m_Label_MainTeamNum0  UILabel  1/5");
			game.Exec("click m_Button_TeamUpdateInfoConfirm");
			Assert.Equal(new byte[] { 0 }, Await(game, (ushort)MessageKind.ID_C2S_REQ_FINAL_SIGNTEAM));
			game.WaitForScreen(10, "UI_UnionPvPFinalShowTeam/");
			Assert.Equal(2, Count(game, (ushort)MessageKind.ID_C2S_REQ_FINAL_GET_MYTEAM));
			// meanwhile a deputy took Aria's team off the High Keep (the push)
			game.WaitForScreen(10, Area0 + "m_Label_MapLastNum  UILabel  3");
		}
	}

	[Fact]
	public void OnceTheDefenceIsSetTheTeamsArePlacedTakenOffAndSentAtOnce()
	{
		using (GameRun game = new GameRun(FinalsAt(1700333100, 1)))
		{
			// the High Keep: Aria's team on the second post; the player's team to the first empty one
			ToFinals(game);
			game.WaitForScreen(10, Area0 + "m_Button_Map");
			game.Exec("click " + Area0 + "m_Button_Map");
			game.WaitForScreen(10, Post + "m_Label_PlayerName  UILabel  AriaTeam 2");
			game.Exec("click UI_UnionPvPFinalMap/m_uipos/m_Button_AddTeam");
			game.WaitForScreen(10, "m_GameObject_FirstLeader/m_Button_AddTeam");
			game.Exec("click m_GameObject_FirstLeader/m_Button_AddTeam#1");
			// the filter that hides the placed teams keeps the pick shown as picked
			game.Exec("click UI_UnionPvPFinalTeamList/m_uipos/m_Button_Hide");
			Assert.Contains("m_GameObject_FirstLeader/m_Button_DelTeam", game.Exec("show"));
			game.Exec("click UI_UnionPvPFinalTeamList/m_uipos/m_Button_Confirm");
			game.WaitForScreen(10, Post + "m_Label_PlayerName  UILabel  HeroTeam 1");
			Assert.Equal(new byte[] { 0x11, 0x27, 0, 0, 0, 0, 0 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_FINAL_DISPTEAM));

			// Aria's team taken off; the push puts it on the Middle Keep
			game.Exec("click " + Post + "m_Button_DelTeam#2");
			Assert.Equal(new byte[] { 0x22, 0x4E, 0, 0, 0, 0, 1 }, Await(game, (ushort)MessageKind.ID_C2S_REQ_FINAL_CANCELTEAM));
			// its post left empty shows none of her heroes: only the player's team's head stays
			string freed = game.WaitForScreen(10, "UI_UnionPvPFinalMap/m_uipos/m_Label_MapAddNum  UILabel  1");
			Assert.Single(Regex.Matches(freed, Regex.Escape(Post + "m_GameObject_HeroPos/heroParent/UI_HeroHead2/m_Hero_HeadIcon")));
			game.Exec("click UI_UnionPvPFinalMap/m_uipos/m_CloseButton");
			game.WaitForScreen(10, "m_GameObject_WarMapPos1/UI_UnionPvPFinalMapInfo/m_uipos/m_Label_MapLastNum  UILabel  3", Area0 + "m_Label_MapLastNum  UILabel  2");

			// every signed team sent at once
			game.Exec("click m_Button_OneAddTeam");
			game.Exec("click UI_UnionPvPFinal/m_uipos/m_GameObject_Tip/m_Button_Confirm");
			game.WaitForScreen(10, "The teams are sent to their posts.");
		}
	}

	[Fact]
	public void InTheBattleAPostOfTheOpponentIsAttackedAndWon()
	{
		using (GameRun game = new GameRun(FinalsAt(1700339300, 3)))
		{
			ToCorinsPost(game);
			Assert.Equal(1, Count(game, (ushort)MessageKind.ID_C2S_REQ_FINAL_USEDHERO));
			// meanwhile a member took Dana's post: the Lions' points and the Middle Gate's count of posts taken (the push)
			game.WaitForScreen(10, "GameObject_Process/m_Label_UnionNum0  UILabel  140", "m_GameObject_WarMapPos1/UI_UnionPvPFinalMapInfo/m_uipos/m_Label_MapThirdAttNumEnemy  UILabel  1");
			game.Exec("click UI_SelHeroMorePvP/m_uipos/m_AllHero/m_HeroGroup/UI_SelHeroHead#2");
			game.Exec("click m_Enter");
			Assert.Equal(new byte[] { 0, 1, 2, 13, 1 }, Await(game, (ushort)MessageKind.ID_C2S_REQ_FINAL_START));

			// the fight, won: the High Keep's points and rewards (UnionFinalMatchMain) against Corin
			string won = game.WaitForScreen(90, "m_uiposWin/m_Label_PlayerName2  UILabel  Corin", "m_uiposWin/m_Label_PointScoreNum  UILabel  30");
			Assert.Contains("m_RewardPos/UI_ItemIcon/m_num  UILabel  1000", won);
			Assert.Equal(1, Body(game, (ushort)MessageKind.ID_C2S_REQ_FINAL_END)[0]);
		}
	}

	const string Member = "UI_UnionPvPFinalPlayerInfo/m_uipos/";

	[Fact]
	public void BeforeTheBattleTheLeaderCallsMembersOntoTheOpponentsPostsAndSetsThePowerTheyNeed()
	{
		using (GameRun game = new GameRun(FinalsAt(1700335800, 2)))
		{
			// at 19:30 the opponent's High Gate; Corin's team: its two heroes, power and union
			ToFinals(game);
			game.WaitForScreen(10, Area0 + "m_Button_Map");
			game.Exec("click " + Area0 + "m_Button_Map");
			game.WaitForScreen(10, Post + "m_Label_PlayerName  UILabel  CorinTeam 1", "m_Label_MapNeedPowerNum  UILabel  3000");
			game.Exec("click " + Post + "m_Button_Information#2");
			string team = game.WaitForScreen(10, "m_Label_UnionPlayerName  UILabel  Union: Ravens", "m_Label_AllPowerValue  UILabel  3900");
			Assert.Equal(2, Regex.Matches(team, "m_FristTeamGroupPos/UI_HeroHead2/m_Label_lv  UILabel  31").Count);
			game.Exec("click UI_PvPMoreHeroCheckList/GameObject_pos/m_Button_Close");

			// the members with their teams' power; Aria, called onto three posts already, is refused
			game.Exec("click " + Post + "m_Button_DispatchTeam");
			string members = game.WaitForScreen(10, Member + "m_Label_PlayerName  UILabel  Brann");
			Assert.Contains(Member + "m_Label_PowerNum1  UILabel  4100", members);
			game.Exec("click " + Member + "m_Button_Dispatch#2");
			game.WaitForScreen(10, "No more teams can be called on.");
			Assert.Equal(0, Count(game, (ushort)MessageKind.ID_C2S_REQ_FINAL_DISPROLE));

			// Brann called onto Corin's post; the deputy's call of the player (the push) marks the Low Gate; taken back
			game.Exec("click " + Member + "m_Button_Dispatch#3");
			Assert.Equal(new byte[] { 0x23, 0x4E, 0, 0, 0, 1 }, Await(game, (ushort)MessageKind.ID_C2S_REQ_FINAL_DISPROLE));
			game.WaitForScreen(10, Post + "m_Label_TeamName  UILabel  For Brann", "m_GameObject_WarMapPos2/UI_UnionPvPFinalMapInfo/m_uipos/m_Sprite_MapAttention");
			game.Exec("click " + Post + "m_Button_BackoutTeam");
			game.WaitForScreen(10, Post + "m_Button_DispatchTeam");
			Assert.Equal(new byte[] { 0, 0, 0, 0, 0, 1 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_FINAL_DISPROLE));

			// the power the High Gate's attackers need: not a number is not sent; 3500 is, and kept as the map opens again
			game.Exec("click m_Button_InputPower");
			game.Exec("type m_Label_EditPower 3.5k");
			game.Exec("click m_Button_EditPowerConfirm");
			game.Exec("wait 10");
			Assert.Equal(0, Count(game, (ushort)MessageKind.ID_C2S_REQ_FINAL_DISPPOWER));
			game.Exec("type m_Label_EditPower 3500");
			game.Exec("click m_Button_EditPowerConfirm");
			Assert.Equal(new byte[] { 0xAC, 0x0D, 0, 0, 0 }, Await(game, (ushort)MessageKind.ID_C2S_REQ_FINAL_DISPPOWER));
			game.WaitForScreen(10, "m_Label_MapNeedPowerNum  UILabel  3500");
			game.Exec("click UI_UnionPvPFinalMap/m_uipos/m_CloseButton");
			game.Exec("click " + Area0 + "m_Button_Map");
			game.WaitForScreen(10, "m_Label_MapNeedPowerNum  UILabel  3500");
			// a deputy's sending every team at once (the push): the own posts are asked again
			Assert.Equal(2, game.Server.Requests().Count(r => r.m_usID == (ushort)MessageKind.ID_C2S_REQ_FINAL_POS && r.m_body[0] == 0));
		}
	}
}
