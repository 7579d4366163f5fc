using System.Linq;
using Xunit;

// The start: GameEntry → GameMain → the start-up stages → the notice and the login screen,
// with the server list from the update server's NewUpdateInfo.xml.
[Collection("Game")]
public class StartTests
{
	[Fact]
	public void TheStartReachesTheLoginScreenWithBothServersAndTheOneInMaintenanceMarked()
	{
		using (GameRun game = new GameRun())
		{
			string screen = game.WaitForScreen(60, "UI_Notice/", "m_Label_ServerName  UILabel  Server 1");
			Assert.Contains("UI_LoginServer/", screen);

			game.Exec("click m_Button_ChangeServer");
			screen = game.WaitForScreen(10, "Label_ServerNameC  UILabel  Server 2");
			// each server button's lines, in the order show prints them
			string[] buttons = screen.Split('\n').Where(l => l.Contains("m_Button_Server(Clone)/")).ToArray();
			string server1 = string.Join("\n", buttons.SkipWhile(l => !l.Contains("Server 1")).TakeWhile(l => !l.Contains("Server 2")));
			string server2 = string.Join("\n", buttons.SkipWhile(l => !l.Contains("Server 2")).TakeWhile(l => !l.Contains("Server 1")));
			Assert.Contains("Sprite_maintenance", server2);
			Assert.DoesNotContain("Sprite_maintenance", server1);
		}
	}
}
