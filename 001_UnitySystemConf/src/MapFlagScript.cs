using UnityEngine;

/// <summary>
/// Sits on a stage flag of the world map and keeps the click listener of the flag's collider, so
/// MapFrame can set what a tap on the flag does.
/// </summary>
public class MapFlagScript : MonoBehaviour
{
	public UIEventListener m_eventListerner;
}
