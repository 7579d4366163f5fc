/*
 * Caches a background sprite, a head icon sprite and a title label, found as direct children of
 * this object when InitView runs; a null or destroyed object skips every lookup.
 */
using UnityEngine;

public class UI_TerritoryHeroHeadUI : UIScriptInfo 
{
    public UISprite m_Sprite_bg;
    public UISprite m_Hero_HeadIcon;
    public UILabel m_Label_MapTitle;

	// Use this for initialization
	public override void InitView () 
    {
		if( null == gameObject )
        {
            return;
        }      
        m_Sprite_bg = gameObject.transform.FindChild( "m_Sprite_bg" ).GetComponent<UISprite>();
        m_Hero_HeadIcon = gameObject.transform.FindChild( "m_Hero_HeadIcon" ).GetComponent<UISprite>();
        m_Label_MapTitle = gameObject.transform.FindChild( "m_Label_MapTitle" ).GetComponent<UILabel>();
	}
}
