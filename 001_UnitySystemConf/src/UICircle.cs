using UnityEngine;

/// <summary>
/// The waiting circle shown under the UI root from the start until the game's first screens are
/// loaded.
/// </summary>
public class UICircle
{
	private static UICircle s_Instance;
	private GameObject m_Circle;

	public static UICircle Instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = new UICircle();
			}
			return s_Instance;
		}
	}

	public void ShowCircle()
	{
		if (m_Circle != null)
		{
			return;
		}
		m_Circle = new GameObject("UICircle");
		m_Circle.transform.parent = GUIRoot.Instance.transform;
		m_Circle.transform.localPosition = Vector3.zero;
		m_Circle.transform.localScale = Vector3.one;
		m_Circle.AddComponent<UISprite>();
	}

	/// <summary>
	/// On Android the circle is shown once the first frame is drawn; elsewhere ShowCircle has
	/// shown it already.
	/// </summary>
	public void ShowCircleLateForAndroid()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			ShowCircle();
		}
	}

	public void Destory()
	{
		if (m_Circle != null)
		{
			Object.Destroy(m_Circle);
			m_Circle = null;
		}
	}
}
