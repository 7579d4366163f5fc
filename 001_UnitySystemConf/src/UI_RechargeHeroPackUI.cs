/*
 * Looks up the nodes of a recharge hero pack panel by fixed child paths and caches them as typed
 * fields (GameObject, UILabel, UISlider, UISprite) for other code to drive. InitView does every
 * lookup first, then gathers the four info slots into an array, then fits the item-name row
 * template with its own helper component and hides it. The nested helper repeats the same kind of
 * lookup for that row, using paths relative to the row itself. No field is set until InitView
 * runs, and InitView replaces anything assigned in the Inspector.
 */
using UnityEngine;
/// <summary>
/// Every field is public, and InitView fills every field except the array, which InitArray fills.
/// </summary>
public class UI_RechargeHeroPackUI : UIScriptInfo 
{
    /// <summary>
    /// Root node; every other lookup path begins with m_UI_Pos/.
    /// </summary>
    public GameObject m_UI_Pos;
		 
	// 锚点（大小轴心与脚本）
	public GameObject  m_Anchor_Top; 
	public GameObject  m_Anchor_TopLeft; 
	public GameObject  m_Anchor_TopRight; 
	public GameObject  m_Anchor_Middle; 
	public GameObject  m_Anchor_Left; 
	public GameObject  m_Anchor_Right; 
	public GameObject  m_Anchor_Bottom; 
	public GameObject  m_Anchor_BottomLeft; 
	public GameObject  m_Anchor_BottomRight; 
		 
	public GameObject m_Button_Close ; 

	/// <summary>
	/// The target label, progress slider, current-value label, show-reward button and can-get
	/// marker below all sit under this group.
	/// </summary>
	public GameObject m_GameObject_RechargeAddRewardGroup ; 

	public UILabel m_Label_RechargeTarget ; 

	public UISlider m_RechagePrograss ; 

	public UILabel m_Label_NowRechageValue ; 

		/// <summary>
		/// Unlike the other widgets, this label sits directly under m_UI_Pos, outside every anchor.
		/// </summary>
		public UILabel m_Label_TimeLimit;
	public GameObject m_Button_ShowAddRewardItem ; 

	public GameObject m_GameObject_CanGetReward ; 

	public GameObject m_GameObject_FirstRechargeGroup ; 

	public GameObject m_Button_FirstRechargeShow ; 

	public UILabel m_Label_OriginalPriceMoneynumsFirstRecharge ; 

	public UILabel m_Label_moneynumsFirstRecharge ; 

	public GameObject m_RechargeHeroPackBigInfoPos ; 

	public GameObject m_GameObject_BuyButtonGroup ; 

	public GameObject m_Button_choose ; 

	public UILabel m_Label_moneynums ; 

	public UILabel m_Label_OriginalPriceMoneynums ; 

	public UILabel m_Label_BuyTimeLimitValue ; 

	public UILabel m_Label_VIPEXP ; 

		

			public GameObject m_GameObject_ItemNamePos ; 
		

			/// <summary>
			/// Row template for an item entry; the three fields after it are its children, and
			/// InitCloneObj hides it after fitting it with UI_RechargeHeroPackGameObject_ItemName.
			/// </summary>
			public GameObject m_GameObject_ItemNamexx ; 
		

			public UILabel m_Label_ItemName ; 
		

			public UILabel m_Label_ItemNum ; 
		

			public GameObject m_GameObject_ItemIconPos ; 
		

	public UILabel m_Label_name ; 

	

	public GameObject m_GameObject_ValueAddGroup ; 

	public UILabel m_Label_ValueAdd ; 

	public UISprite m_Sprite_Icon ; 

	public UISprite m_Sprite_HeroQuePic ; 

	public UILabel m_Label_HeroName ; 

	/// <summary>
	/// This node is a child of m_RechargeHeroPackBigInfoPos, so turning that parent off also hides
	/// it in the scene.
	/// </summary>
	public GameObject m_GameObject_SoldoutBigInfoPos ; 

	public GameObject m_GameObject_InfoPos1 ; 

	public GameObject m_GameObject_InfoPos2 ; 

	public GameObject m_GameObject_InfoPos3 ; 

	public GameObject m_GameObject_InfoPos4 ; 
	
	/// <summary>
	/// Filled by InitArray in slot order, so index 0 is m_GameObject_InfoPos1 and index 3 is
	/// m_GameObject_InfoPos4; it stays null until InitView has run.
	/// </summary>
	public GameObject[] m_GameObject_InfoPos;
    
    
    /// <summary>
    /// Resolves every widget from the panel's own transform, then builds the slot array and
    /// prepares the item row template, in that order.
    /// </summary>
    public override void InitView ()
	{
		// Unity's == reports a destroyed object as null, so on a destroyed panel this returns
		// before any lookup and leaves all fields as they were.
		if( this.gameObject == null)
		{
			return ;
		}
		// Each path is relative to this transform with '/' between levels; if a node is missing,
		// FindChild yields null and the following .gameObject or GetComponent throws
		// NullReferenceException, which aborts the remaining lookups, so renaming a node in the
		// prefab needs the same change to its path here.
		m_UI_Pos = this.gameObject.transform.FindChild("m_UI_Pos").gameObject ;
		 
		// 锚点（大小轴心与脚本）
		m_Anchor_Top = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top").gameObject ;
		m_Anchor_TopLeft = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopLeft").gameObject ;
		m_Anchor_TopRight = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopRight").gameObject ;
		m_Anchor_Middle = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle").gameObject ;
		m_Button_Close = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Button_Close").gameObject ;
		m_GameObject_RechargeAddRewardGroup = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_RechargeAddRewardGroup").gameObject ;
		// GetComponent returns null without throwing when the node exists but lacks the component,
		// so a wrong component type only shows up when the field is first used.
		m_Label_RechargeTarget = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_RechargeAddRewardGroup/m_Label_RechargeTarget").GetComponent<UILabel>() ;
		m_RechagePrograss = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_RechargeAddRewardGroup/GameObject_RechagePrograss/m_RechagePrograss").GetComponent<UISlider>() ;
		m_Label_NowRechageValue = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_RechargeAddRewardGroup/GameObject_RechagePrograss/m_RechagePrograss/m_Label_NowRechageValue").GetComponent<UILabel>() ;
		m_Button_ShowAddRewardItem = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_RechargeAddRewardGroup/m_Button_ShowAddRewardItem").gameObject ;
		m_GameObject_CanGetReward = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_RechargeAddRewardGroup/Label_RechargeTarget/m_GameObject_CanGetReward").gameObject ;
		m_GameObject_FirstRechargeGroup = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FirstRechargeGroup").gameObject ;
		m_Button_FirstRechargeShow = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FirstRechargeGroup/m_Button_FirstRechargeShow").gameObject ;
		m_Label_OriginalPriceMoneynumsFirstRecharge = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FirstRechargeGroup/m_Label_OriginalPriceMoneynumsFirstRecharge").GetComponent<UILabel>() ;
		m_Label_moneynumsFirstRecharge = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FirstRechargeGroup/m_Label_moneynumsFirstRecharge").GetComponent<UILabel>() ;
		m_RechargeHeroPackBigInfoPos = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RechargeHeroPackBigInfoPos").gameObject ;
		m_GameObject_BuyButtonGroup = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RechargeHeroPackBigInfoPos/UI_Pos/m_GameObject_BuyButtonGroup").gameObject ;
		m_Button_choose = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RechargeHeroPackBigInfoPos/UI_Pos/m_GameObject_BuyButtonGroup/m_Button_choose").gameObject ;
		m_Label_moneynums = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RechargeHeroPackBigInfoPos/UI_Pos/m_GameObject_BuyButtonGroup/m_Label_moneynums").GetComponent<UILabel>() ;
		m_Label_OriginalPriceMoneynums = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RechargeHeroPackBigInfoPos/UI_Pos/m_GameObject_BuyButtonGroup/m_Label_OriginalPriceMoneynums").GetComponent<UILabel>() ;
		m_Label_BuyTimeLimitValue = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RechargeHeroPackBigInfoPos/UI_Pos/m_GameObject_BuyButtonGroup/m_Label_BuyTimeLimitValue").GetComponent<UILabel>() ;
		m_Label_VIPEXP = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RechargeHeroPackBigInfoPos/UI_Pos/m_GameObject_BuyButtonGroup/m_Label_VIPEXP").GetComponent<UILabel>() ;
		m_GameObject_ItemNamePos = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RechargeHeroPackBigInfoPos/UI_Pos/GameObject_ItemNameGroup/m_GameObject_ItemNamePos").gameObject ;
		m_GameObject_ItemNamexx = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RechargeHeroPackBigInfoPos/UI_Pos/GameObject_ItemNameGroup/m_GameObject_ItemNamexx").gameObject ;
		m_Label_ItemName = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RechargeHeroPackBigInfoPos/UI_Pos/GameObject_ItemNameGroup/m_GameObject_ItemNamexx/m_Label_ItemName").GetComponent<UILabel>() ;
		m_Label_ItemNum = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RechargeHeroPackBigInfoPos/UI_Pos/GameObject_ItemNameGroup/m_GameObject_ItemNamexx/m_Label_ItemNum").GetComponent<UILabel>() ;
		m_GameObject_ItemIconPos = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RechargeHeroPackBigInfoPos/UI_Pos/GameObject_ItemNameGroup/m_GameObject_ItemNamexx/m_GameObject_ItemIconPos").gameObject ;
		m_Label_name = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RechargeHeroPackBigInfoPos/UI_Pos/m_Label_name").GetComponent<UILabel>() ;
		m_GameObject_ValueAddGroup = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RechargeHeroPackBigInfoPos/UI_Pos/m_GameObject_ValueAddGroup").gameObject ;
		m_Label_ValueAdd = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RechargeHeroPackBigInfoPos/UI_Pos/m_GameObject_ValueAddGroup/m_Label_ValueAdd").GetComponent<UILabel>() ;
		m_Sprite_Icon = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RechargeHeroPackBigInfoPos/UI_Pos/GameObject_title/m_Sprite_Icon").GetComponent<UISprite>() ;
		m_Sprite_HeroQuePic = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RechargeHeroPackBigInfoPos/UI_Pos/GameObject_title/m_Sprite_HeroQuePic").GetComponent<UISprite>() ;
		m_Label_HeroName = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RechargeHeroPackBigInfoPos/UI_Pos/GameObject_title/m_Label_HeroName").GetComponent<UILabel>() ;
		m_GameObject_SoldoutBigInfoPos = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_RechargeHeroPackBigInfoPos/m_GameObject_SoldoutBigInfoPos").gameObject ;
		// These four slot lookups must succeed before InitArray copies them into
		// m_GameObject_InfoPos.
		m_GameObject_InfoPos1 = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_InfoPos1").gameObject ;
		m_GameObject_InfoPos2 = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_InfoPos2").gameObject ;
		m_GameObject_InfoPos3 = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_InfoPos3").gameObject ;
		m_GameObject_InfoPos4 = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_InfoPos4").gameObject ;
		// The remaining anchors can be looked up in any order relative to the others, as long as
		// all lookups finish before the calls below.
		m_Anchor_Left = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left").gameObject ;
		m_Anchor_Right = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right").gameObject ;
		m_Anchor_Bottom = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Bottom").gameObject ;
		m_Anchor_BottomLeft = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomLeft").gameObject ;
		m_Anchor_BottomRight = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomRight").gameObject ;
		m_Label_TimeLimit = this.gameObject.transform.FindChild("m_UI_Pos/m_Label_TimeLimit").GetComponent<UILabel>();
		
		// InitArray reads the four InfoPos fields and InitCloneObj reads m_GameObject_ItemNamexx,
		// so both calls must stay after every lookup.
		InitArray();
		InitCloneObj();
		
    }
    
    /// <summary>
    /// Copies the four slot references into an array so callers can index slots 0 to 3 instead of
    /// naming each field.
    /// </summary>
    private void InitArray()
	{
		m_GameObject_InfoPos = new GameObject[]{
			m_GameObject_InfoPos1,
			m_GameObject_InfoPos2,
			m_GameObject_InfoPos3,
			m_GameObject_InfoPos4,
		};
		InitArray2();
	}
	
	private void InitArray2()
	{
	}

	private void InitCloneObj()
	{
		{
		 	// AddComponent always adds a new instance, so a second InitView call puts a second
		 	// helper on the same row rather than reusing the first.
		 	UI_RechargeHeroPackGameObject_ItemName temp = m_GameObject_ItemNamexx.gameObject.AddComponent<UI_RechargeHeroPackGameObject_ItemName>();
			// Fills the helper's fields from the row's own children before the row is hidden.
			temp.InitView();
			// Turning the template off keeps it from appearing as an item entry in the panel.
			m_GameObject_ItemNamexx.gameObject.SetActive(false);
		}
	}
 
    /// <summary>
    /// Component for one item-name row; it finds its widgets by paths relative to its own
    /// GameObject, so it does not depend on where the row sits in the panel.
    /// </summary>
    public class UI_RechargeHeroPackGameObject_ItemName : MonoBehaviour
	{
		 
			public GameObject m_GameObject_ItemNamexx ; 
		 
			public UILabel m_Label_ItemName ; 
		 
			public UILabel m_Label_ItemNum ; 
		 
			public GameObject m_GameObject_ItemIconPos ; 
		
	
		public int		m_nUserData;
		public object 	m_arg;
		
		/// <summary>
		/// Same pattern as the panel's InitView, but for one row: it stores the row root and then
		/// its three direct children.
		/// </summary>
		public void InitView ()
		{
			if( this.gameObject == null)
			{
				return ;
			}
			// The row root is this component's own GameObject, so on the template it is the same
			// object as the panel's m_GameObject_ItemNamexx.
			m_GameObject_ItemNamexx = this.gameObject ;
			// These are single-level names, so each widget must be a direct child of the row; a
			// deeper node would not be found and the call would throw.
			m_Label_ItemName = this.gameObject.transform.FindChild("m_Label_ItemName").GetComponent<UILabel>() ;
			m_Label_ItemNum = this.gameObject.transform.FindChild("m_Label_ItemNum").GetComponent<UILabel>() ;
			m_GameObject_ItemIconPos = this.gameObject.transform.FindChild("m_GameObject_ItemIconPos").gameObject ;
			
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
