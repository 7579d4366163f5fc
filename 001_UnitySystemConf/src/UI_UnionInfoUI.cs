/*
 * Binds the public fields of a panel that shows one union, covering name, level, description, two
 * player-count labels, icon and frame sprites, an apply button and "Applying" and "Full" labels,
 * to nodes found by path under this object's transform. Fields stay unset until InitView runs.
 */
using UnityEngine;

public class UI_UnionInfoUI : UIScriptInfo {
    public GameObject m_uipos;
    public UILabel m_Label_UnionName;
    public UILabel m_Label_UnionLvNum;
    public UILabel m_Label_UnionDec;
    public UILabel m_Label_UnionPlayerNum1;
    public UILabel m_Label_UnionPlayerNum2;
    public UISprite m_Sprite_UnionIcon;
    public UISprite m_Sprite_UnionFrame;
    public GameObject m_Button_Apply;
    public UILabel m_Label_Applying;
    public UILabel m_Label_Full;
	
    /// <summary>
    /// Every path starts at this.gameObject's transform, so line order carries no dependency; a
    /// path with no matching node throws at that line and leaves later fields unassigned.
    /// </summary>
    public override void InitView()
    {
        // When there is no gameObject, the method returns and leaves every field unchanged.
        if( null == this.gameObject ) {
            return;	
        }

          m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_Label_UnionName = this.gameObject.transform.FindChild("m_uipos/m_Label_UnionName").GetComponent<UILabel>();
        m_Label_UnionLvNum = this.gameObject.transform.FindChild("m_uipos/m_Label_UnionLvNum").GetComponent<UILabel>();
        m_Label_UnionDec = this.gameObject.transform.FindChild("m_uipos/m_Label_UnionDec").GetComponent<UILabel>();
        m_Label_UnionPlayerNum1 = this.gameObject.transform.FindChild("m_uipos/m_Label_UnionPlayerNum1").GetComponent<UILabel>();
        m_Label_UnionPlayerNum2 = this.gameObject.transform.FindChild("m_uipos/m_Label_UnionPlayerNum2").GetComponent<UILabel>();
        // As in the creation panel, the icon and frame sprites sit under an unbound "UnionIcon"
        // node.
        m_Sprite_UnionIcon = this.gameObject.transform.FindChild("m_uipos/UnionIcon/m_Sprite_UnionIcon").GetComponent<UISprite>();
        m_Sprite_UnionFrame = this.gameObject.transform.FindChild("m_uipos/UnionIcon/m_Sprite_UnionFrame").GetComponent<UISprite>();
        m_Button_Apply = this.gameObject.transform.FindChild("m_uipos/m_Button_Apply").gameObject;
        m_Label_Applying = this.gameObject.transform.FindChild("m_uipos/m_Label_Applying").GetComponent<UILabel>();
        m_Label_Full = this.gameObject.transform.FindChild("m_uipos/m_Label_Full").GetComponent<UILabel>();
	  }
}
