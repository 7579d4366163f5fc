using System.Linq;
using System.Text;
using Xunit;

// The hall of fame, from the PvP hub: the top players, kudos, the player's own signature and voice.
[Collection("Game")]
public class HallFameTests
{
	static GameRun InTheHall()
	{
		GameRun game = new GameRun();
		game.WaitForScreen(60, "m_Label_ServerName  UILabel  Server 1");
		game.Exec("click m_uipos/m_Button_Close");
		game.Exec("click m_Button_Guest");
		game.WaitForScreen(60, "m_Label_AvatarName  UILabel  [feffd2]Hero");
		game.Exec("click m_Pvp");
		game.WaitForScreen(10, "UI_PVPEnter/m_uipos/m_Famous");
		game.Exec("wait 30");
		game.Exec("click m_Famous");
		return game;
	}

	static byte[] Body(GameRun game, ushort id)
	{
		return game.Server.Requests().Last(r => r.m_usID == id).m_body;
	}

	static int Count(GameRun game, ushort id)
	{
		return game.Server.Requests().Count(r => r.m_usID == id);
	}

	const string Aria = "m_GameObject_Player0/m_GameObject_Player(Clone)/";
	const string Own = "m_GameObject_Player2/m_GameObject_Player(Clone)/";

	[Fact]
	public void TheHallShowsTheTopPlayersTakesAKudoAndTheOwnSignatureAndVoice()
	{
		using (GameRun game = InTheHall())
		{
			string hall = game.WaitForScreen(10, Aria + "Button_Praise/Label_PraiseNum  UILabel  12", "m_GameObject_Player3/m_GameObject_Player(Clone)/m_Label_PlayerName  UILabel  Corin");
			Assert.Contains(Aria + "GameObject_Word/Label_Word  UILabel  Strength and honour", hall);
			Assert.Contains("m_Label_LastPraiseTime  UILabel  5", hall);
			// only the player's own place has the signature button (named after its rank)
			Assert.Contains(Own + "3  UIButton", hall);
			Assert.DoesNotContain(Aria + "1  UIButton", hall);

			// a kudo: the count goes up, one fewer is left, and the player's voice is fetched and played
			game.Exec("click " + Aria + "Button_Praise");
			game.WaitForScreen(10, Aria + "Button_Praise/Label_PraiseNum  UILabel  13", "m_Label_LastPraiseTime  UILabel  4");
			for (int i = 0; i < 200 && !game.Log.Contains("play success"); i++) { game.Exec("wait 5"); System.Threading.Thread.Sleep(20); }   // the voice's reply (5129) plays it
			Assert.Equal(new byte[] { 0x22, 0x4E, 0, 0 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_ADD_KUDO));
			Assert.Equal(new byte[] { 5, 1, 0, 0x22, 0x4E, 0, 0 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_DOWNLOAD_FAME_VOICE));
			Assert.Contains("play success", game.Log);

			// the own signature, then an empty one, which the code sends as it is
			game.Exec("click " + Own + "3");
			game.Exec("type m_Label_InputWord For the union");
			game.Exec("click m_GameObject_InputWord/m_Button_Confirm");
			game.WaitForScreen(10, Own + "GameObject_Word/Label_Word  UILabel  For the union", "Your signature was saved.");
			byte[] sign = Body(game, (ushort)MessageKind.ID_C2S_REQ_EDIT_FAME_SIGN);
			Assert.Equal(7, sign[0]);
			Assert.Equal("For the union", Encoding.UTF8.GetString(sign, 1, 50).TrimEnd('\0'));
			game.Exec("click " + Own + "3");
			game.Exec("type m_Label_InputWord ");
			game.Exec("click m_GameObject_InputWord/m_Button_Confirm");
			game.WaitForScreen(10, Own + "GameObject_Word/Label_Word  UILabel  -");
			Assert.Equal(new byte[51].Select((b, i) => i == 0 ? (byte)7 : b).ToArray(), Body(game, (ushort)MessageKind.ID_C2S_REQ_EDIT_FAME_SIGN));

			// a signature longer than the 50 bytes the request holds: its first 50 are sent
			string longSign = "For the union, for the guild and for every friend we made";
			game.Exec("click " + Own + "3");
			game.Exec("type m_Label_InputWord " + longSign);
			game.Exec("click m_GameObject_InputWord/m_Button_Confirm");
			for (int i = 0; i < 100 && Count(game, (ushort)MessageKind.ID_C2S_REQ_EDIT_FAME_SIGN) < 3; i++) { game.Exec("wait 5"); System.Threading.Thread.Sleep(20); }
			Assert.Equal(longSign.Substring(0, 50), Encoding.UTF8.GetString(Body(game, (ushort)MessageKind.ID_C2S_REQ_EDIT_FAME_SIGN), 1, 50));

			// a voice recorded and uploaded, then played back from the server
			game.Exec("click " + Own + "3");
			game.Exec("click m_GameObject_InputWord/m_Button_VoiceInput");
			game.Exec("click m_GameObject_InputWord/m_Button_InputVoice");
			game.WaitForScreen(10, "m_GameObject_InputWord/m_Button_PlayVoice");
			Assert.Equal(new byte[] { 5, 0, 0, 0, 0 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_UPLOAD_FAME_VOICE));
			game.Exec("click m_GameObject_InputWord/m_Button_PlayVoice");
			game.Exec("wait 30");
			Assert.Equal(new byte[] { 5, 3, 0, 0x11, 0x27, 0, 0 }, Body(game, (ushort)MessageKind.ID_C2S_REQ_DOWNLOAD_FAME_VOICE));
		}
	}

	[Fact]
	public void AfterFiveKudosTheHallRefusesAnother()
	{
		using (GameRun game = InTheHall())
		{
			game.WaitForScreen(10, Aria + "Button_Praise/Label_PraiseNum  UILabel  12");
			for (int i = 1; i <= 5; i++)
			{
				game.Exec("click " + Aria + "Button_Praise");
				game.WaitForScreen(10, "m_Label_LastPraiseTime  UILabel  " + (5 - i));
			}
			game.Exec("click " + Aria + "Button_Praise");
			game.WaitForScreen(10, "You have no kudos left today.", Aria + "Button_Praise/Label_PraiseNum  UILabel  17");
			Assert.Equal(5, Count(game, (ushort)MessageKind.ID_C2S_REQ_ADD_KUDO));
			// the voice was fetched once, then played from the cache
			Assert.Equal(1, Count(game, (ushort)MessageKind.ID_C2S_REQ_DOWNLOAD_FAME_VOICE));
		}
	}
}
