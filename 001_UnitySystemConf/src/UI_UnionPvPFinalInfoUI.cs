/*
 * Binds twenty-six controls found by name one level below m_uipos: eighteen GameObjects, five
 * UILabel components and three UISprite components. Everything happens in InitView, in name order.
 * A missing child throws at its lookup and leaves the fields after it unassigned. The public
 * fields carry lookup results only once InitView has completed.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that CUnionPvpFinalMap uses, by path under m_uipos.
/// </summary>
public class UI_UnionPvPFinalInfoUI : UIScriptInfo
{
	/// <summary>
	/// Five buttons come first. Each is kept as a GameObject, so only the child's existence
	/// matters, not any component on it.
	/// </summary>
	public GameObject m_Button_BackoutTeam;
	public GameObject m_Button_Battle;
	public GameObject m_Button_DelTeam;
	public GameObject m_Button_DispatchTeam;
	public GameObject m_Button_Information;
	/// <summary>
	/// Four result containers pair the Att and Def prefixes with the lost and Win suffixes, written
	/// as Attlost, AttWin, Deflost and DefWin. Their mixed case must be kept in the path strings.
	/// </summary>
	public GameObject m_GameObject_Attlost;
	public GameObject m_GameObject_AttWin;
	public GameObject m_GameObject_Battling;
	public GameObject m_GameObject_Common;
	/// <summary>
	/// m_GameObject_Common and m_GameObject_Common_ai are two distinct children, and each path
	/// names one of them exactly.
	/// </summary>
	public GameObject m_GameObject_Common_ai;
	public GameObject m_GameObject_Deflost;
	public GameObject m_GameObject_DefWin;
	public GameObject m_GameObject_Fd;
	/// <summary>
	/// m_GameObject_FirstLeader and m_GameObject_SceondLeader are looked up by these exact
	/// spellings. The path must match the prefab child's name character for character.
	/// </summary>
	public GameObject m_GameObject_FirstLeader;
	public GameObject m_GameObject_HeroPos;
	public GameObject m_GameObject_InfoLogo;
	public GameObject m_GameObject_SceondLeader;
	public GameObject m_GameObject_WarResult;
	/// <summary>
	/// The five label fields each need a UILabel on their child. Without one, GetComponent leaves
	/// the field null instead of throwing.
	/// </summary>
	public UILabel m_Label_Info0;
	public UILabel m_Label_PlayerName;
	public UILabel m_Label_PointNum;
	public UILabel m_Label_PowerNum;
	public UILabel m_Label_TeamName;
	/// <summary>
	/// The three sprites m_Sprite_Attention, m_Sprite_Noatt and m_Sprite_Point are read as UISprite
	/// components.
	/// </summary>
	public UISprite m_Sprite_Attention;
	public UISprite m_Sprite_Noatt;
	public UISprite m_Sprite_Point;

	public override void InitView()
	{
		// A null gameObject makes InitView return immediately, with no field changed.
		if (null == base.gameObject)
		{
			return;
		}
		// FindChild returns null for an unknown path, and reading .gameObject then throws. That is
		// why the lookup order decides which fields are already set when a child is missing.
		m_Button_BackoutTeam = base.gameObject.transform.FindChild("m_uipos/m_Button_BackoutTeam").gameObject;
		m_Button_Battle = base.gameObject.transform.FindChild("m_uipos/m_Button_Battle").gameObject;
		m_Button_DelTeam = base.gameObject.transform.FindChild("m_uipos/m_Button_DelTeam").gameObject;
		m_Button_DispatchTeam = base.gameObject.transform.FindChild("m_uipos/m_Button_DispatchTeam").gameObject;
		m_Button_Information = base.gameObject.transform.FindChild("m_uipos/m_Button_Information").gameObject;
		m_GameObject_Attlost = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Attlost").gameObject;
		m_GameObject_AttWin = base.gameObject.transform.FindChild("m_uipos/m_GameObject_AttWin").gameObject;
		m_GameObject_Battling = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Battling").gameObject;
		m_GameObject_Common = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Common").gameObject;
		m_GameObject_Common_ai = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Common_ai").gameObject;
		m_GameObject_Deflost = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Deflost").gameObject;
		m_GameObject_DefWin = base.gameObject.transform.FindChild("m_uipos/m_GameObject_DefWin").gameObject;
		m_GameObject_Fd = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Fd").gameObject;
		m_GameObject_FirstLeader = base.gameObject.transform.FindChild("m_uipos/m_GameObject_FirstLeader").gameObject;
		m_GameObject_HeroPos = base.gameObject.transform.FindChild("m_uipos/m_GameObject_HeroPos").gameObject;
		m_GameObject_InfoLogo = base.gameObject.transform.FindChild("m_uipos/m_GameObject_InfoLogo").gameObject;
		m_GameObject_SceondLeader = base.gameObject.transform.FindChild("m_uipos/m_GameObject_SceondLeader").gameObject;
		m_GameObject_WarResult = base.gameObject.transform.FindChild("m_uipos/m_GameObject_WarResult").gameObject;
		m_Label_Info0 = base.gameObject.transform.FindChild("m_uipos/m_Label_Info0").GetComponent<UILabel>();
		m_Label_PlayerName = base.gameObject.transform.FindChild("m_uipos/m_Label_PlayerName").GetComponent<UILabel>();
		m_Label_PointNum = base.gameObject.transform.FindChild("m_uipos/m_Label_PointNum").GetComponent<UILabel>();
		m_Label_PowerNum = base.gameObject.transform.FindChild("m_uipos/m_Label_PowerNum").GetComponent<UILabel>();
		m_Label_TeamName = base.gameObject.transform.FindChild("m_uipos/m_Label_TeamName").GetComponent<UILabel>();
		m_Sprite_Attention = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Attention").GetComponent<UISprite>();
		m_Sprite_Noatt = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Noatt").GetComponent<UISprite>();
		// m_Sprite_Point is the final lookup and is reached only after the twenty-five before it
		// succeed.
		m_Sprite_Point = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Point").GetComponent<UISprite>();
	}
}
