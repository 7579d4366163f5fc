/*
 * Looks up a combo view's root and its progress bar foreground sprite by fixed child paths when
 * InitView runs, and stores both in public fields.
 */
using UnityEngine;
using Game;

public class UI_Battle_breakdown_comboUI : UIScriptInfo {

    public GameObject m_uipos;
    public UISprite m_Foreground;

    public override void InitView() {
        if (this.gameObject == null)
            return;
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_Foreground = this.gameObject.transform.FindChild("m_uipos/ProgressBar/m_Foreground").GetComponent<UISprite>();
    }
}
