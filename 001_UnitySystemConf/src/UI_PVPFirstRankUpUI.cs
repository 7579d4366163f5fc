/*
 * Binds the nodes of one panel to public fields: two labels, three effect positions under uiposbg,
 * a reward icon position, another effect position and two buttons. InitView resolves each by its
 * path under m_uipos and must run before the fields are read.
 */
using UnityEngine;

public class UI_PVPFirstRankUpUI : UIScriptInfo
{
 	public UnityEngine.GameObject m_uipos;
 	public UILabel m_Label_PVPRank;
 	public UnityEngine.GameObject m_effectpos1;
 	public UnityEngine.GameObject m_effectpos2;
 	public UnityEngine.GameObject m_effectpostitle;
 	public UILabel m_Label_UpPVPRank;
 	public UnityEngine.GameObject m_RewardIconPos;
 	public UnityEngine.GameObject m_Button_Confirm;
 	public UnityEngine.GameObject m_GameObject_effpos;
 	public UnityEngine.GameObject m_Button_Share;

    public override void InitView()
    {
        if ((UnityEngine.Object)this.gameObject == null)
        {
            return;
        }
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_Label_PVPRank = this.gameObject.transform.FindChild("m_uipos/m_Label_PVPRank").GetComponent<UILabel>();
        // The three effect positions live under uiposbg, and the reward position lives under
        // GameObject_Reward. Neither parent has a field, but both must exist for these paths to
        // resolve, because a missing node makes the .gameObject access throw.
        m_effectpos1 = this.gameObject.transform.FindChild("m_uipos/uiposbg/m_effectpos1").gameObject;
        m_effectpos2 = this.gameObject.transform.FindChild("m_uipos/uiposbg/m_effectpos2").gameObject;
        m_effectpostitle = this.gameObject.transform.FindChild("m_uipos/uiposbg/m_effectpostitle").gameObject;
        m_Label_UpPVPRank = this.gameObject.transform.FindChild("m_uipos/m_Label_UpPVPRank").GetComponent<UILabel>();
        m_RewardIconPos = this.gameObject.transform.FindChild("m_uipos/GameObject_Reward/m_RewardIconPos").gameObject;
        m_Button_Confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm").gameObject;
        m_GameObject_effpos = this.gameObject.transform.FindChild("m_uipos/m_GameObject_effpos").gameObject;
        m_Button_Share = this.gameObject.transform.FindChild("m_uipos/m_Button_Share").gameObject;
    }
}
