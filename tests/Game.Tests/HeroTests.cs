using System.Linq;
using Xunit;

// Heroes (issue 13): the roster and recruiting, level-up with exp items, equipment, evolution,
// skills and secret arts, from the main city's hero button.
[Collection("Game")]
public class HeroTests
{
	// the default script's known account, in the main city with the hero list open
	static GameRun OpenHeroList(string script = null)
	{
		GameRun game = new GameRun(script);
		game.WaitForScreen(60, "m_Label_ServerName  UILabel  Server 1");
		game.Exec("click m_uipos/m_Button_Close");
		game.Exec("click m_Button_Guest");
		game.WaitForScreen(60, "m_Label_AvatarName  UILabel  [feffd2]Hero[-]");
		game.Exec("click m_ConsumePos/m_HeroList");
		game.WaitForScreen(10, "UI_herolist/");
		return game;
	}

	// the hero list's cards as "name power" (an unowned hero: "name stones/needed")
	static string[] Cards(string screen)
	{
		return screen.Split('\n').Where(l => l.Contains("UI_herolist/View/m_heroList/UI_HerolistInfo/") &&
			(l.Contains("m_Label_HeroName") || l.Contains("m_Label_HeroPower  UILabel  ") || l.Contains("m_Label_SoulStoneNum")))
			.Select(l => l.Split(new[] { "  " }, System.StringSplitOptions.None)[2]).ToArray();
	}

	static int Sent(GameRun game, ushort id)
	{
		return game.Server.Requests().Count(r => r.m_usID == id);
	}

	[Fact]
	public void TheRosterFiltersByStanceRecommendsTeamsRecruitsFromSoulStonesAndShowsAHerosDetail()
	{
		using (GameRun game = OpenHeroList())
		{
			Assert.Equal(new[] { "[feffd2]Hero[-]", "207", "[feffd2]Blade[-]", "220", "10/10", "Archer", "3/10", "Mage" }, Cards(game.Exec("show")));

			game.Exec("click Stance/m_ForButton");
			Assert.Equal(new[] { "[feffd2]Blade[-]", "220" }, Cards(game.Exec("show")));

			game.Exec("click Stance/m_BackRecommend");
			string screen = game.Exec("show");
			Assert.Contains("m_Label_hrlTitle  UILabel  Vanguard", screen);
			Assert.Contains("m_GameObject_heropos2/m_Label_HeroName2  UILabel  Archer", screen);
			Assert.Empty(Cards(screen));

			// too few soul stones: the preview, and no call
			game.Exec("click Stance/m_MidButton");
			game.Exec("click m_heroList/UI_HerolistInfo");
			game.WaitForScreen(10, "UI_HerolistInt/m_uipos/m_Label_HeroName  UILabel  Mage", "UI_HerolistInt/m_uipos/m_Label_SoulStoneNum  UILabel  3/10");
			Assert.Equal(0, Sent(game, 1114));
			game.Exec("click UI_HerolistInt/m_uipos/m_Button_Close");

			// enough: the call, the new hero shown and in the list, its bond switched on for Blade
			game.Exec("click Stance/m_BackButton");
			game.Exec("click m_heroList/UI_HerolistInfo");
			game.WaitForScreen(20, "m_Label_Title1  UILabel  New hero: Archer");
			Assert.Equal(new byte[] { 14 }, game.Server.Requests().Single(r => r.m_usID == 1114).m_body);
			game.Exec("click UI_HeroGet/m_uipos/m_Button_Close");
			game.Exec("click Stance/m_AllButton");
			Assert.Equal(new[] { "[feffd2]Hero[-]", "207", "[feffd2]Blade[-]", "320", "[feffd2]Archer[-]", "320", "3/10", "Mage" }, Cards(game.Exec("show")));

			game.Exec("click Stance/m_ForButton");
			game.Exec("click m_heroList/UI_HerolistInfo");
			game.WaitForScreen(10, "UI_HeroCard/m_UI_pos/m_Sprite_HeroInfoBG/m_Label_name  UILabel  [feffd2]Blade[-]",
				"Label_AtrName  UILabel  HP", "Label_AtrNum  UILabel  260");
			game.Exec("click UI_HeroAttribute/m_uipos/m_Button_DetailInfo");
			game.WaitForScreen(10, "UI_HeroDetailInfoPro/m_UI_pos/DragBox/m_Panel/GameObject_MainAtr/m_HeroHP/m_Label_HP  UILabel  260",
				"GameObject_MainAtr/HeroAT/m_Label_AT  UILabel  26", "m_GameObject_Title/m_Label_Ability  UILabel  320");
			game.Exec("click m_HeroRelShipButton");
			game.WaitForScreen(10, "m_Label_RelShipTitle  UILabel  Sword and Bow", "m_Label_RelShipLvl  UILabel  1", "m_Label_RelShipCurPro  UILabel  HP+50");
		}
	}
}
