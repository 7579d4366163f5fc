using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

// The union (issue 17): the list, search, application and creation for a player in no union (the default
// script's rules, the login raised to level 30), and the union hall for one who leads a union (union.script).
[Collection("Game")]
public class UnionTests
{
	static string Script(string file)
	{
		return File.ReadAllText(Path.Combine(GameRun.Repo, "stubs", "GameServer", file));
	}

	// the default script's login at another level (the union opens at 30)
	static string DefaultAtLevel(int level)
	{
		return Regex.Replace(Script("default.script"), @"^\tByte:5 Int:", "\tByte:" + level + " Int:", RegexOptions.Multiline);
	}

	static GameRun InTheCity(string script)
	{
		GameRun game = new GameRun(script);
		game.WaitForScreen(60, "m_Label_ServerName  UILabel  Server 1");
		game.Exec("click m_uipos/m_Button_Close");
		game.Exec("click m_Button_Guest");
		game.WaitForScreen(60, "m_Label_AvatarName  UILabel  [feffd2]Hero[-]");
		return game;
	}

	static ushort[] Sent(GameRun game)
	{
		return game.Server.Requests().Select(r => r.m_usID).ToArray();
	}

	static byte[] Body(GameRun game, ushort id)
	{
		return game.Server.Requests().Last(r => r.m_usID == id).m_body;
	}

	[Fact]
	public void BelowLevel30TheCityRefusesTheUnion()
	{
		using (GameRun game = InTheCity(null))
		{
			game.Exec("click m_Button_ArmyGroup");
			game.WaitForScreen(10, "Army groups open at level 30.");
			Assert.DoesNotContain("UI_Union/", game.Exec("show"));
			Assert.DoesNotContain((ushort)1216, Sent(game));
		}
	}

	[Fact]
	public void APlayerInNoUnionListsSearchesAppliesAndCreatesOne()
	{
		using (GameRun game = InTheCity(DefaultAtLevel(30)))
		{
			game.Exec("click m_Button_ArmyGroup");
			string list = game.WaitForScreen(10, "m_Label_UnionName  UILabel  Wolves", "m_Label_UnionName  UILabel  Ravens");
			Assert.Contains("UI_UnionInfo/m_uipos/m_Label_Full", list);
			Assert.Contains("UI_UnionInfo/m_uipos/UnionIcon/m_Sprite_UnionFrame  UISprite  union_frame_3", list);

			// an empty name is not searched for; a name is
			game.Exec("click m_Button_SearchUnion");
			game.Exec("wait 5");
			Assert.DoesNotContain((ushort)1218, Sent(game));
			game.Exec("type GameObject_InputSearch/m_Label_InputUnionName Ravens");
			game.Exec("click m_Button_SearchUnion");
			game.WaitForScreen(10, "m_SearchUnionList/UI_UnionInfo/m_uipos/m_Label_UnionName  UILabel  Ravens");
			Assert.Equal("Ravens", Encoding.UTF8.GetString(Body(game, 1218)).TrimEnd('\0'));

			// back to the list, apply to the first union: it shows as applied, and the push says the player got in
			game.Exec("click m_Button_UnionList");
			game.WaitForScreen(10, "m_UnionList/UI_UnionInfo/m_uipos/m_Button_Apply");
			game.Exec("click m_UnionList/UI_UnionInfo/m_uipos/m_Button_Apply");
			string applied = game.WaitForScreen(10, "m_Button_SuccessConfirm");
			Assert.Equal(1701u, System.BitConverter.ToUInt32(Body(game, 1219), 0));
			Assert.Contains("m_UnionList/UI_UnionInfo/m_uipos/m_Label_Applying", applied);
			game.Exec("click m_Button_SuccessConfirm");

			// create one: an empty name is refused, then a name and the second logo of UnionLogoCfg
			game.Exec("click ButtonList/m_Button_CreateUnion");
			game.WaitForScreen(10, "m_Label_CreatePriceNum  UILabel  80");
			game.Exec("click m_GameObject_CreateUnion/m_Button_CreateUnion");
			game.WaitForScreen(10, "The name length is not valid.");
			game.Exec("click m_Button_ChangeLogo");
			game.WaitForScreen(10, "Sprite_UnionIconList  UISprite  union_logo_2");
			game.Exec("click m_UnionIconListIcon(Clone)#2");
			game.Exec("type UI_UnionCreate/m_uipos/m_Label_InputUnionName Falcons");
			game.Exec("click m_GameObject_CreateUnion/m_Button_CreateUnion");
			game.WaitForScreen(10, "UI_UnionBuild/m_uipos/m_Label_UnionName  UILabel  Falcons", "m_Label_UnionEXPNum2  UILabel  /500");
			byte[] create = Body(game, 1217);
			Assert.Equal("Falcons", Encoding.UTF8.GetString(create, 0, 22).TrimEnd('\0'));
			Assert.Equal(2, create[22 + 61]);
			Assert.Equal(1, Sent(game).Count(id => id == 1217));
		}
	}

	[Fact]
	public void CreatingAUnionWithTooFewDiamondsAsksForARecharge()
	{
		string script = Regex.Replace(DefaultAtLevel(30), @"^\tInt:100 Int:1000 ", "\tInt:50 Int:1000 ", RegexOptions.Multiline);
		using (GameRun game = InTheCity(script))
		{
			game.WaitForScreen(10, "m_Label_Diamond  UILabel  50");
			game.Exec("click m_Button_ArmyGroup");
			game.WaitForScreen(10, "ButtonList/m_Button_CreateUnion");
			game.Exec("click ButtonList/m_Button_CreateUnion");
			game.WaitForScreen(10, "m_Label_CreatePriceNum  UILabel  80");
			game.Exec("type UI_UnionCreate/m_uipos/m_Label_InputUnionName Falcons");
			game.Exec("click m_GameObject_CreateUnion/m_Button_CreateUnion");
			string screen = game.WaitForScreen(10, "UI_MessageConfirm");
			Assert.DoesNotContain((ushort)1217, Sent(game));
		}
	}
}
