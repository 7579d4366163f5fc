/*
 * Holds widget references for a system-point entry in public fields. There is no lookup code here,
 * so they stay null unless assigned from outside, such as in the Inspector.
 */
using UnityEngine;

public class UI_SystemPointUI : MonoBehaviour
{
	public GameObject m_UI_SystemPoint;
	public GameObject m_uipos;
	public GameObject m_IconPos;
	public UISprite m_Sprite_quality;
	public UISprite m_Sprite_Icon;
	public UILabel m_Label_lv;
	public UISprite m_Sprite_lvbg;
	public UISprite m_Sprite_HeroOc;
	public UISprite m_Sprite_bg;
	public UILabel m_Label_Dec;
	

}
