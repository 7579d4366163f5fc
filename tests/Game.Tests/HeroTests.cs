using System.Linq;
using Xunit;

// Heroes: the roster and recruiting, level-up with exp items, equipment, evolution,
// skills and secret arts, from the main city's hero button.
[Collection("Game")]
public class HeroTests
{
	// the default script's known account, in the main city with the hero list open
	static GameRun OpenHeroList(string script = null)
	{
		GameRun game = new GameRun(script);
		game.WaitForScreen(60, "m_Label_ServerName  UILabel  Server 1");
		game.Exec("click m_uipos/m_Button_Close");
		game.Exec("click m_Button_Guest");
		game.WaitForScreen(60, "m_Label_AvatarName  UILabel  [feffd2]Hero");
		// Waiting for UI_herolist/ makes sure the list's clones exist before any test clicks in
		// them.
		game.Exec("click m_ConsumePos/m_HeroList");
		game.WaitForScreen(10, "UI_herolist/");
		return game;
	}

	// Blade's detail, from the hero list's front-row tab; his power there
	static int OpenBlade(GameRun game)
	{
		// The front-row tab narrows the list, and ClickWhere then picks the clone whose name label
		// shows Blade, not a fixed place in the list.
		game.Exec("click Stance/m_ForButton");
		game.ClickWhere("m_heroList/UI_HerolistInfo", "m_Label_HeroName  UILabel  [feffd2]Blade[-]");
		string screen = game.WaitForScreen(10, "UI_HeroCard/m_UI_pos/m_Sprite_HeroInfoBG/m_Label_name  UILabel  [feffd2]Blade[-]");
		// Parsed from the detail's ability label; tests compare later powers as this plus a gain,
		// e.g. power + 100 after one level-up.
		return Number(screen, "HeroAbilityBoard/m_Label_Ability");
	}

	// the default script with its rule lines for a request replaced
	static string Script(ushort request, string rules)
	{
		// A backslash-newline continues a rule onto the next line. Joining those first keeps a
		// continued rule on one line, so the filter drops it whole; "a \\⏎b" becomes "a  b".
		string[] lines = GameServer.Script.Default.Replace("\\\n", " ").Split('\n');
		// The prefix needs a colon right after the id, so a conditional rule such as "on 1102
		// @0=0:" is kept; the refused-evolution test filters that prefix itself. The new rules go
		// after every remaining one.
		return string.Join("\n", lines.Where(l => !l.StartsWith("on " + request + ":"))) + "\n" + rules + "\n";
	}

	// the hero list's cards as "name power" (an unowned hero: "name stones/needed")
	static string[] Cards(string screen)
	{
		// Only the three labels under the list's info clones are kept, in the order `show` prints
		// them, and field [2] of each line is its text.
		return screen.Split('\n').Where(l => l.Contains("UI_herolist/View/m_heroList/UI_HerolistInfo/") &&
			(l.Contains("m_Label_HeroName") || l.Contains("m_Label_HeroPower  UILabel  ") || l.Contains("m_Label_SoulStoneNum")))
			.Select(l => l.Split(new[] { "  " }, System.StringSplitOptions.None)[2]).ToArray();
	}

	// the number a label (the line ending in PATH) shows
	static int Number(string screen, string path)
	{
		// First throws when no label ends in PATH, and int.Parse throws on colour tags like
		// [ff0404], so this suits only labels showing a bare number.
		string line = screen.Split('\n').First(l => l.Contains(path + "  UILabel  "));
		return int.Parse(line.Split(new[] { "  " }, System.StringSplitOptions.None)[2]);
	}

	/// <summary>
	/// Counts what has been recorded so far without waiting, so tests call it only after a
	/// WaitForScreen or a wait that follows the reply.
	/// </summary>
	static int Sent(GameRun game, ushort id)
	{
		return game.Server.Requests().Count(r => r.m_usID == id);
	}

	[Fact]
	public void TheRosterFiltersByStanceRecommendsTeamsRecruitsFromSoulStonesAndShowsAHerosDetail()
	{
		using (GameRun game = OpenHeroList())
		{
			string[] cards = Cards(game.Exec("show"));
			// Indexes 1 and 3 are the two powers, left out because they are computed; the lead's
			// name keeps a trailing \0. Blade's power (cards[3]) is kept as the base for the bond
			// check.
			Assert.Equal(new[] { "[feffd2]Hero\0[-]", "[feffd2]Blade[-]", "10/10", "Archer", "3/10", "Mage" }, cards.Where((c, i) => i != 1 && i != 3));
			int blade = int.Parse(cards[3]);

			game.Exec("click Stance/m_ForButton");
			// The front tab keeps only the two owned heroes, with the same powers as the full
			// list.
			Assert.Equal(new[] { "[feffd2]Hero\0[-]", cards[1], "[feffd2]Blade[-]", cards[3] }, Cards(game.Exec("show")));

			game.Exec("click Stance/m_BackRecommend");
			string screen = game.Exec("show");
			Assert.Contains("m_Label_hrlTitle  UILabel  Vanguard", screen);
			Assert.Contains("m_GameObject_heropos2/m_Label_HeroName2  UILabel  Archer", screen);
			// The recommend view replaces the list, so no card lines are left.
			Assert.Empty(Cards(screen));

			// too few soul stones: the preview, and no call
			game.Exec("click Stance/m_MidButton");
			game.Exec("click m_heroList/UI_HerolistInfo");
			game.WaitForScreen(10, "UI_HerolistInt/m_uipos/m_Label_HeroName  UILabel  Mage", "UI_HerolistInt/m_uipos/m_Label_SoulStoneNum  UILabel  3/10");
			// The Mage preview opened at 3/10 stones, and no call request was made.
			Assert.Equal(0, Sent(game, (ushort)MessageKind.ID_C2S_CALLHERO));
			game.Exec("click UI_HerolistInt/m_uipos/m_Button_Close");

			// enough: the call, the new hero shown and in the list, its bond (level 1: 100 power) switched on for Blade
			game.Exec("click Stance/m_BackButton");
			game.Exec("click m_heroList/UI_HerolistInfo");
			game.WaitForScreen(20, "m_Label_Title1  UILabel  New hero: Archer");
			// Single also proves that exactly one call was sent, with the one byte 14.
			Assert.Equal(new byte[] { 14 }, game.Server.Requests().Single(r => r.m_usID == (ushort)MessageKind.ID_C2S_CALLHERO).m_body);
			// its share button hands ShowMessage 30005's text to the device's share
			game.Exec("click UI_HeroGet/m_uipos/m_Button_Share");
			Assert.Contains("device: FacebookShare(I just recruited Archer!)", game.Log);
			game.Exec("click UI_HeroGet/m_uipos/m_Button_Close");
			game.Exec("click Stance/m_AllButton");
			cards = Cards(game.Exec("show"));
			// Skip(2) passes the lead's name and power. Blade's power now includes the bond's 100
			// (a base of 900 would read 1000), and Archer now shows as owned.
			Assert.Equal(new[] { "[feffd2]Blade[-]", (blade + 100).ToString(), "[feffd2]Archer[-]" }, cards.Skip(2).Take(3));
			// Skip(6) passes Archer's power, which is computed; Mage is still unowned at 3/10.
			Assert.Equal(new[] { "3/10", "Mage" }, cards.Skip(6));

			game.Exec("click Stance/m_ForButton");
			game.ClickWhere("m_heroList/UI_HerolistInfo", "m_Label_HeroName  UILabel  [feffd2]Blade[-]");
			screen = game.WaitForScreen(10, "UI_HeroCard/m_UI_pos/m_Sprite_HeroInfoBG/m_Label_name  UILabel  [feffd2]Blade[-]", "Label_AtrName  UILabel  HP");
			// The HP from the card's secondary attribute row must equal the detail page's HP
			// label, so the two views agree.
			int hp = Number(screen, "m_GameObject_SecAtr(Clone)/Label_AtrNum");
			game.Exec("click UI_HeroAttribute/m_uipos/m_Button_DetailInfo");
			game.WaitForScreen(10, "UI_HeroDetailInfoPro/m_UI_pos/DragBox/m_Panel/GameObject_MainAtr/m_HeroHP/m_Label_HP  UILabel  " + hp,
				"m_GameObject_Title/m_Label_Ability  UILabel  " + (blade + 100));
			game.Exec("click m_HeroRelShipButton");
			game.WaitForScreen(10, "m_Label_RelShipTitle  UILabel  Sword and Bow", "m_Label_RelShipLvl  UILabel  Lv.1", "m_Label_RelShipCurPro  UILabel  HP+50");

			// the lead has no bond ("0"): its page opens empty
			game.Exec("click UI_HeroDetailInfo/m_TopTitle/m_CloseButton");
			// With no #n the click takes the first clone, the lead, on the front tab.
			game.Exec("click m_heroList/UI_HerolistInfo");
			game.Exec("click UI_HeroAttribute/m_uipos/m_Button_DetailInfo");
			// The lead's empty bond must open with no error reply from the console and no
			// IndexOutOfRange in the log.
			Assert.DoesNotContain("error", game.Exec("click m_HeroRelShipButton"));
			game.Exec("wait 10");
			Assert.DoesNotContain("IndexOutOfRange", game.Log);
		}
	}

	[Fact]
	public void AnExpPotionLevelsBladeUpToTheRepliedExpAndTheBagCountDrops()
	{
		using (GameRun game = OpenHeroList())
		{
			int power = OpenBlade(game);
			game.Exec("click UI_HeroAttribute/m_uipos/m_Button_addexp");
			// Before eating: level 1 at half exp, with 5 potions in the bag.
			game.WaitForScreen(10, "m_heroList/13/m_Label_lv  UILabel  1", "m_heroList/13/m_EXP  UISlider  0.5", "m_ItemList/UI_ItemIcon/m_num  UILabel  5");
			game.Exec("click m_heroList/13");
			game.WaitForScreen(10, "m_heroList/13/m_Label_lv  UILabel  2", "m_ItemList/UI_ItemIcon/m_num  UILabel  4");
			// Waits until one USE_ITEM is recorded, so the Single below does not race the socket.
			TaskTests.WaitForRequests(game, 10, (ushort)MessageKind.ID_C2S_USE_ITEM, 1);
			// Byte 13 matches the m_heroList/13 entry, followed by two little-endian 4-byte
			// values, 1 and 1.
			Assert.Equal(new byte[] { 13, 1, 0, 0, 0, 1, 0, 0, 0 }, game.Server.Requests().Single(r => r.m_usID == (ushort)MessageKind.ID_C2S_USE_ITEM).m_body);
			game.Exec("wait 5");   // its reply (5023) in before the view closes
			game.Exec("click UI_heroAddExp/View/m_CloseButton");
			game.WaitForScreen(10, "UI_HeroAttribute/m_uipos/m_Label_HeroLv  UILabel  Lv.2", "m_ProgressBar_exp  UISlider  0.5",
				"m_Label_HeroExp  UILabel  50", "m_Label_HeroNextExp  UILabel  100", "HeroAbilityBoard/m_Label_Ability  UILabel  " + (power + 100));
		}
	}

	[Fact]
	public void WithNoExpPotionsTheHeroEatsNothingAndThePotionShowsWhereToGetIt()
	{
		// Turning the 5 after "Short:1" into 0 empties the bag of the potion that showed 5 in the
		// other test.
		string script = GameServer.Script.Default.Replace("Short:1 UShort:5", "Short:1 UShort:0");
		using (GameRun game = OpenHeroList(script))
		{
			OpenBlade(game);
			game.Exec("click UI_HeroAttribute/m_uipos/m_Button_addexp");
			game.WaitForScreen(10, "m_heroList/13/m_Label_lv  UILabel  1");
			game.Exec("click m_heroList/13");
			game.Exec("click m_ItemList/UI_ItemIcon");
			game.WaitForScreen(10, "UI_ItemFromInfo/m_uipos/m_Label_ItemName  UILabel  Small Exp Potion", "Dropped in stages and sold in the shop.");
			// Clicking the potion opens its source page; the hero's click sent nothing.
			Assert.Equal(0, Sent(game, (ushort)MessageKind.ID_C2S_USE_ITEM));
		}
	}

	[Fact]
	public void BladeWearsComposesEnhancesUntilGoldRunsShortAndWearsTheRestWithOneKey()
	{
		using (GameRun game = OpenHeroList())
		{
			int power = OpenBlade(game);
			game.WaitForScreen(10, "m_Label_EquipState1  UILabel  Can equip", "m_Label_EquipState2  UILabel  Can compose");
			game.Exec("click UI_HeroEquips/m_uipos/m_Button1");
			game.Exec("click UI_ItemInfo/m_Button0");
			// One piece worn adds 8 to the power.
			game.WaitForScreen(10, "UI_HeroEquips/m_uipos/m_IconEquip1  UISprite  icon_equip_1  enabled", "m_Label_Ability  UILabel  " + (power + 8));
			// Blade's 13, then slot 0 for the first piece.
			Assert.Equal(new byte[] { 13, 0 }, game.Server.Requests().Single(r => r.m_usID == (ushort)MessageKind.ID_C2S_WEAREQUIP).m_body);

			game.Exec("click UI_HeroEquips/m_uipos/m_Button2");
			game.Exec("click UI_ItemInfo/m_Button1");
			game.WaitForScreen(10, "UI_ItemCompound/ItemPicPos2/PicPos1  UILabel  3/3[-]");
			game.Exec("click Button_Compound");
			game.WaitForScreen(10, "m_Label_EquipState2  UILabel  Can equip", "UI_ItemCompound/ItemPicPos2/PicPos1  UILabel  [ff0000]0[-]/3[-]");
			// Read little-endian, the four bytes give 0x0520 (1312).
			Assert.Equal(new byte[] { 0x20, 5, 0, 0 }, game.Server.Requests().Single(r => r.m_usID == (ushort)MessageKind.ID_C2S_COMPOSEEQUIP).m_body);
			game.Exec("click UI_ItemInfo/m_Button_close");

			// the second enhance costs 5000 of the 700 gold left: the gold's sources, no request
			game.Exec("click m_IntensifyButton");
			// A full enhance takes two steps, and the first costs 200 gold.
			game.WaitForScreen(10, "m_Label_intensifyLv  UILabel  0/2", "m_Label_OneTimeneedGoldNum  UILabel  200");
			game.Exec("click m_Button_OneTimeup");
			// The red 5000 is the next step's price; the power has now gained 13 (8 worn plus 5
			// from the enhance).
			game.WaitForScreen(10, "m_Label_intensifyLv  UILabel  1/2", "m_Label_LvNum1  UILabel  1", "m_Label_OneTimeneedGoldNum  UILabel  [ff0404]5000[-]", "m_Label_Ability  UILabel  " + (power + 13));
			game.Exec("click m_Button_OneTimeup");
			game.WaitForScreen(10, "UI_ItemFromInfo/m_uipos/m_Label_ItemName  UILabel  Gold");
			// Single shows the second click sent nothing; it opened the Gold sources instead.
			Assert.Equal(new byte[] { 13, 1 }, game.Server.Requests().Single(r => r.m_usID == (ushort)MessageKind.ID_C2S_UPGRID_LEVEL).m_body);

			game.Exec("click m_EquipsButton");
			game.Exec("click m_ButtonOnebuttonEquip");
			game.WaitForScreen(10, "UI_HeroEquipOnebuttonInfo/m_uipos/m_Labell_NeedGold  UILabel  200");
			game.Exec("click m_Button_Confirm");
			game.WaitForScreen(10, "m_IconEquip2  UISprite  icon_equip_2  enabled", "m_IconEquip3  UISprite  icon_equip_3  enabled",
				"m_IconEquip4  UISprite  icon_equip_4  enabled", "m_IconEquip5  UISprite  icon_equip_5  enabled", "m_Label_Ability  UILabel  " + (power + 31));
			// A count of 2, then two byte pairs; with the four further pieces the total gain is
			// 31, i.e. 18 more than the 13 before.
			Assert.Equal(new byte[] { 2, 0x22, 5, 0x23, 5 }, game.Server.Requests().Single(r => r.m_usID == (ushort)MessageKind.ID_C2S_ONE_KEY_COMPOSEEQUIP_REQ).m_body);
			Assert.Equal(new byte[] { 13 }, game.Server.Requests().Single(r => r.m_usID == (ushort)MessageKind.ID_C2S_ONE_KEY_EQUIP_REQ).m_body);
		}
	}

	[Fact]
	public void BladeTradesSoulStonesEvolvesThroughABreakthroughLearnsTheUnlockedSkillAndLevelsASkill()
	{
		// the soul-stone trade answers 1115 with the stones traded (the default script's 1115 is the exp potion's)
		using (GameRun game = OpenHeroList(Script((ushort)MessageKind.ID_C2S_USE_ITEM, "on 1115: 5021 Byte:101 UShort:2 UShort:114 Int:-1 UShort:113 Int:1")))
		{
			OpenBlade(game);
			game.Exec("click m_EvolutionButton");
			game.WaitForScreen(10, "m_Sprite_ItemIcon/Anchor_LeftTop_ItemIcon/m_Label_num  UILabel  5", "m_Label_needItem  UILabel  2");
			game.Exec("click m_Button_HCom");
			game.WaitForScreen(10, "m_Sprite_itemHS  UISprite  icon_soul_archer", "m_Label_nextHS  UILabel  1");
			game.Exec("click m_Button_HconBtn1");
			game.WaitForScreen(10, "Anchor_LeftTop_ItemIcon/m_Label_num  UILabel  6");
			// The trade goes out as USE_ITEM with 114 in place of the potion's id.
			Assert.Equal(new byte[] { 13, 114, 0, 0, 0, 1, 0, 0, 0 }, game.Server.Requests().Single(r => r.m_usID == (ushort)MessageKind.ID_C2S_USE_ITEM).m_body);

			game.Exec("click m_Button_Bigup");
			game.WaitForScreen(10, "UI_EvolutionSucceed/m_UI_pos/Group_add/m_Label_add0  UILabel  [3eff00]HP+10[-]",
				"UI_LearnSkillInfo/UI_Pos/Label_SkillName  UILabel  Iron Guard", "Anchor_LeftTop_ItemIcon/m_Label_num  UILabel  4");
			// The first byte is 0 for an evolution; the stage-up test below sends 1 with the same
			// hero.
			Assert.Equal(new byte[] { 0, 13 }, game.Server.Requests().Single(r => r.m_usID == (ushort)MessageKind.ID_C2S_UPDATEQUALITY).m_body);

			game.Exec("click m_SkillButton");
			game.WaitForScreen(10, "m_Label_skillLV0  UILabel  Lv.1", "m_Label_skillNeed0  UILabel  150", "m_Label_skillNeedStar2  UILabel  Unlocks at star 1");
			game.Exec("click m_Button_Up0");
			game.WaitForScreen(10, "m_Label_skillLV0  UILabel  Lv.2", "m_Label_skillDes0  UILabel  Slashes upward.[F36336]\\nDeals 140 damage.", "m_Label_skillNeed0  UILabel  200");
			// Blade's 13, then four more bytes for the skill request.
			Assert.Equal(new byte[] { 13, 0x16, 5, 0, 0, 0 }, game.Server.Requests().Single(r => r.m_usID == (ushort)MessageKind.ID_C2S_UP_SKILL_LEVEL).m_body);
		}
	}

	[Fact]
	public void AnEvolutionTheServerRefusesLeavesTheUpgradeButtonUsable()
	{
		// 1102 answered with Ret_Error (4) and nothing taken
		string script = string.Join("\n", GameServer.Script.Default.Split('\n').Where(l => !l.StartsWith("on 1102 @0=0:"))) + "\non 1102 @0=0: 5016 Byte:0 Byte:13 Byte:4 Byte:19\n";
		using (GameRun game = OpenHeroList(script))
		{
			OpenBlade(game);
			game.Exec("click m_EvolutionButton");
			game.WaitForScreen(10, "m_Label_needItem  UILabel  2");
			game.Exec("click m_Button_Bigup");
			// After the refusal the upgrade button reads enabled again, and only one request went
			// out.
			game.WaitForScreen(10, "m_Anchor_LeftCenter_ShowBigCurInfo/m_Button_Bigup  UIButton  -  enabled");
			Assert.Equal(1, Sent(game, (ushort)MessageKind.ID_C2S_UPDATEQUALITY));
		}
	}

	// Blade's five pieces worn (the hero list's equip mask 31)
	const string AllWorn = "Byte:13 Byte:1 Int:150 Byte:19 Byte:0 Byte:31";

	[Fact]
	public void BladeWithFivePiecesWornGoesUpAStageAndTheResultShowsItsGainsAndNewSkill()
	{
		// 31 is binary 11111, one bit per worn piece, in place of the default 0.
		using (GameRun game = OpenHeroList(GameServer.Script.Default.Replace("Byte:13 Byte:1 Int:150 Byte:19 Byte:0 Byte:0", AllWorn)))
		{
			OpenBlade(game);
			game.WaitForScreen(10, "UI_HeroEquips/m_uipos/m_Button7up  UIEventListener");
			game.Exec("click m_Button7up");
			string screen = game.WaitForScreen(10, "UI_HeroEquipUpInfo/m_uipos/m_Label_ConsumeNum  UILabel  300",
				"m_GameObject_NewSkill(Clone)/Label_SkillName  UILabel  Iron Guard", "m_IconEquip5  UISprite  icon_equip_5  disabled");
			// The result's name and gain labels, in pairs; the Label_attvalue lines are left out.
			Assert.Equal(new[] { "HP", "+40", "Attack", "+12" }, screen.Split('\n').Where(l => l.Contains("m_GameObject_UP(Clone)/Label_att") && !l.Contains("Label_attvalue"))
				.Select(l => l.Split(new[] { "  " }, System.StringSplitOptions.None)[2]));
			Assert.Equal(new byte[] { 1, 13 }, game.Server.Requests().Single(r => r.m_usID == (ushort)MessageKind.ID_C2S_UPDATEQUALITY).m_body);
		}
	}

	[Fact]
	public void TooFewSoulStonesAndTooLittleGoldAreRefusedWithWhereToGetThem()
	{
		// the stage-up costs 300 gold (HeroEquip 13/0) of the 100: refused (MessageTip's ShowMsg_Enough_Money has no text), no 1102
		string script = GameServer.Script.Default.Replace("Int:100 Int:1000 Int:20", "Int:100 Int:100 Int:20").Replace("Short:113 UShort:5", "Short:113 UShort:1")
			.Replace("Byte:13 Byte:1 Int:150 Byte:19 Byte:0 Byte:0", AllWorn);
		using (GameRun game = OpenHeroList(script))
		{
			OpenBlade(game);
			game.WaitForScreen(10, "UI_HeroEquips/m_uipos/m_Button7up  UIEventListener");
			game.Exec("click m_Button7up");
			game.Exec("click m_EvolutionButton");
			game.Exec("click m_Button_Bigup");
			game.WaitForScreen(10, "UI_ItemFromInfo/m_uipos/m_Label_ItemName  UILabel  Blade Soul Stone");
			game.Exec("click ui_ItemFromPanel/m_Button_FromBack");
			game.Exec("click m_SkillButton");
			game.WaitForScreen(10, "m_Label_skillNeed0  UILabel  [f00500]150[-]");
			game.Exec("click m_Button_Up0");
			game.WaitForScreen(10, "UI_ItemFromInfo/m_uipos/m_Label_ItemName  UILabel  Gold");
			// Because the two counts are summed, a zero means neither request was sent.
			Assert.Equal(0, Sent(game, (ushort)MessageKind.ID_C2S_UPDATEQUALITY) + Sent(game, (ushort)MessageKind.ID_C2S_UP_SKILL_LEVEL));
		}
	}

	[Fact]
	public void ASecretArtGoesUpAndIsCancelledAsTheRepliesSay()
	{
		using (GameRun game = OpenHeroList())
		{
			int power = OpenBlade(game);
			game.Exec("click m_CheatsButton");
			game.WaitForScreen(10, "m_GameObject_Icon1Pos1/m_UI_CheatsSkillIcon(Clone)/m_Label_textlv  UILabel  0/3", "m_Label_CHAbilityNum  UILabel  " + power);
			game.Exec("click m_GameObject_Icon1Pos1/m_UI_CheatsSkillIcon(Clone)/m_Sprite_CheatsIcon");
			game.WaitForScreen(10, "m_Label_NextAddProp  UILabel  Attack+5", "m_Label_TCostM  UILabel  100");
			game.Exec("click m_Button_TipsLvUp");
			game.WaitForScreen(10, "m_GameObject_Icon1Pos1/m_UI_CheatsSkillIcon(Clone)/m_Label_textlv  UILabel  1/3", "m_Label_CheatsAllProp  UILabel  Attack+5",
				"m_Label_CHAbilityNum  UILabel  " + (power + 10));
			// Bytes 0, 13, 1: Blade's 13 sits between a leading 0 and the art's 1.
			Assert.Equal(new byte[] { 0, 13, 1 }, game.Server.Requests().Single(r => r.m_usID == (ushort)MessageKind.ID_C2S_REQ_UP_HERO_CHEAT).m_body);

			game.Exec("click m_CloseCheatsTips");
			game.Exec("click m_Button_SkillReturnBottom");
			game.Exec("click m_GameObject_Icon1Pos1/m_UI_CheatsSkillIcon(Clone)/m_Sprite_CheatsIcon");
			game.WaitForScreen(10, "m_Label_ReturnStuff  UILabel  Secret Scroll+1", "m_Label_SRCostZNumTips  UILabel  20");
			game.Exec("click m_Button_SkillReturnTips");
			// Cancelling returns the art to 0/3 and the power to its base.
			game.WaitForScreen(10, "m_GameObject_Icon1Pos1/m_UI_CheatsSkillIcon(Clone)/m_Label_textlv  UILabel  0/3", "m_Label_CHAbilityNum  UILabel  " + power);
			Assert.Equal(new byte[] { 13, 1 }, game.Server.Requests().Single(r => r.m_usID == (ushort)MessageKind.ID_C2S_REQ_CANCEL_HERO_CHEAT).m_body);
		}
	}
}
