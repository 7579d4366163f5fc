
/// <summary>
/// The texts that tell the player what unlocks a function.
/// </summary>
public static class UIUnlockCondition
{
	/// <summary>
	/// What unlocks the chat: the "ChatActUnlock" text with its two "%d" replaced by the player
	/// rank and the ectype to pass.
	/// </summary>
	public static string GetChatUnlockCondition(int playerRank, int passID)
	{
		string text = DataHelper.GetValue_ByIndex_AttributeName("ChatActUnlock").m_Name;
		return SystemTextManager.ModifyString(text, "%d", new object[] { playerRank, passID });
	}
}
