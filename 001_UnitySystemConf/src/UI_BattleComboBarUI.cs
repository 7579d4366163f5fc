/*
 * Holds five references; no code in this class fills them.
 */
using UnityEngine;

public class UI_BattleComboBarUI : MonoBehaviour
{
	public GameObject m_UI_BattleComboBar;
	public GameObject m_uipos;
	public UISlider m_ProgressBar;
	public UISprite m_Background;
	public UISprite m_Foreground;
}
