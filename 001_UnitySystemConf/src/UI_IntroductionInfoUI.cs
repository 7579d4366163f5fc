/*
 * Binds a panel's widgets to public fields when InitView runs: each of the nine fields is found by
 * name directly under m_uipos and stored as either a GameObject or its UISprite or UILabel
 * component.
 */
using UnityEngine;
	
public class UI_IntroductionInfoUI : UIScriptInfo 
{
	public GameObject m_uipos;
	public UISprite m_Sprite_MyDan;
	public UILabel m_Label_PvP1;
	public UILabel m_Label_PvP2;
	public GameObject m_Reward1;
	public GameObject m_Reward2;
	public UILabel m_Label_Rank;
	public UILabel m_Label_RankNum;
	public UILabel m_Label_RankReward;

	/// <summary>
	/// Returns early with no GameObject; otherwise a missing path throws at .gameObject or
	/// GetComponent and stops the binding, while a node lacking the requested component leaves its
	/// field null.
	/// </summary>
	public override void InitView ()
	{
		if (this.gameObject == null){
			return;
		}
		m_uipos = (GameObject)this.gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_MyDan = (UISprite)this.gameObject.transform.FindChild("m_uipos/m_Sprite_MyDan").GetComponent<UISprite>();
		m_Label_PvP1 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_Label_PvP1").GetComponent<UILabel>();
		m_Label_PvP2 = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_Label_PvP2").GetComponent<UILabel>();
		// m_Reward1 and m_Reward2 are kept as GameObjects, not components, so other code gets the
		// nodes themselves.
		m_Reward1 = (GameObject)this.gameObject.transform.FindChild("m_uipos/m_Reward1").gameObject;
		m_Reward2 = (GameObject)this.gameObject.transform.FindChild("m_uipos/m_Reward2").gameObject;
		m_Label_Rank = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_Label_Rank").GetComponent<UILabel>();
		m_Label_RankNum = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_Label_RankNum").GetComponent<UILabel>();
		m_Label_RankReward = (UILabel)this.gameObject.transform.FindChild("m_uipos/m_Label_RankReward").GetComponent<UILabel>();
	}
	
}
