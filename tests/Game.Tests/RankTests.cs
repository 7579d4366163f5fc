/*
 * Starts the game with an optional stub-server script, logs in as a guest, then clicks through the
 * city's rank list and the union hall's rank screens. It checks two things: the text dumps that
 * `WaitForScreen` and `show` return, and the request bodies the stub server recorded. `InTheCity`
 * reads a script file from the repository's stubs/GameServer folder and passes its text to
 * `LoggedIn`, which returns only once the city's avatar label is shown. The third test builds its
 * script in memory from union.script. It narrows that script's rule for 1241 to `@0=2` and appends
 * a second rule for `@0=1`.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Rankings: the city's rank list (C2SReqRankInfo) and another player's team from it; the union
// ranks and the union battle's players by points from the union hall (union.script).
[Collection("Game")]
public class RankTests
{
	static GameRun InTheCity(string scriptFile)
	{
		// A null file name passes a null script on to `GameRun`. Any other name is read whole from
		// stubs/GameServer under `GameRun.Repo`.
		return LoggedIn(scriptFile == null ? null : File.ReadAllText(Path.Combine(GameRun.Repo, "stubs", "GameServer", scriptFile)));
	}

	static GameRun LoggedIn(string script)
	{
		GameRun game = new GameRun(script);
		game.WaitForScreen(60, "m_Label_ServerName  UILabel  Server 1");
		game.Exec("click m_uipos/m_Button_Close");
		game.Exec("click m_Button_Guest");
		game.WaitForScreen(60, "m_Label_AvatarName  UILabel  [feffd2]Hero");
		return game;
	}

	static byte[] Body(GameRun game, ushort id)
	{
		// `Last` throws when no request with the id was recorded, so a screen that never sent its
		// request fails here. When several were sent, only the newest body is compared.
		return game.Server.Requests().Last(r => r.m_usID == id).m_body;
	}

	[Fact]
	public void TheCitysRankListShowsTheLadderAndAnotherPlayersTeam()
	{
		using (GameRun game = InTheCity(null))
		{
			game.Exec("click m_Button_Rank");
			string list = game.WaitForScreen(10, "m_UI_PvPRankInfo(Clone)/m_Label_PlayerName  UILabel  Corin", "m_Label_TodayRank  UILabel  3");
			Assert.Equal(new byte[] { 7, 0 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_RANK_INFO));
			// The parentheses of "(Clone)" are escaped because `Regex` would otherwise read them
			// as a group. The count of four is the number of player rows drawn.
			Assert.Equal(4, Regex.Matches(list, @"m_UI_PvPRankInfo\(Clone\)/m_Label_PlayerName  UILabel").Count);
			// the ladder ranks from PVPArenaSetting, medals for the first three, a number for the fourth
			Assert.Equal(3, Regex.Matches(list, @"m_GameObject_Tianti/m_Label_Rank  UILabel  Gold Blade").Count);
			Assert.Contains("m_GameObject_Tianti/m_Label_Rank  UILabel  Silver Blade", list);
			Assert.Contains("m_Sprite_bg5  UISprite  No002", list);
			Assert.Contains("m_Sprite_bg4/m_Label_RankNum  UILabel  4", list);
			Assert.Contains("m_Label_PlayerUnionName  UILabel  Union: Wolves", list);

			game.Exec("click Button_Player#2");
			string team = game.WaitForScreen(10, "UI_PvPPlayerInt/m_uipos/m_Label_PlayerName  UILabel  Brann");
			Assert.Contains("m_TeamGroup1/UI_HeroHead2/m_Hero_HeadIcon  UISprite  head_archer", team);
			Assert.Contains("m_Label_PlayerFight1  UILabel  76000", team);
			Assert.Contains("m_Label_Union  UILabel  Union: Wolves", team);
			Assert.Contains("GameObject_RankGroup/m_Label_PlayerRank  UILabel  Gold Blade", team);

			// the union tab asks for the unions by level
			game.Exec("click m_Button_Close");
			game.Exec("click RankType/TypePanel/m_Button_Union");
			game.WaitForScreen(10, "m_UnionRankInfo(Clone)/m_Label_UnionName  UILabel  Ravens");
			Assert.Equal(new byte[] { 2 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_GET_GROUP_RANK));
		}
	}

	[Fact]
	public void TheUnionHallRanksTheUnionsAndTheBattlesPlayers()
	{
		using (GameRun game = InTheCity("union.script"))
		{
			game.Exec("click m_Button_ArmyGroup");
			game.WaitForScreen(10, "UI_UnionBuild/m_uipos/m_Label_UnionName  UILabel  Lions");
			game.Exec("click m_Button_UnionRankList");
			string unions = game.WaitForScreen(10, "m_UnionRankInfo(Clone)/m_Label_UnionName  UILabel  Wolves");
			Assert.Equal(new byte[] { 2 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_GET_GROUP_RANK));
			Assert.Equal(3, Regex.Matches(unions, @"m_UnionRankInfo\(Clone\)/m_Label_UnionRankNum").Count);
			Assert.Contains("m_UnionRankInfo(Clone)/UnionIcon/m_Sprite_UnionFrame  UISprite  union_frame_3", unions);

			// The wait lets the Top10 screen run some frames before its ranking tab is clicked.
			game.Exec("click m_Button_Top10");
			game.Exec("wait 10");
			game.Exec("click m_Button_ChagneRanking2");
			// each player's points are the base and the extra added up; the player's own place comes from the list
			string players = game.WaitForScreen(10, "m_UnionPersonRank(Clone)/m_Label_UnionPersonScore  UILabel  280");
			Assert.Equal(new byte[] { 1 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_PLAYER_GP_RANK));
			Assert.Contains("m_UnionPersonRank(Clone)/m_Label_UnionPersonScore  UILabel  420", players);
			Assert.Contains("m_Label_MYMuDec3  UILabel  Rank 2", players);
		}
	}

	[Fact]
	public void TheUnionBattlesRankDrawsTheUnionsOnlyOnItsOwnTab()
	{
		// the union battle's ranks (1241 type 1) answered as such
		string script = File.ReadAllText(Path.Combine(GameRun.Repo, "stubs", "GameServer", "union.script")).Replace("on 1241: 5159 Byte:2", "on 1241 @0=2: 5159 Byte:2")
			+ "\non 1241 @0=1: 5159 Byte:1 UInt:12000 UShort:1 UInt:1703 Byte:3 Byte:3 UInt:15000 Str22:Ravens Str22:Corin\n";
		// `LoggedIn` is called directly because the script is already text, built in memory,
		// rather than a file name.
		using (GameRun game = LoggedIn(script))
		{
			game.Exec("click m_Button_ArmyGroup");
			game.WaitForScreen(10, "UI_UnionBuild/m_uipos/m_Label_UnionName  UILabel  Lions");
			game.Exec("click m_Button_Top10");
			game.WaitForScreen(10, "m_UnionRank(Clone)/m_Label_UnionName  UILabel  Ravens");

			// the unions asked for again, and the rewards' tab opened before the reply: the reply leaves the rewards alone
			game.Exec("click m_Button_ChagneRankingReward");
			game.Exec("wait 5");
			// Going back to the ranking tab sends a second request, and the reward tab is clicked
			// at once, before that reply has been handled.
			game.Exec("click m_Button_ChagneRanking");
			game.Exec("click m_Button_ChagneRankingReward");
			string screen = "";
			// This polls up to 40 times, each a 50 ms sleep plus five frames, and stops early only
			// if a union row appears. If no row ever appears, the loop ends without failing, and
			// `screen` holds the last dump for the assertions below.
			for (int i = 0; i < 40 && !screen.Contains("m_UnionRank(Clone)"); i++)
			{
				System.Threading.Thread.Sleep(50);
				game.Exec("wait 5");
				screen = game.Exec("show");
			}
			// Exactly two type-1 requests are expected, one from opening Top10 and one from
			// returning to the ranking tab. The body's first byte tells them apart from the type-2
			// requests.
			Assert.Equal(2, game.Server.Requests().Count(r => r.m_usID == (ushort)MessageKind.ID_C2S_REQ_GET_GROUP_RANK && r.m_body[0] == 1));
			Assert.DoesNotContain("m_UnionRank(Clone)", screen);
			// Each reward row's label is "Rank" followed by a single digit, and three such rows
			// must remain.
			Assert.Equal(3, Regex.Matches(screen, @"m_GameObject_UnionRankMainReward\(Clone\)/m_GameObject_UnionRankMainRewardView/m_Label_UnionRankMainRewardNum  UILabel  Rank \d").Count);
		}
	}
}
