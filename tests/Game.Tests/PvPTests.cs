using System.Linq;
using Xunit;

// PvP (issue 18): the hub and the arena, the ranked ladder and its chests, 3-v-3, union PvP and the union finals.
[Collection("Game")]
public class PvPTests
{
	static GameRun InTheHub(string script = null)
	{
		GameRun game = new GameRun(script);
		game.WaitForScreen(60, "m_Label_ServerName  UILabel  Server 1");
		game.Exec("click m_uipos/m_Button_Close");
		game.Exec("click m_Button_Guest");
		game.WaitForScreen(60, "m_Label_AvatarName  UILabel  [feffd2]Hero[-]");
		game.Exec("click m_Pvp");
		game.WaitForScreen(10, "UI_PVPEnter/m_uipos/m_Famous");
		return game;
	}

	static int Count(GameRun game, ushort id)
	{
		return game.Server.Requests().Count(r => r.m_usID == id);
	}

	static byte[] Body(GameRun game, ushort id)
	{
		return game.Server.Requests().Last(r => r.m_usID == id).m_body;
	}

	const string Case = "m_GameObject_Case/m_GameObject_CasePos";

	[Fact]
	public void TheLadderShowsTheSeasonTheRewardsTheChestsAndAMatch()
	{
		using (GameRun game = InTheHub())
		{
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
			Assert.Equal(new byte[] { 1 }, Body(game, 1378));
			game.Exec("click " + Case + "3/m_GameObject_Casexx(Clone)/m_Sprite_Box");
			game.Exec("click m_GameObject_Case/m_Button_Open");
			game.WaitForScreen(10, "A chest is already opening.");
			Assert.Equal(1, Count(game, 1378));
			game.Exec("click UI_PVPCase/m_UI_Pos/GameObject_BG/m_Background_close");
			game.Exec("click " + Case + "1/m_GameObject_Casexx(Clone)/m_Sprite_Box");
			string got = game.WaitForScreen(10, "m_GameObject_IconGet/UI_ItemIcon(Clone)/m_num  UILabel  10", Case + "1/m_Label_No1");
			Assert.Equal(new byte[] { 0, 0 }, Body(game, 1379));

			// the top of the ladder under its reward brackets (PVPArenaReward)
			game.Exec("click UI_PVPCaseGet/m_UI_Pos/m_Anchor_Middle/m_Sprite_MapBG");
			game.Exec("click m_Button_Rank");
			string top = game.WaitForScreen(10, "m_RankInfoxx(Clone)/m_GameObject_PVPRank/m_Label_PlayerName  UILabel  Brann", "m_RankRewardxx(Clone)/m_Label_RankReward  UILabel  Rank 21 and below");
			Assert.Contains("m_RankInfoxx(Clone)/m_GameObject_PVPRank/Rank/m_RankNomal/m_Label_Place  UILabel  12", top);
			game.Exec("click m_Button_RankList");

			// a match: the opponent of the reply; no hero picked is refused
			game.Exec("click m_Button_LaddingMate");
			game.WaitForScreen(20, "m_Label_EnemyPlayerName  UILabel  Aria", "m_Button_Fight");
			game.Exec("click m_Button_Fight");
			game.WaitForScreen(10, "Pick at least one hero.");
			Assert.Equal(0, Count(game, 1353));
		}
	}
}
