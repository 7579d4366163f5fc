using System.IO;
using System.Linq;
using Xunit;

// The lord's panel: the suits, the charm, the treasures, the lord rank and the panel's
// tabs; the summoners; the cannons; from the city's lead button against the default reply script.
[Collection("Game")]
public class LordTests
{

	static byte[][] Sent(GameRun game, ushort id)
	{
		return game.Server.Requests().Where(r => r.m_usID == id).Select(r => r.m_body).ToArray();
	}

	[Fact]
	public void BelowLevel22TheLordRankIsRefused()
	{
		string script = System.Text.RegularExpressions.Regex.Replace(GameServer.Script.Default, @"(String:Hero \\\n\t)Byte:\d+ ", "${1}Byte:21 ");
		using (GameRun game = TaskTests.ToCity(script))
		{
			game.Exec("click m_Lead");
			game.Exec("click m_LordButton");
			game.WaitForScreen(10, "m_Label_MessageTip  UILabel  The lord's rank opens at level 22.");
			Assert.DoesNotContain("UI_LordRank/", game.Exec("show"));
		}
	}

	[Fact]
	public void TheLordPanelMakesAndWearsASuitRerollsTheCharmLevelsATreasureAndRaisesTheRank()
	{
		// the Old Sword at level 3 of its 4 (the login's treasures), the reply's level 4
		string script = File.ReadAllText(Path.Combine(GameRun.Repo, "stubs", "GameServer", "default.script"))
			.Replace("UShort:2 Byte:1 Byte:0 UShort:4", "UShort:2 Byte:3 Byte:0 UShort:4").Replace("on 1167: 5081 Byte:1 Byte:2", "on 1167: 5081 Byte:1 Byte:4");
		using (GameRun game = TaskTests.ToCity(script))
		{
			game.Exec("click m_Lead");
			game.WaitForScreen(30, "m_Label_CurSuitDetailName  UILabel  Field Uniform", "m_Label_CurSuitName  UILabel  Winter Coat");

			// fashion: the Winter Coat lacks pieces (1 of 5) and goes to where they drop; the Desert Coat is made and worn
			game.Exec("click m_Panel/UI_SuitInfo#3");
			game.Exec("click m_Button_SuitUp");
			game.WaitForScreen(10, "UI_ItemFromInfo/m_uipos/m_Label_ItemName  UILabel  Winter Coat Piece");
			Assert.Empty(Sent(game, (ushort)MessageKind.ID_C2S_CALL_FASHION_REQ));
			game.Exec("click m_Panel/UI_SuitInfo#2");
			game.Exec("click m_Button_SuitUp");
			game.WaitForScreen(10, "m_Label_ProSuitValue  UILabel  HP+50\\nAttack+20\\nDawn Defence+10", "m_Button_SuitGetOn");
			Assert.Equal(new byte[] { 2 }, Sent(game, (ushort)MessageKind.ID_C2S_CALL_FASHION_REQ).Single());
			game.Exec("click m_Button_SuitGetOn");
			game.Exec("wait 10");
			TaskTests.WaitForGone(game, 10, "m_Button_SuitGetOn");   // the reply wears the suit
			Assert.DoesNotContain("m_Button_SuitGetOn", game.WaitForScreen(10, "m_Label_CurSuitDetailName  UILabel  Desert Coat"));
			Assert.Equal(new byte[] { 2 }, Sent(game, (ushort)MessageKind.ID_C2S_CHANGE_FASHION_REQ).Single());

			// charm: the roll shows the reply's changes; keeping it adds them to the attributes
			game.Exec("click m_Button_Charm");
			game.WaitForScreen(10, "m_Label_CharmProNum1  UILabel  30/300", "m_Label_CharmProNum2  UILabel  20/100");
			game.Exec("click m_Button_CharmUp");
			game.WaitForScreen(10, "m_Label_CharmProAddNum1  UILabel  +12", "m_Label_CharmProAddNum2  UILabel  -5", "m_Label_CharmProAddNum3  UILabel  +8");
			game.Exec("click m_Button_CharmUpConfirm");
			game.WaitForScreen(10, "m_Label_CharmProNum1  UILabel  42/300", "m_Label_CharmProNum2  UILabel  15/100", "m_Label_CharmProNum3  UILabel  18/80");

			// treasure: the Old Sword's last shard, its top level's reward (Treasure's last row); its tip; the Old Shield lacks shards (1 of 5)
			game.Exec("click m_TresureButton");
			game.WaitForScreen(10, "m_Label_Treasurename_general  UILabel  Old Sword", "m_Label_NextChipIndex  UILabel  4", "m_Label_Treasurename_2  UILabel  Old Shield");
			game.Exec("click m_Button_GetChip");
			game.WaitForScreen(10, "m_Label_ProTreasureValue  UILabel  HP+100\\nAttack+30\\nDawn Defence+20\\nDark Defence+20", "UI_GetItemNew/m_uipos/m_RewardPos/UI_ItemIcon/m_num  UILabel  5");
			Assert.Equal(new byte[] { 1 }, Sent(game, (ushort)MessageKind.ID_C2S_UP_TREASURE_LEVEL_REQ).Single());
			Assert.Contains("UI_GetItemNew/m_uipos/m_RewardPos/UI_ItemIcon  UISprite  icon_scroll", game.Exec("show"));
			game.Exec("click UI_GetItemNew/m_uipos/m_Button_Confirm");
			game.Exec("click m_Sprite_ChipPicType4_2");
			game.WaitForScreen(10, "m_Label_TreasureAddDec  UILabel  Treasure Attack   + 30");
			// the tab opened again goes to the first unfinished treasure, the Old Shield, the last one
			game.Exec("click m_LordButton");
			game.Exec("click m_TresureButton");
			game.WaitForScreen(10, "m_Label_Treasurename_general  UILabel  Old Shield");
			game.Exec("click m_Button_TreasureLogo_2");
			game.Exec("click m_Button_GetChip");
			game.WaitForScreen(10, "UI_ItemFromInfo/m_uipos/m_Label_ItemName  UILabel  Shield Shard");
			Assert.Single(Sent(game, (ushort)MessageKind.ID_C2S_UP_TREASURE_LEVEL_REQ));

			// lord rank: 600 exp takes the lord from level 1 to 6, a Knight
			game.Exec("click m_LordButton");
			game.WaitForScreen(10, "m_Label_CurRank  UILabel  Squire", "m_Label_NextRank  UILabel  Knight");
			game.Exec("click m_Button_InjBlood");
			game.WaitForScreen(10, "UI_PlayerLoderUp/m_uipos/m_Label_titleNext  UILabel  Knight", "m_Label_CurRank  UILabel  Knight");
			Assert.Single(Sent(game, (ushort)MessageKind.ID_C2S_ADD_LORD_EXP_REQ));

			game.Exec("click m_Button_Bag");
			game.WaitForScreen(10, "UI_RoleFrame/UI_Bag/", "m_num  UILabel  5");
		}
	}

	[Fact]
	public void ASummonerIsUnlockedSetForBattleAndFed()
	{
		string scripts = Path.Combine(GameRun.Repo, "stubs", "GameServer");
		using (GameRun game = TaskTests.ToCity(File.ReadAllText(Path.Combine(scripts, "default.script")) + "\n" + File.ReadAllText(Path.Combine(scripts, "summoner.script"))))
		{
			game.Exec("click m_Lead");
			game.Exec("click m_Button_Summon");
			// the pet info asked for after the hero list: the Frost Wolf at level 2; the Ember Drake locked
			game.WaitForScreen(30, "m_Summon1/m_GameObject_SummonTop/m_Label_Summon1  UILabel  Ember Drake",
				"m_Summon1(Clone)/m_GameObject_SummonTop/m_Label_Summon1  UILabel  Frost Wolf", "m_Summon1(Clone)/m_GameObject_SummonButton/m_GameObject_SummonExp/m_Label_SummonLv  UILabel  2");
			Assert.Single(Sent(game, (ushort)MessageKind.ID_C2S_REQ_PET_INFO));

			game.Exec("click m_Summon1/m_Button_Summon1");
			game.WaitForScreen(10, "m_Label_SummonNoPet", "m_SummonNeedItem/m_Label_ItemNum  UILabel  [85ff8b]3/2[-]");
			game.Exec("click m_GameObject_SummonLock/m_Button_Summon");
			game.WaitForScreen(10, "m_Label_SummonLevelNum  UILabel  1", "m_Label_UpBuffLevelNameNow  UILabel  Ember Halo", "m_Label_UpBuffLevelNumNow  UILabel  (1/2)");
			Assert.Equal(new byte[] { 14 }, Sent(game, (ushort)MessageKind.ID_C2S_REQ_OPEN_PET).Single());
			// no battle summoner yet: the new one is set
			TaskTests.WaitForRequests(game, 10, (ushort)MessageKind.ID_C2S_REQ_SET_PET, 1);
			Assert.Equal(new byte[] { 14 }, Sent(game, (ushort)MessageKind.ID_C2S_REQ_SET_PET).Single());

			game.Exec("click m_Button_SummonLevelup");
			game.WaitForScreen(10, "UI_SummonLevelup/m_uipos/m_Label_SummonLevelNum  UILabel  1", "m_Label_LevelItem0  UILabel  5");
			game.Exec("hold m_Button_LevelItem0 4");
			game.WaitForScreen(10, "UI_SummonLevelup/m_uipos/m_Label_SummonLevelNum  UILabel  2", "m_Label_SummonLevelNum  UILabel  2");
			byte[] use = Sent(game, (ushort)MessageKind.ID_C2S_USE_ITEM).First();
			Assert.Equal(14, use[0]);
			Assert.Equal(1412, System.BitConverter.ToInt32(use, 1));
		}
	}

	[Fact]
	public void TheCannonsAreListedOneIsRaisedToAMasterLevelAndOneLacksParts()
	{
		using (GameRun game = TaskTests.ToCity())
		{
			game.Exec("click m_Lead");
			game.Exec("click m_Button_Gun");
			game.WaitForScreen(30, "m_Label_GunName1  UILabel  Thunder Cannon", "m_Label_GunName2  UILabel  Frost Cannon",
				"m_Label_GunLvlCurNum1  UILabel  Lv.1", "m_Label_GunTotalLvl  UILabel  Total level 1", "m_Label_MasterTitleName  UILabel  Master Lv.0");

			game.Exec("click m_Gun1");
			game.WaitForScreen(10, "UI_GunUp/m_uipos/m_Gun/m_GunName/m_Label_GunName  UILabel  Thunder Cannon", "m_Label_MetNum1  UILabel  5/3");
			game.Exec("click m_Button_LvlUp");
			game.WaitForScreen(10, "m_Label_GunLvlCurNum1  UILabel  Lv.2", "m_Label_GunTotalLvl  UILabel  Total level 2",
				"UI_GunMasterUp/m_uipos/NextPro/m_Label_NextProTitle  UILabel  Master Lv.1");
			Assert.Equal(new byte[] { 1 }, Sent(game, (ushort)MessageKind.ID_C2S_REQ_UP_GUN).Single());

			// the Frost Cannon needs 2 parts and 1 is held: refused with the code's tip, nothing sent
			game.Exec("click m_Close_GunUp");
			game.Exec("click m_Gun2");
			game.WaitForScreen(10, "m_Label_GunName  UILabel  Frost Cannon", "m_Label_MetNum1  UILabel  1/2");
			game.Exec("click m_Button_GunActive");
			game.WaitForScreen(10, "m_Label_MessageTip  UILabel  Not enough cannon parts.");
			Assert.Single(Sent(game, (ushort)MessageKind.ID_C2S_REQ_UP_GUN));
		}
	}

	[Fact]
	public void TheFrostWolfsHaloRisesWhenBladeEvolves()
	{
		using (GameRun game = TaskTests.ToCity())
		{
			// Blade's evolution (HeroTests' screens and reply): quality 19 to 20, the Frost Wolf's halo level 2 needs 20
			game.Exec("click m_ConsumePos/m_HeroList");
			game.Exec("wait 30");
			game.Exec("click Stance/m_ForButton");
			game.ClickWhere("m_heroList/UI_HerolistInfo", "m_Label_HeroName  UILabel  [feffd2]Blade[-]");
			game.Exec("wait 30");
			game.Exec("click m_EvolutionButton");
			game.Exec("wait 30");
			game.Exec("click m_Button_Bigup");
			game.WaitForScreen(20, "UI_SummonHaloLvUp/m_uipos/m_Label_SummonName  UILabel  Frost Wolf", "m_Label_SummonInfo  UILabel  Its halo rises to level 2.");
		}
	}
	[Fact]
	public void TheLaddersTeamSelectPicksTheBattleSummonerAndTheCannon()
	{
		// this login owns the Frost Cannon too (level 1)
		string script = File.ReadAllText(Path.Combine(GameRun.Repo, "stubs", "GameServer", "default.script"))
			.Replace("Byte:1 UInt:1421 Byte:0 UInt:0", "Byte:1 UInt:1421 Byte:1 UInt:1422");
		using (GameRun game = TaskTests.ToCity(script))
		{
			// the season (1280) is asked late in the login; the ladder's team select from its match (PvPTests' lines)
			for (int i = 0; i < 200 && Sent(game, (ushort)MessageKind.ID_C2S_REQ_GET_RANK_MATCH_NUM).Length == 0; i++)
				game.Exec("wait 5");
			game.Exec("click m_Pvp");
			game.Exec("click m_Button_PVP#1");
			game.Exec("click m_Button_TipsYes");
			game.Exec("click m_Button_TipsYes");
			game.Exec("click m_Button_LaddingMate");
			game.WaitForScreen(20, "m_Label_EnemyPlayerName  UILabel  Aria", "m_Button_Fight");
			game.Exec("click m_Button_Choose");
			game.Exec("click m_HeroGroup/UI_SelHeroHead#2");

			// SelSummon: the Frost Wolf, owned, set for battle
			game.Exec("click m_Button_SelSummon");
			game.WaitForScreen(10, "UI_SelSummon/m_uipos/m_Label_SummonName  UILabel  Frost Wolf");
			game.Exec("click UI_SelSummon/m_uipos/GameObject_SummonBg/m_Sprite_SummonBg#2");
			game.WaitForScreen(10, "m_SelSummonIcon/m_Label_SummonName  UILabel  Frost Wolf", "m_SelSummonIcon/m_Label_SummonLevel  UILabel  2");
			TaskTests.WaitForRequests(game, 10, (ushort)MessageKind.ID_C2S_REQ_SET_PET, 1);
			Assert.Equal(new byte[] { 15 }, Sent(game, (ushort)MessageKind.ID_C2S_REQ_SET_PET).Single());

			// CSelGun: the Thunder Cannon is the ladder's gun until the Frost Cannon is picked; the fight's end carries it
			game.Exec("click m_Button_SelGun");
			game.WaitForScreen(10, "m_Button_Gun(Clone)/Label_Gun  UILabel  Frost Cannon");
			game.Exec("click m_Button_Gun(Clone)#2");
			game.WaitForScreen(10, "m_Button_SelGun/m_Label_SelGun  UILabel  Frost Cannon");
			game.Exec("click m_Button_PvPConfirm");
			game.Exec("wait 10");
			game.Exec("click m_Button_Fight");
			game.WaitForScreen(90, "m_LaddingPointExp/m_Label_LaddingGrade  UILabel  2030");
			byte[] end = Sent(game, (ushort)MessageKind.ID_C2S_REQ_LADDER_BATTLE_END).Single();
			Assert.Equal(2, end[2 + end[1]]);
		}
	}
}
