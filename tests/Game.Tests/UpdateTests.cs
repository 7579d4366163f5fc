using System;
using System.IO;
using Xunit;

// Version check and patch download: InitServerConfig against an update server that offers
// a newer version (data/update-10502): the patch is downloaded, unpacked and used after the restart;
// a patch the server has no file for; a version below the update info's LimitVersion; the small
// package's patch (MisaVia.LittlePackage) asked for at a screen it gates.
[Collection("Game")]
public class UpdateTests
{
	[Fact]
	public void TheNewerVersionIsDownloadedAndUsedAfterTheRestartAndTheNextStartGoesStraightThrough()
	{
		string run;
		using (GameRun game = new GameRun(update: "update-10502"))
		{
			run = game.RunFolder;
			// the download's progress on the loading screen, with the update's notes
			game.WaitForScreen(60, "UI_FirstLoading/m_UpdateObj/InfoObj/m_patchpercent", "the server pages are called zones now");
			game.WaitForScreen(30, "The game data was updated. Please restart the game.");
			game.Exec("click m_Button_confirm");

			// the restarted game: the new version, and the patched table's row on the login screen
			game.WaitForScreen(60, "UI_LoginServer/", "m_Label_Version  UILabel  1.05.02");
			game.Exec("click m_uipos/m_Button_Close");
			game.Exec("click m_Button_ChangeServer");
			game.WaitForScreen(10, "Label_ServerBig  UILabel  Zones 1 - 10");
			Assert.Single(game.Server.HttpRequests(), r => r.StartsWith("GET /patch_10501_10502.zip"));
		}
		using (GameRun game = new GameRun(runFolder: run, update: "update-10502"))
		{
			game.WaitForScreen(60, "UI_LoginServer/", "m_Label_Version  UILabel  1.05.02");
			Assert.DoesNotContain(game.Server.HttpRequests(), r => r.Contains("patch"));
		}
	}

	[Fact]
	public void APatchTheServerHasNoFileForEndsInTheErrorPromptAndTheOldVersionStays()
	{
		// the newer version's update info without the patch beside it
		string update = Path.Combine(Path.GetTempPath(), "update-nopatch-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(update, "updateinfo"));
		foreach (string file in Directory.GetFiles(Path.Combine(GameRun.Data, "update-10502", "updateinfo")))
			File.Copy(file, Path.Combine(update, "updateinfo", Path.GetFileName(file)));
		using (GameRun game = new GameRun(update: update))
		{
			string screen = game.WaitForScreen(60, "Something went wrong. Restart the game?");
			Assert.DoesNotContain("UI_LoginServer/", screen);
			Assert.Contains("http GET /patch_10501_10502.zip -> 404", game.Log);
			Assert.Contains("LocalVersion\tstring\t10501", File.ReadAllText(Path.Combine(game.RunFolder, "PlayerPrefs.txt")));
		}
	}

	[Fact]
	public void ARevisionListWithNoWayFromTheLocalVersionStartsTheGameOnIt()
	{
		// the update info's one revision leads from 10501 to 10503, not to the server's 10502
		string update = Path.Combine(Path.GetTempPath(), "update-nopath-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(update, "updateinfo"));
		foreach (string file in Directory.GetFiles(Path.Combine(GameRun.Data, "update-10502", "updateinfo")))
			File.WriteAllText(Path.Combine(update, "updateinfo", Path.GetFileName(file)), File.ReadAllText(file).Replace("publicversion=\"10502\"", "publicversion=\"10503\""));
		using (GameRun game = new GameRun(update: update))
		{
			game.WaitForScreen(60, "UI_LoginServer/", "m_Label_Version  UILabel  1.05.01");
		}
	}

	[Fact]
	public void AVersionBelowTheLimitIsAskedToGetTheNewPackage()
	{
		using (GameRun game = new GameRun(update: "update-10600"))
		{
			game.WaitForScreen(60, "A new version (ver 1.06.00) is out.", "m_Label_confirm  UILabel  Download now", "m_Label_cancel  UILabel  Quit");
			game.Exec("click m_Button_confirm");
			Assert.Contains("OpenURL: http://127.0.0.1:18080/package/", game.Log);
		}
	}

	[Fact]
	public void TheSmallPackageIsAskedForAtTheBarAndDownloadedWhenConfirmed()
	{
		using (GameRun game = new GameRun())
		{
			game.WaitForScreen(60, "m_Label_ServerName  UILabel  Server 1");
			game.Exec("click m_uipos/m_Button_Close");
			game.Exec("click m_Button_Guest");
			game.WaitForScreen(60, "m_Button_Bar");
			// the device's native side says the package is the small one
			game.Exec("send GameAll SetUseLittleDataPk");
			game.Exec("click m_Button_Bar");
			game.WaitForScreen(10, "UI_MessageConfirmDownload/m_uipos/m_Button_Confirm", "m_Label_MessageConfirmText  UILabel  The rest of the game's resources are not downloaded yet. Download them now? The first download brings these rewards.");

			game.Exec("click UI_MessageConfirmDownload/m_uipos/m_Button_Confirm");
			game.WaitForScreen(10, "UI_ObbDownLoader/m_LoadingBarPos/m_ratioLab");
			game.WaitForScreen(30, "The resources are downloaded.");
			Assert.True(File.Exists(Path.Combine(game.RunFolder, "dragon", "assets", "Scenes", "android", "zzzzz_Scene.unity3d")));
			Assert.Contains(game.Server.HttpRequests(), r => r.StartsWith("GET /android/datapatch_10501.zip"));

			// with the package's resources there, the bar opens: the city is left for its scene, the downloaded one
			game.Exec("click m_Button_Bar");
			game.Exec("wait 30");
			Assert.DoesNotContain("UI_MessageConfirmDownload/", game.WaitForScreen(30, "m_Label_diamandBuy1TimeFree_Out  UILabel  Free: 1/1"));
			Assert.Contains("Unload Scene 8_zhucheng", game.Log);
		}
	}

	[Fact]
	public void AnOutdatedClientIsToldByTheServerToUpdateAndItsLinkCloses()
	{
		// outdated.script: the hello a minute into the city pushes the tip 107
		string script = GameServer.Script.Default + "\n" + File.ReadAllText(Path.Combine(GameRun.Repo, "stubs", "GameServer", "outdated.script"));
		using (GameRun game = TaskTests.ToCity(script))
		{
			game.Exec("wait 1900");
			game.WaitForScreen(30, "UI_SystemTip/m_uipos/GameObject_Tip/m_Label_Tip  UILabel  A new version is out. Restart the game to update.");
			Assert.Contains("] closed", game.Log);                     // the client closed the link
		}
	}
}
