/*
 * Caches the 19 controls of a rank war record in public fields, each looked up by its full path
 * under m_uipos when InitView runs. m_GameObject_Gun, m_GameObject_HeroList and m_SummonIcon are
 * kept as game objects, and the rest are fetched as UILabel or UISprite components. Until InitView
 * runs, or if the object is destroyed, the fields keep their prior values.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that CPvpRankWarDate uses, by path under m_uipos.
/// </summary>
public class UI_PvPRankWarDateInfoUI : UIScriptInfo
{
	public GameObject m_GameObject_Gun;
	public GameObject m_GameObject_HeroList;
	public UILabel m_Label_CRankNum;
	public UILabel m_Label_GunLevel;
	public UILabel m_Label_PlayerName;
	public UILabel m_Label_PlayreLvNum;
	public UILabel m_Label_PlayreRankNum;
	public UILabel m_Label_SummonLevel;
	public UILabel m_Label_UnionName;
	public UILabel m_Label_WarTime1;
	public UISprite m_Sprite_down;
	public UISprite m_Sprite_Gun;
	public UISprite m_Sprite_lose;
	public UISprite m_Sprite_PlayerIcon;
	public UISprite m_Sprite_PlayerQuility;
	/// <summary>
	/// m_Sprite_SummonIcon and m_SummonIcon are found by different paths, both directly under
	/// m_uipos. They are therefore separate sibling nodes, one read as a UISprite and one kept as a
	/// game object.
	/// </summary>
	public UISprite m_Sprite_SummonIcon;
	public UISprite m_Sprite_up;
	public UISprite m_Sprite_Win;
	public GameObject m_SummonIcon;

	public override void InitView()
	{
		if (null == base.gameObject)
		{
			return;
		}
		// A path missing from the hierarchy makes FindChild return null and the next call throw.
		// That ends InitView with this field and all later ones unassigned. A node without the
		// requested component leaves only its own field null.
		m_GameObject_Gun = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Gun").gameObject;
		m_GameObject_HeroList = base.gameObject.transform.FindChild("m_uipos/m_GameObject_HeroList").gameObject;
		m_Label_CRankNum = base.gameObject.transform.FindChild("m_uipos/m_Label_CRankNum").GetComponent<UILabel>();
		m_Label_GunLevel = base.gameObject.transform.FindChild("m_uipos/m_Label_GunLevel").GetComponent<UILabel>();
		m_Label_PlayerName = base.gameObject.transform.FindChild("m_uipos/m_Label_PlayerName").GetComponent<UILabel>();
		m_Label_PlayreLvNum = base.gameObject.transform.FindChild("m_uipos/m_Label_PlayreLvNum").GetComponent<UILabel>();
		m_Label_PlayreRankNum = base.gameObject.transform.FindChild("m_uipos/m_Label_PlayreRankNum").GetComponent<UILabel>();
		m_Label_SummonLevel = base.gameObject.transform.FindChild("m_uipos/m_Label_SummonLevel").GetComponent<UILabel>();
		m_Label_UnionName = base.gameObject.transform.FindChild("m_uipos/m_Label_UnionName").GetComponent<UILabel>();
		m_Label_WarTime1 = base.gameObject.transform.FindChild("m_uipos/m_Label_WarTime1").GetComponent<UILabel>();
		m_Sprite_down = base.gameObject.transform.FindChild("m_uipos/m_Sprite_down").GetComponent<UISprite>();
		m_Sprite_Gun = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Gun").GetComponent<UISprite>();
		m_Sprite_lose = base.gameObject.transform.FindChild("m_uipos/m_Sprite_lose").GetComponent<UISprite>();
		m_Sprite_PlayerIcon = base.gameObject.transform.FindChild("m_uipos/m_Sprite_PlayerIcon").GetComponent<UISprite>();
		m_Sprite_PlayerQuility = base.gameObject.transform.FindChild("m_uipos/m_Sprite_PlayerQuility").GetComponent<UISprite>();
		m_Sprite_SummonIcon = base.gameObject.transform.FindChild("m_uipos/m_Sprite_SummonIcon").GetComponent<UISprite>();
		m_Sprite_up = base.gameObject.transform.FindChild("m_uipos/m_Sprite_up").GetComponent<UISprite>();
		m_Sprite_Win = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Win").GetComponent<UISprite>();
		m_SummonIcon = base.gameObject.transform.FindChild("m_uipos/m_SummonIcon").gameObject;
	}
}
