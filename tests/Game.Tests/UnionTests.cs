using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

// The union: the list, search, application and creation for a player in no union (the default
// script), and the union hall for one who leads a union (union.script).
[Collection("Game")]
public class UnionTests
{
	static string Script(string file)
	{
		return File.ReadAllText(Path.Combine(GameRun.Repo, "stubs", "GameServer", file));
	}

	// the default script's login at another level (the level follows the name)
	static string DefaultAtLevel(int level)
	{
		return Regex.Replace(Script("default.script"), @"(String:\S+ \\\n\tByte:)\d+", "${1}" + level);
	}

	static GameRun InTheCity(string script)
	{
		GameRun game = new GameRun(script);
		game.WaitForScreen(60, "m_Label_ServerName  UILabel  Server 1");
		game.Exec("click m_uipos/m_Button_Close");
		game.Exec("click m_Button_Guest");
		game.WaitForScreen(60, "m_Label_AvatarName  UILabel  [feffd2]Hero");
		// the day's first login pops up the activity centre's sign-in, which sets the resource bar's coins
		game.WaitForScreen(10, "UI_MonthReward/");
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
		using (GameRun game = InTheCity(DefaultAtLevel(29)))
		{
			game.Exec("click m_Button_ArmyGroup");
			game.WaitForScreen(10, "Army groups open at level 30.");
			Assert.DoesNotContain("UI_Union/", game.Exec("show"));
			Assert.DoesNotContain((ushort)MessageKind.ID_C2S_REQ_GET_GROUP_INFO, Sent(game));
		}
	}

	[Fact]
	public void APlayerInNoUnionListsSearchesAppliesAndCreatesOne()
	{
		using (GameRun game = InTheCity(null))
		{
			game.Exec("click m_Button_ArmyGroup");
			string list = game.WaitForScreen(10, "m_Label_UnionName  UILabel  Wolves", "m_Label_UnionName  UILabel  Ravens");
			Assert.Contains("UI_UnionInfo/m_uipos/m_Label_Full", list);
			Assert.Contains("UI_UnionInfo/m_uipos/UnionIcon/m_Sprite_UnionFrame  UISprite  union_frame_3", list);

			// an empty name is not searched for; a name is
			game.Exec("click m_Button_SearchUnion");
			game.Exec("wait 5");
			Assert.DoesNotContain((ushort)MessageKind.ID_C2S_REQ_SEARCH_GROUP, Sent(game));
			game.Exec("type GameObject_InputSearch/m_Label_InputUnionName Ravens");
			game.Exec("click m_Button_SearchUnion");
			game.WaitForScreen(10, "m_SearchUnionList/UI_UnionInfo/m_uipos/m_Label_UnionName  UILabel  Ravens");
			Assert.Equal("Ravens", Encoding.UTF8.GetString(Body(game, (ushort)MessageKind.ID_C2S_REQ_SEARCH_GROUP)).TrimEnd('\0'));

			// back to the list, apply to the first union: it shows as applied, and the push says the player got in
			game.Exec("click m_Button_UnionList");
			game.WaitForScreen(10, "m_UnionList/UI_UnionInfo/m_uipos/m_Button_Apply");
			game.Exec("click m_UnionList/UI_UnionInfo/m_uipos/m_Button_Apply");
			string applied = game.WaitForScreen(10, "m_Button_SuccessConfirm");
			Assert.Equal(1701u, System.BitConverter.ToUInt32(Body(game, (ushort)MessageKind.ID_C2S_REQ_JOIN_GROUP), 0));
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
			byte[] create = Body(game, (ushort)MessageKind.ID_C2S_REQ_CREATE_GROUP);
			Assert.Equal("Falcons", Encoding.UTF8.GetString(create, 0, 22).TrimEnd('\0'));
			Assert.Equal(2, create[22 + 61]);
			Assert.Equal(1, Sent(game).Count(id => id == (ushort)MessageKind.ID_C2S_REQ_CREATE_GROUP));
		}
	}

	[Fact]
	public void CreatingAUnionWithTooFewDiamondsAsksForARecharge()
	{
		string script = Regex.Replace(Script("default.script"), @"^\tInt:100 Int:1000 ", "\tInt:50 Int:1000 ", RegexOptions.Multiline);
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
			Assert.DoesNotContain((ushort)MessageKind.ID_C2S_REQ_CREATE_GROUP, Sent(game));
		}
	}

	static string Text(byte[] body, int start, int length)
	{
		return Encoding.UTF8.GetString(body, start, length).TrimEnd('\0');
	}

	static string InTheHall(GameRun game)
	{
		game.Exec("click m_Button_ArmyGroup");
		return game.WaitForScreen(10, "UI_UnionBuild/m_uipos/m_Label_UnionName  UILabel  Lions", "m_Label_NoName2  UILabel  Ravens");
	}

	[Fact]
	public void TheLeaderSeesTheHallEditsItAndManagesTheMembers()
	{
		using (GameRun game = InTheCity(Script("union.script")))
		{
			// the level and exp bar from UnionExp (level 2 needs 1200), members of the union's most
			string hall = InTheHall(game);
			Assert.Contains("m_Label_UnionEXPNum2  UILabel  /1200", hall);
			Assert.Contains("m_UnionEXP  UISlider  0.375", hall);
			Assert.Contains("m_Label_UnionPlayerNum  UILabel  2/30", hall);
			Assert.Contains("m_Label_MyUnionGradeName  UILabel  Leader", hall);

			game.Exec("click m_Button_UnionDyn");
			game.WaitForScreen(10, "m_Label_DynDec(Clone)  UILabel  11-13 ", "Aria is now Deputy.", "Aria made a Diamond prayer: exp +60.");
			game.Exec("click m_Button_CloseDyn");

			game.Exec("click m_Button_Manifeste");
			game.Exec("type m_Label_InputManifeste Stronger together");
			game.Exec("click m_Button_ManifesteConfirm");
			game.Exec("click m_Button_ChangeUnionDec");
			game.Exec("type UI_UnionBuild/m_uipos/m_Label_UnionDec Raid at eight");
			game.Exec("click m_Button_ChangeConfirm");
			game.WaitForScreen(10, "m_Label_UnionDecWord  UILabel  Raid at eight", "m_Label_InputManifeste  UILabel  Stronger together");
			Assert.Equal("Stronger together", Text(Body(game, (ushort)MessageKind.ID_C2S_REQ_MODIFY_GROUP_DECLARE), 0, 61));
			Assert.Equal("Raid at eight", Text(Body(game, (ushort)MessageKind.ID_C2S_REQ_MODIFY_GROUP_NOTICE), 0, 121));

			// the applications, newest first: accepting the first takes it off the list
			game.Exec("click m_Button_ApplyList");
			game.WaitForScreen(10, "m_playerList/UI_UnionPlayerInfo/m_uipos/m_Label_PlayerName  UILabel  Corin");
			game.Exec("click m_Button_Agree#1");
			TaskTests.WaitForGone(game, 10, "UILabel  Corin");   // the acceptance's reply takes Corin off the list
			string left = game.WaitForScreen(10, "m_playerList/UI_UnionPlayerInfo/m_uipos/m_Label_PlayerName  UILabel  Dana");
			Assert.DoesNotContain("Corin", left);
			Assert.Equal(new byte[] { 0x34, 0x75, 0, 0, 0 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_JOIN_GROUP_APPLY_PROCESS));
			game.Exec("click m_Button_CloseUpl");

			// the members, leader first; the third is appointed deputy, then removed
			game.Exec("click m_Button_UnionPlayerList");
			string members = game.WaitForScreen(10, "m_PlayerListPos/UI_UnionPlayerInfo/m_uipos/m_Label_PlayerName  UILabel  Brann");
			Assert.True(members.IndexOf("UILabel  Hero") < members.IndexOf("UILabel  Aria") && members.IndexOf("UILabel  Aria") < members.IndexOf("UILabel  Brann"));
			Assert.Contains("m_Label_LastTimeNum  UILabel  1d ago", members);
			game.Exec("click m_Button_PlayerInfo#3");
			game.WaitForScreen(10, "UI_UnionPlayerInformation/m_uipos/m_Label_PlayerName  UILabel  Brann");
			game.Exec("click m_Button_Appoint");
			game.Exec("click m_Button_Deputy");
			game.Exec("click m_Button_ConfirmAppoint");
			game.WaitForScreen(10, "m_Button_PlayerInfo");
			TaskTests.WaitForGone(game, 10, "UI_UnionPlayerInformation/");   // the appointment's reply closes the card
			Assert.Equal(new byte[] { 0x23, 0x4E, 0, 0, 5 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_APPOINT_GROUP_JOB));
			game.Exec("click m_Button_PlayerInfo#3");
			game.WaitForScreen(10, "UI_UnionPlayerInformation/m_uipos/m_Label_PlayerName  UILabel  Brann");
			game.Exec("click m_Button_Expel");
			game.Exec("click m_Button_ConfirmExpel");
			game.Exec("wait 30");
			TaskTests.WaitForGone(game, 10, "UI_UnionPlayerInformation/");   // the expulsion's reply closes the card
			Assert.Equal(new byte[] { 0x23, 0x4E, 0, 0 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_KICK_GROUP_MEMBER));
			Assert.DoesNotContain("UI_UnionPlayerInformation/", game.WaitForScreen(10, "m_Button_PlayerInfo"));
		}
	}

	[Fact]
	public void TheLeaderRefusesAnApplicationAndLeavesTheUnionToTheDeputy()
	{
		string script = Script("union.script").Replace("on 1226: 5141 Byte:1 Byte:0 UInt:30004 Byte:0", "on 1226: 5141 Byte:1 Byte:1 UInt:30005 Byte:0");
		using (GameRun game = InTheCity(script))
		{
			InTheHall(game);
			game.Exec("click m_Button_ApplyList");
			game.WaitForScreen(10, "UILabel  Dana");
			game.Exec("click m_Button_Refuse#2");
			TaskTests.WaitForGone(game, 10, "UILabel  Dana");   // the refusal's reply takes Dana off the list
			string left = game.WaitForScreen(10, "m_playerList/UI_UnionPlayerInfo/m_uipos/m_Label_PlayerName  UILabel  Corin");
			Assert.DoesNotContain("Dana", left);
			Assert.Equal(new byte[] { 0x35, 0x75, 0, 0, 1 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_JOIN_GROUP_APPLY_PROCESS));
			game.Exec("click m_Button_CloseUpl");

			// the leader picks the deputy who leads next, and the union list opens
			game.Exec("click m_Button_Quit");
			game.WaitForScreen(10, "m_Label_NextLeader1  UILabel  Aria", "m_Label_ULQuitDec  UILabel  Pick the deputy who leads next.");
			game.Exec("click m_Button_NextLeader1");
			game.Exec("click m_Button_ULQuitConfirm");
			game.WaitForScreen(10, "UI_Union/m_uipos/m_Anchor_Center/GameObject_UnionFirstStep/ButtonList/m_Button_CreateUnion");
			Assert.DoesNotContain("UI_UnionBuild/", game.Exec("show"));
			Assert.Equal(20002u, System.BitConverter.ToUInt32(Body(game, (ushort)MessageKind.ID_C2S_REQ_QUIT_GROUP), 0));
		}
	}

	[Fact]
	public void ADoubleTapOnTheApplicationsListsEachApplicationOnce()
	{
		using (GameRun game = InTheCity(Script("union.script")))
		{
			InTheHall(game);
			game.Exec("click m_Button_ApplyList");
			game.Exec("click m_Button_ApplyList");
			game.WaitForScreen(10, "UILabel  Dana");
			Assert.Equal(2, Sent(game).Count(id => id == (ushort)MessageKind.ID_C2S_REQ_GET_GROUP_JOIN_LIST));
			System.Threading.Thread.Sleep(500);   // the second reply
			string list = game.WaitForScreen(10, "UILabel  Corin");
			Assert.Equal(1, Regex.Matches(list, @"m_playerList/UI_UnionPlayerInfo/m_uipos/m_Label_PlayerName  UILabel  Corin").Count);
		}
	}

	[Fact]
	public void RemovedFromTheUnionTheHallClosesAndTheCityDropsItsMark()
	{
		// the push rides on the reply to the news; the login an hour later (23:13), after the union match's hours,
		// whose battles left would light the mark as well (UnionDayMatch* in ParameterConfig)
		string script = Script("union.script").Replace("Short:0 UInt:1700000000", "Short:0 UInt:1700003600");
		using (GameRun game = InTheCity(script + "\non 1254: 9022 UInt:10001\n"))
		{
			game.WaitForScreen(10, "m_Button_ArmyGroup/m_Sprite_ArmyGroupPoint  UISprite");
			InTheHall(game);
			game.Exec("wait 30");
			game.Exec("click m_Button_UnionDyn");
			string screen = game.WaitForScreen(10, "You have been removed from the union.");
			Assert.DoesNotContain("UI_UnionBuild/", screen);
			Assert.DoesNotContain("m_Sprite_ArmyGroupPoint", screen);
		}
	}

	[Fact]
	public void TheLeaderPraysAndClaimsAPrayerReward()
	{
		using (GameRun game = InTheCity(Script("union.script")))
		{
			InTheHall(game);
			game.Exec("click m_Button_UnionLevelup");
			// the prayers from UnionAddExp, the boxes from UnionExp level 2 (30, 60, 100, 150) at progress 40
			string pray = game.WaitForScreen(10, "m_Label_Add1  UILabel  Progress +20\\nUnion exp +60\\nUnion coins +80", "m_Label_Point2  UILabel  60");
			Assert.Contains("UI_UnionLvUp/m_uipos/m_Label_UnionContributionNum  UILabel  2500", pray);
			Assert.Contains("m_Sprite_Point1  UISprite  bigmap_yy_tips10002", pray);
			Assert.Contains("m_Sprite_Point2  UISprite  bigmap_yy_tips10001", pray);
			Assert.Contains("m_UnionContribution2  UISlider  0.333", pray);

			// 300 diamonds for the grand prayer is more than the player has
			game.Exec("click m_Button_Add2");
			game.Exec("click UI_UnionLvUp/m_uipos/m_Button_Confirm");
			game.WaitForScreen(10, "UI_MessageConfirm");
			Assert.DoesNotContain((ushort)MessageKind.ID_C2S_REQ_GROUP_PRAY, Sent(game));
			game.Exec("click m_Button_CloseAddConfirm");

			game.Exec("click m_Button_Add1");
			game.Exec("click UI_UnionLvUp/m_uipos/m_Button_Confirm");
			string prayed = game.WaitForScreen(10, "m_Label_ProcessNum1  UILabel  60", "m_Sprite_Point2  UISprite  bigmap_yy_tips10002");
			Assert.Equal(new byte[] { 2 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_GROUP_PRAY));
			Assert.Contains("m_Label_HadAdd1", prayed);
			Assert.DoesNotContain("m_Button_Add0", prayed);

			game.Exec("click m_Button_Point1");
			game.WaitForScreen(10, "m_Label_text  UILabel  Reach 30 prayer progress to claim.");
			game.Exec("click UI_TaskDailyAward/m_uipos/m_Button_Confirm");
			game.WaitForScreen(10, "m_Sprite_Point1  UISprite  bigmap_yy_tips10003");
			Assert.Equal(new byte[] { 0 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_GET_GROUP_PRAY_REWARD));

			// the union shop: its goods for union coins, and the feats a union's level unlocks (level 2: the first)
			game.Exec("click m_Button_Close");
			game.Exec("click m_Button_UnionShop");
			string shop = game.WaitForScreen(10, "m_ItemList1/UI_ShopItemCommon/m_uipos/m_Label_ItemName  UILabel  Skill Stone", "m_Label_UnionCoin  UILabel  2,500");
			Assert.Equal(new byte[] { 8, 0 }, Body(game, (ushort)MessageKind.ID_C2S_PLAYERSHOPITEM));
			Assert.Contains("m_Price/m_Label_Buy  UILabel  [00FFFF]300[-]", shop);
			game.Exec("click m_Button_Shop2");
			string feats = game.WaitForScreen(10, "m_ItemList2/UI_ShopItemBig/m_uipos/m_Label_DescTip  UILabel  Stone Cache");
			Assert.Equal(1, Regex.Matches(feats, @"UI_ShopItemBig/m_uipos/m_Sprite_SellLock  UISprite").Count);
		}
	}

	[Fact]
	public void TheLeaderFeedsTheSacredBeastUntilTheOfferingsRunOutAndRaisesASkill()
	{
		using (GameRun game = InTheCity(Script("union.script")))
		{
			InTheHall(game);
			game.Exec("click m_Button_UnionSacred");
			// level 2 of UnionSacred: 800 exp, 3 offerings a feed; the skills of UnionSkill, Fury locked below level 3
			string sacred = game.WaitForScreen(10, "m_Label_UnionSacredEXPNum2  UILabel  /800", "m_Label_SacredFeedDes  UILabel  Each feed uses 3 offerings.");
			Assert.Contains("m_Union_sacred_EXP  UISlider  0.375", sacred);
			Assert.Contains("m_Label_SacredFeedStuffCount  UILabel  [29b609]6[-]", sacred);
			Assert.Contains("Brann fed the beast. Critical x3! Exp +150, contribution +30. Got []Skill Stone[-] x1.", sacred);
			Assert.Contains("m_Lable_Ssunlocklv  UILabel  Opens at sacred level 3", sacred);
			game.Exec("wait 30");   // the beast's model loads (GetBossCallBack): a feed answered before it throws in UpdateExp2

			game.Exec("click m_Button_Sacredfeed");
			string fed = game.WaitForScreen(10, "Hero fed the beast. Critical x2! Exp +100, contribution +20.", "m_Label_UnionSacredEXPNum1  UILabel  400");
			Assert.Contains("m_Label_SacredFeedStuffCount  UILabel  [29b609]3[-]", fed);
			Assert.Contains("UI_UnionSacred/m_uipos/m_Sprite_FeedCrit", fed);
			Assert.Equal(new byte[] { 8, 0, 0, 0, 0xF0, 0xC9, 0x53, 0x65 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_FEED_GROUP_BOSS));
			game.Exec("click m_Button_Sacredfeed");
			game.WaitForScreen(10, "m_Label_SacredFeedStuffCount  UILabel  [FF0000]0[-]");
			// no offerings left: where to get them, and no third feed
			game.Exec("click m_Button_Sacredfeed");
			game.WaitForScreen(10, "UI_ItemFromInfo/");
			Assert.Equal(2, Sent(game).Count(id => id == (ushort)MessageKind.ID_C2S_REQ_FEED_GROUP_BOSS));

			// Vitality from level 1 to 2, its last level
			game.Exec("click m_Button_SacredSkillUp#1");
			string raised = game.WaitForScreen(10, "m_Label_SacredSkillLevelNum  UILabel  2", "m_Lable_Sacredskilllvmax");
			Assert.Equal(new byte[] { 1, 0 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_UP_GROUP_BOSS_SKILL));
			Assert.Contains("m_Label_SacredSkillProp1  UILabel  HP+300", raised);

			// the whole feed list: the two feeds and the two of the beast info
			game.Exec("click m_Button_feedlistName");
			string list = game.WaitForScreen(10, "UI_UnionSacredFeedList/");
			Assert.Equal(4, Regex.Matches(list, @"UI_UnionSacredFeedList/\S*  UILabel  [^\n]* fed the beast\.").Count);
		}
	}

	[Fact]
	public void AMembersWhisperGoesToHimOnThisServerAfterAPlayerOfAnotherServerWasPicked()
	{
		// a world line from Zed of server 7, his card opened in the chat; then the whisper from a member's card goes
		// to the member on this server (1006), not to server 7
		string zed = "\non 1296: 9033 UShort:0 Byte:1 UInt:7 UInt:30001 String:Zed Byte:12 Byte:2 Byte:1 Byte:1 UShort:5 \"String:Hi yo\"\n";
		using (GameRun game = InTheCity(Script("union.script") + zed))
		{
			game.Exec("click m_Button_chatinto");
			game.Exec("click m_Button_WorldChatRoom");
			game.Exec("type UI_PlayerChat/m_uipos/m_Input_ChatInputbg Hello");
			game.Exec("click UI_PlayerChat/m_uipos/m_Button_EnterChat");
			game.WaitForScreen(10, "Label_ChatInfo  UILabel  Hi yo");
			game.Exec("click GameObject_ChatInfos/m_ChatInfo_HeadIcon");
			game.WaitForScreen(10, "m_Label_theplayername  UILabel  Zed");
			game.Exec("click UI_ChatPlayerInfo/m_Button_close");
			game.Exec("click UI_PlayerChat/m_uipos/m_Button_Chat");
			InTheHall(game);
			game.Exec("click m_Button_UnionPlayerList");
			game.WaitForScreen(10, "m_PlayerListPos/UI_UnionPlayerInfo/m_uipos/m_Label_PlayerName  UILabel  Brann");
			game.Exec("click m_Button_PlayerInfo#3");
			game.WaitForScreen(10, "UI_UnionPlayerInformation/m_uipos/m_Label_PlayerName  UILabel  Brann");
			game.Exec("click UI_UnionPlayerInformation/m_uipos/m_Button_Chat");
			game.WaitForScreen(10, "m_Label_SiLiaoPlayerName  UILabel  To Bra");
			game.Exec("type UI_PlayerChat/m_uipos/m_Input_ChatInputbg Raid now");
			game.Exec("click UI_PlayerChat/m_uipos/m_Button_EnterChat");
			TaskTests.WaitForRequests(game, 10, (ushort)MessageKind.ID_C2S_REQUESTTALK, 1);
			Assert.Equal(new byte[] { 1, 0x23, 0x4E, 0, 0 }, Body(game, (ushort)MessageKind.ID_C2S_REQUESTTALK).Take(5).ToArray());   // private, to Brann
		}
	}
}
