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

	// Blade's detail, from the hero list's front-row tab
	static void OpenBlade(GameRun game)
	{
		game.Exec("click Stance/m_ForButton");
		game.Exec("click m_heroList/UI_HerolistInfo");
		game.WaitForScreen(10, "UI_HeroCard/m_UI_pos/m_Sprite_HeroInfoBG/m_Label_name  UILabel  [feffd2]Blade[-]");
	}

	// the default script with its rule lines for a request replaced
	static string Script(ushort request, string rules)
	{
		string[] lines = GameServer.Script.Default.Replace("\\\n", " ").Split('\n');
		return string.Join("\n", lines.Where(l => !l.StartsWith("on " + request + ":"))) + "\n" + rules + "\n";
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

	[Fact]
	public void AnExpPotionLevelsBladeUpToTheRepliedExpAndTheBagCountDrops()
	{
		using (GameRun game = OpenHeroList())
		{
			OpenBlade(game);
			game.Exec("click UI_HeroAttribute/m_uipos/m_Button_addexp");
			game.WaitForScreen(10, "m_heroList/13/m_Label_lv  UILabel  1", "m_heroList/13/m_EXP  UISlider  0.5", "m_ItemList/UI_ItemIcon/m_num  UILabel  5");
			game.Exec("click m_heroList/13");
			game.WaitForScreen(10, "m_heroList/13/m_Label_lv  UILabel  2", "m_ItemList/UI_ItemIcon/m_num  UILabel  4");
			Assert.Equal(new byte[] { 13, 1, 0, 0, 0, 1, 0, 0, 0 }, game.Server.Requests().Single(r => r.m_usID == 1115).m_body);
			game.Exec("click UI_heroAddExp/View/m_CloseButton");
			game.WaitForScreen(10, "UI_HeroAttribute/m_uipos/m_Label_HeroLv  UILabel  Lv.2", "m_ProgressBar_exp  UISlider  0.5",
				"m_Label_HeroExp  UILabel  50", "m_Label_HeroNextExp  UILabel  100", "HeroAbilityBoard/m_Label_Ability  UILabel  320");
		}
	}

	[Fact]
	public void WithNoExpPotionsTheHeroEatsNothingAndThePotionShowsWhereToGetIt()
	{
		string script = GameServer.Script.Default.Replace("UShort:3 Short:1302 UShort:10 Short:1303 UShort:3 Short:1 UShort:5", "UShort:2 Short:1302 UShort:10 Short:1303 UShort:3");
		using (GameRun game = OpenHeroList(script))
		{
			OpenBlade(game);
			game.Exec("click UI_HeroAttribute/m_uipos/m_Button_addexp");
			game.WaitForScreen(10, "m_heroList/13/m_Label_lv  UILabel  1");
			game.Exec("click m_heroList/13");
			game.Exec("click m_ItemList/UI_ItemIcon");
			game.WaitForScreen(10, "UI_ItemFromInfo/m_uipos/m_Label_ItemName  UILabel  Small Exp Potion", "Dropped in stages and sold in the shop.");
			Assert.Equal(0, Sent(game, 1115));
		}
	}
}
