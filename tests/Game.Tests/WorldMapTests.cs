using System.Linq;
using Xunit;

// World map, stages, the PvE battle and its result, sweep (issue 12): the city's mission button, the
// chapter's stage flags with the stars of the world reply, a stage's panel, the team, and the battle
// fought by the code's own AI on the engine stand-in until one side falls.
[Collection("Game")]
public class WorldMapTests
{
	static GameRun ToTheMap(string script = null)
	{
		GameRun game = new GameRun(script);
		game.WaitForScreen(60, "m_Label_ServerName  UILabel  Server 1");
		game.Exec("click m_uipos/m_Button_Close");
		game.Exec("click m_Button_Guest");
		game.WaitForScreen(60, "m_Label_AvatarName  UILabel  [feffd2]Hero[-]");
		game.Exec("click m_MissionEnter");
		return game;
	}

	static byte[] Body(GameRun game, ushort id)
	{
		return game.Server.Requests().Last(r => r.m_usID == id).m_body;
	}

	[Fact]
	public void TheMapShowsTheStarsAndAStageWonOpensTheWinScreen()
	{
		using (GameRun game = ToTheMap())
		{
			// the reply's stars: stage 1 three, 2 two, 3 one of the first flag; none yet on the second
			string map = game.WaitForScreen(30, "MapPoint_normal/GameObject_ui/UI_MapPoint_All/m_UI_MapPoint_normal/star_normal/m_Label_StarNum_normal  UILabel  6/9",
				"m_Label_StarNum_normal  UILabel  0/3", "m_Label_baoxiang  UILabel  6/12", "m_Label_EctypeName_normal  UILabel  Slime Meadow");

			game.Exec("wait 60");                               // the camera flies down to the flags
			game.Exec("click MapPoint_normal/1202");
			game.WaitForScreen(10, "m_Label_FlagTitle  UILabel  Slime Meadow", "m_Label_NeedPower  UILabel  6");
			game.Exec("click GameObject_EctypePassFrame/m_Enter");
			game.WaitForScreen(10, "SelHero/m_Anchor_BottomCenter/m_Enter");
			game.Exec("click SelHero/m_Anchor_BottomCenter/m_Enter");
			string win = game.WaitForScreen(60, "UI_EctypeResultWin/m_ButtoneNext", "m_ItemGroup/1201/m_num  UILabel  2", "m_Label_AccountExp  UILabel  +20");

			byte[] begin = Body(game, 1116);
			Assert.Equal(1, begin[0]);                          // the main hero in the first slot
			Assert.Equal(1204, System.BitConverter.ToInt32(begin, 14));
			byte[] over = Body(game, 1117);
			Assert.Equal(1204, System.BitConverter.ToInt32(over, 0));
			Assert.Equal(0, over[4]);                           // the code's outcome: a win
		}
	}
}
