/*
 * Binds the turntable view. InitView resolves each widget once from the script's own GameObject,
 * using full paths under m_uipos, and caches it in a public field, so the screen logic reads the
 * fields instead of searching the hierarchy. The background is kept as a UISprite, the buttons and
 * containers as GameObject, and the numbers as UILabel. The reward widgets come in six numbered
 * triples: a label, a sprite and a rewardget sprite that share the same suffix.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that CBusShotTurntable uses, by path under m_uipos.
/// </summary>
public class UI_BusShotTurntableUI : UIScriptInfo
{
	/// <summary>
	/// Fields are null until InitView has run, and they stay null if the guard in InitView returns.
	/// </summary>
	public UISprite m_Background_Shot;
	public GameObject m_Button_Confirm;
	public GameObject m_Button_Shot;
	public GameObject m_GameObject_BDbg;
	public GameObject m_GameObject_Turntable;
	public UILabel m_Label_BulltNum;
	public UILabel m_Label_CostDiamondsNum;
	public UILabel m_Label_CostNum;
	public UILabel m_Label_DiamondsNum;
	public UILabel m_Label_DimandNum;
	public UILabel m_Label_HightGetNum;
	public UILabel m_Label_LastTimenNum;
	public UILabel m_Label_LimitLv;
	public UILabel m_Label_NeedVIP;
	public UILabel m_Label_OneCostNum;
	public UILabel m_Label_reward1;
	public UILabel m_Label_reward2;
	public UILabel m_Label_reward3;
	public UILabel m_Label_reward4;
	public UILabel m_Label_reward5;
	public UILabel m_Label_reward6;
	/// <summary>
	/// After the bullet and flash sprites come the reward and rewardget sprites; suffixes 1 to 6
	/// match the labels of the same number.
	/// </summary>
	public UISprite m_Sprite_Bullt;
	public UISprite m_Sprite_FlashEffect;
	public UISprite m_Sprite_reward1;
	public UISprite m_Sprite_reward2;
	public UISprite m_Sprite_reward3;
	public UISprite m_Sprite_reward4;
	public UISprite m_Sprite_reward5;
	public UISprite m_Sprite_reward6;
	public UISprite m_Sprite_rewardget1;
	public UISprite m_Sprite_rewardget2;
	public UISprite m_Sprite_rewardget3;
	public UISprite m_Sprite_rewardget4;
	public UISprite m_Sprite_rewardget5;
	public UISprite m_Sprite_rewardget6;

	public override void InitView()
	{
		// A destroyed GameObject compares equal to null under Unity's ==, so binding is skipped.
		if (null == base.gameObject)
		{
			return;
		}
		// Paths are relative to this GameObject and include m_uipos. FindChild gives null when a
		// path is absent, and the following .gameObject or GetComponent call then throws, leaving
		// later fields unbound.
		m_Background_Shot = base.gameObject.transform.FindChild("m_uipos/m_Background_Shot").GetComponent<UISprite>();
		// Buttons and the two containers are kept as GameObject; reading .gameObject of the found
		// Transform needs no component on the child.
		m_Button_Confirm = base.gameObject.transform.FindChild("m_uipos/m_Button_Confirm").gameObject;
		m_Button_Shot = base.gameObject.transform.FindChild("m_uipos/m_Button_Shot").gameObject;
		m_GameObject_BDbg = base.gameObject.transform.FindChild("m_uipos/m_GameObject_BDbg").gameObject;
		m_GameObject_Turntable = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Turntable").gameObject;
		// GetComponent<UILabel> returns null, not an exception, when the child has no UILabel, so
		// a wrong widget type shows up only when the field is used.
		m_Label_BulltNum = base.gameObject.transform.FindChild("m_uipos/m_Label_BulltNum").GetComponent<UILabel>();
		m_Label_CostDiamondsNum = base.gameObject.transform.FindChild("m_uipos/m_Label_CostDiamondsNum").GetComponent<UILabel>();
		m_Label_CostNum = base.gameObject.transform.FindChild("m_uipos/m_Label_CostNum").GetComponent<UILabel>();
		m_Label_DiamondsNum = base.gameObject.transform.FindChild("m_uipos/m_Label_DiamondsNum").GetComponent<UILabel>();
		m_Label_DimandNum = base.gameObject.transform.FindChild("m_uipos/m_Label_DimandNum").GetComponent<UILabel>();
		m_Label_HightGetNum = base.gameObject.transform.FindChild("m_uipos/m_Label_HightGetNum").GetComponent<UILabel>();
		m_Label_LastTimenNum = base.gameObject.transform.FindChild("m_uipos/m_Label_LastTimenNum").GetComponent<UILabel>();
		m_Label_LimitLv = base.gameObject.transform.FindChild("m_uipos/m_Label_LimitLv").GetComponent<UILabel>();
		m_Label_NeedVIP = base.gameObject.transform.FindChild("m_uipos/m_Label_NeedVIP").GetComponent<UILabel>();
		m_Label_OneCostNum = base.gameObject.transform.FindChild("m_uipos/m_Label_OneCostNum").GetComponent<UILabel>();
		// The six reward labels are bound in suffix order 1 to 6; a seventh slot would need a new
		// field and a new line in each of the three groups.
		m_Label_reward1 = base.gameObject.transform.FindChild("m_uipos/m_Label_reward1").GetComponent<UILabel>();
		m_Label_reward2 = base.gameObject.transform.FindChild("m_uipos/m_Label_reward2").GetComponent<UILabel>();
		m_Label_reward3 = base.gameObject.transform.FindChild("m_uipos/m_Label_reward3").GetComponent<UILabel>();
		m_Label_reward4 = base.gameObject.transform.FindChild("m_uipos/m_Label_reward4").GetComponent<UILabel>();
		m_Label_reward5 = base.gameObject.transform.FindChild("m_uipos/m_Label_reward5").GetComponent<UILabel>();
		m_Label_reward6 = base.gameObject.transform.FindChild("m_uipos/m_Label_reward6").GetComponent<UILabel>();
		m_Sprite_Bullt = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Bullt").GetComponent<UISprite>();
		m_Sprite_FlashEffect = base.gameObject.transform.FindChild("m_uipos/m_Sprite_FlashEffect").GetComponent<UISprite>();
		m_Sprite_reward1 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_reward1").GetComponent<UISprite>();
		m_Sprite_reward2 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_reward2").GetComponent<UISprite>();
		m_Sprite_reward3 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_reward3").GetComponent<UISprite>();
		m_Sprite_reward4 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_reward4").GetComponent<UISprite>();
		m_Sprite_reward5 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_reward5").GetComponent<UISprite>();
		m_Sprite_reward6 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_reward6").GetComponent<UISprite>();
		// The rewardget sprites, suffixes 1 to 6, are the last lookups, so an exception on any
		// earlier path leaves them null.
		m_Sprite_rewardget1 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_rewardget1").GetComponent<UISprite>();
		m_Sprite_rewardget2 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_rewardget2").GetComponent<UISprite>();
		m_Sprite_rewardget3 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_rewardget3").GetComponent<UISprite>();
		m_Sprite_rewardget4 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_rewardget4").GetComponent<UISprite>();
		m_Sprite_rewardget5 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_rewardget5").GetComponent<UISprite>();
		m_Sprite_rewardget6 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_rewardget6").GetComponent<UISprite>();
	}
}
