/*
 * Caches paired left and right data nodes, each with a slider and a name label, into public fields
 * when InitView, the UIScriptInfo override, runs. Every path sits under "m_uipos/". A missing node
 * stops the remaining lookups with an exception.
 */
using UnityEngine;

public class UI_BattleDataUI : UIScriptInfo
{
	public GameObject m_uipos;
	public UISprite m_Sprite_bgblack;
	public GameObject m_Button_BuyClose;
	/// <summary>
	/// The left and right groups mirror each other: a data node holding a slider and a label, with
	/// an extra head node only on the left.
	/// </summary>
	public GameObject m_LeftData;
	public GameObject m_HeroData;
	public GameObject m_HeroHead;
	public UISlider m_HeroDamageBar;
	public UILabel m_Label_HeroName;
	public GameObject m_RightData;
	public GameObject m_EnemyData;
	public UISlider m_EnemyDamageBar;
	public UILabel m_Label_EnemyName;

public override void InitView () 
{
	if(gameObject == null)
	{
		// Returning here leaves every field as it was.
		return;
	}
	m_uipos = gameObject.transform.FindChild ("m_uipos").gameObject;
	m_Sprite_bgblack = gameObject.transform.FindChild ("m_uipos/GameObject_bgm/m_Sprite_bgblack").GetComponent<UISprite>();
	m_Button_BuyClose = gameObject.transform.FindChild ("m_uipos/m_Button_BuyClose").gameObject;
	m_LeftData = gameObject.transform.FindChild ("m_uipos/m_LeftData").gameObject;
	m_HeroData = gameObject.transform.FindChild ("m_uipos/m_LeftData/m_HeroData").gameObject;
	m_HeroHead = gameObject.transform.FindChild ("m_uipos/m_LeftData/m_HeroData/m_HeroHead").gameObject;
	// The slider fields come from GetComponent<UISlider>(), which returns null without throwing if
	// that node has no slider.
	m_HeroDamageBar = gameObject.transform.FindChild ("m_uipos/m_LeftData/m_HeroData/m_HeroDamageBar").GetComponent<UISlider>();
	m_Label_HeroName = gameObject.transform.FindChild ("m_uipos/m_LeftData/m_HeroData/m_Label_HeroName").GetComponent<UILabel>();
	m_RightData = gameObject.transform.FindChild ("m_uipos/m_RightData").gameObject;
	m_EnemyData = gameObject.transform.FindChild ("m_uipos/m_RightData/m_EnemyData").gameObject;
	m_EnemyDamageBar = gameObject.transform.FindChild ("m_uipos/m_RightData/m_EnemyData/m_EnemyDamageBar").GetComponent<UISlider>();
	m_Label_EnemyName = gameObject.transform.FindChild ("m_uipos/m_RightData/m_EnemyData/m_Label_EnemyName").GetComponent<UILabel>();

	}

}
