/*
 * Binds the widgets of a PVP fight history window to fields by looking up fixed child paths under
 * the window's root, then prepares three row templates for later use. The outer InitView walks the
 * hierarchy from m_UI_Pos downward and caches GameObjects plus UISprite and UILabel components. It
 * then wraps two single sprites into arrays in InitArray and calls InitCloneObj last. InitCloneObj
 * needs the three template fields already set: it attaches one nested component class to each
 * template, lets that component rebind the same widgets by paths relative to the template root,
 * and then deactivates the template.
 */
using UnityEngine;

/// <summary>
/// Window-level binding script. Its InitView overrides the UIScriptInfo one and is the single place
/// where every field below gets assigned. Before InitView runs, each field holds whatever was
/// serialized on the component, or null.
/// </summary>
public class UI_PVPFightHistoryUI : UIScriptInfo
{
	/// <summary>
	/// Binds one history row. It is attached at runtime by InitCloneObj to the m_HistoryInfoxx
	/// template, so every path it uses is relative to that template rather than to the window root.
	/// </summary>
	public class UI_PVPFightHistoryHistoryInfo : MonoBehaviour
	{
		/// <summary>
		/// After InitView this is the row's own root GameObject, not a child, so code holding only
		/// the component can still reach the whole row.
		/// </summary>
		public GameObject m_HistoryInfoxx;

		public UISprite m_Sprite_HistoryBg;

		public GameObject m_GameObject_History;

		public UILabel m_Label_SeasonName;

		public UILabel m_Label_SeasonTime;

		public UILabel m_Label_Anera;

		/// <summary>
		/// InitView never writes this or m_arg, so it stays 0 (and m_arg stays null) until some
		/// caller assigns it.
		/// </summary>
		public int m_nUserData;

		public object m_arg;

		/// <summary>
		/// Caches the row's background, content group and three labels. Every lookup starts at this
		/// component's own gameObject, so running it on a copied row binds that copy's children and
		/// not the template's.
		/// </summary>
		public void InitView()
		{
			// Unity's overloaded == also treats a destroyed object as null, so a destroyed row
			// returns here with every field left unset.
			if (null == base.gameObject)
			{
				return;
			}
			m_HistoryInfoxx = base.gameObject;
			// FindChild returns null when the path is absent, and the chained GetComponent or
			// .gameObject then throws NullReferenceException, so the row's hierarchy must contain
			// each of these names exactly. A present node without the component gives a null field
			// and no exception.
			m_Sprite_HistoryBg = base.gameObject.transform.FindChild("m_Sprite_HistoryBg").GetComponent<UISprite>();
			m_GameObject_History = base.gameObject.transform.FindChild("m_GameObject_History").gameObject;
			// A slash path descends several levels in one call. This label sits under
			// m_GameObject_History, not directly under the row root.
			m_Label_SeasonName = base.gameObject.transform.FindChild("m_GameObject_History/m_Label_SeasonName").GetComponent<UILabel>();
			m_Label_SeasonTime = base.gameObject.transform.FindChild("m_GameObject_History/m_Label_SeasonTime").GetComponent<UILabel>();
			m_Label_Anera = base.gameObject.transform.FindChild("m_GameObject_History/m_Label_Anera").GetComponent<UILabel>();
			// Runs only after every field above is assigned, so anything added to the array
			// helpers can read them.
			InitArray();
		}

		/// <summary>
		/// Forwards to InitArray2, which has an empty body, so this row has no array fields to
		/// build.
		/// </summary>
		private void InitArray()
		{
			InitArray2();
		}

		private void InitArray2()
		{
		}
	}

	/// <summary>
	/// Binds one battle row. The row holds two parallel subtrees, m_SimpleInfo and m_DetailInfo,
	/// and both are cached here in full. Nothing in this class decides which one is visible.
	/// </summary>
	public class UI_PVPFightHistoryBattleInfo : MonoBehaviour
	{
		/// <summary>
		/// Set by InitView to the row's own root, in the same way as the history row.
		/// </summary>
		public GameObject m_BattleInfoxx;

		public GameObject m_SimpleInfo;

		public UISprite m_Sprite_SimpleBattleBg;

		public GameObject m_GameObject_SimpleBattle;

		public UILabel m_Label_SimpleName;

		public UILabel m_Label_Win;

		public GameObject m_SimpleEnemyHead;

		public UISprite m_Sprite_SimplePlayerHead;

		public UISprite m_Sprite_SimpleBaner;

		public UILabel m_Label_Lose;

		public GameObject m_Button_Information;

		public UILabel m_Label_SimpleRun;

		public GameObject m_Button_Revenge;

		public UILabel m_Label_SimpleEnemyLv;

		public UILabel m_Label_SimpleEnemyName;

		public GameObject m_DetailInfo;

		public UISprite m_Sprite_DetailBattleBg;

		public GameObject m_GameObject_DetailBattle;

		public UILabel m_Label_DetailName;

		public UILabel m_Label_DetailWin;

		public GameObject m_DetailEnemyHead;

		public UISprite m_Sprite_PlayerHead;

		public UISprite m_Sprite_Baner;

		public UILabel m_Label_DetailLose;

		public GameObject m_Button_DetailInformation;

		public UILabel m_Label_EnemyName;

		public UILabel m_Label_EnemyLv;

		public UILabel m_Label_DetailRun;

		public GameObject m_Button_RevengeDetail;

		public GameObject m_MyInfomation;

		public GameObject m_MyHeroPos;

		public UILabel m_Label_MyInfomationRun;

		public UILabel m_Label_MyHeroPower;

		public GameObject m_OtherInfomation;

		public GameObject m_OtheHeroPos;

		public UILabel m_Label_OtherHeroPower;

		/// <summary>
		/// Like the history row's fields, InitView leaves this and m_arg at their defaults of 0 and
		/// null.
		/// </summary>
		public int m_nUserData;

		public object m_arg;

		/// <summary>
		/// Resolves 35 widgets relative to the row root: first the simple subtree, then the detail
		/// subtree with its two side panels. A missing path throws partway through, which leaves
		/// every field after the failing line unassigned.
		/// </summary>
		public void InitView()
		{
			if (null == base.gameObject)
			{
				return;
			}
			m_BattleInfoxx = base.gameObject;
			// Root of the compact variant. Every lookup until m_DetailInfo starts with this
			// prefix.
			m_SimpleInfo = base.gameObject.transform.FindChild("m_SimpleInfo").gameObject;
			m_Sprite_SimpleBattleBg = base.gameObject.transform.FindChild("m_SimpleInfo/m_Sprite_SimpleBattleBg").GetComponent<UISprite>();
			m_GameObject_SimpleBattle = base.gameObject.transform.FindChild("m_SimpleInfo/m_GameObject_SimpleBattle").gameObject;
			m_Label_SimpleName = base.gameObject.transform.FindChild("m_SimpleInfo/m_GameObject_SimpleBattle/m_Label_SimpleName").GetComponent<UILabel>();
			m_Label_Win = base.gameObject.transform.FindChild("m_SimpleInfo/m_GameObject_SimpleBattle/m_Label_Win").GetComponent<UILabel>();
			m_SimpleEnemyHead = base.gameObject.transform.FindChild("m_SimpleInfo/m_GameObject_SimpleBattle/m_SimpleEnemyHead").gameObject;
			// This sprite and the banner below are children of m_SimpleEnemyHead, which is itself
			// under m_GameObject_SimpleBattle, three levels below the row root.
			m_Sprite_SimplePlayerHead = base.gameObject.transform.FindChild("m_SimpleInfo/m_GameObject_SimpleBattle/m_SimpleEnemyHead/m_Sprite_SimplePlayerHead").GetComponent<UISprite>();
			m_Sprite_SimpleBaner = base.gameObject.transform.FindChild("m_SimpleInfo/m_GameObject_SimpleBattle/m_SimpleEnemyHead/m_Sprite_SimpleBaner").GetComponent<UISprite>();
			m_Label_Lose = base.gameObject.transform.FindChild("m_SimpleInfo/m_GameObject_SimpleBattle/m_Label_Lose").GetComponent<UILabel>();
			m_Button_Information = base.gameObject.transform.FindChild("m_SimpleInfo/m_GameObject_SimpleBattle/m_Button_Information").gameObject;
			m_Label_SimpleRun = base.gameObject.transform.FindChild("m_SimpleInfo/m_GameObject_SimpleBattle/m_Label_SimpleRun").GetComponent<UILabel>();
			// The revenge button and the next two labels sit directly under m_SimpleInfo, outside
			// m_GameObject_SimpleBattle. Changing the visibility of that group therefore does not
			// hide them.
			m_Button_Revenge = base.gameObject.transform.FindChild("m_SimpleInfo/m_Button_Revenge").gameObject;
			m_Label_SimpleEnemyLv = base.gameObject.transform.FindChild("m_SimpleInfo/m_Label_SimpleEnemyLv").GetComponent<UILabel>();
			m_Label_SimpleEnemyName = base.gameObject.transform.FindChild("m_SimpleInfo/m_Label_SimpleEnemyName").GetComponent<UILabel>();
			// Root of the expanded variant. Its widgets mirror the simple ones under different
			// names, for example m_Label_DetailWin against m_Label_Win.
			m_DetailInfo = base.gameObject.transform.FindChild("m_DetailInfo").gameObject;
			m_Sprite_DetailBattleBg = base.gameObject.transform.FindChild("m_DetailInfo/m_Sprite_DetailBattleBg").GetComponent<UISprite>();
			m_GameObject_DetailBattle = base.gameObject.transform.FindChild("m_DetailInfo/m_GameObject_DetailBattle").gameObject;
			m_Label_DetailName = base.gameObject.transform.FindChild("m_DetailInfo/m_GameObject_DetailBattle/m_Label_DetailName").GetComponent<UILabel>();
			m_Label_DetailWin = base.gameObject.transform.FindChild("m_DetailInfo/m_GameObject_DetailBattle/m_Label_DetailWin").GetComponent<UILabel>();
			m_DetailEnemyHead = base.gameObject.transform.FindChild("m_DetailInfo/m_GameObject_DetailBattle/m_DetailEnemyHead").gameObject;
			m_Sprite_PlayerHead = base.gameObject.transform.FindChild("m_DetailInfo/m_GameObject_DetailBattle/m_DetailEnemyHead/m_Sprite_PlayerHead").GetComponent<UISprite>();
			m_Sprite_Baner = base.gameObject.transform.FindChild("m_DetailInfo/m_GameObject_DetailBattle/m_DetailEnemyHead/m_Sprite_Baner").GetComponent<UISprite>();
			m_Label_DetailLose = base.gameObject.transform.FindChild("m_DetailInfo/m_GameObject_DetailBattle/m_Label_DetailLose").GetComponent<UILabel>();
			m_Button_DetailInformation = base.gameObject.transform.FindChild("m_DetailInfo/m_GameObject_DetailBattle/m_Button_DetailInformation").gameObject;
			m_Label_EnemyName = base.gameObject.transform.FindChild("m_DetailInfo/m_GameObject_DetailBattle/m_Label_EnemyName").GetComponent<UILabel>();
			m_Label_EnemyLv = base.gameObject.transform.FindChild("m_DetailInfo/m_GameObject_DetailBattle/m_Label_EnemyLv").GetComponent<UILabel>();
			m_Label_DetailRun = base.gameObject.transform.FindChild("m_DetailInfo/m_GameObject_DetailBattle/m_Label_DetailRun").GetComponent<UILabel>();
			// The revenge button sits directly under m_DetailInfo, which matches where the simple
			// variant places its own revenge button.
			m_Button_RevengeDetail = base.gameObject.transform.FindChild("m_DetailInfo/m_Button_RevengeDetail").gameObject;
			// Two side panels under the detail subtree, one for each side of the fight. Each holds
			// a bare position object plus power labels.
			m_MyInfomation = base.gameObject.transform.FindChild("m_DetailInfo/m_MyInfomation").gameObject;
			// Only the GameObject is cached for this node and for m_OtheHeroPos, with no
			// component, so callers get a Transform to work with but no widget.
			m_MyHeroPos = base.gameObject.transform.FindChild("m_DetailInfo/m_MyInfomation/m_MyHeroPos").gameObject;
			m_Label_MyInfomationRun = base.gameObject.transform.FindChild("m_DetailInfo/m_MyInfomation/m_Label_MyInfomationRun").GetComponent<UILabel>();
			m_Label_MyHeroPower = base.gameObject.transform.FindChild("m_DetailInfo/m_MyInfomation/m_Label_MyHeroPower").GetComponent<UILabel>();
			m_OtherInfomation = base.gameObject.transform.FindChild("m_DetailInfo/m_OtherInfomation").gameObject;
			m_OtheHeroPos = base.gameObject.transform.FindChild("m_DetailInfo/m_OtherInfomation/m_OtheHeroPos").gameObject;
			m_Label_OtherHeroPower = base.gameObject.transform.FindChild("m_DetailInfo/m_OtherInfomation/m_Label_OtherHeroPower").GetComponent<UILabel>();
			// InitArray leads to the empty InitArray2, so the last assignment above finishes the
			// binding.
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

	/// <summary>
	/// Binds one hero head template: an icon, a quality background nested inside the icon, and a
	/// quality sprite beside the icon.
	/// </summary>
	public class UI_PVPFightHistoryHeroHead : MonoBehaviour
	{
		public GameObject m_HeroHeadxx;

		public UISprite m_Hero_HeadIcon;

		public UISprite m_HeroQualityBG;

		public UISprite m_Sprite_quality;

		public int m_nUserData;

		public object m_arg;

		/// <summary>
		/// Same pattern as the other rows: return on a null or destroyed object, then resolve paths
		/// relative to this head's root.
		/// </summary>
		public void InitView()
		{
			if (null == base.gameObject)
			{
				return;
			}
			m_HeroHeadxx = base.gameObject;
			m_Hero_HeadIcon = base.gameObject.transform.FindChild("m_Hero_HeadIcon").GetComponent<UISprite>();
			// A child of m_Hero_HeadIcon, so moving or hiding the icon node also affects this
			// background.
			m_HeroQualityBG = base.gameObject.transform.FindChild("m_Hero_HeadIcon/m_HeroQualityBG").GetComponent<UISprite>();
			// A direct child of the head root, a sibling of the icon, not nested under it like
			// m_HeroQualityBG.
			m_Sprite_quality = base.gameObject.transform.FindChild("m_Sprite_quality").GetComponent<UISprite>();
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

	/// <summary>
	/// Window-level fields. Most are assigned only in InitView from a full path that starts at
	/// m_UI_Pos.
	/// </summary>
	public GameObject m_UI_Pos;

	public GameObject m_Anchor_Top;

	public GameObject m_Anchor_TopLeft;

	public UILabel m_Label_Title;

	public UISprite m_SpriteHeroBG4;

	public GameObject m_Anchor_TopRight;

	public GameObject m_Anchor_Middle;

	public GameObject m_Button_Close;

	public GameObject m_Button_History;

	public GameObject m_Button_Battle;

	public GameObject m_DragBox;

	public GameObject m_History;

	public GameObject m_Battle;

	public GameObject m_Panel;

	/// <summary>
	/// This and the following fields down to m_Sprite_quality point at the same nodes that the
	/// nested row components cache on the templates. InitView and the nested InitView calls both
	/// reach them, through the full path and through the relative path.
	/// </summary>
	public GameObject m_HistoryInfoxx;

	public UISprite m_Sprite_HistoryBg;

	public GameObject m_GameObject_History;

	public UILabel m_Label_SeasonName;

	public UILabel m_Label_SeasonTime;

	public UILabel m_Label_Anera;

	public GameObject m_BattleInfoxx;

	public GameObject m_SimpleInfo;

	public UISprite m_Sprite_SimpleBattleBg;

	public GameObject m_GameObject_SimpleBattle;

	public UILabel m_Label_SimpleName;

	public UILabel m_Label_Win;

	public GameObject m_SimpleEnemyHead;

	public UISprite m_Sprite_SimplePlayerHead;

	public UISprite m_Sprite_SimpleBaner;

	public UILabel m_Label_Lose;

	public GameObject m_Button_Information;

	public UILabel m_Label_SimpleRun;

	public GameObject m_Button_Revenge;

	public UILabel m_Label_SimpleEnemyLv;

	public UILabel m_Label_SimpleEnemyName;

	public GameObject m_DetailInfo;

	public UISprite m_Sprite_DetailBattleBg;

	public GameObject m_GameObject_DetailBattle;

	public UILabel m_Label_DetailName;

	public UILabel m_Label_DetailWin;

	public GameObject m_DetailEnemyHead;

	public UISprite m_Sprite_PlayerHead;

	public UISprite m_Sprite_Baner;

	public UILabel m_Label_DetailLose;

	public GameObject m_Button_DetailInformation;

	public UILabel m_Label_EnemyName;

	public UILabel m_Label_EnemyLv;

	public UILabel m_Label_DetailRun;

	public GameObject m_Button_RevengeDetail;

	public GameObject m_MyInfomation;

	public GameObject m_MyHeroPos;

	public UILabel m_Label_MyInfomationRun;

	public UILabel m_Label_MyHeroPower;

	public GameObject m_OtherInfomation;

	public GameObject m_OtheHeroPos;

	public UILabel m_Label_OtherHeroPower;

	public GameObject m_HeroHeadxx;

	public UISprite m_Hero_HeadIcon;

	public UISprite m_HeroQualityBG;

	public UISprite m_Sprite_quality;

	/// <summary>
	/// Cached as a bare GameObject beside the templates under m_Panel. No component is taken from
	/// it.
	/// </summary>
	public GameObject m_ItemPos;

	public UISprite m_Sprite_bg4;

	public GameObject m_Anchor_Left;

	public GameObject m_Anchor_Right;

	public GameObject m_Anchor_Bottom;

	public GameObject m_Anchor_BottomLeft;

	public GameObject m_Anchor_BottomRight;

	/// <summary>
	/// Filled by InitArray with one element each, so the only valid index is 0.
	/// </summary>
	public UISprite[] m_SpriteHeroBG;

	public UISprite[] m_Sprite_bg;

	/// <summary>
	/// Caches about 65 references in strict top-down order, then builds the arrays, then sets up
	/// the templates. An absent path throws NullReferenceException at that line, which means
	/// InitArray and InitCloneObj are never reached and the templates stay active with no row
	/// component.
	/// </summary>
	public override void InitView()
	{
		// Unity's == override makes this true for a destroyed window as well, and then nothing is
		// bound.
		if (null == base.gameObject)
		{
			return;
		}
		// Every later path starts with m_UI_Pos, so renaming this node in the hierarchy breaks all
		// the lookups below.
		m_UI_Pos = base.gameObject.transform.FindChild("m_UI_Pos").gameObject;
		m_Anchor_Top = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top").gameObject;
		m_Anchor_TopLeft = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopLeft").gameObject;
		m_Label_Title = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopLeft/m_Label_Title").GetComponent<UILabel>();
		m_SpriteHeroBG4 = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopLeft/m_SpriteHeroBG4").GetComponent<UISprite>();
		m_Anchor_TopRight = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopRight").gameObject;
		m_Anchor_Middle = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle").gameObject;
		m_Button_Close = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Close").gameObject;
		m_Button_History = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_History").gameObject;
		m_Button_Battle = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Battle").gameObject;
		// The history, battle and panel nodes below all sit under the drag box, and the three row
		// templates sit under m_Panel.
		m_DragBox = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox").gameObject;
		m_History = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_History").gameObject;
		m_Battle = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Battle").gameObject;
		m_Panel = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel").gameObject;
		// History row template. InitCloneObj later attaches UI_PVPFightHistoryHistoryInfo to this
		// node, whose relative paths match the tail of the paths used here.
		m_HistoryInfoxx = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_HistoryInfoxx").gameObject;
		m_Sprite_HistoryBg = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_HistoryInfoxx/m_Sprite_HistoryBg").GetComponent<UISprite>();
		m_GameObject_History = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_HistoryInfoxx/m_GameObject_History").gameObject;
		m_Label_SeasonName = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_HistoryInfoxx/m_GameObject_History/m_Label_SeasonName").GetComponent<UILabel>();
		m_Label_SeasonTime = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_HistoryInfoxx/m_GameObject_History/m_Label_SeasonTime").GetComponent<UILabel>();
		m_Label_Anera = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_HistoryInfoxx/m_GameObject_History/m_Label_Anera").GetComponent<UILabel>();
		// Battle row template. It has the full prefix plus the same relative paths that
		// UI_PVPFightHistoryBattleInfo resolves from this node.
		m_BattleInfoxx = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx").gameObject;
		m_SimpleInfo = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_SimpleInfo").gameObject;
		m_Sprite_SimpleBattleBg = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_SimpleInfo/m_Sprite_SimpleBattleBg").GetComponent<UISprite>();
		m_GameObject_SimpleBattle = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_SimpleInfo/m_GameObject_SimpleBattle").gameObject;
		m_Label_SimpleName = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_SimpleInfo/m_GameObject_SimpleBattle/m_Label_SimpleName").GetComponent<UILabel>();
		m_Label_Win = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_SimpleInfo/m_GameObject_SimpleBattle/m_Label_Win").GetComponent<UILabel>();
		m_SimpleEnemyHead = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_SimpleInfo/m_GameObject_SimpleBattle/m_SimpleEnemyHead").gameObject;
		m_Sprite_SimplePlayerHead = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_SimpleInfo/m_GameObject_SimpleBattle/m_SimpleEnemyHead/m_Sprite_SimplePlayerHead").GetComponent<UISprite>();
		m_Sprite_SimpleBaner = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_SimpleInfo/m_GameObject_SimpleBattle/m_SimpleEnemyHead/m_Sprite_SimpleBaner").GetComponent<UISprite>();
		m_Label_Lose = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_SimpleInfo/m_GameObject_SimpleBattle/m_Label_Lose").GetComponent<UILabel>();
		m_Button_Information = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_SimpleInfo/m_GameObject_SimpleBattle/m_Button_Information").gameObject;
		m_Label_SimpleRun = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_SimpleInfo/m_GameObject_SimpleBattle/m_Label_SimpleRun").GetComponent<UILabel>();
		m_Button_Revenge = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_SimpleInfo/m_Button_Revenge").gameObject;
		m_Label_SimpleEnemyLv = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_SimpleInfo/m_Label_SimpleEnemyLv").GetComponent<UILabel>();
		m_Label_SimpleEnemyName = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_SimpleInfo/m_Label_SimpleEnemyName").GetComponent<UILabel>();
		m_DetailInfo = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_DetailInfo").gameObject;
		m_Sprite_DetailBattleBg = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_DetailInfo/m_Sprite_DetailBattleBg").GetComponent<UISprite>();
		m_GameObject_DetailBattle = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_DetailInfo/m_GameObject_DetailBattle").gameObject;
		m_Label_DetailName = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_DetailInfo/m_GameObject_DetailBattle/m_Label_DetailName").GetComponent<UILabel>();
		m_Label_DetailWin = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_DetailInfo/m_GameObject_DetailBattle/m_Label_DetailWin").GetComponent<UILabel>();
		m_DetailEnemyHead = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_DetailInfo/m_GameObject_DetailBattle/m_DetailEnemyHead").gameObject;
		m_Sprite_PlayerHead = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_DetailInfo/m_GameObject_DetailBattle/m_DetailEnemyHead/m_Sprite_PlayerHead").GetComponent<UISprite>();
		m_Sprite_Baner = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_DetailInfo/m_GameObject_DetailBattle/m_DetailEnemyHead/m_Sprite_Baner").GetComponent<UISprite>();
		m_Label_DetailLose = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_DetailInfo/m_GameObject_DetailBattle/m_Label_DetailLose").GetComponent<UILabel>();
		m_Button_DetailInformation = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_DetailInfo/m_GameObject_DetailBattle/m_Button_DetailInformation").gameObject;
		m_Label_EnemyName = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_DetailInfo/m_GameObject_DetailBattle/m_Label_EnemyName").GetComponent<UILabel>();
		m_Label_EnemyLv = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_DetailInfo/m_GameObject_DetailBattle/m_Label_EnemyLv").GetComponent<UILabel>();
		m_Label_DetailRun = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_DetailInfo/m_GameObject_DetailBattle/m_Label_DetailRun").GetComponent<UILabel>();
		m_Button_RevengeDetail = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_DetailInfo/m_Button_RevengeDetail").gameObject;
		m_MyInfomation = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_DetailInfo/m_MyInfomation").gameObject;
		m_MyHeroPos = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_DetailInfo/m_MyInfomation/m_MyHeroPos").gameObject;
		m_Label_MyInfomationRun = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_DetailInfo/m_MyInfomation/m_Label_MyInfomationRun").GetComponent<UILabel>();
		m_Label_MyHeroPower = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_DetailInfo/m_MyInfomation/m_Label_MyHeroPower").GetComponent<UILabel>();
		m_OtherInfomation = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_DetailInfo/m_OtherInfomation").gameObject;
		m_OtheHeroPos = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_DetailInfo/m_OtherInfomation/m_OtheHeroPos").gameObject;
		m_Label_OtherHeroPower = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_BattleInfoxx/m_DetailInfo/m_OtherInfomation/m_Label_OtherHeroPower").GetComponent<UILabel>();
		// Hero head template, a sibling of the other two templates under m_Panel.
		m_HeroHeadxx = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_HeroHeadxx").gameObject;
		m_Hero_HeadIcon = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_HeroHeadxx/m_Hero_HeadIcon").GetComponent<UISprite>();
		m_HeroQualityBG = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_HeroHeadxx/m_Hero_HeadIcon/m_HeroQualityBG").GetComponent<UISprite>();
		m_Sprite_quality = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_HeroHeadxx/m_Sprite_quality").GetComponent<UISprite>();
		m_ItemPos = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox/m_Panel/m_ItemPos").gameObject;
		// The path runs through bgpos, which is never cached itself, so only this sprite inside it
		// is reachable from a field.
		m_Sprite_bg4 = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/bgpos/m_Sprite_bg4").GetComponent<UISprite>();
		m_Anchor_Left = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left").gameObject;
		m_Anchor_Right = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right").gameObject;
		m_Anchor_Bottom = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Bottom").gameObject;
		m_Anchor_BottomLeft = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomLeft").gameObject;
		m_Anchor_BottomRight = base.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomRight").gameObject;
		// Has to run after the lookups, because the arrays copy the current values of
		// m_SpriteHeroBG4 and m_Sprite_bg4. A later reassignment of either field does not change
		// the arrays.
		InitArray();
		// Last step, because it dereferences m_HistoryInfoxx, m_BattleInfoxx and m_HeroHeadxx,
		// which are set only by the lookups above.
		InitCloneObj();
	}

	/// <summary>
	/// Wraps each single sprite in a one-element array. For example, m_SpriteHeroBG[0] is the same
	/// object as m_SpriteHeroBG4, and if that lookup found no UISprite the element is null rather
	/// than the array being empty.
	/// </summary>
	private void InitArray()
	{
		m_SpriteHeroBG = new UISprite[1]
		{
			m_SpriteHeroBG4
		};
		m_Sprite_bg = new UISprite[1]
		{
			m_Sprite_bg4
		};
		InitArray2();
	}

	/// <summary>
	/// Has an empty body, so the call from InitArray has no effect.
	/// </summary>
	private void InitArray2()
	{
	}

	/// <summary>
	/// Turns each template into a self-binding row. It attaches the matching nested component,
	/// binds it, then deactivates the template so that it is not shown. The three blocks are
	/// independent but must all run after the outer lookups.
	/// </summary>
	private void InitCloneObj()
	{
		// AddComponent creates a new component on every call, so running InitView a second time
		// leaves two UI_PVPFightHistoryHistoryInfo components on this template.
		UI_PVPFightHistoryHistoryInfo historyInfo = m_HistoryInfoxx.gameObject.AddComponent<UI_PVPFightHistoryHistoryInfo>();
		// Binds the component's own fields on the template. Its references match the window's
		// m_Sprite_HistoryBg and the labels under it.
		historyInfo.InitView();
		// Deactivates the template after binding. Transform lookups also find inactive children,
		// so the nested InitView would still resolve its paths on an inactive template.
		m_HistoryInfoxx.gameObject.SetActive(false);
		// Same setup for the battle template. Its component resolves both the simple and the
		// detail subtree.
		UI_PVPFightHistoryBattleInfo battleInfo = m_BattleInfoxx.gameObject.AddComponent<UI_PVPFightHistoryBattleInfo>();
		battleInfo.InitView();
		m_BattleInfoxx.gameObject.SetActive(false);
		// Same setup for the hero head template, which becomes hidden after binding just like the
		// other two.
		UI_PVPFightHistoryHeroHead heroHead = m_HeroHeadxx.gameObject.AddComponent<UI_PVPFightHistoryHeroHead>();
		heroHead.InitView();
		m_HeroHeadxx.gameObject.SetActive(false);
	}
}
