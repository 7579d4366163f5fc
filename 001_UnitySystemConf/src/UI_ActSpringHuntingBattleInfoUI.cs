/*
 * Binds the UI_ActSpringHuntingBattleInfoUI panel. InitView resolves ten fixed paths from the root
 * and stores each node, or its UILabel or UISprite, in a public field; callers should read the
 * fields only after it has run.
 */
using UnityEngine;

public class UI_ActSpringHuntingBattleInfoUI : UIScriptInfo
{
    public GameObject m_uipos;
	public GameObject m_Close;
	public UILabel m_Label_Descript;
	public GameObject m_EnemyLineup;
	/// <summary>
	/// m_EnemyLineup and m_RewardItem are each paired with a Gap object, stored as a plain
	/// GameObject beside it.
	/// </summary>
	public GameObject m_EnemyLineupGap;
	public GameObject m_RewardItem;
	public GameObject m_RewardItemGap;
	public GameObject m_Enter;
	public UILabel m_Label_Title;
	public UISprite m_Sprite_BlackBG;

    public override void InitView()
    {
		if (gameObject == null)
		{
			return ;
		}

		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Close = gameObject.transform.FindChild("m_uipos/m_Close").gameObject;
		m_Label_Descript = gameObject.transform.FindChild("m_uipos/Introduce/m_Label_Descript").GetComponent<UILabel>();
		m_EnemyLineup = gameObject.transform.FindChild("m_uipos/m_EnemyLineup").gameObject;
		m_EnemyLineupGap = gameObject.transform.FindChild("m_uipos/m_EnemyLineupGap").gameObject;
		// The reward pair sits under RewardTitle and the description under Introduce. Both are
		// grouping nodes that the paths pass through but that are not stored.
		m_RewardItem = gameObject.transform.FindChild("m_uipos/RewardTitle/m_RewardItem").gameObject;
		m_RewardItemGap = gameObject.transform.FindChild("m_uipos/RewardTitle/m_RewardItemGap").gameObject;
		m_Enter = gameObject.transform.FindChild("m_uipos/m_Enter").gameObject;
		m_Label_Title = gameObject.transform.FindChild("m_uipos/m_Label_Title").GetComponent<UILabel>();
		m_Sprite_BlackBG = gameObject.transform.FindChild("m_uipos/m_Sprite_BlackBG").GetComponent<UISprite>();

    }
}
