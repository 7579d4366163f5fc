using System;
using System.IO;
using System.Linq;
using Xunit;

// Bag and items, shops and the mall, the bar's lucky draw: each from the main city of the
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
		using (GameRun game = TaskTests.ToCity(Script("on 1115: 5021 Byte:101 UShort:1 UShort:1502 Int:-1", "on 1115: 9029 Byte:2 UInt:1501 UInt:5 UInt:51 UInt:100")))
		{
			// a random box waiting at the city opens in the box screen, and shows what the chest gave
			game.WaitForScreen(30, "UI_OpenGift/m_uipos/m_Label_GiftName  UILabel  Mystery Box");
			game.Exec("click m_Button_OpenGift");
			game.WaitForScreen(10, "m_Label_boxnum  UILabel  Boxes: 3");
			game.Exec("click m_Button_OpenBox");
			string box = game.WaitForScreen(10, "m_Label_ItemDec1  UILabel  Opening 1", "m_Label_boxnum  UILabel  Boxes: 2");
			Assert.Equal("5", Count(box.Substring(box.IndexOf("m_GetItemPos/")), "icon_shard"));
			Assert.Equal(new byte[] { 1, 0xE1, 5, 0, 0, 1, 0, 0, 0 }, Sent(game, (ushort)MessageKind.ID_C2S_USE_ITEM)[0]);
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
			// (the bag's own icons: the day's sign-in popped up at login shows potions as well)
			Assert.DoesNotContain("/m_icons/UI_ItemIcon  UISprite  icon_potion", chips);
			ClickIcon(game, chips, "icon_shard");
			game.WaitForScreen(10, "UI_ItemInfo/m_itemName  UILabel  Iron Shard");

			// one sold: the gold and the bag change as the reply says
			game.Exec("click m_ButtonDecompose");
			game.WaitForScreen(10, "m_Label_HaveNum  UILabel  Owned: 17", "m_Label_sellnummax  UILabel  20");
			game.Exec("click m_Button_confirm");
			Assert.Equal("16", Count(game.WaitForScreen(10, "m_Label_Money  UILabel  1,020"), "icon_shard"));
			Assert.Equal(new byte[] { 0xDD, 5, 0, 0, 1, 0 }, Sent(game, (ushort)MessageKind.ID_C2S_SELL_ITEM).Single());

			// a potion used
			game.Exec("click Button_Bag4");
			game.Exec("wait 5");
			ClickIcon(game, game.Exec("show"), "icon_potion");
			game.WaitForScreen(10, "UI_ItemInfo/m_itemName  UILabel  Health Potion");
			game.Exec("click m_ButtonUse");
			game.Exec("wait 10");
			Assert.Equal("3", Count(game.WaitForScreen(10, "m_icons/UI_ItemIcon  UISprite  icon_potion"), "icon_potion"));
			Assert.Equal(0xDE, Sent(game, (ushort)MessageKind.ID_C2S_USE_ITEM)[1][1]);

			// the choice pack shows what it holds before it is opened
			game.Exec("click Button_Bag0");
			game.Exec("wait 5");
			ClickIcon(game, game.Exec("show"), "icon_pack");
			game.Exec("click m_ButtonUse");
			string pack = game.WaitForScreen(10, "UI_PackageView/m_uipos/m_Button_Confirm");
			Assert.Equal("500", Count(pack.Substring(pack.IndexOf("UI_PackageView/")), "icon_gold"));
			game.Exec("click UI_PackageView/m_uipos/m_Button_Confirm");
			game.Exec("wait 5");
			Assert.Equal(0xE0, Sent(game, (ushort)MessageKind.ID_C2S_USE_ITEM)[2][1]);

			// a package the view lists nothing of (VIP 1's Supply Chest) shows none of the choice pack's items nor its open button
			game.Exec("click m_Button_addDiamond");
			game.WaitForScreen(10, "m_Button_seevip");
			game.Exec("click m_Button_seevip");
			game.Exec("click m_Button_uppage");
			game.WaitForScreen(10, "m_Label_ItemName  UILabel  Supply Chest");
			game.Exec("click m_Sprite_ItemIcon");
			string chest = game.WaitForScreen(10, "UI_PackageView/m_uipos/m_Button_Close");
			Assert.DoesNotContain("UI_PackageView/m_uipos/m_GameObject_GetItem/m_GameObject_ItemPos/UI_ItemIcon", chest);
			Assert.DoesNotContain("UI_PackageView/m_uipos/m_Button_Confirm", chest);
			game.Exec("click UI_PackageView/m_uipos/m_Button_Close");
			game.Exec("click m_Close_Recharge");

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

	[Fact]
	public void TheStoreSellsTheOnlySellItemsListsTheRepliedGoodsBuysRefreshesAndRefusesWhatCostsTooMuch()
	{
		using (GameRun game = TaskTests.ToCity())
		{
			game.Exec("click UI_OpenGift/m_uipos/m_Button_Close");
			game.Exec("click m_Button_Shop");
			game.WaitForScreen(10, "m_Label_ShopName  UILabel  General Store", "m_Label_ShopName  UILabel  Ranked Exchange", "m_Label_LockDec  UILabel  The mall opens at level 35.");
			game.Exec("click UI_ShopAllListInfo/m_uipos/m_Button_Shop#1");

			// the only-sell items in the bag are offered first, sold together, and the gold grows by the reply
			game.WaitForScreen(10, "UI_ShopSells/m_UI_pos/m_ItemIcon_List/UI_ItemIcon/m_name  UILabel  Old Coin", "m_Labell_SellGolds  UILabel  200");
			game.Exec("click m_Button_SellConfirm");
			string shop = game.WaitForScreen(10, "m_Label_Money  UILabel  1,200", "m_Label_ItemName  UILabel  Health Potion×2");
			Assert.Equal(new byte[] { 0xE2, 5, 0, 0 }, Sent(game, (ushort)MessageKind.ID_C2S_SELL_SOME_ITEM).Single().Take(4).ToArray());
			Assert.Contains("m_Label_ItemName  UILabel  Iron Shard×5", shop);
			Assert.Equal(new byte[] { 0, 0 }, Sent(game, (ushort)MessageKind.ID_C2S_PLAYERSHOPITEM).Single());

			// 500 diamonds is more than the 100 held: no buying screen, the recharge prompt (hidden until then)
			Assert.DoesNotContain("m_GameObject_GoToCharge/", shop);
			game.Exec("click UI_ShopItemCommon/m_uipos/m_Button_choose#2");
			Assert.DoesNotContain("UI_ItemInfo/m_ShopGroup", game.WaitForScreen(10, "m_GameObject_GoToCharge/m_Button_GoToChargeClose"));
			game.Exec("click m_Button_GoToChargeClose");

			// bought: the money and the bag change as the reply says, the goods show sold out
			game.Exec("click UI_ShopItemCommon/m_uipos/m_Button_choose#1");
			game.WaitForScreen(10, "UI_ItemInfo/m_ShopGroup/m_Price  UILabel  80");
			game.Exec("click m_Buttonbuy");
			game.WaitForScreen(10, "m_Label_Money  UILabel  920", "UI_ShopItemCommon/m_uipos/m_Sprite_SellOut");
			Assert.Equal(new byte[] { 0, 0 }, Sent(game, (ushort)MessageKind.ID_C2S_BUYPLAYERSHOPITEM).Single());

			// a refresh costs what the refresh table says, and asks for the goods again
			game.Exec("click m_Button_Refresh");
			game.WaitForScreen(10, "m_Label_BuyConfirmText  UILabel  Refresh the goods for 20Diamond?");
			game.Exec("click m_Button_BuyConfirm");
			game.Exec("wait 30");
			Assert.Equal(new byte[] { 0, 1 }, Sent(game, (ushort)MessageKind.ID_C2S_PLAYERSHOPITEM).Last());

			// the honour shop's open goods are bought with the achievement shop's request
			game.Exec("click m_Button_shop2");
			game.WaitForScreen(10, "UI_ShopItemBig/m_uipos/m_Label_DescTip  UILabel  Honour Chest");
			game.Exec("click UI_ShopItemBig/m_uipos/m_Button_choose");
			game.WaitForScreen(10, "UI_ShopGetItem/");
			game.Exec("click UI_ShopGetItem/m_uipos/m_Button_Confirm");
			game.WaitForScreen(10, "m_Label_Money  UILabel  800", "UI_ShopItemBig/m_uipos/m_Sprite_SellOut");
			Assert.Equal(new byte[] { 1 }, Sent(game, (ushort)MessageKind.ID_C2S_REQ_BUY_ACHIEVE_SHOP_ITEM).Single());

			// back in the store with nothing only-sell left: nothing is offered to sell
			game.Exec("click m_Button_Closeshop");
			game.Exec("wait 30");
			game.Exec("click m_Button_Shop");
			game.Exec("wait 10");
			game.Exec("click UI_ShopAllListInfo/m_uipos/m_Button_Shop#1");
			game.WaitForScreen(10, "m_Label_ItemName  UILabel  Iron Shard×5");
			Assert.DoesNotContain("UI_ShopSells/", game.Exec("show"));
			Assert.Single(Sent(game, (ushort)MessageKind.ID_C2S_SELL_SOME_ITEM));
		}
	}

	[Fact]
	public void TheStoreOpenedBeforeTheDaysFirstRefreshHourAsksForItsGoodsOnce()
	{
		// 05:13, before the store's first refresh hour (9): its last refresh was yesterday's 21:00
		using (GameRun game = TaskTests.ToCity(GameServer.Script.Default.Replace("Short:0 UInt:1700050400", "Short:0 UInt:1700025200")))
		{
			game.Exec("click UI_OpenGift/m_uipos/m_Button_Close");
			game.Exec("click m_Button_Shop");
			game.Exec("wait 10");
			game.Exec("click UI_ShopAllListInfo/m_uipos/m_Button_Shop#1");
			game.WaitForScreen(10, "m_Label_ItemName  UILabel  Iron Shard×5");
			game.Exec("wait 150");
			Assert.Single(Sent(game, (ushort)MessageKind.ID_C2S_PLAYERSHOPITEM));
		}
	}

	[Fact]
	public void TheMallAndTheRankedExchangeListTheirGoodsAndTheMallBuysWhatTheTokensPayFor()
	{
		using (GameRun game = TaskTests.ToCity())
		{
			// the mall, from where the Iron Shard comes from
			game.Exec("click UI_OpenGift/m_uipos/m_Button_Close");
			game.Exec("click m_Lead");
			game.Exec("wait 10");
			game.Exec("click m_Button_Bag");
			game.Exec("click Button_Bag2");
			game.Exec("wait 5");
			ClickIcon(game, game.Exec("show"), "icon_shard");
			game.Exec("click m_ButtonQuarry");
			game.WaitForScreen(10, "m_Label_FubenTitle  UILabel  The mall");
			game.Exec("click UI_ItemFromList/m_uipos/m_Button_GoingBT#3");
			string mall = game.WaitForScreen(10, "UI_ShopNew/", "m_Label_ItemName  UILabel  Health Potion");
			Assert.Contains("m_Label_ItemName  UILabel  Iron Shard", mall);
			Assert.DoesNotContain("m_Label_ItemName  UILabel  Mystery Box", mall);

			// 100 tokens a stack, 500 held: ten more stacks stop at the five the tokens pay for; two are bought
			game.Exec("click UI_ShopItemCommonNew/m_uipos/m_Button_choose#1");
			game.WaitForScreen(10, "UI_ItemBuyInfo/", "m_Label_BuyPrice1  UILabel  100");
			game.Exec("click m_Button_add10");
			game.WaitForScreen(10, "m_Label_BuyNum  UILabel  5", "m_Label_BuyPrice1  UILabel  500");
			game.Exec("click m_Button_reduce10");
			game.Exec("click m_Button_add");
			game.WaitForScreen(10, "m_Label_BuyNum  UILabel  2", "m_Label_BuyPrice1  UILabel  200");
			game.Exec("click UI_ItemBuyInfo/m_uipos/m_Button_confirm");
			game.Exec("wait 10");
			Assert.Equal(new byte[] { 201, 1, 0, 0, 0, 0xDD, 5, 0, 0, 2, 0, 0, 0 }, Sent(game, (ushort)MessageKind.ID_C2S_REQ_BUY_MALL_ITEM).Single());
			Assert.DoesNotContain("UI_ItemBuyInfo/", game.WaitForScreen(10, "UI_ShopNew/"));

			// the ranked exchange, from the shop list
			game.Exec("click UI_ShopNew/m_uipos/m_TopTitle/m_CloseButton");
			game.Exec("wait 10");
			game.Exec("click UI_RoleFrame/m_uipos/m_TopBG/m_CloseButton");
			game.Exec("wait 10");
			game.Exec("click m_Button_Shop");
			game.Exec("wait 10");
			game.Exec("click UI_ShopAllListInfo/m_uipos/m_Button_Shop#3");
			string pvp = game.WaitForScreen(10, "UI_PVPShopNew/", "m_Label_ItemName  UILabel  Iron Shard");
			Assert.Contains("m_Label_ItemName  UILabel  Health Potion", pvp);
		}
	}

	[Fact]
	public void TheBarDrawsOnceShowsTheRepliedHeroAndItemsRefusesTenWithTooFewDiamondsDrawsFromTheHotChestAndTenForGold()
	{
		using (GameRun game = TaskTests.ToCity())
		{
			game.Exec("click UI_OpenGift/m_uipos/m_Button_Close");
			// after the city's first loads: opened at once, the bar stays on its loading screen
			game.Exec("wait 100");
			game.Exec("click m_Button_Bar");
			game.WaitForScreen(30, "m_Label_diamandBuy1TimeFree_Out  UILabel  Free: 1/1");
			Assert.Contains((ushort)MessageKind.ID_C2S_REQ_LUCK_DRAW_HOT_INFO, game.Server.Requests().Select(r => r.m_usID));

			// the diamond chest and its help
			game.Exec("click m_Button_diamandBox");
			game.Exec("wait 5");
			game.Exec("click m_Button_RewardShow");
			game.WaitForScreen(10, "UI_LuckyDrawIns/Pos/m_Sprite_bg/m_Label_bg1  UILabel  The diamond chest");
			game.Exec("click UI_LuckyDrawIns/Pos/m_Button_Close");

			// the free draw: the hero and the shards the reply gives are shown, the hero card is used
			game.Exec("click m_Button_DiamondBuy1Time");
			string drawn = game.WaitForScreen(10, "m_10TimesItemPos/UI_ItemIcon/m_name  UILabel  Heroine", "m_10TimesItemPos/UI_ItemIcon/m_name  UILabel  Iron Shard", "m_Label_heroNameinfo  UILabel  Heroine");
			Assert.Equal(new byte[] { 11, 1 }, Sent(game, (ushort)MessageKind.ID_C2S_REQ_LUCKDRAW).Single());
			Assert.Equal(new byte[] { 0, 0xEA, 3, 0, 0, 1, 0, 0, 0 }, Sent(game, (ushort)MessageKind.ID_C2S_USE_ITEM).Single());

			// ten draws cost 450 diamonds, 100 are held: the recharge screen instead
			game.Exec("wait 40");
			game.Exec("click m_Button_Confirm");
			game.Exec("wait 5");
			game.Exec("click m_Button_DiamondBuy10Time");
			game.WaitForScreen(10, "UI_RechargeVip/");
			Assert.Single(Sent(game, (ushort)MessageKind.ID_C2S_REQ_LUCKDRAW));

			// the hot chest at the reply's price of 50
			game.Exec("click m_Button_UltimateBuy1Time");
			game.WaitForScreen(10, "UI_ItemIcon/m_name  UILabel  Health Potion");
			Assert.Equal(new byte[] { 21 }, Sent(game, (ushort)MessageKind.ID_C2S_REQ_LUCK_DRAW_HOT).Single());

			// ten gold draws: 900 of the 1,000 gold, not free
			game.Exec("wait 40");
			game.Exec("click m_Button_Confirm");
			game.Exec("click m_Button_goldBox");
			game.Exec("wait 40");
			game.Exec("click m_Button_GoldBuy10Time");
			game.WaitForScreen(10, "m_10TimesItemPos/UI_ItemIcon/m_name  UILabel  Iron Shard");
			Assert.Equal(new byte[] { 2, 0 }, Sent(game, (ushort)MessageKind.ID_C2S_REQ_LUCKDRAW).Last());
		}
	}
}
