/*
 * Resolves one entry's widgets, all under m_uipos. These are an item position object, name and
 * count labels, a reset-time label, a choose button, the sprite m_Sprite_haveddraw, and a recharge
 * button with cost and reward labels inside it. InitView fills the twelve public fields in
 * declaration order, so a missing node stops the sequence at that point.
 */
using UnityEngine;

public class UI_growfundInfoUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_ItemPos;
	public UILabel m_Label_name;
	public UILabel m_Label_LevelNums;
	public UILabel m_Label_PeopleNums;
	public UILabel m_Label_DoubleResetTime;
	public GameObject m_Button_choose;
	public UISprite m_Sprite_haveddraw;
	public UILabel m_Label_DoubleRecharged;
	public GameObject m_Button_DoubleRecharge;
	public UILabel m_Label_DoubleRechargeCost;
	public UILabel m_Label_DoubleRechargeReward;
    public override void InitView()
    {
        if( this.gameObject == null )
        {
        	// With no root object the method exits, and all twelve fields stay as they were.
        	return;
        }
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		m_ItemPos = this.gameObject.transform.FindChild("m_uipos/m_ItemPos").gameObject;
		m_Label_name = this.gameObject.transform.FindChild("m_uipos/m_Label_name").GetComponent<UILabel>();
		m_Label_LevelNums = this.gameObject.transform.FindChild("m_uipos/m_Label_LevelNums").GetComponent<UILabel>();
		m_Label_PeopleNums = this.gameObject.transform.FindChild("m_uipos/m_Label_PeopleNums").GetComponent<UILabel>();
		m_Label_DoubleResetTime = this.gameObject.transform.FindChild("m_uipos/m_Label_DoubleResetTime").GetComponent<UILabel>();
		// m_Button_choose and m_Sprite_haveddraw are siblings, both directly under m_uipos.
		m_Button_choose = this.gameObject.transform.FindChild("m_uipos/m_Button_choose").gameObject;
		m_Sprite_haveddraw = this.gameObject.transform.FindChild("m_uipos/m_Sprite_haveddraw").GetComponent<UISprite>();
		m_Label_DoubleRecharged = this.gameObject.transform.FindChild("m_uipos/m_Label_DoubleRecharged").GetComponent<UILabel>();
		m_Button_DoubleRecharge = this.gameObject.transform.FindChild("m_uipos/m_Button_DoubleRecharge").gameObject;
		// The cost and reward labels are children of m_Button_DoubleRecharge, so they share that
		// button's active state and position.
		m_Label_DoubleRechargeCost = this.gameObject.transform.FindChild("m_uipos/m_Button_DoubleRecharge/m_Label_DoubleRechargeCost").GetComponent<UILabel>();
		m_Label_DoubleRechargeReward = this.gameObject.transform.FindChild("m_uipos/m_Button_DoubleRecharge/m_Label_DoubleRechargeReward").GetComponent<UILabel>();
	}
}
