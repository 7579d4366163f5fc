using System;
using System.IO;
using System.Linq;
using Xunit;

// Bag and items, shops and the mall, the bar's lucky draw (issue 15): each from the main city of the
// known account, against the default reply script's rules for them.
[Collection("Game")]
public class BagShopDrawTests
{
	// The default script, with the given rules in place of those it has for the same requests.
	static string Script(params string[] rules)
	{
		string[] ids = rules.Select(r => r.Substring(0, r.IndexOf(':') + 1)).ToArray();
		string[] lines = File.ReadAllText(Path.Combine(GameRun.Repo, "stubs", "GameServer", "default.script")).Split('\n');
		bool dropping = false;
		string kept = string.Join("\n", lines.Where(l =>
		{
			bool drop = dropping || ids.Any(id => l.StartsWith(id));
			dropping = drop && l.TrimEnd().EndsWith("\\");
			return !drop;
		}));
		return kept + "\n" + string.Join("\n", rules) + "\n";
	}

	static GameRun City(string script = null)
	{
		GameRun game = new GameRun(script);
		game.WaitForScreen(60, "m_Label_ServerName  UILabel  Server 1");
		game.Exec("click m_uipos/m_Button_Close");
		game.Exec("click m_Button_Guest");
		game.WaitForScreen(60, "m_Label_AvatarName  UILabel  [feffd2]Hero[-]");
		return game;
	}

	// The number an item icon shows: its m_num label, the line after the icon's sprite.
	static string Count(string screen, string icon)
	{
		string[] lines = screen.Split('\n');
		int at = Array.FindIndex(lines, l => l.EndsWith("/UI_ItemIcon  UISprite  " + icon + "  enabled"));
		string num = lines.Skip(at + 1).First(l => l.Contains("/m_num  UILabel  "));
		return num.Substring(num.IndexOf("UILabel  ") + 9).Replace("  enabled", "");
	}

	// Clicks the bag's icon of this item (the bag's icons share their name).
	static void ClickIcon(GameRun game, string screen, string icon)
	{
		string[] icons = screen.Split('\n').Where(l => l.Contains("/m_icons/UI_ItemIcon  UISprite  ")).ToArray();
		int n = Array.FindIndex(icons, l => l.EndsWith("  " + icon + "  enabled")) + 1;
		Assert.True(n > 0, icon + " is not in the bag");
		game.Exec("click m_icons/UI_ItemIcon#" + n);
		game.Exec("wait 5");
	}

	static byte[][] Sent(GameRun game, ushort id)
	{
		return game.Server.Requests().Where(r => r.m_usID == id).Select(r => r.m_body).ToArray();
	}

	[Fact]
	public void TheBagListsItsItemsByKindUsesSellsOpensGiftsAndShowsWhereTheyComeFrom()
	{
		// using an item: a potion less, and what a chest gives
		using (GameRun game = City(Script("on 1115: 5021 Byte:101 UShort:1 UShort:1502 Int:-1", "on 1115: 9029 Byte:2 UInt:1501 UInt:5 UInt:51 UInt:100")))
		{
			// a random box waiting at the city opens in the box screen, and shows what the chest gave
			game.WaitForScreen(30, "UI_OpenGift/m_uipos/m_Label_GiftName  UILabel  Mystery Box");
			game.Exec("click m_Button_OpenGift");
			game.WaitForScreen(10, "m_Label_boxnum  UILabel  Boxes: 3");
			game.Exec("click m_Button_OpenBox");
			string box = game.WaitForScreen(10, "m_Label_ItemDec1  UILabel  Opening 1", "m_Label_boxnum  UILabel  Boxes: 2");
			Assert.Equal("5", Count(box.Substring(box.IndexOf("m_GetItemPos/")), "icon_shard"));
			Assert.Equal(new byte[] { 1, 0xE1, 5, 0, 0, 1, 0, 0, 0 }, Sent(game, 1115)[0]);
			game.Exec("click UI_AnduyaBox/m_uipos/m_Button_close");

			// the bag lists the login data's items with what the chest gave (5 shards; the reply to a use takes a potion), each kind in its tab
			game.Exec("click m_Lead");
			game.Exec("wait 10");
			game.Exec("click m_Button_Bag");
			string bag = game.WaitForScreen(10, "m_icons/UI_ItemIcon  UISprite  icon_coin");
			Assert.Equal(new[] { "17", "4", "2", "1", "3", "4" },
				new[] { "icon_shard", "icon_potion", "icon_chest", "icon_pack", "icon_box", "icon_coin" }.Select(i => Count(bag, i)).ToArray());
			game.Exec("click Button_Bag2");
			game.Exec("wait 5");
			string chips = game.Exec("show");
			Assert.DoesNotContain("icon_potion", chips);
			ClickIcon(game, chips, "icon_shard");
			game.WaitForScreen(10, "UI_ItemInfo/m_itemName  UILabel  Iron Shard");

			// one sold: the gold and the bag change as the reply says
			game.Exec("click m_ButtonDecompose");
			game.WaitForScreen(10, "m_Label_HaveNum  UILabel  Owned: 17", "m_Label_sellnummax  UILabel  20");
			game.Exec("click m_Button_confirm");
			Assert.Equal("16", Count(game.WaitForScreen(10, "m_Label_Money  UILabel  1,020"), "icon_shard"));
			Assert.Equal(new byte[] { 0xDD, 5, 0, 0, 1, 0 }, Sent(game, 1138).Single());

			// a potion used
			game.Exec("click Button_Bag4");
			game.Exec("wait 5");
			ClickIcon(game, game.Exec("show"), "icon_potion");
			game.WaitForScreen(10, "UI_ItemInfo/m_itemName  UILabel  Health Potion");
			game.Exec("click m_ButtonUse");
			game.Exec("wait 10");
			Assert.Equal("3", Count(game.WaitForScreen(10, "m_icons/UI_ItemIcon  UISprite  icon_potion"), "icon_potion"));
			Assert.Equal(0xDE, Sent(game, 1115)[1][1]);

			// the choice pack shows what it holds before it is opened
			game.Exec("click Button_Bag0");
			game.Exec("wait 5");
			ClickIcon(game, game.Exec("show"), "icon_pack");
			game.Exec("click m_ButtonUse");
			string pack = game.WaitForScreen(10, "UI_PackageView/m_uipos/m_Button_Confirm");
			Assert.Equal("500", Count(pack.Substring(pack.IndexOf("UI_PackageView/")), "icon_gold"));
			game.Exec("click UI_PackageView/m_uipos/m_Button_Confirm");
			game.Exec("wait 5");
			Assert.Equal(0xE0, Sent(game, 1115)[2][1]);

			// where the shard comes from: the bar, the store and the mall; the bar's row goes there
			game.Exec("click Button_Bag2");
			game.Exec("wait 5");
			ClickIcon(game, game.Exec("show"), "icon_shard");
			game.Exec("click m_ButtonQuarry");
			game.WaitForScreen(10, "m_Label_FubenTitle  UILabel  The bar", "m_Label_FubenTitle  UILabel  The general store", "m_Label_FubenTitle  UILabel  The mall");
			game.Exec("click UI_ItemFromList/m_uipos/m_Button_GoingBT#1");
			game.WaitForScreen(30, "UI_HeroLuckDraw/m_uipos/m_TopBG/m_Close");
		}
	}
}
