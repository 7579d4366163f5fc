/*
 * Resolves the skill-name banner's three title variants under m_uipos, each a GameObject paired
 * with the UILabel nested inside it. Other code can then choose which title to show and set its
 * text.
 */
using UnityEngine;

public class UI_ShowSkillNameUI : UIScriptInfo
{
    public GameObject m_uipos;
    public GameObject m_Title1;
    public UILabel m_Label_ShowSkillName;
    public GameObject m_Title2;
    public UILabel m_Label_ShowSkillName2;
    public GameObject m_TitleLowQuality;
    public UILabel m_Label_ShowSkillName_LQ;



    public override void InitView() 
    {
        if(gameObject == null){
            return;
        }
        // m_uipos is fetched first, but every later path is still resolved from the root. The
        // order of these lines matters only in that a throwing lookup stops the ones after it.
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_Title1 = gameObject.transform.FindChild("m_uipos/m_Title1").gameObject;
        m_Label_ShowSkillName = gameObject.transform.FindChild("m_uipos/m_Title1/m_Label_ShowSkillName").GetComponent<UILabel>();
        m_Title2 = gameObject.transform.FindChild("m_uipos/m_Title2").gameObject;
        m_Label_ShowSkillName2 = gameObject.transform.FindChild("m_uipos/m_Title2/m_Label_ShowSkillName2").GetComponent<UILabel>();
        m_TitleLowQuality = gameObject.transform.FindChild("m_uipos/m_TitleLowQuality").gameObject;
        m_Label_ShowSkillName_LQ = gameObject.transform.FindChild("m_uipos/m_TitleLowQuality/m_Label_ShowSkillName_LQ").GetComponent<UILabel>();
    }
}
