/*
 * Binds one history entry: a sprite and three labels, all found under a GetGoldHandHistory child
 * of this object. The gold label is one step deeper, inside Sprite_hisgold.
 */
using UnityEngine;

public class UI_GetGoldInfoUI : UIScriptInfo
{
	public UISprite m_Sprite_hiscrit;
	public UILabel m_Label_hisdiamon;
	public UILabel m_Label_hisgold;
	public UILabel m_Label_hiscrits;
    public override void InitView()
    {
        // Returns early when there is no root object.
        if( this.gameObject == null )
        {
        	return;
        }
		m_Sprite_hiscrit = this.gameObject.transform.FindChild("GetGoldHandHistory/m_Sprite_hiscrit").GetComponent<UISprite>();
		m_Label_hisdiamon = this.gameObject.transform.FindChild("GetGoldHandHistory/m_Label_hisdiamon").GetComponent<UILabel>();
		m_Label_hisgold = this.gameObject.transform.FindChild("GetGoldHandHistory/Sprite_hisgold/m_Label_hisgold").GetComponent<UILabel>();
		m_Label_hiscrits = this.gameObject.transform.FindChild("GetGoldHandHistory/m_Label_hiscrits").GetComponent<UILabel>();
	}
}
