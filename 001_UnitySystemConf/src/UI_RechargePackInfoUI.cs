/********************************************************************
生成代码,请不要修改
filepath:Assets/GameClient/UIScript/UI_RechargePackInfoUI.cs
********************************************************************/

using UnityEngine;

/// <summary>
/// Binds the named children of an NGUI recharge-pack info prefab to public fields so that callers
/// can set icons, prices, VIP experience, time limits and an item row without searching the
/// hierarchy. InitView finds every field by a fixed slash-separated path under the root object. It
/// then runs the empty array hook and InitCloneObj. InitCloneObj attaches the nested
/// UI_RechargePackInfoGameObject_ItemName script to the item-name row, lets that script find the
/// row's children by short relative paths, and then hides the row.
/// </summary>
public class UI_RechargePackInfoUI : UIScriptInfo
{

	
	public GameObject m_UI_Pos;
	public UISprite m_Sprite_Icon;
	public UISprite m_Sprite_HeroQuePic;
	public UILabel m_Label_name;
	public GameObject m_GameObject_BuyButtonGroup;
	public GameObject m_Button_choose;
	public UILabel m_Label_moneynums;
	public UILabel m_Label_OriginalPriceMoneynums;
	/// <summary>
	/// m_Label_CardMoney and m_Label_VIPEXP sit under a GameObject_Bg node that has no field of its
	/// own.
	/// </summary>
	public UILabel m_Label_CardMoney;
	public UILabel m_Label_VIPEXP;
	public UILabel m_Label_TimeLimit;
	public GameObject m_GameObject_ItemNamePos;
	/// <summary>
	/// InitCloneObj later scripts and hides this row. Its three children are also bound here
	/// directly, so the outer fields and the nested script refer to the same objects.
	/// </summary>
	public GameObject m_GameObject_ItemNamexx;
	public UILabel m_Label_ItemName;
	public UILabel m_Label_ItemNum;
	public GameObject m_GameObject_ItemIconPos;
	public GameObject m_GameObject_ValueAddGroup;
	public UILabel m_Label_ValueAdd;
	public UILabel m_Label_BuyTimeLimitValue;


	public override void InitView()
	{
		// Unity's overloaded equality makes a destroyed object compare equal to null, so this
		// check also stops lookups on a torn-down view.
		if ( null == gameObject )
		{
			return;
		}

		
		// FindChild returns null for a path that does not exist, and reading .gameObject or
		// calling GetComponent on that null throws. The exception aborts InitView and leaves every
		// later field unassigned, so each path must match the prefab exactly.
		m_UI_Pos = gameObject.transform.FindChild("m_UI_Pos").gameObject; 
		m_Sprite_Icon = gameObject.transform.FindChild("m_UI_Pos/m_Sprite_Icon").GetComponent<UISprite>(); 
		m_Sprite_HeroQuePic = gameObject.transform.FindChild("m_UI_Pos/m_Sprite_HeroQuePic").GetComponent<UISprite>(); 
		m_Label_name = gameObject.transform.FindChild("m_UI_Pos/m_Label_name").GetComponent<UILabel>(); 
		m_GameObject_BuyButtonGroup = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_BuyButtonGroup").gameObject; 
		m_Button_choose = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_BuyButtonGroup/m_Button_choose").gameObject; 
		m_Label_moneynums = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_BuyButtonGroup/m_Label_moneynums").GetComponent<UILabel>(); 
		m_Label_OriginalPriceMoneynums = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_BuyButtonGroup/m_Label_OriginalPriceMoneynums").GetComponent<UILabel>(); 
		m_Label_CardMoney = gameObject.transform.FindChild("m_UI_Pos/GameObject_Bg/m_Label_CardMoney").GetComponent<UILabel>(); 
		m_Label_VIPEXP = gameObject.transform.FindChild("m_UI_Pos/GameObject_Bg/m_Label_VIPEXP").GetComponent<UILabel>(); 
		m_Label_TimeLimit = gameObject.transform.FindChild("m_UI_Pos/m_Label_TimeLimit").GetComponent<UILabel>(); 
		m_GameObject_ItemNamePos = gameObject.transform.FindChild("m_UI_Pos/GameObject_ItemNameGroup/m_GameObject_ItemNamePos").gameObject; 
		m_GameObject_ItemNamexx = gameObject.transform.FindChild("m_UI_Pos/GameObject_ItemNameGroup/m_GameObject_ItemNamexx").gameObject; 
		m_Label_ItemName = gameObject.transform.FindChild("m_UI_Pos/GameObject_ItemNameGroup/m_GameObject_ItemNamexx/m_Label_ItemName").GetComponent<UILabel>(); 
		m_Label_ItemNum = gameObject.transform.FindChild("m_UI_Pos/GameObject_ItemNameGroup/m_GameObject_ItemNamexx/m_Label_ItemNum").GetComponent<UILabel>(); 
		m_GameObject_ItemIconPos = gameObject.transform.FindChild("m_UI_Pos/GameObject_ItemNameGroup/m_GameObject_ItemNamexx/m_GameObject_ItemIconPos").gameObject; 
		m_GameObject_ValueAddGroup = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_ValueAddGroup").gameObject; 
		m_Label_ValueAdd = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_ValueAddGroup/m_Label_ValueAdd").GetComponent<UILabel>(); 
		m_Label_BuyTimeLimitValue = gameObject.transform.FindChild("m_UI_Pos/m_GameObject_ValueAddGroup/m_Label_BuyTimeLimitValue").GetComponent<UILabel>();

		
/// <summary>
/// 预先生成要用到的 UI GameObject 成员(根据 CS_ 开头的数值类型 和 OBJ_ 开头的 对象类型 定义的动态个数数组)。 不支持动态删除功能
/// </summary> 
		InitArray();
		// Must run after the lookups above, because it reads m_GameObject_ItemNamexx.
		InitCloneObj();
	}
/// <summary>
/// 预先生成要用到的 UI GameObject 成员(根据 CS_ 开头的数值类型 和 OBJ_ 开头的 对象类型 定义的动态个数数组)。 不支持动态删除功能
/// </summary> 
	private void InitArray()
{ 
		// InitArray2 has an empty body, so this chain leaves the view unchanged.
		InitArray2();}

	private void InitArray2()
{ 
		
}

	private void InitCloneObj()
	{ 
			// AddComponent adds a new script on every call, so running InitView twice would put
			// two item-name scripts on the same row.
			UI_RechargePackInfoGameObject_ItemName m_GameObject_ItemNamexxScript = m_GameObject_ItemNamexx.gameObject.AddComponent<UI_RechargePackInfoUI.UI_RechargePackInfoGameObject_ItemName>();
			m_GameObject_ItemNamexxScript.InitView();
			// The row starts hidden, and nothing in this class makes it active again.
			m_GameObject_ItemNamexx.gameObject.SetActive(false);
	}
/// <summary>
/// UI组件脚本化
/// </summary> 
		public class UI_RechargePackInfoGameObject_ItemName : MonoBehaviour
		{ 
		      public GameObject m_GameObject_ItemNamexx; 
		      public UILabel m_Label_ItemName; 
		      public UILabel m_Label_ItemNum; 
		      public GameObject m_GameObject_ItemIconPos; 
		      public int m_nUserData; 
		      public object m_arg; 
		      public void InitView()
		{ 
		                if ( gameObject == null )
						{ 
		                        return;
}
		                // Points at its own object so that this field matches the outer class's
		                // m_GameObject_ItemNamexx.
		                m_GameObject_ItemNamexx = this.gameObject; 
		                // These paths are relative to the row itself. For example,
		                // "m_Label_ItemName" reaches the same node as the outer path ending in
		                // m_GameObject_ItemNamexx/m_Label_ItemName.
		                m_Label_ItemName = gameObject.transform.FindChild("m_Label_ItemName").GetComponent<UILabel>(); 
		                m_Label_ItemNum = gameObject.transform.FindChild("m_Label_ItemNum").GetComponent<UILabel>(); 
		                m_GameObject_ItemIconPos = gameObject.transform.FindChild("m_GameObject_ItemIconPos").gameObject; 
		                InitArray(); }
		/// <summary>
		/// 预先生成要用到的 UI GameObject 成员(根据 CS_ 开头的数值类型 和 OBJ_ 开头的 对象类型 定义的动态个数数组)。 不支持动态删除功能
		/// </summary> 
		private void InitArray()
		{ 
				// Same empty hook as in the outer class, so it has no effect.
				InitArray2();}

		private void InitArray2()
		{ 
				
		}
}
}
