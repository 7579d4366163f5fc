/*
 * Binds the UI/Activity prefab to typed fields. InitView resolves each named child by its path
 * under the root into a GameObject, UILabel or UISprite field. InitArray then gathers the two
 * activity tab buttons, labels and highlight sprites into index-matched arrays. InitCloneObj
 * attaches a nested view component to each of the two row templates and hides them. The nested
 * classes repeat the same lookup relative to their own row, so each row object carries its own
 * references. The steps must run in that order, because the arrays and the row components read
 * fields that the lookups fill.
 */
using UnityEngine;


/// <summary>
/// All fields are public and are reassigned by InitView. Before it runs, they hold whatever the
/// inspector set, or null.
/// </summary>
public class UI_ActivityUI : UIScriptInfo
{
	/// <summary>
	/// Container that every other path in InitView starts from; the anchors below are its direct
	/// children.
	/// </summary>
	public GameObject m_UI_Pos;
	public GameObject m_Anchor_Top;
	public GameObject m_Button_Close;
	public GameObject m_Anchor_TopLeft;
	public GameObject m_Anchor_TopRight;
	public GameObject m_Anchor_Middle;
	public UILabel m_Label_ActivityTime;
	/// <summary>
	/// Scrollable area for list A. It holds m_Panel_ActivityA, which in turn holds the hidden
	/// template row m_GameObject_ActivityAxx and the position marker m_GameObject_ActivityAPos.
	/// </summary>
	public GameObject m_DragBox_ActivityA;
	public GameObject m_Panel_ActivityA;
	public GameObject m_GameObject_ActivityAxx;
	/// <summary>
	/// These six fields point at children of the template row itself, the same objects the nested
	/// ActivityA component caches for that row.
	/// </summary>
	public UILabel m_Label_ActivityARank;
	public UISprite m_Sprite_ActivityARankOne;
	public UILabel m_Label_ActivityAName;
	public UILabel m_Label_ActivityALevel;
	public GameObject m_GameObject_ActivityAItemPos;
	public GameObject m_GameObject_ActivityAItemBigPos;
	public GameObject m_GameObject_ActivityAPos;
	/// <summary>
	/// The title and the "My" row sit directly under the drag box, beside the panel rather than
	/// inside it, as their paths show.
	/// </summary>
	public GameObject m_GameObject_ActivityATitle;
	public UILabel m_Label_ActivityALevelTitle;
	public GameObject m_GameObject_ActivityAMy;
	public UILabel m_Label_ActivityARankMy;
	public UISprite m_Sprite_ActivityARankMyOne;
	public UILabel m_Label_ActivityANameMy;
	public UILabel m_Label_ActivityALevelMy;
	public GameObject m_GameObject_ActivityAItemMyPos;
	public GameObject m_GameObject_ActivityAItemMyBigPos;
	/// <summary>
	/// Scrollable area for list B, laid out like list A but with no "My" row;
	/// m_GameObject_ActivityBxx is its hidden template row.
	/// </summary>
	public GameObject m_DragBox_ActivityB;
	public GameObject m_Panel_ActivityB;
	public GameObject m_GameObject_ActivityBxx;
	public UILabel m_Label_ActivityBPass;
	public GameObject m_Button_Goto;
	public GameObject m_Button_Get;
	public UISprite m_Background_ButtonGet;
	public UILabel m_Label_ButtonGet;
	public UISprite m_Sprite_Complete;
	public GameObject m_GameObject_ActivityBItemPos;
	public GameObject m_GameObject_ActivityBPos;
	public GameObject m_GameObject_ActivityBTitle;
	/// <summary>
	/// The two tab buttons each own a label and a highlight background. Tab 2 also has
	/// m_Sprite_ActivityPoint, which InitArray leaves out of the arrays.
	/// </summary>
	public GameObject m_Button_Activity1;
	public UILabel m_Label_Activity1;
	public UISprite m_Background_OnActivity1;
	public UILabel m_Label_ActivityTitle;
	public GameObject m_Button_Activity2;
	public UISprite m_Sprite_ActivityPoint;
	public UISprite m_Background_OnActivity2;
	public UILabel m_Label_Activity2;
	public GameObject m_Anchor_Left;
	public GameObject m_Anchor_Right;
	public GameObject m_Anchor_Bottom;
	public GameObject m_Anchor_BottomLeft;
	public GameObject m_Anchor_BottomRight;
	/// <summary>
	/// Parallel arrays filled by InitArray: index 0 is tab 1 and index 1 is tab 2, for button,
	/// label and background alike.
	/// </summary>
	public GameObject[] m_Button_Activity;
	public UILabel[] m_Label_Activity;
	public UISprite[] m_Background_OnActivity;
	
	public override void InitView()
	{//Info of AllChildObject in Prs:UI/Activity
		// Returns early when no live GameObject is attached, leaving every field unassigned and
		// skipping InitArray and InitCloneObj.
		if(null == gameObject)
		{
			return ;
		}
		
		// Every path below must exist under the root. FindChild returns null for a missing child,
		// so the chained .gameObject or GetComponent call would throw and stop all later lookups.
		m_UI_Pos = gameObject.transform.FindChild("m_UI_Pos").gameObject;
	
		m_Anchor_Top = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top").gameObject;
	
		m_Button_Close = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_Button_Close").gameObject;
	
		m_Anchor_TopLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopLeft").gameObject;
	
		m_Anchor_TopRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopRight").gameObject;
	
		m_Anchor_Middle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle").gameObject;
	
	
		// The path runs through BG/Sprite_bgm1, and neither node gets a field of its own.
		// GetComponent yields null if that node has no UILabel.
		m_Label_ActivityTime = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/BG/Sprite_bgm1/m_Label_ActivityTime").GetComponent<UILabel>();
	
		m_DragBox_ActivityA = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA").gameObject;
	
		m_Panel_ActivityA = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_Panel_ActivityA").gameObject;
	
		// Template row for list A, found here so that InitCloneObj can attach its view component
		// and hide it.
		m_GameObject_ActivityAxx = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_Panel_ActivityA/m_GameObject_ActivityAxx").gameObject;
	
		m_Label_ActivityARank = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_Panel_ActivityA/m_GameObject_ActivityAxx/m_Label_ActivityARank").GetComponent<UILabel>();
	
		m_Sprite_ActivityARankOne = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_Panel_ActivityA/m_GameObject_ActivityAxx/m_Sprite_ActivityARankOne").GetComponent<UISprite>();
	
		m_Label_ActivityAName = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_Panel_ActivityA/m_GameObject_ActivityAxx/m_Label_ActivityAName").GetComponent<UILabel>();
	
		m_Label_ActivityALevel = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_Panel_ActivityA/m_GameObject_ActivityAxx/m_Label_ActivityALevel").GetComponent<UILabel>();
	
		m_GameObject_ActivityAItemPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_Panel_ActivityA/m_GameObject_ActivityAxx/m_GameObject_ActivityAItemPos").gameObject;
	
		m_GameObject_ActivityAItemBigPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_Panel_ActivityA/m_GameObject_ActivityAxx/m_GameObject_ActivityAItemBigPos").gameObject;
	
		m_GameObject_ActivityAPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_Panel_ActivityA/m_GameObject_ActivityAPos").gameObject;
	
		m_GameObject_ActivityATitle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_GameObject_ActivityATitle").gameObject;
	
		m_Label_ActivityALevelTitle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_GameObject_ActivityATitle/m_Label_ActivityALevelTitle").GetComponent<UILabel>();
	
		m_GameObject_ActivityAMy = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_GameObject_ActivityAMy").gameObject;
	
		m_Label_ActivityARankMy = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_GameObject_ActivityAMy/m_Label_ActivityARankMy").GetComponent<UILabel>();
	
		m_Sprite_ActivityARankMyOne = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_GameObject_ActivityAMy/m_Sprite_ActivityARankMyOne").GetComponent<UISprite>();
	
		m_Label_ActivityANameMy = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_GameObject_ActivityAMy/m_Label_ActivityANameMy").GetComponent<UILabel>();
	
		m_Label_ActivityALevelMy = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_GameObject_ActivityAMy/m_Label_ActivityALevelMy").GetComponent<UILabel>();
	
		m_GameObject_ActivityAItemMyPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_GameObject_ActivityAMy/m_GameObject_ActivityAItemMyPos").gameObject;
	
		m_GameObject_ActivityAItemMyBigPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityA/m_GameObject_ActivityAMy/m_GameObject_ActivityAItemMyBigPos").gameObject;
	
		m_DragBox_ActivityB = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityB").gameObject;
	
		m_Panel_ActivityB = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityB/m_Panel_ActivityB").gameObject;
	
		m_GameObject_ActivityBxx = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityB/m_Panel_ActivityB/m_GameObject_ActivityBxx").gameObject;
	
		m_Label_ActivityBPass = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityB/m_Panel_ActivityB/m_GameObject_ActivityBxx/m_Label_ActivityBPass").GetComponent<UILabel>();
	
		m_Button_Goto = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityB/m_Panel_ActivityB/m_GameObject_ActivityBxx/m_Button_Goto").gameObject;
	
		m_Button_Get = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityB/m_Panel_ActivityB/m_GameObject_ActivityBxx/m_Button_Get").gameObject;
	
		m_Background_ButtonGet = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityB/m_Panel_ActivityB/m_GameObject_ActivityBxx/m_Button_Get/m_Background_ButtonGet").GetComponent<UISprite>();
	
		m_Label_ButtonGet = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityB/m_Panel_ActivityB/m_GameObject_ActivityBxx/m_Button_Get/m_Label_ButtonGet").GetComponent<UILabel>();
	
		m_Sprite_Complete = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityB/m_Panel_ActivityB/m_GameObject_ActivityBxx/m_Sprite_Complete").GetComponent<UISprite>();
	
		m_GameObject_ActivityBItemPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityB/m_Panel_ActivityB/m_GameObject_ActivityBxx/m_GameObject_ActivityBItemPos").gameObject;
	
		m_GameObject_ActivityBPos = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityB/m_Panel_ActivityB/m_GameObject_ActivityBPos").gameObject;
	
		m_GameObject_ActivityBTitle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_DragBox_ActivityB/m_GameObject_ActivityBTitle").gameObject;
	
		// Tab 1 pieces; InitArray later places these at index 0 of the tab arrays.
		m_Button_Activity1 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Activity1").gameObject;
	
		m_Label_Activity1 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Activity1/m_Label_Activity1").GetComponent<UILabel>();
	
		m_Background_OnActivity1 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Activity1/m_Background_OnActivity1").GetComponent<UISprite>();
	
		m_Label_ActivityTitle = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Label_ActivityTitle").GetComponent<UILabel>();
	
		m_Button_Activity2 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Activity2").gameObject;
	
		m_Sprite_ActivityPoint = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Activity2/m_Sprite_ActivityPoint").GetComponent<UISprite>();
	
		m_Background_OnActivity2 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Activity2/m_Background_OnActivity2").GetComponent<UISprite>();
	
		m_Label_Activity2 = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Activity2/m_Label_Activity2").GetComponent<UILabel>();
	
		m_Anchor_Left = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left").gameObject;
	
		m_Anchor_Right = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right").gameObject;
	
		m_Anchor_Bottom = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Bottom").gameObject;
	
		m_Anchor_BottomLeft = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomLeft").gameObject;
	
		m_Anchor_BottomRight = gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomRight").gameObject;
	
	
		// Must come after all lookups. InitArray copies the tab fields into arrays, and
		// InitCloneObj dereferences the two template rows, which would still be null before this
		// point.
		InitArray();
		InitCloneObj();
	}

	private void InitArray()
	{
		// Each array stores the references current at this moment. Assigning m_Button_Activity1 or
		// its siblings later does not change the array entries.
		m_Button_Activity = new GameObject[]{m_Button_Activity1,m_Button_Activity2};

		m_Label_Activity = new UILabel[]{m_Label_Activity1,m_Label_Activity2};

		m_Background_OnActivity = new UISprite[]{m_Background_OnActivity1,m_Background_OnActivity2};
		InitArray2();
	}

	/// <summary>
	/// Empty body, so the call from InitArray has no effect.
	/// </summary>
	private void InitArray2()
	{
	}
	private void InitCloneObj()
	{//Info of CloneObjectGameObject in Prs:UI/Activity
	
		// AddComponent adds a new component on every call. Running InitView twice on the same root
		// leaves two ActivityA view components on the template row.
		UI_ActivityUI.UI_ActivityGameObject_ActivityA UI_ActivityGameObject_ActivityAViews =  m_GameObject_ActivityAxx.gameObject.AddComponent<UI_ActivityUI.UI_ActivityGameObject_ActivityA>();
		// The row component resolves its children relative to the template row, not to the UI
		// root, so its paths are the short tails of the ones above.
		UI_ActivityGameObject_ActivityAViews.InitView();
		// Hides the template after its component is set up. Transform lookups also find inactive
		// children, so the order here does not affect the lookups.
		m_GameObject_ActivityAxx.gameObject.SetActive(false);
	
		// Same steps for list B's template row.
		UI_ActivityUI.UI_ActivityGameObject_ActivityB UI_ActivityGameObject_ActivityBViews =  m_GameObject_ActivityBxx.gameObject.AddComponent<UI_ActivityUI.UI_ActivityGameObject_ActivityB>();
		UI_ActivityGameObject_ActivityBViews.InitView();
		m_GameObject_ActivityBxx.gameObject.SetActive(false);
	
	}

	/// <summary>
	/// View component for one list A row. It caches rank, name, level and item slot references
	/// relative to the object it is attached to.
	/// </summary>
	public class UI_ActivityGameObject_ActivityA : MonoBehaviour
	{
		/// <summary>
		/// Set by InitView to the object this component sits on, so callers holding only the
		/// component can reach the row.
		/// </summary>
		public GameObject m_GameObject_ActivityAxx;
		public UILabel m_Label_ActivityARank;
		public UISprite m_Sprite_ActivityARankOne;
		public UILabel m_Label_ActivityAName;
		public UILabel m_Label_ActivityALevel;
		public GameObject m_GameObject_ActivityAItemPos;
		public GameObject m_GameObject_ActivityAItemBigPos;
		/// <summary>
		/// InitView never assigns these, so they keep their defaults of 0 and null until other code
		/// sets them.
		/// </summary>
		public int m_nUserData;
		public object m_arg;
		public void InitView()
		{//Info of CloneObjectGameObject in Prs:UI/Activity
			// Early exit leaves all row fields unassigned, same as the outer InitView.
			if(null == gameObject)
			{
				return ;
			}
			m_GameObject_ActivityAxx = gameObject;
		
			// Paths are relative to this row, so the same code works for the template or for any
			// object with the same child names.
			m_Label_ActivityARank = gameObject.transform.FindChild("m_Label_ActivityARank").GetComponent<UILabel>();
		
			m_Sprite_ActivityARankOne = gameObject.transform.FindChild("m_Sprite_ActivityARankOne").GetComponent<UISprite>();
		
			m_Label_ActivityAName = gameObject.transform.FindChild("m_Label_ActivityAName").GetComponent<UILabel>();
		
			m_Label_ActivityALevel = gameObject.transform.FindChild("m_Label_ActivityALevel").GetComponent<UILabel>();
		
			// Both item slots are plain GameObjects, with no component fetched.
			m_GameObject_ActivityAItemPos = gameObject.transform.FindChild("m_GameObject_ActivityAItemPos").gameObject;
		
			m_GameObject_ActivityAItemBigPos = gameObject.transform.FindChild("m_GameObject_ActivityAItemBigPos").gameObject;
		
	
			InitArray();
		}

		/// <summary>
		/// Only forwards to InitArray2, which is empty, so no arrays exist for this row type.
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
	/// View component for one list B row. It caches the pass label, the Goto and Get buttons, the
	/// completion sprite and the item slot.
	/// </summary>
	public class UI_ActivityGameObject_ActivityB : MonoBehaviour
	{
		/// <summary>
		/// Points at the object this component is attached to, assigned in InitView.
		/// </summary>
		public GameObject m_GameObject_ActivityBxx;
		public UILabel m_Label_ActivityBPass;
		public GameObject m_Button_Goto;
		public GameObject m_Button_Get;
		public UISprite m_Background_ButtonGet;
		public UILabel m_Label_ButtonGet;
		public UISprite m_Sprite_Complete;
		public GameObject m_GameObject_ActivityBItemPos;
		/// <summary>
		/// Left at 0 and null by InitView; nothing in this class reads or writes them.
		/// </summary>
		public int m_nUserData;
		public object m_arg;
		public void InitView()
		{//Info of CloneObjectGameObject in Prs:UI/Activity
			// Returns before any lookup when no GameObject is attached.
			if(null == gameObject)
			{
				return ;
			}
			m_GameObject_ActivityBxx = gameObject;
		
			m_Label_ActivityBPass = gameObject.transform.FindChild("m_Label_ActivityBPass").GetComponent<UILabel>();
		
			m_Button_Goto = gameObject.transform.FindChild("m_Button_Goto").gameObject;
		
			m_Button_Get = gameObject.transform.FindChild("m_Button_Get").gameObject;
		
			// The Get button's background and label are reached through the button's own path, so
			// both must stay children of m_Button_Get.
			m_Background_ButtonGet = gameObject.transform.FindChild("m_Button_Get/m_Background_ButtonGet").GetComponent<UISprite>();
		
			m_Label_ButtonGet = gameObject.transform.FindChild("m_Button_Get/m_Label_ButtonGet").GetComponent<UILabel>();
		
			// GetComponent returns null if this child has no UISprite, and the field is then left
			// null without an error.
			m_Sprite_Complete = gameObject.transform.FindChild("m_Sprite_Complete").GetComponent<UISprite>();
		
			m_GameObject_ActivityBItemPos = gameObject.transform.FindChild("m_GameObject_ActivityBItemPos").gameObject;
		
	
			InitArray();
		}

		/// <summary>
		/// Forwards to the empty InitArray2, so this row type builds no arrays.
		/// </summary>
		private void InitArray()
		{
			InitArray2();
		}

		private void InitArray2()
		{
		}
	}

}
