/*
 * Binds a daily-award dialog's widgets by child-path lookup in InitView. The item slot, confirm
 * and close buttons, and reward label sit under m_uipos, while the title, dimmer and text sit
 * under GameObject_bgm.
 */
using UnityEngine;

public class UI_TaskDailyAwardUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_GameObject_GetItem;
	public GameObject m_GameObject_ItemPos;
	public GameObject m_Button_Confirm;
	public UISprite m_Background_Confirm;
	public UILabel m_Label_Confirm;
	public GameObject m_Button_Close;
	public UILabel m_Label_taskdailyunionreward;
	public UISprite m_Sprite_title;
	public UISprite m_Sprite_bgblack;
	public UILabel m_Label_Title;
	public UILabel m_Label_text;
	
	public override void InitView()
	{
		if(gameObject == null)
			return ;
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_GameObject_GetItem = gameObject.transform.FindChild("m_uipos/m_GameObject_GetItem").gameObject;
		// The item slot is nested in m_GameObject_GetItem, so its path includes that container's
		// name.
		m_GameObject_ItemPos = gameObject.transform.FindChild("m_uipos/m_GameObject_GetItem/m_GameObject_ItemPos").gameObject;
		m_Button_Confirm = gameObject.transform.FindChild("m_uipos/m_Button_Confirm").gameObject;
		m_Background_Confirm = gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Background_Confirm").GetComponent<UISprite>();
		m_Label_Confirm = gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Label_Confirm").GetComponent<UILabel>();
		m_Button_Close = gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
		m_Label_taskdailyunionreward = gameObject.transform.FindChild("m_uipos/m_Label_taskdailyunionreward").GetComponent<UILabel>();
		// These four paths start at GameObject_bgm, which is a sibling of m_uipos rather than a
		// child, so moving that node under m_uipos breaks all four.
		m_Sprite_title = gameObject.transform.FindChild("GameObject_bgm/m_Sprite_title").GetComponent<UISprite>();
		m_Sprite_bgblack = gameObject.transform.FindChild("GameObject_bgm/m_Sprite_bgblack").GetComponent<UISprite>();
		m_Label_Title = gameObject.transform.FindChild("GameObject_bgm/m_Label_Title").GetComponent<UILabel>();
		m_Label_text = gameObject.transform.FindChild("GameObject_bgm/m_Label_text").GetComponent<UILabel>();
	}
}
