using UnityEngine;

/// <summary>
/// Helpers of the screens.
/// </summary>
public static class UISystem
{
	/// <summary>
	/// Removes a widget or object the screen made.
	/// </summary>
	public static void Destroy(Object obj)
	{
		Object.Destroy(obj);
	}
}
