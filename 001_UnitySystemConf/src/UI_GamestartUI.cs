/*
 * Looks up four labels, the sprite m_black, and a group object holding two more labels, storing
 * each in a public field when InitView runs.
 */
using UnityEngine;

public class UI_GamestartUI : UIScriptInfo
{
	public UILabel m_gamestart1;
	public UILabel m_gamestart2;
	public UILabel m_gamestart3;
	public UILabel m_gamestart4;
	public UISprite m_black;
	public GameObject m_GameObject_PreAct;
	public UILabel m_Label_PreActNum;
	public UILabel m_Label_PreActName;
    public override void InitView()
    {
        // Returns before any lookup when the root is missing.
        if( this.gameObject == null )
        {
        	return;
        }
		m_gamestart1 = this.gameObject.transform.FindChild("m_gamestart1").GetComponent<UILabel>();
		m_gamestart2 = this.gameObject.transform.FindChild("m_gamestart2").GetComponent<UILabel>();
		m_gamestart3 = this.gameObject.transform.FindChild("m_gamestart3").GetComponent<UILabel>();
		m_gamestart4 = this.gameObject.transform.FindChild("m_gamestart4").GetComponent<UILabel>();
		m_black = this.gameObject.transform.FindChild("m_black").GetComponent<UISprite>();
		// The group object is stored alongside its two labels. Those labels are reached through
		// the group's name in the path, not through this field.
		m_GameObject_PreAct = this.gameObject.transform.FindChild("m_GameObject_PreAct").gameObject;
		m_Label_PreActNum = this.gameObject.transform.FindChild("m_GameObject_PreAct/m_Label_PreActNum").GetComponent<UILabel>();
		m_Label_PreActName = this.gameObject.transform.FindChild("m_GameObject_PreAct/m_Label_PreActName").GetComponent<UILabel>();
	}
}
