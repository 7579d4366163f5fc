/*
 * Binds twenty-five controls, each by its name one level below m_uipos: seven GameObjects, four
 * UILabel components and fourteen UISprite components. Ten of the sprites belong to the TeamNum1
 * group. InitView runs the lookups in name order and stops at the first missing child. The public
 * fields hold references only after it completes.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that CUnionPvpFinalShowTeam uses, by path under m_uipos.
/// </summary>
public class UI_UnionPvPFinalShowTeamUI : UIScriptInfo
{
	public GameObject m_Button_EditTeam;
	public GameObject m_CloseButton;
	public GameObject m_GameObject_TeamInfo;
	/// <summary>
	/// Three team containers are bound, numbered 1 to 3. Per-slot sprites are bound only for
	/// TeamNum1; TeamNum2 and TeamNum3 exist here only as GameObjects.
	/// </summary>
	public GameObject m_GameObject_TeamNum1;
	public GameObject m_GameObject_TeamNum2;
	public GameObject m_GameObject_TeamNum3;
	public UILabel m_Label_Gun;
	public UILabel m_Label_GunLevel;
	public UILabel m_Label_SummonLevel;
	public UILabel m_Label_SummonName;
	/// <summary>
	/// Each icon sprite has a separate lock sprite: m_Sprite_Gun with m_Sprite_GunIconLock, and
	/// m_Sprite_SummonIcon with m_Sprite_SummonIconLock. Every one of them is its own child under
	/// m_uipos.
	/// </summary>
	public UISprite m_Sprite_Gun;
	public UISprite m_Sprite_GunIconLock;
	public UISprite m_Sprite_SummonIcon;
	public UISprite m_Sprite_SummonIconLock;
	/// <summary>
	/// The TeamNum1 sprites form two rows, F0 to F4 and S0 to S4, for ten sprites in all. Both rows
	/// are numbered from 0.
	/// </summary>
	public UISprite m_Sprite_TeamNum1_F0;
	public UISprite m_Sprite_TeamNum1_F1;
	public UISprite m_Sprite_TeamNum1_F2;
	public UISprite m_Sprite_TeamNum1_F3;
	public UISprite m_Sprite_TeamNum1_F4;
	public UISprite m_Sprite_TeamNum1_S0;
	public UISprite m_Sprite_TeamNum1_S1;
	public UISprite m_Sprite_TeamNum1_S2;
	public UISprite m_Sprite_TeamNum1_S3;
	public UISprite m_Sprite_TeamNum1_S4;
	public GameObject m_TopTitle;

	public override void InitView()
	{
		if (null == base.gameObject)
		{
			// With a null gameObject, the method returns before touching any field.
			return;
		}
		// FindChild matches the full child name exactly. A missing child yields null, and the
		// .gameObject read then throws, which leaves every later field unassigned.
		m_Button_EditTeam = base.gameObject.transform.FindChild("m_uipos/m_Button_EditTeam").gameObject;
		m_CloseButton = base.gameObject.transform.FindChild("m_uipos/m_CloseButton").gameObject;
		m_GameObject_TeamInfo = base.gameObject.transform.FindChild("m_uipos/m_GameObject_TeamInfo").gameObject;
		m_GameObject_TeamNum1 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_TeamNum1").gameObject;
		m_GameObject_TeamNum2 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_TeamNum2").gameObject;
		m_GameObject_TeamNum3 = base.gameObject.transform.FindChild("m_uipos/m_GameObject_TeamNum3").gameObject;
		m_Label_Gun = base.gameObject.transform.FindChild("m_uipos/m_Label_Gun").GetComponent<UILabel>();
		m_Label_GunLevel = base.gameObject.transform.FindChild("m_uipos/m_Label_GunLevel").GetComponent<UILabel>();
		m_Label_SummonLevel = base.gameObject.transform.FindChild("m_uipos/m_Label_SummonLevel").GetComponent<UILabel>();
		m_Label_SummonName = base.gameObject.transform.FindChild("m_uipos/m_Label_SummonName").GetComponent<UILabel>();
		m_Sprite_Gun = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Gun").GetComponent<UISprite>();
		m_Sprite_GunIconLock = base.gameObject.transform.FindChild("m_uipos/m_Sprite_GunIconLock").GetComponent<UISprite>();
		m_Sprite_SummonIcon = base.gameObject.transform.FindChild("m_uipos/m_Sprite_SummonIcon").GetComponent<UISprite>();
		m_Sprite_SummonIconLock = base.gameObject.transform.FindChild("m_uipos/m_Sprite_SummonIconLock").GetComponent<UISprite>();
		// The ten TeamNum1 sprite lookups run F0 to F4 first, then S0 to S4. A child without a
		// UISprite leaves its field null without stopping the method.
		m_Sprite_TeamNum1_F0 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_TeamNum1_F0").GetComponent<UISprite>();
		m_Sprite_TeamNum1_F1 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_TeamNum1_F1").GetComponent<UISprite>();
		m_Sprite_TeamNum1_F2 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_TeamNum1_F2").GetComponent<UISprite>();
		m_Sprite_TeamNum1_F3 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_TeamNum1_F3").GetComponent<UISprite>();
		m_Sprite_TeamNum1_F4 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_TeamNum1_F4").GetComponent<UISprite>();
		m_Sprite_TeamNum1_S0 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_TeamNum1_S0").GetComponent<UISprite>();
		m_Sprite_TeamNum1_S1 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_TeamNum1_S1").GetComponent<UISprite>();
		m_Sprite_TeamNum1_S2 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_TeamNum1_S2").GetComponent<UISprite>();
		m_Sprite_TeamNum1_S3 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_TeamNum1_S3").GetComponent<UISprite>();
		m_Sprite_TeamNum1_S4 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_TeamNum1_S4").GetComponent<UISprite>();
		// m_TopTitle is bound last, after all twenty-four other lookups have found their children.
		m_TopTitle = base.gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
	}
}
