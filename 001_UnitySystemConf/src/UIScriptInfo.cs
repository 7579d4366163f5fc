using UnityEngine;

/// <summary>
/// Base of every generated view script (UI_XxxUI). UIPrefabPool.InitUIScript adds the script named
/// after the prefab plus "UI" to a marked prefab and calls InitView, which finds the widgets by path
/// and keeps them in the script's public fields.
/// </summary>
public class UIScriptInfo : MonoBehaviour
{
	/// <summary>
	/// Binds the view's fields. The base has no fields to bind.
	/// </summary>
	public virtual void InitView()
	{
	}
}
