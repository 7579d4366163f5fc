/*
 * Looks up three direct children of this object by name in InitView and stores their UILabel and
 * UISprite components, returning early without assigning anything if gameObject is null.
 */
using UnityEngine;

public class UI_FightEffectTextUI : UIScriptInfo
{
	public UILabel m_Label_EffectTextEnemy ;
	public UILabel m_Label_EffectTextPlayer ;
	public UISprite m_Sprite_textbg ;
	public override void InitView()
	{
		if(gameObject == null){
			return;
		}
		m_Label_EffectTextEnemy = gameObject.transform.FindChild("m_Label_EffectTextEnemy").GetComponent<UILabel>() ;
		m_Label_EffectTextPlayer = gameObject.transform.FindChild("m_Label_EffectTextPlayer").GetComponent<UILabel>() ;
		m_Sprite_textbg = gameObject.transform.FindChild("m_Sprite_textbg").GetComponent<UISprite>() ;
	}
}
