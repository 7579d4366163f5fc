/*
 * Holds only editor-assigned references to a hero head's widgets, grouped into experience, HP and
 * level-up parts, for other code to fill; it has no logic of its own.
 */
using UnityEngine;

public class BattleWinHeroHeadScript : MonoBehaviour {

	public GameObject m_ExpGroup;	
	public UISlider m_HeroExp;
	public UILabel m_Label_HeroExp;
	public UILabel m_Label_HeroLv;
	public UISprite m_Sprite_Head;
	public UISprite m_Sprite_LvS;
	public UISprite m_Sprite_HeadQuality;
	public UISprite m_Sprite_HeroStarLV;
	public UILabel m_Label_HeroExpMax;

	public GameObject m_HPGroup;	
	public UISlider m_HeroHP;
	public UILabel m_Label_HeroHP;
	public GameObject m_HeroDead;

	public UILabel m_LvUpText;
}
