using System.Linq;
using System.Text;
using Xunit;

// Chat: the city's chat button; an empty line refused; a world line and the pushes (another
// player's line, the horns (one with a barred word starred), a union mate's line) in the chat and the mini chat; the union channel
// refused without a union; the GM lines; the emoji panel; a player's info, a private line to him and
// the black list; the floating chat icon and the private-chat bubble.
[Collection("Game")]
public class ChatTests
{
	const string Chat = "UI_PlayerChat/m_uipos/";

	[Fact]
	public void TheChatSendsWorldPrivateAndGmLinesShowsThePushesAndKeepsABlackList()
	{
		using (GameRun game = TaskTests.ToCity())
		{
			game.Exec("click m_Button_chatinto");
			game.WaitForScreen(10, "m_Label_ChatInputbg  UILabel  Tap here to chat");
			game.Exec("click " + Chat + "m_Button_EnterChat");
			game.WaitForScreen(10, "m_Label_MessageTip  UILabel  Type something to send.");
			Assert.Empty(TaskTests.Sent(game, (ushort)MessageKind.ID_C2S_REQ_KTALK));

			game.Exec("type " + Chat + "m_Input_ChatInputbg Hello");
			game.Exec("click " + Chat + "m_Button_EnterChat");
			game.WaitForScreen(10, "Label_MyChatInfo  UILabel  Hello", "Label_Myplayername  UILabel  Me", "Label_playername  UILabel  Aria",
				"Label_ChatInfo  UILabel  ********** here!", "Label_ChatInfo  UILabel  Union war at 8!",
				"m_ChatInfoMini  UILabel  [66cbff][Hero]: [-]Hello", "m_ChatInfoMini  UILabel  [66cbff][Cora]: [-]Ready up.");
			byte[] world = TaskTests.Sent(game, (ushort)MessageKind.ID_C2S_REQ_KTALK).Single();
			Assert.Equal(1, world[0]);
			Assert.Contains("Hello", Encoding.UTF8.GetString(world));

			game.Exec("click m_Button_ArmyChatRoom");
			game.Exec("wait 2");
			game.Exec("type " + Chat + "m_Input_ChatInputbg Hi union");
			game.Exec("click " + Chat + "m_Button_EnterChat");
			game.WaitForScreen(10, "m_Label_MessageTip  UILabel  Join a union to chat there.");

			// past the world line's cool-down: a client GM line goes nowhere, a server one as a talk of type GM,
			// whose new-horn push makes the open chat ask for new lines
			game.Exec("click m_Button_WorldChatRoom");
			game.Exec("wait 200");
			game.Exec("type " + Chat + "m_Input_ChatInputbg @Sound");
			game.Exec("click " + Chat + "m_Button_EnterChat");
			game.Exec("wait 5");
			Assert.Empty(TaskTests.Sent(game, (ushort)MessageKind.ID_C2S_REQUESTTALK));
			game.Exec("type " + Chat + "m_Input_ChatInputbg /gold 100");
			game.Exec("click " + Chat + "m_Button_EnterChat");
			game.WaitForScreen(10, "Label_ChatInfo  UILabel  Anyone for arena?");
			TaskTests.WaitForRequests(game, 10, (ushort)MessageKind.ID_C2S_REQUESTTALK, 1);
			byte[] gm = TaskTests.Sent(game, (ushort)MessageKind.ID_C2S_REQUESTTALK).Single();
			Assert.Equal(6, gm[0]);
			Assert.Contains("/gold 100", Encoding.UTF8.GetString(gm));
			TaskTests.WaitForRequests(game, 10, (ushort)MessageKind.ID_C2S_REQ_KTALK, 2);

			game.Exec("click m_Button_Emotion");
			game.Exec("click m_Button_EmotionIcon(Clone)");
			game.WaitForScreen(10, "m_Label_ChatInputbg  UILabel  ##01");

			// a player's info; a private line to him goes to the friend screen
			game.Exec("click GameObject_ChatInfos/m_ChatInfo_HeadIcon");
			game.WaitForScreen(10, "m_Label_theplayername  UILabel  Aria");
			game.Exec("click m_Button_siliao");
			game.WaitForScreen(10, "m_Label_PlayerNameOn  UILabel  Aria");
			game.Exec("type m_GameObject_Chat/m_Input_ChatInputbg Hi!!");
			game.Exec("click m_GameObject_Chat/m_Input_ChatInputbg/m_Button_EnterChat");
			game.WaitForScreen(10, "m_Label_MyChatInfo  UILabel  Hi!!");
			TaskTests.WaitForRequests(game, 10, (ushort)MessageKind.ID_C2S_REQUESTTALK, 2);
			byte[] whisper = TaskTests.Sent(game, (ushort)MessageKind.ID_C2S_REQUESTTALK).Last();
			Assert.Equal(new byte[] { 2, 0x22, 0x4E, 0, 0 }, whisper.Take(5).ToArray());
			// a line longer than a packet's first 1,024 bytes goes whole
			string line = string.Concat(Enumerable.Repeat("Who is up for the union war tonight? ", 30)).Trim();
			game.Exec("type m_GameObject_Chat/m_Input_ChatInputbg " + line);
			game.Exec("click m_GameObject_Chat/m_Input_ChatInputbg/m_Button_EnterChat");
			TaskTests.WaitForRequests(game, 10, (ushort)MessageKind.ID_C2S_REQUESTTALK, 3);
			Assert.Contains(line, Encoding.UTF8.GetString(TaskTests.Sent(game, (ushort)MessageKind.ID_C2S_REQUESTTALK).Last()));

			game.Exec("click UI_Friend/m_UI_Pos/m_Anchor_Top/m_TopTitle/m_Button_Close");
			game.Exec("click m_Button_chatinto");
			game.Exec("click GameObject_ChatInfos/m_ChatInfo_HeadIcon");
			game.Exec("click m_Button_lahei");
			game.WaitForScreen(10, "m_Label_MessageTip  UILabel  The player is on your black list now.");
			game.Exec("click m_Button_BlackList");
			game.WaitForScreen(10, "m_BlackListSamplexx(Clone)/m_Label_PlayerName  UILabel  Aria");
		}
	}

	[Fact]
	public void TheChatFloatsAsAnIconAndAnUnreadPrivateLineBringsItsBubbleOnTheNextScene()
	{
		using (GameRun game = TaskTests.ToCity())
		{
			// a world line: the pushes bring a union mate's line and Aria's private line
			game.Exec("click m_Button_chatinto");
			game.Exec("type " + Chat + "m_Input_ChatInputbg Hello");
			game.Exec("click " + Chat + "m_Button_EnterChat");
			game.WaitForScreen(10, "m_ChatInfoMini  UILabel  [66cbff][Cora]: [-]Ready up.");

			// the chat goes into the floating icon, with the union line unread; the city's chat button goes
			game.Exec("click m_Button_FloatingWindow1");
			string city = game.WaitForScreen(10, "UI_ChatAct/m_uipos/m_Label_unionchatPointNum  UILabel  1");
			Assert.DoesNotContain("m_Button_chatinto  UIEventListener", city);
			Assert.DoesNotContain("UI_PlayerChat/", city);

			// the next scene (the world map): the icon stays, the bubble opens Aria's private chat
			game.Exec("click m_MissionEnter");
			game.WaitForScreen(30, "UI_ChatSoloAct/m_uipos/m_Button_ChatSoloAct", "UI_ChatAct/m_uipos/m_Button_ChatAct");
			game.Exec("click m_Button_ChatSoloAct");
			game.WaitForScreen(10, "m_Label_PlayerNameOn  UILabel  Aria", "m_Label_ChatInfo  UILabel  Are you there?");
			game.Exec("click UI_Friend/m_UI_Pos/m_Anchor_Top/m_TopTitle/m_Button_Close");

			// the icon opens the chat on the world lines
			game.Exec("click m_Button_ChatAct");
			game.WaitForScreen(10, "Label_MyChatInfo  UILabel  Hello", "Label_ChatInfo  UILabel  Anyone for arena?");
		}
	}
}
