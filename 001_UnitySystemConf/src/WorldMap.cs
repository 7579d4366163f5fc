/*
 * Swaps the map for the mission view when a button's chapter level is within
 * SystemGlobal.m_LvLimit; closing any window reshows missions.
 */
using UnityEngine;

public class WorldMap : MonoBehaviour 
{
	public GameObject m_MissionObject;
	
	public void OnMapEnter(GameObject button)
	{
		MapButton mapButton = button.GetComponent<MapButton>();
		if(mapButton.m_ChapterLV<=SystemGlobal.m_LvLimit)
		{
			m_MissionObject.SetActive(true);
			this.gameObject.SetActive(false);
		}
	}
	
	public void OnCloseWindow(GameObject window)
	{
		window.SetActive(false);
		m_MissionObject.SetActive(true);
	}
	
}
