/*
 * Fills nine public fields with controls found by name directly below m_uipos. Six fields keep the
 * found GameObject, and three take a UILabel or UISprite component from it. The fields hold lookup
 * results only after InitView has run.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that CTutorial and CTutorialFocus use, by path under m_uipos.
/// </summary>
public class UI_TutorialUI : UIScriptInfo
{
	public GameObject m_Button_Skip;
	public GameObject m_Finger;
	public UILabel m_Label_TalkInfo;
	public GameObject m_NPCTalk;
	public GameObject m_SpecialCollider1;
	public UISprite m_Sprite_BlackBG;
	public UISprite m_Sprite_NPC;
	public UISprite m_Sprite_TalkBG;
	public GameObject m_TalkPosGroup;

	public override void InitView()
	{
		// With no gameObject, the method returns at once and every field keeps whatever value it
		// had before.
		if (null == base.gameObject)
		{
			return;
		}
		m_Button_Skip = base.gameObject.transform.FindChild("m_uipos/m_Button_Skip").gameObject;
		m_Finger = base.gameObject.transform.FindChild("m_uipos/m_Finger").gameObject;
		// GetComponent returns null when the found child lacks a UILabel. A wrong component type
		// therefore does not fail here and only shows up where the field is read.
		m_Label_TalkInfo = base.gameObject.transform.FindChild("m_uipos/m_Label_TalkInfo").GetComponent<UILabel>();
		m_NPCTalk = base.gameObject.transform.FindChild("m_uipos/m_NPCTalk").gameObject;
		m_SpecialCollider1 = base.gameObject.transform.FindChild("m_uipos/m_SpecialCollider1").gameObject;
		m_Sprite_BlackBG = base.gameObject.transform.FindChild("m_uipos/m_Sprite_BlackBG").GetComponent<UISprite>();
		m_Sprite_NPC = base.gameObject.transform.FindChild("m_uipos/m_Sprite_NPC").GetComponent<UISprite>();
		m_Sprite_TalkBG = base.gameObject.transform.FindChild("m_uipos/m_Sprite_TalkBG").GetComponent<UISprite>();
		m_TalkPosGroup = base.gameObject.transform.FindChild("m_uipos/m_TalkPosGroup").gameObject;
	}
}
