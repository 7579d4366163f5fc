/*
 * Binds one GameObject and six UISprite fields to direct children of this object, matching each by
 * its exact name. All lookups run in InitView, one after another in declaration order.
 */
using UnityEngine;

public class UI_FightShowUI : UIScriptInfo
{
	public GameObject m_GameObject_effectpos;
	public UISprite m_Sprite_FightShowBG;
	public UISprite m_Sprite_FightShowTextFly;
	public UISprite m_Sprite_FightShowHeroHead;
	public UISprite m_Sprite_FightShowTextSkyHit;
	public UISprite m_Sprite_FightShowTextCrane;
	public UISprite m_Sprite_FightShowTextBreakdown;
    public override void InitView()
    {
        // Without a root object there is nothing to search, so every field keeps whatever value it
        // already had.
        if( this.gameObject == null )
        {
        	return;
        }
		// Each name here must match a child exactly one level deep. If one is missing, FindChild
		// yields null, the member access throws, and the fields after it stay unassigned.
		m_GameObject_effectpos = this.gameObject.transform.FindChild("m_GameObject_effectpos").gameObject;
		m_Sprite_FightShowBG = this.gameObject.transform.FindChild("m_Sprite_FightShowBG").GetComponent<UISprite>();
		m_Sprite_FightShowTextFly = this.gameObject.transform.FindChild("m_Sprite_FightShowTextFly").GetComponent<UISprite>();
		m_Sprite_FightShowHeroHead = this.gameObject.transform.FindChild("m_Sprite_FightShowHeroHead").GetComponent<UISprite>();
		m_Sprite_FightShowTextSkyHit = this.gameObject.transform.FindChild("m_Sprite_FightShowTextSkyHit").GetComponent<UISprite>();
		m_Sprite_FightShowTextCrane = this.gameObject.transform.FindChild("m_Sprite_FightShowTextCrane").GetComponent<UISprite>();
		m_Sprite_FightShowTextBreakdown = this.gameObject.transform.FindChild("m_Sprite_FightShowTextBreakdown").GetComponent<UISprite>();
	}
}
