/*
 * Binds the widgets of a player-information panel to public fields by path lookups under this
 * script's GameObject. InitView walks a fixed hierarchy rooted at m_uipos and stores each node as
 * a GameObject or as its NGUI UISprite or UILabel component. Code that uses these fields must call
 * InitView first. Each lookup is independent of the others.
 */
using UnityEngine;

public class UI_PvPPlayerIntUI : UIScriptInfo {
	public GameObject m_uipos;
	public UISprite m_Sprite_bgblack;
	public GameObject m_PlayerIcon;
	public UILabel m_Label_PlayerName;
	public UILabel m_Label_PlayerLevel;
	public UILabel m_Label_Union;
	public GameObject m_Button_Close;
	/// <summary>
	/// Only one team group exists, numbered 1. Its summon node holds a level label and an icon
	/// sprite.
	/// </summary>
	public GameObject m_GameObject_Team1;
	public GameObject m_TeamGroup1;
	public GameObject m_TeamSummon1;
	public UILabel m_Label_SummonLvNum1;
	public UISprite m_Sprite_SummonIcon1;
	public UILabel m_Label_PlayerFight1;
	public GameObject m_GameObject_bg1;
	public GameObject m_GameObject_bg2;
	public GameObject m_GameObject_bg3;
	public UILabel m_Label_PlayerDan;
	public UILabel m_Label_PlayerLord;
	public UISprite m_Sprite_PlayerLord;
	public GameObject m_Button_Chat;
	public GameObject m_Button_FriendAdd;
	public UISprite m_Sprite_RankPic;
	public UILabel m_Label_PlayerNum;
	public UILabel m_Label_PlayerRank;
	
	/// <summary>
	/// Resolves every field from the hierarchy. If a path is missing, FindChild returns null and
	/// the chained call throws, which leaves the later fields unset.
	/// </summary>
	public override void InitView(){
		// Returns early and leaves all fields untouched when the GameObject is null or destroyed.
		if( gameObject == null) {
			return;
        }
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/m_Sprite_bgblack").GetComponent<UISprite>();
		m_PlayerIcon = gameObject.transform.FindChild("m_uipos/m_PlayerIcon").gameObject;
		m_Label_PlayerName = gameObject.transform.FindChild("m_uipos/m_Label_PlayerName").GetComponent<UILabel>();
		m_Label_PlayerLevel = gameObject.transform.FindChild("m_uipos/m_Label_PlayerLevel").GetComponent<UILabel>();
		m_Label_Union = gameObject.transform.FindChild("m_uipos/m_Label_Union").GetComponent<UILabel>();
		m_Button_Close = gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
		// Team nodes are reached through GameObject_PlayerTeam, which is not stored itself.
		m_GameObject_Team1 = gameObject.transform.FindChild("m_uipos/GameObject_PlayerTeam/m_GameObject_Team1").gameObject;
		m_TeamGroup1 = gameObject.transform.FindChild("m_uipos/GameObject_PlayerTeam/m_GameObject_Team1/m_TeamGroup1").gameObject;
		m_TeamSummon1 = gameObject.transform.FindChild("m_uipos/GameObject_PlayerTeam/m_GameObject_Team1/m_TeamSummon1").gameObject;
		m_Label_SummonLvNum1 = gameObject.transform.FindChild("m_uipos/GameObject_PlayerTeam/m_GameObject_Team1/m_TeamSummon1/m_Label_SummonLvNum1").GetComponent<UILabel>();
		m_Sprite_SummonIcon1 = gameObject.transform.FindChild("m_uipos/GameObject_PlayerTeam/m_GameObject_Team1/m_TeamSummon1/m_Sprite_SummonIcon1").GetComponent<UISprite>();
		m_Label_PlayerFight1 = gameObject.transform.FindChild("m_uipos/GameObject_PlayerTeam/m_GameObject_Team1/m_Label_PlayerFight1").GetComponent<UILabel>();
		// Three background nodes sit directly under m_uipos and are stored as plain GameObjects.
		m_GameObject_bg1 = gameObject.transform.FindChild("m_uipos/m_GameObject_bg1").gameObject;
		m_GameObject_bg2 = gameObject.transform.FindChild("m_uipos/m_GameObject_bg2").gameObject;
		m_GameObject_bg3 = gameObject.transform.FindChild("m_uipos/m_GameObject_bg3").gameObject;
		m_Label_PlayerDan = gameObject.transform.FindChild("m_uipos/GameObject_PlayerDan/m_Label_PlayerDan").GetComponent<UILabel>();
		m_Label_PlayerLord = gameObject.transform.FindChild("m_uipos/GameObject_PlayerLord/m_Label_PlayerLord").GetComponent<UILabel>();
		m_Sprite_PlayerLord = gameObject.transform.FindChild("m_uipos/GameObject_PlayerLord/m_Sprite_PlayerLord").GetComponent<UISprite>();
		m_Button_Chat = gameObject.transform.FindChild("m_uipos/m_Button_Chat").gameObject;
		m_Button_FriendAdd = gameObject.transform.FindChild("m_uipos/m_Button_FriendAdd").gameObject;
		// Rank sprite and its two labels share the GameObject_RankGroup parent, which is passed
		// through without being stored.
		m_Sprite_RankPic = gameObject.transform.FindChild("m_uipos/GameObject_RankGroup/m_Sprite_RankPic").GetComponent<UISprite>();
		m_Label_PlayerNum = gameObject.transform.FindChild("m_uipos/GameObject_RankGroup/m_Label_PlayerNum").GetComponent<UILabel>();
		m_Label_PlayerRank = gameObject.transform.FindChild("m_uipos/GameObject_RankGroup/m_Label_PlayerRank").GetComponent<UILabel>();
	}
}
