/*
 * Holds one GameObject reference, which this class never assigns itself.
 */
using UnityEngine;

public class UI_BarPrefabUI : MonoBehaviour
{
	public GameObject m_UI_BarPrefab;

}
