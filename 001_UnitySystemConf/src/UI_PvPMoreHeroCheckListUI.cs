/*
 * Caches references for a panel whose nodes all sit under a GameObject_pos root: two group
 * positions, two name labels, a close button, a value label and a background sprite. InitView
 * fills them by path and leaves them untouched when gameObject is null.
 */
using UnityEngine;

public class UI_PvPMoreHeroCheckListUI : UIScriptInfo
{
 	public UnityEngine.GameObject m_FristTeamGroupPos;
 	public UnityEngine.GameObject m_BenchTeamGroupPos;
 	public UILabel m_Label_PlayerName;
 	public UILabel m_Label_UnionPlayerName;
 	public UnityEngine.GameObject m_Button_Close;
 	public UILabel m_Label_AllPowerValue;
 	public UISprite m_Sprite_bgblack;

    public override void InitView()
    {
        if ((UnityEngine.Object)this.gameObject == null)
        {
            return;
        }
        // Both group positions, and the value label further down, sit inside wrapper nodes that
        // have no field. Those wrapper names must match the prefab exactly, or the lookup throws
        // before the remaining fields are set.
        m_FristTeamGroupPos = this.gameObject.transform.FindChild("GameObject_pos/GameObject_MoreheroFristTeam/m_FristTeamGroupPos").gameObject;
        m_BenchTeamGroupPos = this.gameObject.transform.FindChild("GameObject_pos/GameObject_MoreheroBenchTeam/m_BenchTeamGroupPos").gameObject;
        m_Label_PlayerName = this.gameObject.transform.FindChild("GameObject_pos/m_Label_PlayerName").GetComponent<UILabel>();
        m_Label_UnionPlayerName = this.gameObject.transform.FindChild("GameObject_pos/m_Label_UnionPlayerName").GetComponent<UILabel>();
        m_Button_Close = this.gameObject.transform.FindChild("GameObject_pos/m_Button_Close").gameObject;
        m_Label_AllPowerValue = this.gameObject.transform.FindChild("GameObject_pos/GameObject_AllPowerValue/m_Label_AllPowerValue").GetComponent<UILabel>();
        m_Sprite_bgblack = this.gameObject.transform.FindChild("GameObject_pos/m_Sprite_bgblack").GetComponent<UISprite>();
    }
}
