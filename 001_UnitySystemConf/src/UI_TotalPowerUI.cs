/*
 * Binds a seven-star power display to typed fields. InitView resolves every widget by path under
 * m_uipos, which is the only direct child of the root it touches. The caller must run InitView
 * after the prefab's root exists. A missing node throws at its lookup and leaves the remaining
 * fields unset.
 */
using UnityEngine;

public class UI_TotalPowerUI : UIScriptInfo {


	public GameObject m_uipos;
	public UISprite m_Sprite_bg1;
	public UISprite m_Sprite_bg2;
	public UISprite m_Sprite_bg4;
	public UILabel m_Label_TotalPowerNum1;
	public UILabel m_Label_TotalPowerNum2;
	public GameObject m_GameObject_Effect;
	/// <summary>
	/// This sprite is found inside the m_GameObject_Effect node, so that node must exist for both
	/// lookups.
	/// </summary>
	public UISprite m_Sprite_Effect1;
	/// <summary>
	/// Parent of seven star sprites. The numbering in the child names must match the prefab for
	/// each star field to bind.
	/// </summary>
	public GameObject m_AllStar;
	public UISprite m_Sprite_Star1;
	public UISprite m_Sprite_Star2;
	public UISprite m_Sprite_Star3;
	public UISprite m_Sprite_Star4;
	public UISprite m_Sprite_Star5;
	public UISprite m_Sprite_Star6;
	public UISprite m_Sprite_Star7;

	/// <summary>
	/// Each call searches from the root transform with a full path, storing the GameObject for
	/// containers and the UISprite or UILabel component for widgets.
	/// </summary>
	public override void InitView () {
		// With no root object, nothing is assigned and earlier field values stay as they were.
		if (gameObject == null) {
			return; 
		}
		m_uipos = gameObject.transform.FindChild ("m_uipos").gameObject;
		m_Sprite_bg1 = gameObject.transform.FindChild ("m_uipos/m_Sprite_bg1").GetComponent<UISprite>();
		m_Sprite_bg2 = gameObject.transform.FindChild ("m_uipos/m_Sprite_bg2").GetComponent<UISprite>();
		m_Sprite_bg4 = gameObject.transform.FindChild ("m_uipos/m_Sprite_bg4").GetComponent<UISprite>();
		m_Label_TotalPowerNum1 = gameObject.transform.FindChild ("m_uipos/m_Label_TotalPowerNum1").GetComponent<UILabel>();
		m_Label_TotalPowerNum2 = gameObject.transform.FindChild ("m_uipos/m_Label_TotalPowerNum2").GetComponent<UILabel>();
		m_GameObject_Effect = gameObject.transform.FindChild ("m_uipos/m_GameObject_Effect").gameObject;
		m_Sprite_Effect1 = gameObject.transform.FindChild ("m_uipos/m_GameObject_Effect/m_Sprite_Effect1").GetComponent<UISprite>();
		m_AllStar = gameObject.transform.FindChild ("m_uipos/m_AllStar").gameObject;
		// Stars one to seven are fetched in order, so a missing node throws there and leaves the
		// later stars null.
		m_Sprite_Star1 = gameObject.transform.FindChild ("m_uipos/m_AllStar/m_Sprite_Star1").GetComponent<UISprite>();
		m_Sprite_Star2 = gameObject.transform.FindChild ("m_uipos/m_AllStar/m_Sprite_Star2").GetComponent<UISprite>();
		m_Sprite_Star3 = gameObject.transform.FindChild ("m_uipos/m_AllStar/m_Sprite_Star3").GetComponent<UISprite>();
		m_Sprite_Star4 = gameObject.transform.FindChild ("m_uipos/m_AllStar/m_Sprite_Star4").GetComponent<UISprite>();
		m_Sprite_Star5 = gameObject.transform.FindChild ("m_uipos/m_AllStar/m_Sprite_Star5").GetComponent<UISprite>();
		m_Sprite_Star6 = gameObject.transform.FindChild ("m_uipos/m_AllStar/m_Sprite_Star6").GetComponent<UISprite>();
		m_Sprite_Star7 = gameObject.transform.FindChild ("m_uipos/m_AllStar/m_Sprite_Star7").GetComponent<UISprite>();
	
	}

}
