/*
 * Caches a rank list row's background sprite and player name label by fixed paths under its
 * m_uipos child once InitView runs.
 */
using UnityEngine;

public class UI_RankListInfo_SpringHuntingUI : UIScriptInfo
{
    public UnityEngine.GameObject m_uipos;
	public UISprite m_Sprite_BG;
	public UILabel m_Label_Name;
	public override void InitView()
	{
        if (gameObject == null)
        {
            return;
        }
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_BG = gameObject.transform.FindChild("m_uipos/m_Sprite_BG").GetComponent<UISprite>();
		// The name label sits under a PlayerName node that has no field.
		m_Label_Name = gameObject.transform.FindChild("m_uipos/PlayerName/m_Label_Name").GetComponent<UILabel>();
	}
}
