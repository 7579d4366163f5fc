/*
 * Binds one button under the m_uipos node to public fields by child path; InitView must run before
 * they are read.
 */
using UnityEngine;

public class UI_ChatSoloActUI : UIScriptInfo {
    public UnityEngine.GameObject m_uipos;
    public UnityEngine.GameObject m_Button_ChatSoloAct;
    public override void InitView() {
        if (this.gameObject == null) {
            return;
        }
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_Button_ChatSoloAct = this.gameObject.transform.FindChild("m_uipos/m_Button_ChatSoloAct").gameObject;
    }
}
