/// <summary>
/// UI脚本声明类
/// 此类由工具自动生成，禁止手动修改
/// </summary>
public class UI_PVPLaddingMatchUI : UIScriptInfo
{
	/// <summary>
	/// Root child of the panel. Every path in InitView starts with "m_UI_Pos/", so renaming or
	/// moving this node in the prefab breaks each lookup below it.
	/// </summary>
	public UnityEngine.GameObject m_UI_Pos;
	/// <summary>
	/// Anchor nodes sit directly under m_UI_Pos and are fetched as plain GameObjects. Of the
	/// top-level anchors, only the top and middle ones have descendants resolved here; the top
	/// anchor's title label is reached through an intermediate Title node.
	/// </summary>
	public UnityEngine.GameObject m_Anchor_Top;
	public UnityEngine.GameObject m_TopGameObject;
	public UILabel m_Label_Title;
	public UnityEngine.GameObject m_Anchor_TopLeft;
	public UnityEngine.GameObject m_Anchor_TopRight;
	/// <summary>
	/// Middle anchor that holds the map background, the ready group and the matching group.
	/// </summary>
	public UnityEngine.GameObject m_Anchor_Middle;
	/// <summary>
	/// Background map texture. Its path passes through GameObject_MapBG, a node with no field of
	/// its own.
	/// </summary>
	public UITexture m_Texture_BGMap;
	/// <summary>
	/// Container for the state that shows both players. m_GameObject_Matching is its sibling under
	/// the middle anchor, so the two groups sit side by side in the hierarchy rather than one
	/// inside the other.
	/// </summary>
	public UnityEngine.GameObject m_GameObject_Ready;
	/// <summary>
	/// The fight button and ready-time label are direct children of the ready group, not of either
	/// player block.
	/// </summary>
	public UnityEngine.GameObject m_Button_Fight;
	public UILabel m_Label_TipsReadyTime;
	/// <summary>
	/// Local player's block. Its descendants mirror those under m_GameObject_EnemyPlayer, though
	/// the region labels are named m_Label_MyRegion and m_Label_TheirRegion, and the rank label and
	/// rank icon are declared in swapped order.
	/// </summary>
	public UnityEngine.GameObject m_GameObject_MyPlayer;
	public UnityEngine.GameObject m_GameObject_MyPlayerHeadIcon;
	/// <summary>
	/// Mount point nested inside the head icon object; nothing is placed under it here.
	/// </summary>
	public UnityEngine.GameObject m_MyPlayerHeadPos;
	public UILabel m_Label_MyPlayerName;
	/// <summary>
	/// The rank label and rank icon are children of the name label in the hierarchy, so they
	/// inherit its transform.
	/// </summary>
	public UILabel m_Label_MyRank;
	public UISprite m_Sprite_MyRankIcon;
	/// <summary>
	/// The hero head object carries its own mount point, m_HeadPos, separate from the player head
	/// icon's.
	/// </summary>
	public UnityEngine.GameObject m_GameObject_Herohead;
	public UnityEngine.GameObject m_HeadPos;
	public UnityEngine.GameObject m_GameObject_MyPower;
	public UILabel m_Label_MyPowerNum;
	public UILabel m_Label_MyRegion;
	/// <summary>
	/// Selected gun group: a level label, two text labels and a sprite, all children of
	/// m_GameObject_SelGun.
	/// </summary>
	public UnityEngine.GameObject m_GameObject_SelGun;
	public UILabel m_Label_SelGunLevel;
	public UILabel m_Label_SelGun;
	public UILabel m_Label_SelGunB;
	public UISprite m_Sprite_SelGun;
	/// <summary>
	/// m_SummonHeadPic is a child of this background sprite, so the picture moves and scales with
	/// it.
	/// </summary>
	public UISprite m_SummonHeadPicBG;
	public UISprite m_SummonHeadPic;
	/// <summary>
	/// Opponent block, resolved with the same sub-paths as the local player's block apart from the
	/// names noted above.
	/// </summary>
	public UnityEngine.GameObject m_GameObject_EnemyPlayer;
	public UnityEngine.GameObject m_GameObject_EnemyPlayerHeadIcon;
	public UnityEngine.GameObject m_EnemyPlayerHeadPos;
	public UILabel m_Label_EnemyPlayerName;
	public UISprite m_Sprite_EnemyRankIcon;
	public UILabel m_Label_EnemyRank;
	public UnityEngine.GameObject m_GameObject_EnemyHerohead;
	public UnityEngine.GameObject m_EnemyHeadPos;
	public UnityEngine.GameObject m_GameObject_EnemyPower;
	public UILabel m_Label_EnemyPowerNum;
	public UILabel m_Label_TheirRegion;
	public UISprite m_EnemySummonHeadPicBG;
	public UISprite m_EnemySummonHeadPic;
	public UnityEngine.GameObject m_GameObject_EnemySelGun;
	public UILabel m_Label_EnemySelGunLevel;
	public UILabel m_Label_EnemySelGun;
	public UILabel m_Label_EnemySelGunB;
	public UISprite m_Sprite_EnemySelGun;
	/// <summary>
	/// The choose button and the three background textures lie directly under the ready group,
	/// beside the two player blocks.
	/// </summary>
	public UnityEngine.GameObject m_Button_Choose;
	/// <summary>
	/// Declared as UITexture despite the Sprite prefix. The GetComponent&lt;UITexture&gt; call in
	/// InitView must match the component actually on the node, or this field stays null.
	/// </summary>
	public UITexture m_Sprite_BG;
	public UITexture m_Sprite_MyPlayerBG;
	public UITexture m_Sprite_OtherPlayerBG;
	/// <summary>
	/// Effect sprite; the two effect position objects are its children.
	/// </summary>
	public UISprite m_Sprite_Eff;
	public UnityEngine.GameObject m_MatchingEffPos;
	public UnityEngine.GameObject m_MatchingLightEffPos;
	/// <summary>
	/// Group shown for the matching state, holding two tip labels.
	/// </summary>
	public UnityEngine.GameObject m_GameObject_Matching;
	public UILabel m_Label_TipsName;
	public UILabel m_Label_TipsDesS;
	/// <summary>
	/// The remaining anchors are looked up like the top ones, but none of their children are bound
	/// to fields.
	/// </summary>
	public UnityEngine.GameObject m_Anchor_Left;
	public UnityEngine.GameObject m_Anchor_Right;
	public UnityEngine.GameObject m_Anchor_Bottom;
	public UnityEngine.GameObject m_Anchor_BottomLeft;
	public UnityEngine.GameObject m_Anchor_BottomRight;

	/// <summary>
	/// Resolves every field from the hierarchy under this.gameObject by fixed path, then calls
	/// InitArray and InitCloneObj. It must run before any code reads the fields. Calling it again
	/// repeats the same lookups and reassigns the same objects.
	/// </summary>
	public override void InitView()
	{
		// Without a GameObject this returns before any lookup. Every field keeps its previous
		// value, which is null on a fresh instance, and InitArray and InitCloneObj are skipped.
		if (this.gameObject == null)
		{
			return;
		}


		// Paths are relative to this transform, with '/' between levels. If a node is missing, the
		// lookup yields null and the following .gameObject access throws, which aborts the rest of
		// InitView. A GetComponent line instead stores null when the node exists but lacks that
		// component.
		m_UI_Pos = this.gameObject.transform.FindChild("m_UI_Pos").gameObject;
		m_Anchor_Top = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top").gameObject;
		m_TopGameObject = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_TopGameObject").gameObject;
		// Title is an intermediate node with no field; only the label beneath it is kept.
		m_Label_Title = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_TopGameObject/Title/m_Label_Title").GetComponent<UILabel>();
		m_Anchor_TopLeft = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopLeft").gameObject;
		m_Anchor_TopRight = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopRight").gameObject;
		m_Anchor_Middle = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle").gameObject;
		m_Texture_BGMap = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/GameObject_MapBG/m_Texture_BGMap").GetComponent<UITexture>();
		m_GameObject_Ready = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready").gameObject;
		m_Button_Fight = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_Button_Fight").gameObject;
		// Ready-time label, resolved as a UILabel directly under the ready group.
		m_Label_TipsReadyTime = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_Label_TipsReadyTime").GetComponent<UILabel>();
		m_GameObject_MyPlayer = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer").gameObject;
		m_GameObject_MyPlayerHeadIcon = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_GameObject_MyPlayerHeadIcon").gameObject;
		m_MyPlayerHeadPos = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_GameObject_MyPlayerHeadIcon/m_MyPlayerHeadPos").gameObject;
		m_Label_MyPlayerName = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_Label_MyPlayerName").GetComponent<UILabel>();
		// For example, this path reaches the rank label through m_Label_MyPlayerName. Moving the
		// rank label out from under the name label in the prefab makes this lookup fail.
		m_Label_MyRank = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_Label_MyPlayerName/m_Label_MyRank").GetComponent<UILabel>();
		m_Sprite_MyRankIcon = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_Label_MyPlayerName/m_Sprite_MyRankIcon").GetComponent<UISprite>();
		m_GameObject_Herohead = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_GameObject_Herohead").gameObject;
		m_HeadPos = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_GameObject_Herohead/m_HeadPos").gameObject;
		m_GameObject_MyPower = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_GameObject_MyPower").gameObject;
		m_Label_MyPowerNum = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_GameObject_MyPower/m_Label_MyPowerNum").GetComponent<UILabel>();
		m_Label_MyRegion = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_Label_MyRegion").GetComponent<UILabel>();
		m_GameObject_SelGun = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_GameObject_SelGun").gameObject;
		m_Label_SelGunLevel = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_GameObject_SelGun/m_Label_SelGunLevel").GetComponent<UILabel>();
		m_Label_SelGun = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_GameObject_SelGun/m_Label_SelGun").GetComponent<UILabel>();
		m_Label_SelGunB = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_GameObject_SelGun/m_Label_SelGunB").GetComponent<UILabel>();
		m_Sprite_SelGun = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_GameObject_SelGun/m_Sprite_SelGun").GetComponent<UISprite>();
		m_SummonHeadPicBG = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_SummonHeadPicBG").GetComponent<UISprite>();
		m_SummonHeadPic = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_MyPlayer/m_SummonHeadPicBG/m_SummonHeadPic").GetComponent<UISprite>();
		m_GameObject_EnemyPlayer = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer").gameObject;
		m_GameObject_EnemyPlayerHeadIcon = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer/m_GameObject_EnemyPlayerHeadIcon").gameObject;
		m_EnemyPlayerHeadPos = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer/m_GameObject_EnemyPlayerHeadIcon/m_EnemyPlayerHeadPos").gameObject;
		m_Label_EnemyPlayerName = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer/m_Label_EnemyPlayerName").GetComponent<UILabel>();
		m_Sprite_EnemyRankIcon = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer/m_Label_EnemyPlayerName/m_Sprite_EnemyRankIcon").GetComponent<UISprite>();
		m_Label_EnemyRank = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer/m_Label_EnemyPlayerName/m_Label_EnemyRank").GetComponent<UILabel>();
		m_GameObject_EnemyHerohead = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer/m_GameObject_EnemyHerohead").gameObject;
		m_EnemyHeadPos = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer/m_GameObject_EnemyHerohead/m_EnemyHeadPos").gameObject;
		m_GameObject_EnemyPower = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer/m_GameObject_EnemyPower").gameObject;
		m_Label_EnemyPowerNum = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer/m_GameObject_EnemyPower/m_Label_EnemyPowerNum").GetComponent<UILabel>();
		m_Label_TheirRegion = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer/m_Label_TheirRegion").GetComponent<UILabel>();
		m_EnemySummonHeadPicBG = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer/m_EnemySummonHeadPicBG").GetComponent<UISprite>();
		m_EnemySummonHeadPic = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer/m_EnemySummonHeadPicBG/m_EnemySummonHeadPic").GetComponent<UISprite>();
		m_GameObject_EnemySelGun = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer/m_GameObject_EnemySelGun").gameObject;
		m_Label_EnemySelGunLevel = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer/m_GameObject_EnemySelGun/m_Label_EnemySelGunLevel").GetComponent<UILabel>();
		m_Label_EnemySelGun = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer/m_GameObject_EnemySelGun/m_Label_EnemySelGun").GetComponent<UILabel>();
		m_Label_EnemySelGunB = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer/m_GameObject_EnemySelGun/m_Label_EnemySelGunB").GetComponent<UILabel>();
		m_Sprite_EnemySelGun = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_GameObject_EnemyPlayer/m_GameObject_EnemySelGun/m_Sprite_EnemySelGun").GetComponent<UISprite>();
		// The choose button is resolved as a plain GameObject, like the fight button. No click
		// handler is attached here.
		m_Button_Choose = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_Button_Choose").gameObject;
		m_Sprite_BG = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_Sprite_BG").GetComponent<UITexture>();
		m_Sprite_MyPlayerBG = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_Sprite_MyPlayerBG").GetComponent<UITexture>();
		m_Sprite_OtherPlayerBG = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_Sprite_OtherPlayerBG").GetComponent<UITexture>();
		m_Sprite_Eff = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_Sprite_Eff").GetComponent<UISprite>();
		m_MatchingEffPos = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_Sprite_Eff/m_MatchingEffPos").gameObject;
		m_MatchingLightEffPos = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Ready/m_Sprite_Eff/m_MatchingLightEffPos").gameObject;
		// The matching group and its two labels sit under the middle anchor rather than under
		// m_GameObject_Ready.
		m_GameObject_Matching = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Matching").gameObject;
		m_Label_TipsName = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Matching/m_Label_TipsName").GetComponent<UILabel>();
		m_Label_TipsDesS = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_Matching/m_Label_TipsDesS").GetComponent<UILabel>();
		m_Anchor_Left = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left").gameObject;
		m_Anchor_Right = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right").gameObject;
		m_Anchor_Bottom = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Bottom").gameObject;
		m_Anchor_BottomLeft = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomLeft").gameObject;
		m_Anchor_BottomRight = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomRight").gameObject;
		// Reached only when every lookup above has succeeded, so code in these methods can rely on
		// all fields being assigned.
		InitArray();
		InitCloneObj();
	}

	/// <summary>
	/// Only forwards to InitArray2.
	/// </summary>
	private void InitArray()
	{
		InitArray2();
	}


	/// <summary>
	/// Has no statements, so the whole InitArray chain has no effect.
	/// </summary>
	private void InitArray2()
	{
	}

	/// <summary>
	/// Has no statements; InitView still calls it last, after InitArray.
	/// </summary>
	private void InitCloneObj()
	{
	}
}
