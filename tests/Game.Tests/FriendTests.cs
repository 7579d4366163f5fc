using System.Linq;
using Xunit;

// Friends: the mini chat's friend button; recommended players, asking one, the requests
// waiting and the pushed one (accepted, denied), the search (an empty name refused), the friend list
// with a friend's offline line, taking and giving stamina, deleting a friend, a friend's deleting the player.
[Collection("Game")]
public class FriendTests
{
	const string Add = "m_GameObject_FriendAdd/", List = "m_GameObject_FriendList/";

	[Fact]
	public void TheFriendScreenAddsAcceptsDeniesSearchesSharesStaminaAndDeletes()
	{
		using (GameRun game = TaskTests.ToCity())
		{
			game.Exec("click UI_ChatInfoMini/m_uipos/m_Button_Friend");
			game.WaitForScreen(10, "m_Label_AddPlayerName  UILabel  Eli", "m_Label_AddPlayerName  UILabel  Finn", "m_Label_FriendPleaseName  UILabel  Hana");

			game.Exec("click m_Button_Seek");
			game.Exec("click m_GameObject_Playerxx(Clone)/m_Button_FriendAdd");
			string screen = game.WaitForScreen(10, "m_Label_FriendPleaseName  UILabel  Ivan");
			Assert.DoesNotContain("UILabel  Eli", screen);
			Assert.Equal(20006u, System.BitConverter.ToUInt32(TaskTests.Sent(game, (ushort)MessageKind.ID_C2S_REQ_ADD_NEW_FRIEND).Single(), 0));

			game.Exec("click m_GameObject_FriendPleasexx(Clone)/m_Button_Yes");
			TaskTests.WaitForGone(game, 10, "UILabel  Hana");
			game.Exec("click m_GameObject_FriendPleasexx(Clone)/m_Button_No");
			TaskTests.WaitForGone(game, 10, "UILabel  Ivan");
			Assert.Equal(new byte[] { 1, 0x29, 0x4E, 0, 0 }, TaskTests.Sent(game, (ushort)MessageKind.ID_C2S_REQ_ACCEPT_ADD_FRIEND).Single());
			Assert.Equal(new byte[] { 1, 0x2A, 0x4E, 0, 0 }, TaskTests.Sent(game, (ushort)MessageKind.ID_C2S_REQ_DENY_ADD_FRIEND).Single());

			// the empty name above went nowhere; a name finds its player
			Assert.Empty(TaskTests.Sent(game, (ushort)MessageKind.ID_C2S_REQ_GET_ACCOUNT_INFO));
			game.Exec("type " + Add + "m_GameObject_Seek Gwen");
			game.Exec("click m_Button_Seek");
			game.WaitForScreen(10, "m_Label_AddPlayerName  UILabel  Gwen");

			game.Exec("click m_Button_List1");
			game.WaitForScreen(10, "m_Label_FriendName  UILabel  Aria", "m_Label_FriendName  UILabel  Bram", "m_Label_FriendNumber  UILabel  2/50", "m_Label_ChatInfo  UILabel  Are you there?");
			Assert.Single(TaskTests.Sent(game, (ushort)MessageKind.ID_C2S_REQ_FRIEND_OFFLINE_CHATMSG));

			// Aria gave stamina: taking it; giving her some; Bram's gift comes
			game.Exec("click m_Button_GetPower");
			game.WaitForScreen(10, "m_Label_Spirt  UILabel  25/100");
			game.Exec("click m_Button_GivePower");
			game.WaitForScreen(10, "m_Label_FriendName  UILabel  Bram", "m_Button_GetPower");
			Assert.Single(TaskTests.Sent(game, (ushort)MessageKind.ID_C2S_REQ_SEND_FRIEND_FATIGUE));
			Assert.Single(TaskTests.Sent(game, (ushort)MessageKind.ID_C2S_REQ_GET_FRIEND_FATIGUE));

			game.Exec("click m_Button_More");
			game.Exec("click m_Button_Delete");
			game.Exec("click UI_MessageConfirm/m_uipos/m_Button_BuyDiamond");
			// the 9038 push with it: Bram has removed the player too
			screen = game.WaitForScreen(10, "m_Label_FriendNumber  UILabel  0/50");
			Assert.DoesNotContain("m_Label_FriendName  UILabel  Aria", screen);
			Assert.DoesNotContain("m_Label_FriendName  UILabel  Bram", screen);
			Assert.Equal(20002u, System.BitConverter.ToUInt32(TaskTests.Sent(game, (ushort)MessageKind.ID_C2S_REQ_DEL_FRIEND).Single(), 0));
		}
	}
}
