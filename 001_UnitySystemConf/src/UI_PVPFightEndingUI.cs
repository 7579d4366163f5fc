/*
 * Looks up the widgets of a two-sided PVP result screen by fixed hierarchy paths and keeps them in
 * public fields for UI_PVPFightEnding_Dlg to read. InitView walks from the root through m_UI_Pos
 * and its anchor groups. It fills the own-player column, the enemy column, the win and lose result
 * block, the buttons and the background textures. It then attaches a nested helper component to
 * the single hero-head object, lets that helper bind the same head widgets by paths relative to
 * itself, and deactivates the object. Every lookup depends on the prefab's child names matching
 * these strings exactly.
 */
using UnityEngine;


/// <summary>
/// The dialog dereferences the anchor and button fields in its InitView and SetScreenAdapt, so they
/// must already hold objects by the time those run.
/// </summary>
public class UI_PVPFightEndingUI : UIScriptInfo
{
	/// <summary>
	/// Container for everything else; every path in InitView starts below it.
	/// </summary>
	public GameObject m_UI_Pos;
	public GameObject m_Anchor_Top;
	public GameObject m_Anchor_TopLeft;
	public GameObject m_Anchor_TopRight;
	/// <summary>
	/// Holds the effect sprite, the ready panel, the close button and the map background. Unlike
	/// the eight edge anchors, the dialog's screen adaptation never moves it.
	/// </summary>
	public GameObject m_Anchor_Middle;
	public UISprite m_Sprite_Eff;
	public GameObject m_MatchingEffPos;
	public GameObject m_MatchingLightEffPos;
	public GameObject m_GameObject_Ready;
	public GameObject m_GameObject_MyPlayer;
	public GameObject m_GameObject_MyPlayerHeadIcon;
	public UISprite m_Sprite_MyPlayerHead;
	public UISprite m_Sprite_MyPlayerBaner;
	public UILabel m_Label_MyPlayerName;
	public UILabel m_Label_MyRank;
	public UISprite m_Sprite_MyRankIcon;
	public GameObject m_GameObject_Herohead;
	public GameObject m_HeadPos;
	/// <summary>
	/// The own side's hero-head object that InitCloneObj equips with a helper and then hides. The
	/// four fields after it are its children, and the helper binds those same widgets again.
	/// </summary>
	public GameObject m_GameObject_HeroHeadxx;
	public UISprite m_Hero_MyHeadIcon;
	public UISprite m_Sprite_Myquality;
	public UISprite m_Sprite_Mylvbg;
	public UILabel m_Label_Mylv;
	public UISprite m_Sprite_HeroType;
	public GameObject m_GameObject_MyPower;
	public UILabel m_Label_MyPowerNum;
	public UILabel m_Label_MyRegion;
	public GameObject m_GameObject_EnemyPlayer;
	public GameObject m_GameObject_EnemyPlayerHeadIcon;
	public UISprite m_SpriteOtherPlayerBaner;
	public UISprite m_Sprite_OtherPlayerHead;
	public UILabel m_Label_EnemyPlayerName;
	public UISprite m_Sprite_EnemyRankIcon;
	public UILabel m_Label_EnemyRank;
	public GameObject m_GameObject_EnemyHerohead;
	public GameObject m_EnemyHeadPos;
	public GameObject m_GameObject_EnemyPower;
	public UILabel m_Label_EnemyPowerNum;
	public UILabel m_Label_TheirRegion;
	public UITexture m_Sprite_BG;
	public UITexture m_Sprite_MyPlayerBG;
	public UITexture m_Sprite_OtherPlayerBG;
	/// <summary>
	/// Parent of both the win and lose groups and of the two tween buttons. The spelling must match
	/// the child name in the hierarchy for the lookup to resolve.
	/// </summary>
	public GameObject m_GameObject_Resualt;
	public GameObject m_GameObject_Win;
	public UILabel m_Label_Win;
	public GameObject m_GameObject_Lose;
	public UILabel m_Label_Lose;
	/// <summary>
	/// The dialog assigns click handlers to both tween buttons, so these fields must resolve before
	/// its InitView.
	/// </summary>
	public GameObject m_Button_TweenA;
	public GameObject m_Button_TweenB;
	public GameObject m_Button_Close;
	public UITexture m_Texture_BGMap;
	public GameObject m_Anchor_Left;
	public GameObject m_Button_BattleData;
	public GameObject m_Anchor_Right;
	public GameObject m_Anchor_Bottom;
	public GameObject m_Anchor_BottomLeft;
	public GameObject m_Anchor_BottomRight;
	
	public override void InitView()
	{
		// Returns before any lookup, leaving every field as it was, and skips InitCloneObj too.
		if (gameObject == null) {
			return;
		}
		// FindChild returns null for a missing path, and reading .gameObject or calling
		// GetComponent on that null throws. That aborts the rest of InitView, including
		// InitCloneObj. A found child without the requested component instead yields null from
		// GetComponent, which fails only later where the field is used.
		m_UI_Pos = gameObject.transform.FindChild("m_UI_Pos").gameObject;
		m_Anchor_Top = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top").gameObject;
		m_Anchor_TopLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopLeft").gameObject;
		m_Anchor_TopRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopRight").gameObject;
		m_Anchor_Middle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle").gameObject;
		// The segment m_Sprite_Eff ends with a space, so this lookup and the next two resolve only
		// while the child's name carries that space.
		m_Sprite_Eff = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Sprite_Eff ").GetComponent<UISprite>();
		m_MatchingEffPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Sprite_Eff /m_MatchingEffPos").gameObject;
		m_MatchingLightEffPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Sprite_Eff /m_MatchingLightEffPos").gameObject;
		m_GameObject_Ready = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready").gameObject;
		// Own-player column under m_GameObject_Ready. The enemy column under
		// m_GameObject_EnemyPlayer mirrors it but has no hero-head object with level, quality and
		// type widgets.
		m_GameObject_MyPlayer = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer").gameObject;
		m_GameObject_MyPlayerHeadIcon = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_GameObject_MyPlayerHeadIcon").gameObject;
		m_Sprite_MyPlayerHead = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_GameObject_MyPlayerHeadIcon/m_Sprite_MyPlayerHead").GetComponent<UISprite>();
		m_Sprite_MyPlayerBaner = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_GameObject_MyPlayerHeadIcon/m_Sprite_MyPlayerBaner").GetComponent<UISprite>();
		m_Label_MyPlayerName = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_Label_MyPlayerName").GetComponent<UILabel>();
		// The rank label and rank icon are children of the name label, so moving or hiding the
		// name label carries them along.
		m_Label_MyRank = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_Label_MyPlayerName/m_Label_MyRank").GetComponent<UILabel>();
		m_Sprite_MyRankIcon = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_Label_MyPlayerName/m_Sprite_MyRankIcon").GetComponent<UISprite>();
		m_GameObject_Herohead = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_GameObject_Herohead").gameObject;
		m_HeadPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_GameObject_Herohead/m_HeadPos").gameObject;
		m_GameObject_HeroHeadxx = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_GameObject_Herohead/m_GameObject_HeroHeadxx").gameObject;
		m_Hero_MyHeadIcon = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_GameObject_Herohead/m_GameObject_HeroHeadxx/m_Hero_MyHeadIcon").GetComponent<UISprite>();
		m_Sprite_Myquality = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_GameObject_Herohead/m_GameObject_HeroHeadxx/m_Sprite_Myquality").GetComponent<UISprite>();
		m_Sprite_Mylvbg = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_GameObject_Herohead/m_GameObject_HeroHeadxx/m_Sprite_Mylvbg").GetComponent<UISprite>();
		m_Label_Mylv = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_GameObject_Herohead/m_GameObject_HeroHeadxx/m_Sprite_Mylvbg/m_Label_Mylv").GetComponent<UILabel>();
		m_Sprite_HeroType = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_GameObject_Herohead/m_GameObject_HeroHeadxx/m_Sprite_HeroType").GetComponent<UISprite>();
		m_GameObject_MyPower = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_GameObject_MyPower").gameObject;
		m_Label_MyPowerNum = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_GameObject_MyPower/m_Label_MyPowerNum").GetComponent<UILabel>();
		m_Label_MyRegion = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_Label_MyRegion").GetComponent<UILabel>();
		// Enemy column; its head sprites sit under m_GameObject_EnemyPlayerHeadIcon with the
		// banner listed before the head, the reverse of the own side.
		m_GameObject_EnemyPlayer = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer").gameObject;
		m_GameObject_EnemyPlayerHeadIcon = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer/m_GameObject_EnemyPlayerHeadIcon").gameObject;
		m_SpriteOtherPlayerBaner = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer/m_GameObject_EnemyPlayerHeadIcon/m_SpriteOtherPlayerBaner").GetComponent<UISprite>();
		m_Sprite_OtherPlayerHead = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer/m_GameObject_EnemyPlayerHeadIcon/m_Sprite_OtherPlayerHead").GetComponent<UISprite>();
		m_Label_EnemyPlayerName = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer/m_Label_EnemyPlayerName").GetComponent<UILabel>();
		m_Sprite_EnemyRankIcon = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer/m_Label_EnemyPlayerName/m_Sprite_EnemyRankIcon").GetComponent<UISprite>();
		m_Label_EnemyRank = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer/m_Label_EnemyPlayerName/m_Label_EnemyRank").GetComponent<UILabel>();
		m_GameObject_EnemyHerohead = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer/m_GameObject_EnemyHerohead").gameObject;
		m_EnemyHeadPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer/m_GameObject_EnemyHerohead/m_EnemyHeadPos").gameObject;
		m_GameObject_EnemyPower = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer/m_GameObject_EnemyPower").gameObject;
		m_Label_EnemyPowerNum = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer/m_GameObject_EnemyPower/m_Label_EnemyPowerNum").GetComponent<UILabel>();
		m_Label_TheirRegion = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer/m_Label_TheirRegion").GetComponent<UILabel>();
		// The three background textures are siblings of both player columns directly under
		// m_GameObject_Ready.
		m_Sprite_BG = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_Sprite_BG").GetComponent<UITexture>();
		m_Sprite_MyPlayerBG = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_Sprite_MyPlayerBG").GetComponent<UITexture>();
		m_Sprite_OtherPlayerBG = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_Sprite_OtherPlayerBG").GetComponent<UITexture>();
		m_GameObject_Resualt = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_Resualt").gameObject;
		m_GameObject_Win = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_Resualt/m_GameObject_Win").gameObject;
		m_Label_Win = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_Resualt/m_GameObject_Win/m_Label_Win").GetComponent<UILabel>();
		m_GameObject_Lose = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_Resualt/m_GameObject_Lose").gameObject;
		m_Label_Lose = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_Resualt/m_GameObject_Lose/m_Label_Lose").GetComponent<UILabel>();
		m_Button_TweenA = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_Resualt/m_Button_TweenA").gameObject;
		m_Button_TweenB = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_Resualt/m_Button_TweenB").gameObject;
		// The close button sits directly under m_Anchor_Middle, outside the m_GameObject_Ready
		// subtree, so it does not follow that subtree's active state or transform.
		m_Button_Close = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Close").gameObject;
		// The intermediate GameObject_MapBG node has no m_ prefix and gets no field; only its
		// texture child is kept.
		m_Texture_BGMap = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/GameObject_MapBG/m_Texture_BGMap").GetComponent<UITexture>();
		m_Anchor_Left = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left").gameObject;
		// The battle-data button lives under the left anchor, which the dialog shifts horizontally
		// by the negative adapt delta.
		m_Button_BattleData = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left/m_Button_BattleData").gameObject;
		m_Anchor_Right = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right").gameObject;
		m_Anchor_Bottom = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Bottom").gameObject;
		m_Anchor_BottomLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomLeft").gameObject;
		m_Anchor_BottomRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomRight").gameObject;
		// Runs after all lookups. InitCloneObj comes last because it reads
		// m_GameObject_HeroHeadxx, which must already be assigned above.
		InitArray();
		InitCloneObj();
	}
	
	private void InitArray()
	{
		InitArray2();
	}
	
	private void InitArray2()
	{
	}
	
	private void InitCloneObj()
	{
		// AddComponent attaches a new helper on every call, so running InitView twice on the same
		// object would leave two helpers on the head object.
		UI_PVPFightEndingGameObject_HeroHead Temp_UI_PVPFightEndingGameObject_HeroHead = m_GameObject_HeroHeadxx.gameObject.AddComponent<UI_PVPFightEndingGameObject_HeroHead>();
		// The helper binds the head's widgets by paths relative to the head object, so its fields
		// and this class's m_Hero_MyHeadIcon group refer to the same widgets.
		Temp_UI_PVPFightEndingGameObject_HeroHead.InitView();
		// The object is hidden only after the helper has bound its children. The helper and its
		// references stay attached while it is inactive.
		m_GameObject_HeroHeadxx.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Binds one hero head's widgets relative to its own GameObject. It therefore works on any
	/// object with the same child layout, wherever that object sits in the hierarchy.
	/// </summary>
	public class UI_PVPFightEndingGameObject_HeroHead : MonoBehaviour
	{
		public GameObject m_GameObject_HeroHeadxx;
		public UISprite m_Hero_MyHeadIcon;
		public UISprite m_Sprite_Myquality;
		public UISprite m_Sprite_Mylvbg;
		public UILabel m_Label_Mylv;
		public UISprite m_Sprite_HeroType;
		
		public int m_nUserData;
		public object m_arg;
		
		public void InitView()
		{
			// Same early return as the outer InitView; no field is assigned when it triggers.
			if (gameObject == null) {
				return;
			}
			// Stores its own root, so code holding only the helper can reach the head object to
			// show or hide it.
			m_GameObject_HeroHeadxx = gameObject;
			m_Hero_MyHeadIcon = gameObject.transform.FindChild("m_Hero_MyHeadIcon").GetComponent<UISprite>();
			m_Sprite_Myquality = gameObject.transform.FindChild("m_Sprite_Myquality").GetComponent<UISprite>();
			m_Sprite_Mylvbg = gameObject.transform.FindChild("m_Sprite_Mylvbg").GetComponent<UISprite>();
			// The level label is a child of the level background, matching the outer path that
			// ends in m_Sprite_Mylvbg/m_Label_Mylv.
			m_Label_Mylv = gameObject.transform.FindChild("m_Sprite_Mylvbg/m_Label_Mylv").GetComponent<UILabel>();
			m_Sprite_HeroType = gameObject.transform.FindChild("m_Sprite_HeroType").GetComponent<UISprite>();
			InitArray();
		}
		
		private void InitArray()
		{
			InitArray2();
		}
		
		private void InitArray2()
		{
		}
	}
}
