using System.Text.RegularExpressions;
using Xunit;

// Achievements: the city's level bar claims its stage (the next one refused below its
// level), the level reached by a task's reward brings the completion toast, the achievement tab of
// the task screen lists the achievements with their progress and claims one.
[Collection("Game")]
public class AchievementTests
{
	[Fact]
	public void TheLevelBarTheToastAndTheAchievementListClaimTheirStages()
	{
		// the default login at level 22 with 520 exp: below the level bar's second stage (23)
		string script = Regex.Replace(GameServer.Script.Default, @"(String:Hero \\\n\t)Byte:\d+ Int:\d+ ", "${1}Byte:22 Int:520 ");
		using (GameRun game = TaskTests.ToCity(script))
		{
			game.Exec("click m_Button_getitem");
			game.WaitForScreen(10, "Label_Item  UILabel  Diamond × 10", "m_Label_getitemtip1  UILabel  Reach level 23 to claim");
			TaskTests.WaitForRequests(game, 10, (ushort)MessageKind.ID_C2S_RECEIVE_ACHIEVE_AWARD, 1);
			game.Exec("wait 30");   // as the README's line: the claim's reply (1118) closes the screen and opens it again 0.5 s later
			game.Exec("click m_Button_getitem");
			game.WaitForScreen(10, "m_Label_MessageTip  UILabel  Reach level 23 to claim this reward.");
			Assert.Single(TaskTests.Sent(game, (ushort)MessageKind.ID_C2S_RECEIVE_ACHIEVE_AWARD));

			game.Exec("click m_ConsumePos/m_Task");
			game.Exec("click m_Button_Achievement");
			game.WaitForScreen(10, "m_Label_name  UILabel  Rising Lord II", "m_Label_value  UILabel  22/23", "m_Label_name  UILabel  Commander", "m_Label_value  UILabel  1/3");

			// the task's exp takes the lord to level 23
			game.Exec("click m_Button_Task");
			game.Exec("click UI_TaskInfo/m_uipos/m_ButtonGet");
			game.WaitForScreen(10, "UI_AchievementComplete/m_uipos/m_Label_name  UILabel  Rising Lord II");

			// the level-up screen's unlocks (Exp's row 23); closed, the unlock popup, whose tap in its first second is ignored
			game.WaitForScreen(10, "m_Label_FunctionTitle1  UILabel  Spring Hunting", "m_GameObject_FunctionInt2/m_Label_LevelNum2  UILabel  25");
			game.Exec("click UI_Levelup/m_uipos/m_Button_Close");
			game.WaitForScreen(10, "UI_LevelupUnlock/m_uipos/UnLockContent/m_Label_UnLockContent  UILabel  Spring Hunting", "m_Label_UnLockInfo  UILabel  Hunt the spring roads for gold.");
			game.Exec("click UI_LevelupUnlock/m_Button_Close");
			Assert.Contains("UI_LevelupUnlock/", game.Exec("show"));
			game.Exec("wait 40");
			game.Exec("click UI_LevelupUnlock/m_Button_Close");
			TaskTests.WaitForGone(game, 10, "UI_LevelupUnlock/");

			game.Exec("click m_Button_Achievement");
			game.WaitForScreen(10, "UI_AchievementInfo/m_uipos/m_ButtonGet");
			game.Exec("click UI_AchievementInfo/m_uipos/m_ButtonGet");
			string screen = game.WaitForScreen(10, "UI_AchievementInfo/m_uipos/m_Sprite_Complete");
			Assert.DoesNotContain("UI_AchievementInfo/m_uipos/m_ButtonGet", screen);
			Assert.Equal(2, TaskTests.Sent(game, (ushort)MessageKind.ID_C2S_RECEIVE_ACHIEVE_AWARD).Length);
		}
	}
}
