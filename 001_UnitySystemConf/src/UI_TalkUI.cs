/*
 * Binds a two-group dialogue view by child path in InitView. It stores left and right model
 * anchors, a background sprite, and two talk groups, each with a name label and a text label.
 */
using UnityEngine;

public class UI_TalkUI : UIScriptInfo
{
	public GameObject m_LeftModelOutPos;
	public GameObject m_RightModelOutPos;
	public UISprite m_Sprite_bg;
	public GameObject m_TalkGroup1;
	public UILabel m_Label_name;
	public UILabel m_Label_text;
	public GameObject m_TalkGroup2;
	public UILabel m_Label_name2;
	public UILabel m_Label_text2;
	
	public override void InitView()
	{
		if(gameObject == null)
			return ;
		m_LeftModelOutPos = gameObject.transform.FindChild("m_LeftModelOutPos").gameObject;
		m_RightModelOutPos = gameObject.transform.FindChild("m_RightModelOutPos").gameObject;
		m_Sprite_bg = gameObject.transform.FindChild("m_Sprite_bg").GetComponent<UISprite>();
		m_TalkGroup1 = gameObject.transform.FindChild("m_TalkGroup1").gameObject;
		// Name labels sit one level deeper, under SpeakerName or SpeakerName2, than the text label
		// in the same group. The two groups use parallel paths that differ only by the 2 suffix.
		m_Label_name = gameObject.transform.FindChild("m_TalkGroup1/SpeakerName/m_Label_name").GetComponent<UILabel>();
		m_Label_text = gameObject.transform.FindChild("m_TalkGroup1/m_Label_text").GetComponent<UILabel>();
		m_TalkGroup2 = gameObject.transform.FindChild("m_TalkGroup2").gameObject;
		m_Label_name2 = gameObject.transform.FindChild("m_TalkGroup2/SpeakerName2/m_Label_name2").GetComponent<UILabel>();
		m_Label_text2 = gameObject.transform.FindChild("m_TalkGroup2/m_Label_text2").GetComponent<UILabel>();
	}
}
