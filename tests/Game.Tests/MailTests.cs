using System.Linq;
using Xunit;

// Mail: the new-mail push lights the city's mark; the mail list of the reply, a mail's text
// and attachments, taking them (the server deletes the mail), taking all; a mail without attachments has none to take.
[Collection("Game")]
public class MailTests
{
	[Fact]
	public void TheMailListReadsTakesAllAndDeletes()
	{
		using (GameRun game = TaskTests.ToCity())
		{
			game.WaitForScreen(10, "m_Button_Mail/m_Sprite_MailPoint");
			game.Exec("click m_Avatar/m_Button_Mail");
			game.WaitForScreen(10, "m_Label_NewMailTitle  UILabel  Welcome", "m_Label_NewMailTitle  UILabel  Arena Prize", "m_Label_NewMailTitle  UILabel  Notice");

			game.Exec("click m_Panel/UI_EmailInfo");
			game.WaitForScreen(10, "m_Label_MailContents  UILabel  Welcome to the front, commander.", "m_Itempos1/UI_ItemIcon/m_num  UILabel  50", "m_Itempos2/UI_ItemIcon/m_num  UILabel  1000",
				"m_Label_MailMyName  UILabel  To: Hero");
			game.Exec("click m_Button_GetItem");
			TaskTests.WaitForGone(game, 10, "Title  UILabel  Welcome");   // the reply takes the mail away
			string screen = game.WaitForScreen(10, "m_Label_NewMailTitle  UILabel  Arena Prize");
			Assert.DoesNotContain("Title  UILabel  Welcome", screen);

			// a mail opened and closed untaken is still taken by taking all
			game.Exec("click m_Panel/UI_EmailInfo");
			game.WaitForScreen(10, "m_Label_MailContents  UILabel  Your arena rank earned this prize.");
			game.Exec("click m_Button_CloseEmail");
			game.Exec("click m_Button_GetAll");
			screen = TaskTests.WaitForGone(game, 10, "Arena Prize");
			Assert.Contains("m_Label_NewMailTitle  UILabel  Notice", screen);
			Assert.DoesNotContain("m_Sprite_MailPoint", screen);
			Assert.Equal(new uint[] { 1601, 1602 }, TaskTests.Sent(game, (ushort)MessageKind.ID_C2S_DEL_MAIL).Select(b => System.BitConverter.ToUInt32(b, 0)).ToArray());

			// a mail without attachments has nothing to take
			game.Exec("click m_Panel/UI_EmailInfo");
			game.WaitForScreen(10, "m_Label_MailContents  UILabel  The server rests on Friday");
			Assert.StartsWith("not active:", game.Exec("click m_Button_GetItem"));
		}
	}
}
