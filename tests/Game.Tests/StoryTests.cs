using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

// The opening story and the tutorial: a new account's story path (the game-start screen, the
// scripted intro battle of stage 3 with EctypeMonster 301's Lua story line, role creation at its pause and the
// chosen hero's ending), the tutorial's steps and the story dialogue of a stage.
[Collection("Game")]
public class StoryTests
{
	static GameRun LogIn(string scriptFile)
	{
		GameRun game = new GameRun(scriptFile == null ? null : File.ReadAllText(Path.Combine(GameRun.Repo, "stubs", "GameServer", scriptFile)));
		game.WaitForScreen(60, "m_Label_ServerName  UILabel  Server 1");
		game.Exec("click m_uipos/m_Button_Close");
		game.Exec("click m_Button_Guest");
		return game;
	}

	[Fact]
	public void ANewAccountPlaysTheIntroBattleMakesItsRoleAtThePauseAndSeesItsHerosEnding()
	{
		using (GameRun game = LogIn("newaccount.script"))
		{
			game.WaitForScreen(60, "UI_Gamestart/m_gamestart1  UILabel  The kingdom burned for seven days.");
			// the story line the Lua script queued: its talks, then the pause opens role creation with the warrior chosen
			game.WaitForScreen(60, "UI_TalkAnimation/m_Label_talk  UILabel  Warrior: The gate has fallen. Hold the line!");
			game.WaitForScreen(30, "UI_TalkAnimation/m_Label_talk  UILabel  Heroine: They are too many. Who will lead us?");
			game.WaitForScreen(30, "UI_CreatePlayer/m_Button_Male/m_Sprite_SelectMale");
			Assert.DoesNotContain("UI_BattleMain/", game.Exec("show"));

			game.Exec("wait 60");
			game.Exec("click m_Button_Female");
			game.Exec("type m_Input_PlayerName Aria");
			game.Exec("click m_Button_Confirm");
			// gamestar_woman's line with the new name, then the tutorial battle ends on the world map
			game.WaitForScreen(30, "UI_TalkAnimation/m_Label_talk  UILabel  Aria: Stand with me. We fight!");
			game.WaitForScreen(60, "MapFrame/m_BackHome");
			ushort[] sent = game.Server.Requests().Select(r => r.m_usID).ToArray();
			Assert.DoesNotContain((ushort)MessageKind.ID_C2S_BEGIN_BATTLE, sent);   // the tutorial battle asks the server for nothing
			Assert.DoesNotContain((ushort)MessageKind.ID_C2S_BATTLE_OVER, sent);
			Assert.DoesNotContain("Exception: System.", game.Log);
		}
	}

	/// <summary>Runs frames until the server has had the request that the test looks for.</summary>
	static void WaitForRequest(GameRun game, ushort id, Func<byte[], bool> match)
	{
		DateTime end = DateTime.UtcNow.AddSeconds(10);
		while (!game.Server.Requests().Any(r => r.m_usID == id && match(r.m_body)))
		{
			if (DateTime.UtcNow > end)
				throw new TimeoutException("request " + id + " never sent");
			game.Exec("wait 5");
			Thread.Sleep(20);
		}
	}

	[Fact]
	public void TheTutorialPointsAtEachStepSavesItWaitsThroughAClickElsewhereAndTheLevelUpStartsItsGuide()
	{
		using (GameRun game = LogIn("tutorial.script"))
		{
			// the login's rookie step 10: the city's frame starts guide 11, pointing at the lord's button
			game.WaitForScreen(60, "UI_Tutorial/m_uipos/m_Label_TalkInfo  UILabel  Your lord waits for you. Open his panel.", "UI_Tutorial/m_uipos/m_Lead");
			game.Exec("click UI_Tutorial/m_uipos/m_Sprite_BlackBG");
			game.Exec("wait 10");
			string screen = game.Exec("show");
			Assert.Contains("UI_Tutorial/m_uipos/m_Lead", screen);
			Assert.DoesNotContain("UI_RoleFrame/", screen);

			game.Exec("click UI_Tutorial/m_uipos/m_Lead");
			game.WaitForScreen(30, "m_Label_TalkInfo  UILabel  Your spoils are kept in the bag.", "UI_Tutorial/m_uipos/m_Button_Bag", "UI_RoleFrame/");
			game.Exec("click UI_Tutorial/m_uipos/m_Button_Bag");
			game.WaitForScreen(30, "UI_RoleFrame/UI_Bag/");
			WaitForRequest(game, (ushort)MessageKind.ID_C2S_REQ_SAVE_ROOKIE_STEP, b => b[0] == 11);   // the step saved

			// the task's exp takes the lord to level 2 (TC_LevelUP): its guide points at the level-up screen's button
			game.Exec("click m_TopBG/m_CloseButton");
			game.Exec("click m_ConsumePos/m_Task");
			game.WaitForScreen(30, "UI_TaskInfo/m_uipos/m_ButtonGet");
			game.Exec("click UI_TaskInfo/m_uipos/m_ButtonGet");
			game.WaitForScreen(30, "m_Label_TalkInfo  UILabel  Level 2! New roads open to you.", "UI_Tutorial/m_uipos/m_Button_Close", "UI_Levelup/");
			game.Exec("click UI_Tutorial/m_uipos/m_Button_Close");
			WaitForRequest(game, (ushort)MessageKind.ID_C2S_REQ_SAVE_ROOKIE_STEP, b => b[0] == 12);
			screen = TaskTests.WaitForGone(game, 10, "UI_Levelup/");
			Assert.DoesNotContain("UI_Tutorial/", screen);
		}
	}

	[Fact]
	public void AStageWithAStoryPlaysItsTalkLineByLineBeforeTheBattleAndAFinishedTutorialShowsNone()
	{
		using (GameRun game = LogIn(null))
		{
			game.WaitForScreen(60, "m_Label_AvatarName  UILabel  [feffd2]Hero");
			game.Exec("click m_MissionEnter");
			game.WaitForScreen(30, "m_Label_AreaName  UILabel  Green Vale (Normal)");
			game.Exec("wait 90");                                   // the camera flies down to the flags
			game.Exec("click MapPoint_normal/1");
			game.WaitForScreen(10, "m_Label_FlagTitle  UILabel  Training Ground 3");
			game.Exec("click m_PassItemGroup/m_Button_PassItem#2");
			game.WaitForScreen(10, "m_Label_FlagTitle  UILabel  Training Ground 2");
			game.Exec("click GameObject_EctypePassFrame/m_Enter");
			game.WaitForScreen(10, "m_HeroGroup/UI_SelHeroHead/m_uipos/NamePos/m_Label_HeroName  UILabel  [feffd2]Blade[-]");
			game.Exec("click m_HeroGroup/UI_SelHeroHead#2");
			game.Exec("click SelHero/m_Anchor_BottomCenter/m_Enter");

			// stage 2's story (EctypeStoryCfg: talk 2105 before the battle): each line's speaker and text, a click goes on
			game.WaitForScreen(10, "UI_Talk/m_TalkGroup1/SpeakerName/m_Label_name  UILabel  Warrior", "m_TalkGroup1/m_Label_text  UILabel  Slimes again. Stay behind me.");
			game.Exec("click UI_Talk");
			game.WaitForScreen(10, "m_TalkGroup2/SpeakerName2/m_Label_name2  UILabel  Heroine", "m_TalkGroup2/m_Label_text2  UILabel  I can hold my own, Hero\0.");   // the login's name with its trailing zero
			game.Exec("click UI_Talk");
			game.WaitForScreen(10, "m_TalkGroup1/m_Label_text  UILabel  Then show me. Forward!");
			Assert.DoesNotContain(game.Server.Requests(), r => r.m_usID == (ushort)MessageKind.ID_C2S_BEGIN_BATTLE);
			Assert.DoesNotContain("UI_Tutorial/", game.Exec("show"));   // the default account's rookie step 255

			// the last line's click closes the talk, and the battle begins
			game.Exec("click UI_Talk");
			WaitForRequest(game, (ushort)MessageKind.ID_C2S_BEGIN_BATTLE, b => BitConverter.ToInt32(b, 14) == 2);
			Assert.DoesNotContain("UI_Talk/", game.Exec("show"));
		}
	}
}
