
/// <summary>
/// The scene kinds as the screens name them.
/// </summary>
public static class UISceneInfo
{
	public static class UISceneType
	{
		/// <summary>Loading into a battle.</summary>
		public const SceneType UI_Type_Battle = SceneType.battle;
	}
}
