/*
 * Caches a position node, the label inside it and a target node, all found under GameObject_pos,
 * once InitView runs on a non-null gameObject.
 */
using UnityEngine;

public class UI_PvPMoreHeroNewHeroInUI : UIScriptInfo
{
 	public UnityEngine.GameObject m_Pos;
 	public UILabel m_Label_text;
 	public UnityEngine.GameObject m_TargetPos;

    public override void InitView()
    {
        if ((UnityEngine.Object)this.gameObject == null)
        {
            return;
        }
        m_Pos = this.gameObject.transform.FindChild("GameObject_pos/m_Pos").gameObject;
        m_Label_text = this.gameObject.transform.FindChild("GameObject_pos/m_Pos/m_Label_text").GetComponent<UILabel>();
        m_TargetPos = this.gameObject.transform.FindChild("GameObject_pos/m_TargetPos").gameObject;
    }
}
