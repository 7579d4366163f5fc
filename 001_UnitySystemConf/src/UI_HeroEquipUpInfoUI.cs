/*
 * Resolves this view's widgets from fixed child paths, all directly under m_uipos, into public
 * fields: buttons, several plain objects, two labels, a panel object and numbered sprite groups.
 * InitView runs one lookup per field in declaration order. A missing path makes that lookup throw
 * and leaves later fields as they were. A node that lacks the requested component just leaves its
 * field null.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that UIHeroEquipUpInfo uses, by path under m_uipos.
/// </summary>
public class UI_HeroEquipUpInfoUI : UIScriptInfo
{
	public GameObject m_Button_Share;
	public GameObject m_Button_up;
	/// <summary>
	/// Despite the effectpos names, these two are fetched as UISprite components, so each node must
	/// carry one or the field ends up null.
	/// </summary>
	public UISprite m_effectpos1;
	public UISprite m_effectpos2;
	/// <summary>
	/// m_GameObject_NewSkill, m_GameObject_SkillPos, m_GameObject_UP and m_HeroPos are kept as
	/// plain GameObjects; no component is read from them.
	/// </summary>
	public GameObject m_GameObject_NewSkill;
	public GameObject m_GameObject_SkillPos;
	public GameObject m_GameObject_UP;
	public GameObject m_HeroPos;
	public UILabel m_Label_ConsumeNum;
	public UILabel m_Label_RotateModel;
	public GameObject m_Panel;
	public UISprite m_Sprite_AllStar;
	public UISprite m_Sprite_lightBG;
	/// <summary>
	/// Four sets of five sprites: MiniStarNumA, MiniStarNumB, StarNumA and StarNumB, each numbered
	/// 1 to 5. Every one is found directly under m_uipos, so set membership exists only in the
	/// names.
	/// </summary>
	public UISprite m_Sprite_MiniStarNumA1;
	public UISprite m_Sprite_MiniStarNumA2;
	public UISprite m_Sprite_MiniStarNumA3;
	public UISprite m_Sprite_MiniStarNumA4;
	public UISprite m_Sprite_MiniStarNumA5;
	public UISprite m_Sprite_MiniStarNumB1;
	public UISprite m_Sprite_MiniStarNumB2;
	public UISprite m_Sprite_MiniStarNumB3;
	public UISprite m_Sprite_MiniStarNumB4;
	public UISprite m_Sprite_MiniStarNumB5;
	/// <summary>
	/// Ten Star sprites. Their names sort as text, so Star10 is declared between Star1 and Star2.
	/// </summary>
	public UISprite m_Sprite_Star1;
	public UISprite m_Sprite_Star10;
	public UISprite m_Sprite_Star2;
	public UISprite m_Sprite_Star3;
	public UISprite m_Sprite_Star4;
	public UISprite m_Sprite_Star5;
	public UISprite m_Sprite_Star6;
	public UISprite m_Sprite_Star7;
	public UISprite m_Sprite_Star8;
	public UISprite m_Sprite_Star9;
	public UISprite m_Sprite_StarNumA1;
	public UISprite m_Sprite_StarNumA2;
	public UISprite m_Sprite_StarNumA3;
	public UISprite m_Sprite_StarNumA4;
	public UISprite m_Sprite_StarNumA5;
	public UISprite m_Sprite_StarNumB1;
	public UISprite m_Sprite_StarNumB2;
	public UISprite m_Sprite_StarNumB3;
	public UISprite m_Sprite_StarNumB4;
	public UISprite m_Sprite_StarNumB5;

	public override void InitView()
	{
		// If gameObject is missing or destroyed, which Unity's == reports as null, no lookup runs
		// and every field keeps its previous value, null unless set before.
		if (null == base.gameObject)
		{
			return;
		}
		// Paths are relative to this object's transform, and FindChild descends through m_uipos
		// first. A path that matches nothing yields null, and reading .gameObject on it throws
		// NullReferenceException.
		m_Button_Share = base.gameObject.transform.FindChild("m_uipos/m_Button_Share").gameObject;
		m_Button_up = base.gameObject.transform.FindChild("m_uipos/m_Button_up").gameObject;
		// GetComponent returns null rather than throwing when the node exists but has no UISprite,
		// so a wrong component type surfaces only when the field is used.
		m_effectpos1 = base.gameObject.transform.FindChild("m_uipos/m_effectpos1").GetComponent<UISprite>();
		m_effectpos2 = base.gameObject.transform.FindChild("m_uipos/m_effectpos2").GetComponent<UISprite>();
		m_GameObject_NewSkill = base.gameObject.transform.FindChild("m_uipos/m_GameObject_NewSkill").gameObject;
		m_GameObject_SkillPos = base.gameObject.transform.FindChild("m_uipos/m_GameObject_SkillPos").gameObject;
		m_GameObject_UP = base.gameObject.transform.FindChild("m_uipos/m_GameObject_UP").gameObject;
		m_HeroPos = base.gameObject.transform.FindChild("m_uipos/m_HeroPos").gameObject;
		m_Label_ConsumeNum = base.gameObject.transform.FindChild("m_uipos/m_Label_ConsumeNum").GetComponent<UILabel>();
		m_Label_RotateModel = base.gameObject.transform.FindChild("m_uipos/m_Label_RotateModel").GetComponent<UILabel>();
		// m_Panel is kept as a GameObject; no panel component is fetched from it here.
		m_Panel = base.gameObject.transform.FindChild("m_uipos/m_Panel").gameObject;
		m_Sprite_AllStar = base.gameObject.transform.FindChild("m_uipos/m_Sprite_AllStar").GetComponent<UISprite>();
		m_Sprite_lightBG = base.gameObject.transform.FindChild("m_uipos/m_Sprite_lightBG").GetComponent<UISprite>();
		m_Sprite_MiniStarNumA1 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_MiniStarNumA1").GetComponent<UISprite>();
		m_Sprite_MiniStarNumA2 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_MiniStarNumA2").GetComponent<UISprite>();
		m_Sprite_MiniStarNumA3 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_MiniStarNumA3").GetComponent<UISprite>();
		m_Sprite_MiniStarNumA4 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_MiniStarNumA4").GetComponent<UISprite>();
		m_Sprite_MiniStarNumA5 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_MiniStarNumA5").GetComponent<UISprite>();
		m_Sprite_MiniStarNumB1 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_MiniStarNumB1").GetComponent<UISprite>();
		m_Sprite_MiniStarNumB2 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_MiniStarNumB2").GetComponent<UISprite>();
		m_Sprite_MiniStarNumB3 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_MiniStarNumB3").GetComponent<UISprite>();
		m_Sprite_MiniStarNumB4 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_MiniStarNumB4").GetComponent<UISprite>();
		m_Sprite_MiniStarNumB5 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_MiniStarNumB5").GetComponent<UISprite>();
		m_Sprite_Star1 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Star1").GetComponent<UISprite>();
		// Star10 is looked up right after Star1. If its node is missing, the throw happens before
		// Star2 to Star9 are assigned, even though those nodes exist.
		m_Sprite_Star10 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Star10").GetComponent<UISprite>();
		m_Sprite_Star2 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Star2").GetComponent<UISprite>();
		m_Sprite_Star3 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Star3").GetComponent<UISprite>();
		m_Sprite_Star4 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Star4").GetComponent<UISprite>();
		m_Sprite_Star5 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Star5").GetComponent<UISprite>();
		m_Sprite_Star6 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Star6").GetComponent<UISprite>();
		m_Sprite_Star7 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Star7").GetComponent<UISprite>();
		m_Sprite_Star8 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Star8").GetComponent<UISprite>();
		m_Sprite_Star9 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Star9").GetComponent<UISprite>();
		m_Sprite_StarNumA1 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_StarNumA1").GetComponent<UISprite>();
		m_Sprite_StarNumA2 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_StarNumA2").GetComponent<UISprite>();
		m_Sprite_StarNumA3 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_StarNumA3").GetComponent<UISprite>();
		m_Sprite_StarNumA4 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_StarNumA4").GetComponent<UISprite>();
		m_Sprite_StarNumA5 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_StarNumA5").GetComponent<UISprite>();
		m_Sprite_StarNumB1 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_StarNumB1").GetComponent<UISprite>();
		m_Sprite_StarNumB2 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_StarNumB2").GetComponent<UISprite>();
		m_Sprite_StarNumB3 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_StarNumB3").GetComponent<UISprite>();
		m_Sprite_StarNumB4 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_StarNumB4").GetComponent<UISprite>();
		m_Sprite_StarNumB5 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_StarNumB5").GetComponent<UISprite>();
	}
}
