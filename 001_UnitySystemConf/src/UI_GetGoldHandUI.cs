/*
 * Resolves the widgets of a screen built around m_uipos. These include a history panel in a lower
 * frame, turn and total labels with a slider, two exchange labels, three buttons, and several
 * background, crit and text sprites. Every one of the seventeen paths begins with m_uipos, so
 * renaming that node breaks all of them at once.
 */
using UnityEngine;

public class UI_GetGoldHandUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_Panel_history;
	public UILabel m_Label_curturn;
	public UILabel m_Label_totaltimes;
	public UISlider m_ProgressBar_times;
	public UILabel m_Label_exchggold;
	public UILabel m_Label_exchgdiamon;
	public GameObject m_Button_get1time;
	public GameObject m_Button_get1turn;
	public GameObject m_Button_close;
	public UISprite m_Sprite_bgblack;
	public UISprite m_Sprite_bg;
	public UILabel m_Label_bg1;
	public UISprite m_Sprite_bg2;
	public UISprite m_Sprite_bg4;
	public UISprite m_Sprite_crit;
	public UISprite m_Sprite_showtext;
    public override void InitView()
    {
        // No root object means no lookups and no field changes.
        if( this.gameObject == null )
        {
        	return;
        }
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		// The history panel is stored as a GameObject, not a component, and is nested under
		// BG_Sprite_downframe/Downframe_panel.
		m_Panel_history = this.gameObject.transform.FindChild("m_uipos/BG_Sprite_downframe/Downframe_panel/m_Panel_history").gameObject;
		// The turn and total labels and their slider share the BG_Sprite_upframe/BG_Sprite_view
		// prefix. Each target must carry the component requested here.
		m_Label_curturn = this.gameObject.transform.FindChild("m_uipos/BG_Sprite_upframe/BG_Sprite_view/Sprite_curturn/m_Label_curturn").GetComponent<UILabel>();
		m_Label_totaltimes = this.gameObject.transform.FindChild("m_uipos/BG_Sprite_upframe/BG_Sprite_view/Sprite_totaltimes/m_Label_totaltimes").GetComponent<UILabel>();
		m_ProgressBar_times = this.gameObject.transform.FindChild("m_uipos/BG_Sprite_upframe/BG_Sprite_view/m_ProgressBar_times").GetComponent<UISlider>();
		m_Label_exchggold = this.gameObject.transform.FindChild("m_uipos/BG_Sprite_upframe/BG_Sprite_exchange/Sprite_exchggold/m_Label_exchggold").GetComponent<UILabel>();
		// Unlike m_Label_exchggold, this label sits directly in BG_Sprite_exchange with no sprite
		// between them.
		m_Label_exchgdiamon = this.gameObject.transform.FindChild("m_uipos/BG_Sprite_upframe/BG_Sprite_exchange/m_Label_exchgdiamon").GetComponent<UILabel>();
		// Both action buttons are children of the upper frame, while m_Button_close sits directly
		// under m_uipos.
		m_Button_get1time = this.gameObject.transform.FindChild("m_uipos/BG_Sprite_upframe/m_Button_get1time").gameObject;
		m_Button_get1turn = this.gameObject.transform.FindChild("m_uipos/BG_Sprite_upframe/m_Button_get1turn").gameObject;
		m_Button_close = this.gameObject.transform.FindChild("m_uipos/m_Button_close").gameObject;
		m_Sprite_bgblack = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bgblack").GetComponent<UISprite>();
		m_Sprite_bg = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
		// These four are children of m_Sprite_bg, so deactivating that sprite's GameObject also
		// deactivates them.
		m_Label_bg1 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Label_bg1").GetComponent<UILabel>();
		m_Sprite_bg2 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bg2").GetComponent<UISprite>();
		m_Sprite_bg4 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bg4").GetComponent<UISprite>();
		m_Sprite_crit = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_crit").GetComponent<UISprite>();
		// GameObject_showtext is only a step in the path; the sprite under it is what gets stored.
		m_Sprite_showtext = this.gameObject.transform.FindChild("m_uipos/GameObject_showtext/m_Sprite_showtext").GetComponent<UISprite>();
	}
}
