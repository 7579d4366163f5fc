/*
 * Binds the unlock panel's widgets. InitView looks up fixed slash-separated paths from this
 * object's transform and stores each node, or its UISprite or UILabel, in a public field. Unlike
 * the other panels, m_uipos is bound as a UISprite, and the close button sits outside it, directly
 * under the root.
 */
using UnityEngine;
public class UI_LevelupUnlockUI : UIScriptInfo
{
	public GameObject m_Button_Close;
	public UISprite m_uipos;
	public UISprite m_Sprite_UnlockIcon;
	public GameObject m_IconEffPos;
	public UISprite m_Sprite_UnlockLine;
	public UISprite m_Sprite_UnlockLineStar;
	public UILabel m_Label_UnLockContent;
	public UILabel m_Label_UnLockContentShadow;
	public UILabel m_Label_UnLockInfo;
	public UISprite m_bg_black;
	public override void InitView()
	{
		// With no root object, nothing is bound and all fields keep their previous values.
		if (base.gameObject == null)
		{
			return;
		}
		this.m_Button_Close = base.gameObject.transform.FindChild("m_Button_Close").gameObject;
		this.m_uipos = base.gameObject.transform.FindChild("m_uipos").GetComponent<UISprite>();
		this.m_Sprite_UnlockIcon = base.gameObject.transform.FindChild("m_uipos/m_Sprite_UnlockIcon").GetComponent<UISprite>();
		// The effect anchor is nested inside the icon sprite's node, so it moves with that node in
		// the hierarchy.
		this.m_IconEffPos = base.gameObject.transform.FindChild("m_uipos/m_Sprite_UnlockIcon/m_IconEffPos").gameObject;
		this.m_Sprite_UnlockLine = base.gameObject.transform.FindChild("m_uipos/m_Sprite_UnlockLine").GetComponent<UISprite>();
		this.m_Sprite_UnlockLineStar = base.gameObject.transform.FindChild("m_uipos/m_Sprite_UnlockLineStar").GetComponent<UISprite>();
		this.m_Label_UnLockContent = base.gameObject.transform.FindChild("m_uipos/UnLockContent/m_Label_UnLockContent").GetComponent<UILabel>();
		this.m_Label_UnLockContentShadow = base.gameObject.transform.FindChild("m_uipos/UnLockContent/m_Label_UnLockContentShadow").GetComponent<UILabel>();
		this.m_Label_UnLockInfo = base.gameObject.transform.FindChild("m_uipos/m_Label_UnLockInfo").GetComponent<UILabel>();
		this.m_bg_black = base.gameObject.transform.FindChild("m_uipos/m_bg_black").GetComponent<UISprite>();
	}
}
