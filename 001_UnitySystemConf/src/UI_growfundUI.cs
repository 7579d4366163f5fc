/*
 * Binds a screen with three root-level branches. m_uipos holds a drag box with a panel and scroll
 * bar, a background sprite with a title and two sprites, and a recharge button. m_uipos_pagelevel
 * and m_uipos_pagepeople each hold a button and labels. Each page's widgets are found by paths
 * that start at that page's own node, so neither page depends on m_uipos or on the other.
 */
using UnityEngine;

public class UI_growfundUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_Panel;
	public GameObject m_ScrollBar;
	public UISprite m_Sprite_BG;
	public UILabel m_Label_Title;
	public UISprite m_Sprite_bg2;
	public UISprite m_Sprite_bg4;
	public GameObject m_Button_Recharge;
	public GameObject m_uipos_pagelevel;
	public GameObject m_Button_buy;
	public UILabel m_Label_buypeoplesbg;
	public UILabel m_Label_havednums;
	public UILabel m_Label_overplusnums;
	public GameObject m_uipos_pagepeople;
	public UILabel m_Label_peoplebuynums;
	public UILabel m_Label_hadbuy;
	public GameObject m_Button_wantbuy;
    public override void InitView()
    {
        if( this.gameObject == null )
        {
        	return;
        }
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		// The panel and scroll bar are kept as GameObjects under DragBox; no scroll component is
		// fetched here.
		m_Panel = this.gameObject.transform.FindChild("m_uipos/DragBox/m_Panel").gameObject;
		m_ScrollBar = this.gameObject.transform.FindChild("m_uipos/DragBox/m_ScrollBar").gameObject;
		m_Sprite_BG = this.gameObject.transform.FindChild("m_uipos/m_Sprite_BG").GetComponent<UISprite>();
		// The title and the two sprites below it are children of m_Sprite_BG, so deactivating that
		// object takes them with it.
		m_Label_Title = this.gameObject.transform.FindChild("m_uipos/m_Sprite_BG/m_Label_Title").GetComponent<UILabel>();
		m_Sprite_bg2 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_BG/m_Sprite_bg2").GetComponent<UISprite>();
		m_Sprite_bg4 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_BG/m_Sprite_bg4").GetComponent<UISprite>();
		m_Button_Recharge = this.gameObject.transform.FindChild("m_uipos/m_Button_Recharge").gameObject;
		// The level page node is looked up at the root, not under m_uipos, and its buy button and
		// three labels follow from it.
		m_uipos_pagelevel = this.gameObject.transform.FindChild("m_uipos_pagelevel").gameObject;
		m_Button_buy = this.gameObject.transform.FindChild("m_uipos_pagelevel/m_Button_buy").gameObject;
		m_Label_buypeoplesbg = this.gameObject.transform.FindChild("m_uipos_pagelevel/m_Label_buypeoplesbg").GetComponent<UILabel>();
		m_Label_havednums = this.gameObject.transform.FindChild("m_uipos_pagelevel/m_Label_havednums").GetComponent<UILabel>();
		m_Label_overplusnums = this.gameObject.transform.FindChild("m_uipos_pagelevel/m_Label_overplusnums").GetComponent<UILabel>();
		// The people page has its own layout of two labels and the m_Button_wantbuy button.
		m_uipos_pagepeople = this.gameObject.transform.FindChild("m_uipos_pagepeople").gameObject;
		m_Label_peoplebuynums = this.gameObject.transform.FindChild("m_uipos_pagepeople/m_Label_peoplebuynums").GetComponent<UILabel>();
		m_Label_hadbuy = this.gameObject.transform.FindChild("m_uipos_pagepeople/m_Label_hadbuy").GetComponent<UILabel>();
		m_Button_wantbuy = this.gameObject.transform.FindChild("m_uipos_pagepeople/m_Button_wantbuy").gameObject;
	}
}
