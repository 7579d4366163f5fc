using System.IO;
using System.Linq;
using System.Text;
using Xunit;

// Login: the guest button, the account check over HTTP, the game server over TCP, role
// creation, the main city, a frozen account, the hello keep-alive and logout.
[Collection("Game")]
public class LoginTests
{
	static GameRun LogIn(string scriptFile)
	{
		// A null name leaves the script null; any other name reads that file from stubs/GameServer
		// under the repo root.
		string script = scriptFile == null ? null : File.ReadAllText(Path.Combine(GameRun.Repo, "stubs", "GameServer", scriptFile));
		GameRun game = new GameRun(script);
		game.WaitForScreen(60, "m_Label_ServerName  UILabel  Server 1");
		game.Exec("click m_uipos/m_Button_Close");
		game.Exec("click m_Button_Guest");
		return game;
	}

	static ushort[] Sent(GameRun game)
	{
		// The IDs come in the order Requests returns them, so tests can check an ID's presence,
		// its absence or the order of two IDs.
		return game.Server.Requests().Select(r => r.m_usID).ToArray();
	}

	[Fact]
	public void AKnownAccountReachesTheMainCityWithItsNameAndLevel()
	{
		using (GameRun game = LogIn(null))
		{
			game.WaitForScreen(60, "m_Label_AvatarName  UILabel  [feffd2]Hero", "m_Label_AvatarLevel  UILabel  30");
			Assert.Contains("/verify/guest?uid=", string.Join("\n", game.Server.HttpRequests()));
			// Keeping only the two IDs checks that the token verify comes before the hero-hall
			// entry, and that each is sent exactly once.
			Assert.Equal(new ushort[] { (ushort)MessageKind.ID_C2S_REQUESTVERIFYTOKEN, (ushort)MessageKind.ID_C2S_ENTERHEROHALL }, Sent(game).Where(id => id == (ushort)MessageKind.ID_C2S_REQUESTVERIFYTOKEN || id == (ushort)MessageKind.ID_C2S_ENTERHEROHALL).ToArray());
		}
	}

	[Fact]
	public void ANewAccountCreatesARoleAfterTheEmptyNameIsRefused()
	{
		using (GameRun game = LogIn("newaccount.script"))
		{
			game.WaitForScreen(60, "UI_CreatePlayer/");
			game.Exec("wait 90");
			game.Exec("click m_Button_Female");
			game.Exec("wait 10");
			game.Exec("click m_Button_Confirm");
			game.WaitForScreen(10, "The name length is not valid.");
			// The empty name is refused by the client, so no register request may reach the
			// server.
			Assert.DoesNotContain((ushort)MessageKind.ID_C2S_REQUESTREGISTER, Sent(game));

			game.Exec("type m_Input_PlayerName Aria");
			game.Exec("click m_Button_Confirm");
			// the opening story goes on to its end, on the world map
			game.WaitForScreen(60, "MapFrame/m_BackHome");
			// the loading screen covers the map until it is in
			TaskTests.WaitForGone(game, 60, "UI_ScenesLoading/");
			game.Exec("click m_BackHome");
			game.WaitForScreen(60, "m_Label_AvatarName  UILabel  [feffd2]Aria[-]", "m_Label_AvatarLevel  UILabel  1");
			byte[] register = game.Server.Requests().First(r => r.m_usID == (ushort)MessageKind.ID_C2S_REQUESTREGISTER).m_body;
			// The register body starts with one byte that Female sets to 2, then the name as UTF-8
			// in 22 bytes padded with NULs: "Aria" is 4 bytes plus 18 zeros, trimmed away below.
			Assert.Equal(2, register[0]);
			Assert.Equal("Aria", Encoding.UTF8.GetString(register, 1, 22).TrimEnd('\0'));
		}
	}

	[Fact]
	public void AFrozenAccountIsToldSoAndReturnsToTheLoginScreen()
	{
		using (GameRun game = LogIn("frozen.script"))
		{
			game.WaitForScreen(60, "This account is frozen. Reason: Cheating");
			game.Exec("click m_Button_confirm");
			string screen = game.WaitForScreen(30, "m_Label_ServerName  UILabel  Server 1");
			Assert.DoesNotContain("This account is frozen", screen);
			// The frozen reply stops the login before the hero hall is entered.
			Assert.DoesNotContain((ushort)MessageKind.ID_C2S_ENTERHEROHALL, Sent(game));
		}
	}

	[Fact]
	public void TheCitySendsTheHelloAndLogoutGoesBackToTheLoginScreen()
	{
		using (GameRun game = LogIn(null))
		{
			game.WaitForScreen(60, "m_Label_AvatarName  UILabel  [feffd2]Hero");
			game.Exec("wait 1900");
			game.WaitForScreen(10, "m_Label_AvatarName");
			Assert.Contains((ushort)MessageKind.ID_C2S_REQUESTHELLO, Sent(game));

			game.Exec("click m_Button_AvatarMain");
			game.Exec("wait 30");
			game.Exec("click m_Button_backlogin");
			game.Exec("wait 30");
			game.Exec("click m_Button_BuyDiamond");
			game.WaitForScreen(60, "UI_LoginServer/", "m_Label_ServerName  UILabel  Server 1");
			Assert.Contains((ushort)MessageKind.ID_C2S_REQUESTLOGOUT, Sent(game));
		}
	}
}
