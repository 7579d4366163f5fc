using System;
using System.Linq;
using UnityEngine;
using Xunit;

// World map, stages, the PvE battle and its result, sweep: the city's mission button, the
// chapter's flags with the stars of the world reply, the chapter's star chest and the box on the map, a
// stage's panel, the team, and the battle fought by the code's own AI on the engine stand-in until one
// side falls; buying an elite stage's attempts, the sweep, the pause screen; the damage rule.
[Collection("Game")]
public class WorldMapTests
{
	static GameRun ToTheMap(string script = null)
	{
		GameRun game = new GameRun(script);
		game.WaitForScreen(60, "m_Label_ServerName  UILabel  Server 1");
		game.Exec("click m_uipos/m_Button_Close");
		game.Exec("click m_Button_Guest");
		game.WaitForScreen(60, "m_Label_AvatarName  UILabel  [feffd2]Hero");
		game.Exec("click m_MissionEnter");
		// the flags stand once the leader's model has loaded; the camera then flies down to them
		game.WaitForScreen(30, "m_Label_AreaName  UILabel  Green Vale (Normal)", "m_Label_StarNum_normal  UILabel  6/9");
		game.Exec("wait 60");
		return game;
	}

	// the stage's team: Blade joins the main hero, who is always in; then into the battle
	static void Fight(GameRun game)
	{
		game.Exec("click GameObject_EctypePassFrame/m_Enter");
		game.WaitForScreen(10, "m_HeroGroup/UI_SelHeroHead/m_uipos/NamePos/m_Label_HeroName  UILabel  [feffd2]Blade[-]");
		game.Exec("click m_HeroGroup/UI_SelHeroHead#2");
		game.Exec("click SelHero/m_Anchor_BottomCenter/m_Enter");
	}

	// a win screen's battle statistics (FRAME_BATTLEDATA): "name damage" of each hero, then of each enemy
	internal static string[] BattleData(GameRun game, string win)
	{
		game.WaitForScreen(60, win + "/m_Button_BattleData  UIEventListener");
		game.Exec("click " + win + "/m_Button_BattleData");
		string[] rows = game.WaitForScreen(10, "UI_BattleData/m_uipos/m_RightData/m_EnemyData(Clone)/Label_EnemyDamageValue").Split('\n')
			.Where(l => l.Contains("UI_BattleData/") && (l.Contains("m_Label_HeroName") || l.Contains("m_Label_EnemyName") || l.Contains("DamageValue")))
			.Select(l => l.Split(new[] { "  " }, StringSplitOptions.None)[2]).ToArray();
		game.Exec("click UI_BattleData/m_uipos/m_Button_BuyClose");
		return Enumerable.Range(0, rows.Length / 2).Select(i => rows[2 * i] + " " + rows[2 * i + 1]).ToArray();
	}

	static byte[] Body(GameRun game, ushort id)
	{
		return game.Server.Requests().Last(r => r.m_usID == id).m_body;
	}

	[Fact]
	public void TheMapShowsTheStarsItsChestAndBoxAndAStageWonOpensTheWinScreen()
	{
		// the login's progress at Slime Meadow, the last stage of its flag
		using (GameRun game = ToTheMap(GameServer.Script.Default.Replace("\tByte:1 Byte:1 Byte:15 Byte:0 \\", "\tByte:1 Byte:1 Byte:3 Byte:0 \\")))
		{
			// the reply's stars: stage 1 three, 2 two, 3 one on the first flag, none yet on the second
			game.WaitForScreen(10, "MapPoint_normal/GameObject_ui/UI_MapPoint_All/m_UI_MapPoint_normal/star_normal/m_Label_StarNum_normal  UILabel  6/9",
				"m_Label_StarNum_normal  UILabel  0/3", "m_Label_EctypeName_normal  UILabel  Slime Meadow", "m_Label_baoxiang  UILabel  6/15");

			// the chapter's chest: 12 stars are too few for the second reward, the first is taken
			game.Exec("click m_Sprite_baoxiang");
			game.WaitForScreen(10, "m_GameObject_RewardListPanel/1202/m_Label_NeedStarNumber  UILabel  12");
			Assert.StartsWith("disabled:", game.Exec("click m_GameObject_RewardListPanel/1202/m_Button_GetItem"));
			game.Exec("click m_GameObject_RewardListPanel/1201/m_Button_GetItem");
			game.WaitForScreen(10, "m_GameObject_RewardListPanel/1201/m_Button_GetItem/m_Sprite_GetItem  UISprite  battleintroduse_yy_10028");
			Assert.Equal(new byte[] { 0xB1, 4, 0, 0 }, Body(game, (ushort)MessageKind.ID_C2S_RECEIVESTARAWARD));   // reward 1201, and nothing for 1202
			game.Exec("click m_Close_StarReward");

			// the box the world reply put on the map opens with the drops of the reply
			game.Exec("click map_baoxiang_02_keep/Collider");
			game.WaitForScreen(10, "UI_BaoXiangGetInfo/m_ItemGroup/UI_ItemIcon/m_name  UILabel  Slime Jelly", "m_ItemGroup/UI_ItemIcon/m_num  UILabel  3");
			Assert.Equal(1210, BitConverter.ToInt32(Body(game, (ushort)MessageKind.ID_C2S_OPEMDROPITEM), 0));

			// the stage's panel with its drops, then the battle
			game.Exec("click MapPoint_normal/1202");
			game.WaitForScreen(10, "m_Label_FlagTitle  UILabel  Slime Meadow", "m_Label_NeedPower  UILabel  6", "m_RewardItemGroup/UI_ItemIcon  UISprite  icon_jelly");
			Fight(game);
			game.WaitForScreen(60, "UI_EctypeResultWin/m_ButtoneNext", "m_ItemGroup/1201/m_num  UILabel  2", "m_Label_AccountExp  UILabel  +20",
				"m_Reward/m_AccountExp  UISlider  0.4", "m_HeroList/m_HeroHead(Clone)/m_ExpGroup/m_HeroExp  UISlider  0.83");   // the lord's bar and Blade's moved on

			byte[] begin = Body(game, (ushort)MessageKind.ID_C2S_BEGIN_BATTLE);
			Assert.Equal(new byte[] { 1, 13, 0 }, begin.Take(3).ToArray());
			Assert.Equal(1204, BitConverter.ToInt32(begin, 14));
			byte[] over = Body(game, (ushort)MessageKind.ID_C2S_BATTLE_OVER);
			Assert.Equal(1204, BitConverter.ToInt32(over, 0));
			Assert.Equal(0, over[4]);                               // the code's outcome: a win
			Assert.Equal(1, over[5]);                               // with three stars (4 - 3): nobody fell
			// the login's achievements reach the combo's and the interrupts' the won battle counts
			Assert.DoesNotContain("Index was outside the bounds of the array.", game.Log);

			// the battle's statistics: each side's damage, the two heroes' (each hits by his normal skill's row) and the two slimes'
			string[] data = BattleData(game, "UI_EctypeResultWin/m_ButtoneNext");
			Assert.Equal(new[] { "Blade", "Hero", "Slime", "Slime" }, data.Select(d => d.Split(' ')[0]));
			Assert.True(data.All(d => int.Parse(d.Split(' ')[1]) >= 0) && data.Take(2).All(d => int.Parse(d.Split(' ')[1]) > 0), string.Join(", ", data));

			// back on the map the flag's treasure (its last stage's EctypeCfg m_SpecShowReward), then the next flag unlocks
			game.Exec("click UI_EctypeResultWin/m_ButtoneNext");
			game.WaitForScreen(30, "UI_TreasureDrop/m_uipos/m_TreasureDrop/m_Label_TreasureName  UILabel  Iron Sword x 1", "UI_TreasureDrop/m_Button_Confirm  UIEventListener");
			game.Exec("click UI_TreasureDrop/m_Button_Confirm");
			game.WaitForScreen(30, "UI_EctypeActUnlockShow/m_uipos/GameObject_ActName/m_Label_ActNum  UILabel  Goblin Woods",
				"m_Label_ActName  UILabel  The road through the woods is open.");
		}
	}

	[Fact]
	public void TheBloodFeastsButtonFindsItsMarkerWhoseStageShowsItsFoesAndRewards()
	{
		using (GameRun game = ToTheMap())
		{
			// the world reply's blood party (stage 1801) on the chapter: the button and the marker with the stage's name
			game.WaitForScreen(10, "MapFrame/m_Button_BloodFeast/m_Label_BloodFeastLimitTime", "m_UI_MapPoint_blood/m_Label_EctypeName_blood  UILabel  Blood Feast");
			game.Exec("click m_Button_BloodFeast");
			game.Exec("click MapPoint_blood/Collider");
			string stage = game.WaitForScreen(10, "UI_EctypeInfoGeneral/m_Label_Title  UILabel  Blood Feast",
				"m_Label_Descript  UILabel  A slime and the Wolf King feast on the road.");
			string[] lines = stage.Split('\n');
			Assert.Equal(new[] { "1", "10" }, lines.Where(l => l.Contains("m_EnemyLineup/UI_MonsterHead/m_Label_lv  UILabel  ")).Select(l => l.Split(new[] { "  " }, StringSplitOptions.None)[2]));
			Assert.Equal(new[] { "icon_exp 50", "icon_gold 500", "icon_jelly" }, lines.Where(l => l.Contains("m_RewardItem/UI_ItemIcon  UISprite  "))
				.Select(l => l.Split(new[] { "  " }, StringSplitOptions.None)[2])
				.Zip(lines.Where(l => l.Contains("m_RewardItem/UI_ItemIcon/m_num  UILabel  ")).Select(l => l.Split(new[] { "  " }, StringSplitOptions.None)[2]),
					(icon, num) => num == "-" ? icon : icon + " " + num));
		}
	}

	[Fact]
	public void AnEliteStagesAttemptsAreBoughtAndItsKingBeatsTheHeroes()
	{
		using (GameRun game = ToTheMap())
		{
			game.Exec("click m_Button_HardType");
			game.WaitForScreen(10, "m_Label_AreaName  UILabel  Green Vale (Elite)", "m_Label_EctypeName_hard  UILabel  Wolf Den");
			game.Exec("wait 60");
			game.Exec("click MapPoint_hard/1213");
			game.WaitForScreen(10, "m_Label_FlagTitle  UILabel  Wolf King", "m_Label_TodayLeft  UILabel  Attempts left today: 0/3", "m_Label_TodayLeftPrice  UILabel  20");
			game.Exec("click GameObject_EctypePassFrame/m_Enter");
			game.WaitForScreen(10, "m_Label_MessageTip  UILabel  No attempts left today. Buy more to enter.");

			game.Exec("click m_Button_TodayLeftBuy");
			game.WaitForScreen(10, "m_Label_MessageConfirmText  UILabel  Spend 20 diamonds for 3 more attempts? Bought 0/1 today.");
			game.Exec("click m_Button_BuyDiamond");
			game.WaitForScreen(10, "m_Label_TodayLeft  UILabel  Attempts left today: 3/3", "m_Label_Diamond  UILabel  80");
			Assert.Equal(1205, BitConverter.ToInt32(Body(game, (ushort)MessageKind.ID_C2S_BUY_RESECTYPECOUNT_REQ), 0));

			Fight(game);
			game.WaitForScreen(60, "UI_EctypeResultLose/m_uipos/m_ButtoneNext");
			byte[] over = Body(game, (ushort)MessageKind.ID_C2S_BATTLE_OVER);
			Assert.Equal(1205, BitConverter.ToInt32(over, 0));
			Assert.Equal(1, over[4]);                               // the heroes fell: a loss
		}
	}

	[Fact]
	public void OnlyAThreeStarStageSweepsAndThePauseScreenHoldsResumesAndQuitsTheBattle()
	{
		using (GameRun game = ToTheMap())
		{
			game.Exec("click MapPoint_normal/1");
			game.WaitForScreen(10, "m_Label_FlagTitle  UILabel  Training Ground 3");
			Assert.StartsWith("disabled:", game.Exec("click m_Onesweep"));   // one star only
			game.Exec("click m_PassItemGroup/m_Button_PassItem#1");
			game.WaitForScreen(10, "m_Label_FlagTitle  UILabel  Training Ground 1");
			game.Exec("click m_Onesweep");
			game.WaitForScreen(10, "UI_SweepInfo/m_GameObject_SweepList/GameObject_SweepInfoTitle/m_Label_SweepRound  UILabel  Sweep 1 times",
				"m_GameObject_ItemPos3/UI_ItemIcon  UISprite  icon_jelly");
			Assert.Equal(new byte[] { 1, 1, 0, 0, 0 }, Body(game, (ushort)MessageKind.ID_C2S_SWEEP_REQ));   // one round of stage 1
			// the offer to go dark hunting, up with the sweep's result
			game.WaitForScreen(10, "UI_GuideTalk/SpeakerName/m_Label_name  UILabel  Scout", "UI_GuideTalk/m_Label_text  UILabel  Stuck on this stage?");
			game.Exec("click UI_EctypeSweepInfo/m_uipos/m_Button_Close");
			game.Exec("click UI_GuideTalk/ButtonTween/m_Button_Cancel");
			game.Exec("click EctypePassFrame/m_uipos/m_TopTitle/m_Close");

			game.Exec("wait 30");
			game.Exec("click MapPoint_normal/1202");
			game.WaitForScreen(10, "m_Label_FlagTitle  UILabel  Slime Meadow");
			Fight(game);
			game.WaitForScreen(60, "UI_BattleUIMain/m_uipos/m_Button_pause");
			game.Exec("click m_Button_pause");
			string held = Timer(game.Exec("show"));
			game.Exec("wait 90");
			Assert.Equal(held, Timer(game.WaitForScreen(10, "UI_BattlePause/m_uipos/m_Button_Continue")));
			game.Exec("click m_Button_Continue");
			game.Exec("wait 90");
			Assert.NotEqual(held, Timer(game.Exec("show")));

			game.Exec("click m_Button_pause");
			game.Exec("click m_Button_Exit");
			game.WaitForScreen(30, "EctypePassFrame/m_uipos/m_TopTitle/m_Close");
			Assert.Equal(2, Body(game, (ushort)MessageKind.ID_C2S_BATTLE_OVER)[4]);                  // left the battle
		}
	}

	static string Timer(string screen)
	{
		return screen.Split('\n').First(l => l.Contains("m_Label_EctypeTime  UILabel"));
	}

	// The damage rule (AccountBase, the effect's operation 1): attack over defence, the attacker's
	// level when the defence is higher, half as much again on a crit.
	[Fact]
	public void DamageIsAttackOverDefenceAtLeastTheLevelAndACritAddsHalf()
	{
		HeroProperty wolf = new GameObject("wolf").AddComponent<HeroProperty>();
		HeroProperty hero = new GameObject("hero").AddComponent<HeroProperty>();
		wolf.maxAtt = 400;
		wolf.maxLightDef = 50;
		wolf.heroLevel = 10;
		hero.maxAtt = 30;
		hero.maxLightDef = 20;
		hero.heroLevel = 3;
		Func<HeroProperty, HeroProperty, int, int> hit = (from, to, crit) => AccountBase.Instance().GetAccountFun(
			new AccountBase.CAccountArg { m_player = from, m_enemy = to, m_id = 1, m_v1 = 1, m_v2 = 1, m_beCrit = crit });
		Assert.Equal(380, hit(wolf, hero, 0));
		Assert.Equal(570, hit(wolf, hero, 1));
		Assert.Equal(3, hit(hero, wolf, 0));
		wolf.m_CritMultAdd = 250;
		Assert.Equal(665, hit(wolf, hero, 1));
	}
}
