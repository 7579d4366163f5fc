/*
 * Binds a battle information screen. InitView resolves fixed paths under the root, most of them
 * under m_uipos/Anchor_Bottom. It caches the title bar, the enemy lineup, reward and enter nodes,
 * the level titles and three star sprites, three challenge description entries, the main and
 * alternate monster positions, the sweep controls and the pass item group. Only InitView fills the
 * fields, and a path that fails to resolve throws and leaves the later fields as they were.
 */
using UnityEngine;

public class UI_VortexBattleInfoUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_TopTitle;
	public UISprite m_Sprite_TopBG;
	public GameObject m_Button_Close;
	public UILabel m_Label_Title;
	public GameObject m_Title;
	public UILabel m_Label_FlagTitle;
	public GameObject m_EnemylineupGroup;
	public GameObject m_Reward;
	public UISprite m_RewardItemGroup;
	public GameObject m_Button_Enter;
	public UILabel m_Label_LevelTitle1;
	public GameObject m_GameObject_star;
	public UISprite m_Sprite_star1;
	public UISprite m_Sprite_star2;
	public UISprite m_Sprite_star3;
	public UILabel m_Label_LevelTitle2;
	public GameObject m_EctypeMenuPos;
	public GameObject m_GameObject_ChallengeDec1;
	public UILabel m_Label_ChallengeDec1;
	public GameObject m_GameObject_ChallengeDec2;
	public UILabel m_Label_ChallengeDec2;
	public GameObject m_GameObject_ChallengeDec3;
	public UILabel m_Label_ChallengeDec3;
	public GameObject m_MonsterMainPos;
	public GameObject m_MonsterAlternatePos;
	public GameObject m_GameObject_Sweep;
	public UILabel m_Label_sweeptitle;
	public GameObject m_Button_sweep1time;
	public GameObject m_Button_sweep10time;
	public UILabel m_Label_sweep10time;
	public GameObject m_PassItemGroup;
	#region InitView
	public override void InitView()
	{
		if(gameObject == null)
		{
			// The early return also covers a destroyed root, because Unity's overloaded equality
			// treats a destroyed object as null.
			return;
		}
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
		m_Button_Close = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Button_Close").gameObject;
		m_Label_Title = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Label_Title").GetComponent<UILabel>();
		// The title, enemy lineup, reward and enter button belong to GameObject_LeveInt. That node
		// has no field of its own, so these four are cached one by one.
		m_Title = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_Title").gameObject;
		m_Label_FlagTitle = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_Title/m_Label_FlagTitle").GetComponent<UILabel>();
		m_EnemylineupGroup = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_EnemylineupGroup").gameObject;
		m_Reward = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_Reward").gameObject;
		// m_RewardItemGroup is fetched as a UISprite component rather than as a GameObject, so its
		// node must carry a UISprite; otherwise GetComponent gives null and so does the field.
		m_RewardItemGroup = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_Reward/m_RewardItemGroup").GetComponent<UISprite>();
		m_Button_Enter = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_Button_Enter").gameObject;
		// The level titles and the star group come from GameObject_BG/GameObject_LevelList, a
		// branch separate from GameObject_LeveInt. The three star sprites are children of
		// m_GameObject_star, so hiding that node hides all three.
		m_Label_LevelTitle1 = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_BG/GameObject_LevelList/m_Label_LevelTitle1").GetComponent<UILabel>();
		m_GameObject_star = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_BG/GameObject_LevelList/m_GameObject_star").gameObject;
		m_Sprite_star1 = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_BG/GameObject_LevelList/m_GameObject_star/m_Sprite_star1").GetComponent<UISprite>();
		m_Sprite_star2 = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_BG/GameObject_LevelList/m_GameObject_star/m_Sprite_star2").GetComponent<UISprite>();
		m_Sprite_star3 = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_BG/GameObject_LevelList/m_GameObject_star/m_Sprite_star3").GetComponent<UISprite>();
		m_Label_LevelTitle2 = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_BG/GameObject_LevelList/m_Label_LevelTitle2").GetComponent<UILabel>();
		m_EctypeMenuPos = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/m_EctypeMenuPos").gameObject;
		// Each challenge description is a container plus its own label, numbered 1 to 3 under
		// GameObject_ChallengeDec. Code can hide a whole entry through its container or change
		// only its text through the label.
		m_GameObject_ChallengeDec1 = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_ChallengeDec/m_GameObject_ChallengeDec1").gameObject;
		m_Label_ChallengeDec1 = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_ChallengeDec/m_GameObject_ChallengeDec1/m_Label_ChallengeDec1").GetComponent<UILabel>();
		m_GameObject_ChallengeDec2 = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_ChallengeDec/m_GameObject_ChallengeDec2").gameObject;
		m_Label_ChallengeDec2 = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_ChallengeDec/m_GameObject_ChallengeDec2/m_Label_ChallengeDec2").GetComponent<UILabel>();
		m_GameObject_ChallengeDec3 = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_ChallengeDec/m_GameObject_ChallengeDec3").gameObject;
		m_Label_ChallengeDec3 = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_ChallengeDec/m_GameObject_ChallengeDec3/m_Label_ChallengeDec3").GetComponent<UILabel>();
		// The main and alternate monster positions are cached as plain GameObjects directly under
		// Anchor_Bottom, with no component lookup.
		m_MonsterMainPos = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/m_MonsterMainPos").gameObject;
		m_MonsterAlternatePos = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/m_MonsterAlternatePos").gameObject;
		m_GameObject_Sweep = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/m_GameObject_Sweep").gameObject;
		m_Label_sweeptitle = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/m_GameObject_Sweep/m_Label_sweeptitle").GetComponent<UILabel>();
		m_Button_sweep1time = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/m_GameObject_Sweep/m_Button_sweep1time").gameObject;
		// m_Label_sweep10time is a child of m_Button_sweep10time, while m_Button_sweep1time has no
		// label field. Both buttons sit under m_GameObject_Sweep next to the sweep title.
		m_Button_sweep10time = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/m_GameObject_Sweep/m_Button_sweep10time").gameObject;
		m_Label_sweep10time = gameObject.transform.FindChild("m_uipos/Anchor_Bottom/m_GameObject_Sweep/m_Button_sweep10time/m_Label_sweep10time").GetComponent<UILabel>();
		// Apart from m_TopTitle, m_PassItemGroup is the only cached node taken directly from
		// m_uipos rather than from Anchor_Bottom.
		m_PassItemGroup = gameObject.transform.FindChild("m_uipos/m_PassItemGroup").gameObject;
	}
	#endregion
}
