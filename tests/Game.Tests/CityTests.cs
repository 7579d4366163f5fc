using System.Linq;
using Xunit;

// The main city, account and profile: server select, notices, platform login, reconnect
// and kick, the city's header and back key, stamina and the gold hand, the profile, language,
// posters, readme and marquee.
[Collection("Game")]
public class CityTests
{
	const string City = "m_Label_AvatarName  UILabel  [feffd2]Hero";

	// The start, the notice closed, the guest login, the main city; extra: reply rules after the default ones.
	static GameRun ToCity(string extra = "", string runFolder = null)
	{
		GameRun game = new GameRun(GameServer.Script.Default + "\n" + extra, runFolder);
		game.WaitForScreen(60, "m_Label_ServerName  UILabel  Server 1");
		game.Exec("click m_uipos/m_Button_Close");
		game.Exec("click m_Button_Guest");
		game.WaitForScreen(60, City);
		return game;
	}

	static ushort[] Sent(GameRun game)
	{
		return game.Server.Requests().Select(r => r.m_usID).ToArray();
	}

	[Fact]
	public void TheNoticeServerSelectAndPlatformLoginReachTheCityOnTheServerPicked()
	{
		using (GameRun game = new GameRun())
		{
			game.WaitForScreen(60, "m_Label_ServerName  UILabel  Server 1");
			game.Exec("click m_uipos/m_Button_Close");
			game.Exec("click m_Button_Notice");
			game.WaitForScreen(10, "m_Label_ActText  UILabel  Welcome! The local test servers are open.",
				"m_Label_UpdataText  UILabel  This is a local build; no update is needed.");
			game.Exec("click m_uipos/m_Button_Close");

			game.Exec("click m_Button_ChangeServer");
			game.Exec("click m_Button_Server(Clone)#2");
			game.WaitForScreen(10, "m_Label_ServerName  UILabel  Server 2");
			game.Exec("click m_Button_Server(Clone)#1");
			game.WaitForScreen(10, "m_Label_ServerName  UILabel  Server 1");

			// the sign-in stand-in answers through SdkConector; the account check is the platform's
			game.Exec("click m_Button_FaceBook");
			game.WaitForScreen(60, City);
			Assert.Contains("GET /verify/fb?token=fbtoken&channel=", string.Join("\n", game.Server.HttpRequests()));
			Assert.All(game.Server.Requests(), r => Assert.Equal(18090, r.m_iPort));
			Assert.Contains("fbplayer", System.Text.Encoding.ASCII.GetString(game.Server.Requests().First(r => r.m_usID == (ushort)MessageKind.ID_C2S_REQUESTVERIFYTOKEN).m_body));
		}
	}

	[Fact]
	public void TheCityShowsTheLoginDataAndTheResourceBarBuysStaminaAndGold()
	{
		using (GameRun game = ToCity())
		{
			// the header and the resource bar from the login data (5001)
			string screen = game.WaitForScreen(10, "m_Label_AvatarLevel  UILabel  30", "m_Label_AvatarTitle  UILabel  Squire",
				"m_Label_VipLevel  UILabel  0", "m_Label_Money  UILabel  1,000",
				"m_Label_Diamond  UILabel  100", "m_Label_Spirt  UILabel  20/100");
			// the power the code sums over the hero list
			Assert.Matches(@"m_Label_PowerNum  UILabel  [1-9][0-9]*  ", screen);

			// the back key closes the top screen through its close button in UIButtonCloseList
			game.Exec("click m_Button_AvatarMain");
			game.WaitForScreen(10, "UI_PlayerHeadMail/");
			game.Exec("key Escape");
			Assert.DoesNotContain("UI_PlayerHeadMail/", game.WaitForScreen(10, City));

			// stamina: the price from BuyPrice, then the reply's pushes
			game.Exec("click m_Button_Spirt");
			game.WaitForScreen(10, "m_Labell_BuyDocument  UILabel  Bought today: 0/1", "m_Labell_DiamondNums  UILabel  50");
			game.Exec("click m_Button_BuyConfirm");
			game.WaitForScreen(10, "m_Label_Diamond  UILabel  50", "m_Label_Spirt  UILabel  [6496FF]140[-]/100", "Bought today: 1/1");
			// VIP 0's one buy a day used: the VIP prompt
			game.Exec("click m_Button_BuyConfirm");
			game.WaitForScreen(10, "m_Label_MessageConfirmText  UILabel  You have bought all your stamina for today.");
			game.Exec("click UI_MessageConfirm/m_uipos/m_Button_BuyCancel");
			game.Exec("click m_Button_BuyClose");

			// gold hand: the price from GetGold, the gold the reply gives
			game.Exec("click m_Button_addmoney");
			game.WaitForScreen(10, "m_Label_exchgdiamon  UILabel  10", "m_Label_exchggold  UILabel  200");
			game.Exec("click m_Button_get1time");
			game.WaitForScreen(10, "m_Label_Money  UILabel  1,400", "m_Label_hisgold  UILabel  400", "m_Label_hiscrits  UILabel  Crit x2!");
			Assert.Equal(0, game.Server.Requests().First(r => r.m_usID == (ushort)MessageKind.ID_C2S_USEHANDGOLD).m_body[0]);
			// VIP 0's one use a day made: the VIP prompt
			game.Exec("click m_Button_get1time");
			game.WaitForScreen(10, "m_Label_MessageConfirmText  UILabel  The gold hand is used up for today.");
			Assert.Single(game.Server.Requests(), r => r.m_usID == (ushort)MessageKind.ID_C2S_USEHANDGOLD);
		}
	}

	[Fact]
	public void StaminaWithTooFewDiamondsIsRefusedByTheClient()
	{
		// the login data with 10 diamonds
		string script = GameServer.Script.Default.Replace("Int:100 Int:1000 Int:20", "Int:10 Int:1000 Int:20");
		using (GameRun game = new GameRun(script))
		{
			game.WaitForScreen(60, "m_Label_ServerName  UILabel  Server 1");
			game.Exec("click m_uipos/m_Button_Close");
			game.Exec("click m_Button_Guest");
			game.WaitForScreen(60, "m_Label_Diamond  UILabel  10");
			game.Exec("click m_Button_Spirt");
			game.Exec("wait 10");
			game.Exec("click m_Button_BuyConfirm");
			game.WaitForScreen(10, "m_Label_MessageConfirmText  UILabel  Not enough diamonds. Recharge now?");
			Assert.DoesNotContain((ushort)MessageKind.ID_C2S_BUY_FATIGUE_REQ, Sent(game));
		}
	}

	[Fact]
	public void TheProfileChangesHeadAndNameBindsTheAccountAndKeepsTheSettingsAcrossARestart()
	{
		string run;
		using (GameRun game = ToCity())
		{
			run = game.RunFolder;
			game.WaitForScreen(10, "You dropped to place 4 in the activity rank.");   // the login's last reply (1381's 9058): its tip would cover the name's
			game.Exec("click m_Button_AvatarMain");
			game.Exec("click m_Button_ChangeHead");
			game.WaitForScreen(10, "UI_HeroHead2/m_Hero_HeadIcon  UISprite  HeroHead_2");
			game.Exec("click UI_HeroHead2#2");
			game.WaitForScreen(10, "m_Sprite_HeadIcon  UISprite  HeroHead_2");

			// an empty name is refused before anything is sent
			game.Exec("click m_Button_btChangeName");
			game.Exec("click m_Button_CheckOk");
			game.WaitForScreen(10, "The name length is not valid.");
			Assert.DoesNotContain((ushort)MessageKind.ID_C2S_RegisterName, Sent(game));
			game.Exec("type m_Input_InChangeName Hero2");
			game.Exec("click m_Button_CheckOk");
			game.WaitForScreen(10, "m_Label_PlayerName  UILabel  Hero2");
			Assert.Equal("Hero2", System.Text.Encoding.UTF8.GetString(game.Server.Requests().First(r => r.m_usID == (ushort)MessageKind.ID_C2S_RegisterName).m_body).TrimEnd('\0'));

			// music and push off; saved when the settings page closes
			game.Exec("click m_Button_systemset");
			game.Exec("click m_Button_musicsetbt1");
			game.Exec("click m_Button_messageset1");
			game.Exec("click m_Button_closeSetbg");

			// bind: the sign-in stand-in, the platform's account check, 1299 -> 5218
			game.Exec("click m_Button_BindingFB");
			game.WaitForScreen(10, "The account is bound.", "m_Label_BindingComplete");
			Assert.Contains("fbplayer", System.Text.Encoding.UTF8.GetString(game.Server.Requests().First(r => r.m_usID == (ushort)MessageKind.ID_C2S_REQ_BIND_ACCOUNT).m_body));

			game.Exec("click m_Button_closebg");
			game.WaitForScreen(10, "m_Head_Avatar  UISprite  HeroHead_2", "m_Label_AvatarName  UILabel  [feffd2]Hero2");

			// the lord's panel (from the profile) opens its Readme row
			game.Exec("click m_Button_AvatarMain");
			game.Exec("click m_Button_ChangeLoder");
			game.WaitForScreen(10, "m_Button_ProInfoHelp");
			game.Exec("click m_Button_ProInfoHelp");
			game.WaitForScreen(10, "m_Label_ReadmeTitle  UILabel  The lord's rank",
				"m_Label_ReadmeText  UILabel  A higher rank raises every hero's attributes.\\nRank up with lord experience.");
		}
		using (GameRun game = ToCity("", run))
		{
			game.Exec("click m_Button_AvatarMain");
			string screen = game.WaitForScreen(10, "m_Background_musicsetbt2", "m_Background_messageset2", "m_Background_voicesetbt1");
			Assert.DoesNotContain("m_Background_musicsetbt1", screen);
			Assert.DoesNotContain("m_Background_messageset1", screen);
		}
	}

	[Fact]
	public void PostersTheMarqueeLocalNotificationsAndTheLanguageChoiceAcrossARestart()
	{
		string run;
		// a system notice (type 0, its own text) pushed with the hello too
		using (GameRun game = ToCity("on 1005: 9007 Byte:0 String: UInt:0 UInt:0 UInt:0 \"String:The servers restart at 22:00.\""))
		{
			run = game.RunFolder;
			// the seven-day button shows the Poster table's posters in turn
			game.Exec("click m_Button_NewSever");
			game.WaitForScreen(10, "m_Sprite_PosterPic  UISprite  poster_seven_day");
			game.Exec("click UI_Poster/m_uipos/m_Button_Close");
			game.WaitForScreen(10, "m_Sprite_PosterPic  UISprite  poster_arena");
			game.Exec("click UI_Poster/m_uipos/m_Button_Close");
			game.Exec("click m_Close_7day");
			Assert.DoesNotContain("UI_Poster/", game.WaitForScreen(10, City));

			// the world notice pushed with the hello scrolls in the marquee, its text from NoticeText and NoticeCfg; the system one
			// in the global marquee
			game.Exec("wait 1900");
			game.WaitForScreen(10, "CommonWroldNotice/ChatPanel/m_Label_SystemInfo  UILabel  Aria has defeated the Dark Knight!",
				"GlobalWorldNotice/ChatPanel/m_Label_SystemInfo  UILabel  [fffdf6]The servers restart at 22:00.[-]");

			// the local notifications of SystemCall's switched-on rows reached the device stand-in
			Assert.Contains("device: SetRepeatingNotification(1, ", game.Log);
			Assert.Contains("Your stamina gift is ready, Lord!", game.Log);
			Assert.DoesNotContain("This one is switched off.", game.Log);

			// the other language: kept, then the game restarts
			game.Exec("click m_Button_AvatarMain");
			game.Exec("click m_Button_ChoiceLanguage");
			game.WaitForScreen(10, "m_Button_CountryName(Clone)/m_Sprite_CountryName  UISprite  de");
			game.Exec("click m_Button_CountryName(Clone)#2");
			game.Exec("click m_Button_confirm");
			game.Exec("wait 30");
			Assert.Contains("PluginReStart", game.Log);
		}
		using (GameRun game = ToCity("", run))
		{
			game.Exec("wait 1900");
			game.WaitForScreen(10, "m_Label_SystemInfo  UILabel  Aria hat den Dunklen Ritter besiegt!");
		}
	}

	[Fact]
	public void ADroppedLinkReconnectsWithTheKeptSignAndLandsBackInTheCity()
	{
		using (GameRun game = ToCity("on 1005: close"))
		{
			// the hello drops the link: CReconnection connects again and sends the kept sign, its
			// success reply asks for the account's info again, and the city stays
			game.Exec("wait 1900");
			string screen = game.WaitForScreen(20, City);
			ushort[] sent = Sent(game);
			int verify = System.Array.IndexOf(sent, (ushort)MessageKind.ID_C2S_REQUESTVERIFYSIGN);
			Assert.True(verify > 0, "no verify sign after the link dropped");
			Assert.Contains((ushort)MessageKind.ID_C2S_GETACTIVITYDATA_REQ, sent.Skip(verify));
			Assert.StartsWith("sign-10001\0", System.Text.Encoding.ASCII.GetString(game.Server.Requests()[verify].m_body));
			Assert.DoesNotContain("UI_ReLoading/m_uipos/m_Sprite_juhua", screen);
		}
	}

	[Fact]
	public void AKickReturnsToTheLoginScreen()
	{
		// the other reasons, pushed with a stamina buy (2: cheating), a gold hand (3: the server closed), a head change
		// (4: a game master) and a bind (9: any other)
		using (GameRun game = ToCity("on 1005: 9001 UShort:1\non 1150: 9001 UShort:2\non 1122: 9001 UShort:3\non 1157: 9001 UShort:4\non 1299: 9001 UShort:9"))
		{
			foreach (string[] kick in new[] {
				new[] { "click m_Button_Spirt", "click m_Button_BuyConfirm", "You were taken offline: cheating was detected." },
				new[] { "click m_Button_addmoney", "click m_Button_get1time", "The server has closed. Log in again later." },
				new[] { "click m_Button_AvatarMain", "click m_Button_ChangeHead", "click UI_HeroHead2#2", "A game master has taken you offline." },
				new[] { "click m_Button_AvatarMain", "click m_Button_BindingFB", "You have been disconnected." } })
			{
				foreach (string line in kick.Take(kick.Length - 1))
					game.Exec(line);
				game.WaitForScreen(30, "UI_LoginServer/", kick.Last());
				// the loading screen covers the login screen until its scene is in
				TaskTests.WaitForGone(game, 30, "UI_ScenesLoading/");
				game.Exec("click m_Button_Guest");
				game.WaitForScreen(60, City);
			}
			game.Exec("wait 1900");
			game.WaitForScreen(30, "UI_LoginServer/", "m_Label_ServerName  UILabel  Server 1", "This account has logged in elsewhere.");
		}
	}
}
