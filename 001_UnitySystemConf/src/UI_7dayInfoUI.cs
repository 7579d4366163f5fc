/*
 * Binds UI_7dayInfoUI's public fields to nodes under this object's transform when InitView runs,
 * keeping a node's GameObject or its UISprite, UILabel or UISlider component. Every path starts at
 * m_uipos, and most of the rest go through m_GetItemGroup.
 */
using UnityEngine;
public class UI_7dayInfoUI : UIScriptInfo
{
    public UnityEngine.GameObject m_uipos;
    public UISprite m_Sprite_Bg;
    public UnityEngine.GameObject m_RewardItemPos;
    public UILabel m_Label_name;
    public UnityEngine.GameObject m_GetItemGroup;
    public UISprite m_Sprite_Complete;
    public UILabel m_Label_value;
    public UISlider m_Achievemening;
    public UnityEngine.GameObject m_ButtonGet;
    public UISprite m_Background_ButtonGet;
    public UILabel m_Label_ButtonGet;
    public UnityEngine.GameObject m_ButtonRecharge;
    public UnityEngine.GameObject m_ButtonGoto;
    public UnityEngine.GameObject m_NeedPre;
    public override  void InitView() { 
		// A null or destroyed object stops the method here with no field assigned.
		if (this.gameObject == null)
		{
			return;
		}
		// A missing path makes FindChild return null, so .gameObject throws and the later fields
		// stay unassigned.
		this.m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		this.m_Sprite_Bg = (this.gameObject.transform.FindChild("m_uipos/m_Sprite_Bg")).GetComponent<UISprite>();
		this.m_RewardItemPos = this.gameObject.transform.FindChild("m_uipos/m_RewardItemPos").gameObject;
		// 7dayAchievementName has no field; only its label is kept.
		this.m_Label_name = (this.gameObject.transform.FindChild("m_uipos/7dayAchievementName/m_Label_name")).GetComponent<UILabel>();
		this.m_GetItemGroup = this.gameObject.transform.FindChild("m_uipos/m_GetItemGroup").gameObject;
		this.m_Sprite_Complete = (this.gameObject.transform.FindChild("m_uipos/m_GetItemGroup/m_Sprite_Complete")).GetComponent<UISprite>();
		this.m_Label_value = (this.gameObject.transform.FindChild("m_uipos/m_GetItemGroup/m_Label_value")).GetComponent<UILabel>();
		// Bound as a UISlider; if the node has no such component, the field equals null without
		// throwing.
		this.m_Achievemening = (this.gameObject.transform.FindChild("m_uipos/m_GetItemGroup/m_Achievemening")).GetComponent<UISlider>();
		this.m_ButtonGet = this.gameObject.transform.FindChild("m_uipos/m_GetItemGroup/m_ButtonGet").gameObject;
		this.m_Background_ButtonGet = (this.gameObject.transform.FindChild("m_uipos/m_GetItemGroup/m_ButtonGet/m_Background_ButtonGet")).GetComponent<UISprite>();
		this.m_Label_ButtonGet = (this.gameObject.transform.FindChild("m_uipos/m_GetItemGroup/m_ButtonGet/m_Label_ButtonGet")).GetComponent<UILabel>();
		this.m_ButtonRecharge = this.gameObject.transform.FindChild("m_uipos/m_GetItemGroup/m_ButtonRecharge").gameObject;
		this.m_ButtonGoto = this.gameObject.transform.FindChild("m_uipos/m_GetItemGroup/m_ButtonGoto").gameObject;
		this.m_NeedPre = this.gameObject.transform.FindChild("m_uipos/m_GetItemGroup/m_NeedPre").gameObject;
	}
}
