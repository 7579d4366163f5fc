/*
 * Binds the union rank entry's widgets by path under its own GameObject: two sprites (icon and
 * frame), level, name and rank labels, and a background object.
 */
using UnityEngine;

public class UI_RankUnionInfoUI : UIScriptInfo  {
    public GameObject m_uipos;
    public UISprite m_Sprite_UnionIcon;
	public UISprite m_Sprite_UnionFrame;
	public UILabel m_Label_UnionLvNum;
	public UILabel m_Label_UnionName;
	public UILabel m_Label_RankNum;
	public GameObject m_GameObject_Bg;

    public override void InitView() {
		if(this.gameObject == null){
			return;
		}
        // The UnionIcon and GameObject_RankNum nodes appear only inside paths. A missing path
        // makes the chained call throw, so fields after it stay unassigned.
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_UnionIcon = this.gameObject.transform.FindChild("m_uipos/UnionIcon/m_Sprite_UnionIcon").GetComponent<UISprite>();
		m_Sprite_UnionFrame = this.gameObject.transform.FindChild("m_uipos/UnionIcon/m_Sprite_UnionFrame").GetComponent<UISprite>();
		m_Label_UnionLvNum = this.gameObject.transform.FindChild("m_uipos/m_Label_UnionLvNum").GetComponent<UILabel>();
		m_Label_UnionName = this.gameObject.transform.FindChild("m_uipos/m_Label_UnionName").GetComponent<UILabel>();
		m_Label_RankNum = this.gameObject.transform.FindChild("m_uipos/GameObject_RankNum/m_Label_RankNum").GetComponent<UILabel>();
		m_GameObject_Bg = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Bg").gameObject;
	}
}
