using System;
using System.Linq;
using System.Threading;
using Xunit;

// Tasks: the city's task button, the tasks of the login data and the pushed one, a task's
// reward, the daily stamina, the daily chests (one below its points refused), a task's Go.
[Collection("Game")]
public class TaskTests
{
	internal static GameRun ToCity(string script = null, string runFolder = null)
	{
		GameRun game = new GameRun(script, runFolder);
		game.WaitForScreen(60, "m_Label_ServerName  UILabel  Server 1");
		game.Exec("click m_uipos/m_Button_Close");
		game.Exec("click m_Button_Guest");
		game.WaitForScreen(60, "m_Label_AvatarName  UILabel  [feffd2]Hero", "UI_ChatInfoMini/m_uipos/m_Button_Friend");
		return game;
	}

	internal static byte[][] Sent(GameRun game, ushort id)
	{
		return game.Server.Requests().Where(r => r.m_usID == id).Select(r => r.m_body).ToArray();
	}

	/// <summary>Runs frames until `show` no longer holds the text.</summary>
	internal static string WaitForGone(GameRun game, int seconds, string text)
	{
		DateTime end = DateTime.UtcNow.AddSeconds(seconds);
		string screen;
		while ((screen = game.Exec("show")).Contains(text))
		{
			if (DateTime.UtcNow > end)
				throw new TimeoutException("the screen still shows " + text + ":\n" + screen);
			game.Exec("wait 5");
			Thread.Sleep(20);
		}
		return screen;
	}

	/// <summary>Runs frames until the server has had count requests of the id.</summary>
	internal static void WaitForRequests(GameRun game, int seconds, ushort id, int count)
	{
		DateTime end = DateTime.UtcNow.AddSeconds(seconds);
		while (Sent(game, id).Length < count)
		{
			if (DateTime.UtcNow > end)
				throw new TimeoutException("the server never had " + count + " of request " + id);
			game.Exec("wait 5");
			Thread.Sleep(20);
		}
	}

	[Fact]
	public void TheTaskScreenListsTakesATaskRewardTheStaminaAndOnlyAChestWithinItsPoints()
	{
		using (GameRun game = ToCity())
		{
			game.Exec("click m_ConsumePos/m_Task");
			game.WaitForScreen(10, "m_Label_DailyTitle  UILabel  Daily Battles", "m_Label_StoryTitle  UILabel  Lord Training", "m_ButtonGo/m_Label_value  UILabel  0/1");

			// the done task is the one with a get button; its reward comes, it goes, the pushed one comes
			game.Exec("click UI_TaskInfo/m_uipos/m_ButtonGet");
			string screen = game.WaitForScreen(10, "Label_Item  UILabel  Gold × 500", "m_Label_DailyTitle  UILabel  Lucky Draw");
			Assert.DoesNotContain("Daily Battles", screen);
			Assert.Equal(new byte[] { 0x41, 0x06, 0, 0 }, Sent(game, (ushort)MessageKind.ID_C2S_COMLETETASK_REQ).Single());

			// the noon stamina (the login's server time is 12:13)
			game.Exec("click UI_TaskAddPower/m_uipos/m_ButtonGet");
			screen = game.WaitForScreen(10, "m_Label_Spirt  UILabel  80/100", "m_Label_GetPowerNotInTime");
			Assert.DoesNotContain("UI_TaskAddPower/m_uipos/m_ButtonGet", screen);
			Assert.Equal(new byte[] { 1 }, Sent(game, (ushort)MessageKind.ID_C2S_RECEIVE_FATIGUE_REQ).Single());

			// one task done today: the second chest (2 points) only shows its preview, its confirm greyed; the first one opens
			game.Exec("click m_Button_box2");
			game.WaitForScreen(10, "Complete 2 tasks today");
			Assert.StartsWith("disabled:", game.Exec("click UI_TaskDailyAward/m_uipos/m_Button_Confirm"));
			game.Exec("click UI_TaskDailyAward/m_uipos/m_Button_Close");
			game.Exec("click m_Button_box1");
			game.WaitForScreen(10, "Complete 1 tasks today", "m_name  UILabel  Gold");
			game.Exec("click UI_TaskDailyAward/m_uipos/m_Button_Confirm");
			screen = game.WaitForScreen(10, "m_Label_Money  UILabel  2,000", "m_Label_Diamond  UILabel  110");
			Assert.DoesNotContain("m_Background_box1", screen);
			Assert.Equal(new byte[] { 1 }, Sent(game, (ushort)MessageKind.ID_C2S_RECTASKACTYVITY_AWARD_REQ).Single());
			// the day's reset pushed with it (9016): the day's task taken is back at its start
			game.WaitForScreen(10, "m_Label_DailyTitle  UILabel  Daily Battles", "m_ButtonGo/m_Label_value  UILabel  0/3");

			// a task's Go asks for the world map and opens the stage the progress has reached
			game.Exec("click UI_TaskInfo/m_uipos/m_ButtonGo");
			WaitForRequests(game, 10, (ushort)MessageKind.ID_C2S_REQ_WORLD, 1);
			game.WaitForScreen(30, "EctypePassFrame/m_uipos/m_TopTitle/m_Label_LevelTitle  UILabel  Goblin Woods");
		}
	}
}
