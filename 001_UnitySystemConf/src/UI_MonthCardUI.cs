/*
 * Binds the month-card panel's widgets by fixed hierarchy paths. These are a close button, a black
 * background, a template card (m_GameObject_CardInfoxx) with its purchase, ownership, reward and
 * value-add parts, and m_GameObject_CardInfoPos. InitView fetches the fields, then InitArray
 * gathers the card background sprites into an array, and InitCloneObj attaches
 * UI_MonthCardGameObject_CardInfo to the template and hides it. The nested class repeats the same
 * lookups with paths relative to the card root, so whichever card root it is attached to resolves
 * its own widgets. Every path must match the prefab, because each FindChild result is dereferenced
 * directly.
 */
using UnityEngine;

public class UI_MonthCardUI : UIScriptInfo
{
	// UI弹框容器
	public GameObject m_uipos;

	// bg
	public UISprite m_Sprite_bgblack;

	// close
	public GameObject m_Button_Close;

	// item
	public GameObject		m_GameObject_CardInfoxx;

	// cardinfo
	public GameObject m_CardInfoPos;

	public UISprite		m_Sprite_CardTypeBG;

	//  使用图片资源名也可以当作求月卡类型的辅助判断
	public UISprite		m_Sprite_BGPic;
	public UISprite		m_Sprite_EffPos;

	// label
	public UILabel		m_Label_name;

	/// <summary>
	/// After InitArray runs, this holds m_Sprite_CardBgwen2 as its only element, and it stays null
	/// until then.
	/// </summary>
	public UISprite[] m_Sprite_CardBgwen;

	public UISprite		m_Sprite_CardBgwen2;

	// buy
	public GameObject		m_Button_Buy;

	// money
	public UILabel		m_Label_CardMoney;

	// num
	public UILabel		m_Label_moneynums;

	public UILabel		m_Label_BuyEffPos;

	// vip
	public UILabel		m_Label_VIPEXP;

	/// <summary>
	/// Parent of m_Label_LeftTime, so that label's path runs through it.
	/// </summary>
	public GameObject		m_GameObject_AllReadyHave;

	// time
	public UILabel		m_Label_LeftTime;

	/// <summary>
	/// Both reward parents sit under GameObject_RewardGroup inside the template.
	/// </summary>
	public GameObject		m_GameObject_FirstRewardPos;

	public GameObject		m_GameObject_DaliyRewardPos;

	// lingqu
	public GameObject		m_Button_GetReward;

	//done
	public GameObject		m_GameObject_GetDone;
	

	// valueadding
	public GameObject		m_GameObject_ValueAddGroup;

	public UILabel		m_Label_ValueAdd;

	/// <summary>
	/// This is a sibling of the template under GameObject_CardInfoGroup, not the m_CardInfoPos node
	/// inside the template.
	/// </summary>
	public GameObject		m_GameObject_CardInfoPos;

	public override void InitView()
	{
		if( this.gameObject == null )
			return;
		
		m_uipos = this.gameObject.transform.FindChild( "m_uipos" ).gameObject;

		m_Sprite_bgblack = this.gameObject.transform.FindChild( "m_uipos/GameObject_bg/m_Sprite_bgblack" ).GetComponent<UISprite>();

		m_Button_Close = this.gameObject.transform.FindChild( "m_uipos/m_Button_Close" ).gameObject;

		m_GameObject_CardInfoxx = this.gameObject.transform.FindChild( "m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx" ).gameObject;

		// From here on, every lookup goes inside m_GameObject_CardInfoxx, so these fields point at
		// the template's own children.
		m_CardInfoPos = this.gameObject.transform.FindChild( "m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos" ).gameObject;

		m_Sprite_CardTypeBG = this.gameObject.transform.FindChild( "m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/m_Sprite_CardTypeBG" ).GetComponent<UISprite>();

		m_Sprite_BGPic = this.gameObject.transform.FindChild( "m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/m_Sprite_BGPic" ).GetComponent<UISprite>();

		m_Sprite_EffPos = this.gameObject.transform.FindChild( "m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/m_Sprite_EffPos" ).GetComponent<UISprite>();

		m_Label_name = this.gameObject.transform.FindChild( "m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/m_Label_name" ).GetComponent<UILabel>();

		m_Sprite_CardBgwen2 = this.gameObject.transform.FindChild( "m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/GameObject_Bg/m_Sprite_CardBgwen2" ).GetComponent<UISprite>();

		// m_Label_CardMoney, m_Label_moneynums, m_Label_BuyEffPos and m_Label_VIPEXP are children
		// of m_Button_Buy, so their paths change whenever the button moves in the hierarchy.
		m_Button_Buy = this.gameObject.transform.FindChild( "m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/m_Button_Buy" ).gameObject;

		m_Label_CardMoney = this.gameObject.transform.FindChild( "m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/m_Button_Buy/m_Label_CardMoney" ).GetComponent<UILabel>();

		m_Label_moneynums = this.gameObject.transform.FindChild( "m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/m_Button_Buy/m_Label_moneynums" ).GetComponent<UILabel>();

		m_Label_BuyEffPos = this.gameObject.transform.FindChild( "m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/m_Button_Buy/m_Label_BuyEffPos" ).GetComponent<UILabel>();

		m_Label_VIPEXP = this.gameObject.transform.FindChild( "m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/m_Button_Buy/m_Label_VIPEXP" ).GetComponent<UILabel>();

		m_GameObject_AllReadyHave = this.gameObject.transform.FindChild( "m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/m_GameObject_AllReadyHave" ).gameObject;

		m_Label_LeftTime = this.gameObject.transform.FindChild( "m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/m_GameObject_AllReadyHave/m_Label_LeftTime" ).GetComponent<UILabel>();

		m_GameObject_FirstRewardPos = this.gameObject.transform.FindChild( "m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/GameObject_RewardGroup/m_GameObject_FirstRewardPos" ).gameObject;

		m_GameObject_DaliyRewardPos = this.gameObject.transform.FindChild( "m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/GameObject_RewardGroup/m_GameObject_DaliyRewardPos" ).gameObject;

		m_Button_GetReward = this.gameObject.transform.FindChild( "m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/m_Button_GetReward" ).gameObject;

		m_GameObject_GetDone = this.gameObject.transform.FindChild( "m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/m_GameObject_GetDone" ).gameObject;

		m_GameObject_ValueAddGroup = this.gameObject.transform.FindChild( "m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/m_GameObject_ValueAddGroup" ).gameObject;

		m_Label_ValueAdd = this.gameObject.transform.FindChild( "m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/m_GameObject_ValueAddGroup/m_Label_ValueAdd" ).GetComponent<UILabel>();

		m_GameObject_CardInfoPos = this.gameObject.transform.FindChild( "m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoPos" ).gameObject;


		// The order matters: InitArray needs m_Sprite_CardBgwen2 already assigned, and
		// InitCloneObj needs m_GameObject_CardInfoxx.
		InitArray ();
		InitCloneObj ();
	}
	
	private void InitArray()
	{
		// The array is built from the sprite already looked up. If that node exists but has no
		// UISprite, GetComponent yields null and the array holds null.
		m_Sprite_CardBgwen = new UISprite[]{
			m_Sprite_CardBgwen2,
		};
		
		InitArray2();
	}
	
	private void InitArray2()
	{
	}
	
	private void InitCloneObj()
	{
		{
			// InitView is an ordinary method, not a Unity message, so it is called explicitly
			// right after AddComponent. The template is hidden only afterwards, and the field
			// lookups already made on it remain set while it is inactive.
			UI_MonthCardGameObject_CardInfo var = m_GameObject_CardInfoxx.gameObject.AddComponent< UI_MonthCardGameObject_CardInfo >();
			var.InitView ();
			m_GameObject_CardInfoxx.gameObject.SetActive( false );
		}
	}
	
	/// <summary>
	/// Per-card holder that mirrors the outer card fields but resolves every path relative to its
	/// own GameObject.
	/// </summary>
	public class UI_MonthCardGameObject_CardInfo : MonoBehaviour
	{
		public GameObject m_GameObject_CardInfoxx;

		public GameObject m_CardInfoPos;

		public UISprite		m_Sprite_CardTypeBG;

		//  使用图片资源名也可以当作求月卡类型的辅助判断
		public UISprite		m_Sprite_BGPic;
		public UISprite		m_Sprite_EffPos;

		public UILabel		m_Label_name;

		public UISprite[] m_Sprite_CardBgwen;

		public UISprite		m_Sprite_CardBgwen2;

		public GameObject		m_Button_Buy;

		public UILabel		m_Label_CardMoney;

		public UILabel		m_Label_moneynums;

		public UILabel		m_Label_BuyEffPos;

		public UILabel		m_Label_VIPEXP;

		public GameObject		m_GameObject_AllReadyHave;

		public UILabel		m_Label_LeftTime;

		public GameObject		m_GameObject_FirstRewardPos;

		public GameObject		m_GameObject_DaliyRewardPos;

		public GameObject		m_Button_GetReward;

		public GameObject		m_GameObject_GetDone;

		public GameObject		m_GameObject_ValueAddGroup;

		public UILabel		m_Label_ValueAdd;

		public int m_nUserData;

		public object m_arg;

		public void InitView()
		{
			// Returns before any lookup when there is no GameObject, leaving every field null.
			if( this.gameObject == null )
				return;
			
			// The card root is its own m_GameObject_CardInfoxx, so holders of this component reach
			// the root and its children the same way as through the outer class.
			m_GameObject_CardInfoxx = this.gameObject;

			// Paths drop the m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx prefix used
			// by the outer class. For example, the outer path ending in m_CardInfoPos/m_Button_Buy
			// becomes just m_CardInfoPos/m_Button_Buy here.
			m_CardInfoPos = this.gameObject.transform.FindChild( "m_CardInfoPos" ).gameObject;

			m_Sprite_CardTypeBG = this.gameObject.transform.FindChild( "m_CardInfoPos/m_Sprite_CardTypeBG" ).GetComponent<UISprite>();

			m_Sprite_BGPic = this.gameObject.transform.FindChild( "m_CardInfoPos/m_Sprite_BGPic" ).GetComponent<UISprite>();

			m_Sprite_EffPos = this.gameObject.transform.FindChild( "m_CardInfoPos/m_Sprite_EffPos" ).GetComponent<UISprite>();

			m_Label_name = this.gameObject.transform.FindChild( "m_CardInfoPos/m_Label_name" ).GetComponent<UILabel>();

			m_Sprite_CardBgwen2 = this.gameObject.transform.FindChild( "m_CardInfoPos/GameObject_Bg/m_Sprite_CardBgwen2" ).GetComponent<UISprite>();

			m_Button_Buy = this.gameObject.transform.FindChild( "m_CardInfoPos/m_Button_Buy" ).gameObject;

			m_Label_CardMoney = this.gameObject.transform.FindChild( "m_CardInfoPos/m_Button_Buy/m_Label_CardMoney" ).GetComponent<UILabel>();

			m_Label_moneynums = this.gameObject.transform.FindChild( "m_CardInfoPos/m_Button_Buy/m_Label_moneynums" ).GetComponent<UILabel>();

			m_Label_BuyEffPos = this.gameObject.transform.FindChild( "m_CardInfoPos/m_Button_Buy/m_Label_BuyEffPos" ).GetComponent<UILabel>();

			m_Label_VIPEXP = this.gameObject.transform.FindChild( "m_CardInfoPos/m_Button_Buy/m_Label_VIPEXP" ).GetComponent<UILabel>();

			m_GameObject_AllReadyHave = this.gameObject.transform.FindChild( "m_CardInfoPos/m_GameObject_AllReadyHave" ).gameObject;

			m_Label_LeftTime = this.gameObject.transform.FindChild( "m_CardInfoPos/m_GameObject_AllReadyHave/m_Label_LeftTime" ).GetComponent<UILabel>();

			m_GameObject_FirstRewardPos = this.gameObject.transform.FindChild( "m_CardInfoPos/GameObject_RewardGroup/m_GameObject_FirstRewardPos" ).gameObject;

			m_GameObject_DaliyRewardPos = this.gameObject.transform.FindChild( "m_CardInfoPos/GameObject_RewardGroup/m_GameObject_DaliyRewardPos" ).gameObject;

			m_Button_GetReward = this.gameObject.transform.FindChild( "m_CardInfoPos/m_Button_GetReward" ).gameObject;

			m_GameObject_GetDone = this.gameObject.transform.FindChild( "m_CardInfoPos/m_GameObject_GetDone" ).gameObject;

			m_GameObject_ValueAddGroup = this.gameObject.transform.FindChild( "m_CardInfoPos/m_GameObject_ValueAddGroup" ).gameObject;

			m_Label_ValueAdd = this.gameObject.transform.FindChild( "m_CardInfoPos/m_GameObject_ValueAddGroup/m_Label_ValueAdd" ).GetComponent<UILabel>();


			// Unlike the outer class, there is no InitCloneObj step here, and only the background
			// array is built.
			InitArray ();
		}
		
		private void InitArray()
		{
			// This is the same one-element array as in the outer class, but it points at this
			// card's own sprite.
			m_Sprite_CardBgwen = new UISprite[]{
				m_Sprite_CardBgwen2,
			};
			
			InitArray2();
		}
		
		private void InitArray2()
		{
		}
	}
}
