using System.IO;
using Xunit;

// The Lua bridge: at start LuaGameMain unpacks the package's Lua files, runs game.lua on
// Lua 5.1 and calls GameAll.OnInitOK; a later start finds them unpacked and skips the copy.
[Collection("Game")]
public class LuaTests
{
	[Fact]
	public void TheStartUnpacksTheLuaFilesRunsGameLuaAndALaterStartSkipsTheCopy()
	{
		string run;
		using (GameRun game = new GameRun())
		{
			game.WaitForScreen(60, "UI_LoginServer/");
			Assert.Contains("Complete Extract Lua", game.Log);
			Assert.Contains("GameAll.OnInitOK", game.Log);
			run = game.RunFolder;
		}
		Assert.True(File.Exists(Path.Combine(run, "game", "lua", "game.lua")));

		using (GameRun game = new GameRun(null, run))
		{
			game.WaitForScreen(60, "UI_LoginServer/");
			Assert.DoesNotContain("Start Extract Lua", game.Log);
			Assert.Contains("GameAll.OnInitOK", game.Log);
		}
	}
}
