/*
 * Binds PVPenterUI's public fields to nodes under this object's transform when InitView runs. For
 * each path it keeps either the node's GameObject or its UISprite or UILabel component. Every path
 * starts with m_uipos, so renaming that node would break every lookup in the method.
 */
using UnityEngine;
public class PVPenterUI : UIScriptInfo
{
    public UnityEngine.GameObject m_uipos;
    public UnityEngine.GameObject m_TopTitle;
    public UnityEngine.GameObject m_Button_close;
    public UISprite m_Sprite_topbg;
    public UnityEngine.GameObject m_Anchor_BottomCenter;
    public UnityEngine.GameObject m_GameObject_bg1;
    public UISprite m_Sprite_bgc1;
    public UISprite m_Sprite_bgc2;
    public UnityEngine.GameObject m_GameObject_Title;
    public UISprite m_Sprite_Title1;
    public UILabel m_Label_Title1;
    public UISprite m_Sprite_Title2;
    public UILabel m_Label_Title2;
    public UISprite m_Sprite_Title3;
    public UnityEngine.GameObject m_ChoiceBox;
    public UnityEngine.GameObject m_sPanel;
    public UISprite m_Sprite_bg;
    public UISprite m_Sprite_bgblack;
    public override  void InitView() { 
		// A missing or destroyed object compares equal to null here, so the method returns before
		// any lookup and the fields keep their earlier values.
		if (this.gameObject == null)
		{
			return;
		}
		// A missing path makes FindChild return null, so .gameObject throws and every later
		// assignment is skipped.
		this.m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		this.m_TopTitle = this.gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		this.m_Button_close = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Button_close").gameObject;
		this.m_Sprite_topbg = (this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_topbg")).GetComponent<UISprite>();
		this.m_Anchor_BottomCenter = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter").gameObject;
		this.m_GameObject_bg1 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_bg1").gameObject;
		this.m_Sprite_bgc1 = (this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_bg1/m_Sprite_bgc1")).GetComponent<UISprite>();
		this.m_Sprite_bgc2 = (this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_bg1/m_Sprite_bgc2")).GetComponent<UISprite>();
		this.m_GameObject_Title = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_Title").gameObject;
		// GameObject_Title1 to GameObject_Title3 have no fields of their own, but they appear in
		// the paths below, so they must keep those names.
		this.m_Sprite_Title1 = (this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_Title/GameObject_Title1/m_Sprite_Title1")).GetComponent<UISprite>();
		this.m_Label_Title1 = (this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_Title/GameObject_Title1/m_Label_Title1")).GetComponent<UILabel>();
		this.m_Sprite_Title2 = (this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_Title/GameObject_Title2/m_Sprite_Title2")).GetComponent<UISprite>();
		this.m_Label_Title2 = (this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_Title/GameObject_Title2/m_Label_Title2")).GetComponent<UILabel>();
		// Only a sprite is bound under GameObject_Title3; unlike the first two titles, no label is
		// looked up there.
		this.m_Sprite_Title3 = (this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_Title/GameObject_Title3/m_Sprite_Title3")).GetComponent<UISprite>();
		this.m_ChoiceBox = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_ChoiceBox").gameObject;
		this.m_sPanel = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_ChoiceBox/m_sPanel").gameObject;
		// m_Sprite_bg and m_Sprite_bgblack are direct children of m_uipos, beside m_TopTitle and
		// m_Anchor_BottomCenter rather than inside them.
		this.m_Sprite_bg = (this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg")).GetComponent<UISprite>();
		this.m_Sprite_bgblack = (this.gameObject.transform.FindChild("m_uipos/m_Sprite_bgblack")).GetComponent<UISprite>();
	}
}
