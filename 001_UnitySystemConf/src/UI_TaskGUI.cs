/*
 * Holds task-screen references in public fields, and no code here assigns them.
 */
using UnityEngine;

internal class UI_TaskGUI : MonoBehaviour
{
	public UIEventListener BackListener;
	public GameObject TaskGroupObj;
	public UIScrollView TaskGroupView;
	public GameObject TaskInfoObj;
	

}
