/*
 * Looks up a combo view's root, its progress bar foreground sprite and a head position anchor by
 * fixed child paths when InitView runs.
 */
using UnityEngine;
using Game;

public class UI_Battle_crane_comboUI : UIScriptInfo {

    public GameObject m_uipos;
    public UISprite m_Foreground;
    public GameObject m_MonHeadPos;

    public override void InitView() {
        if (this.gameObject == null)
            return;
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_Foreground = this.gameObject.transform.FindChild("m_uipos/ProgressBar/m_Foreground").GetComponent<UISprite>();
        // This anchor sits beside ProgressBar, and both are under m_uipos.
        m_MonHeadPos = this.gameObject.transform.FindChild("m_uipos/m_MonHeadPos").gameObject;
    }
}
