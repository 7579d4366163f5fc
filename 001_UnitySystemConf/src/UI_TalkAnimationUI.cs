/*
 * Binds the single talk label by looking up the direct child named m_Label_talk when InitView
 * runs.
 */
using UnityEngine;

public class UI_TalkAnimationUI : UIScriptInfo
{
	public UILabel m_Label_talk;
	
	public override void InitView()
	{
		if(gameObject == null)
			return ;
		m_Label_talk = gameObject.transform.FindChild("m_Label_talk").GetComponent<UILabel>();
	}
}
