/*
 * Binds the union-creation panel's public fields to the child objects and NGUI widgets of its
 * prefab by looking each one up with a fixed slash-separated path under this object's transform.
 * The panel holds an icon and frame preview, name and description labels, a create block with
 * price and VIP-limit labels, back, next, close and change-logo buttons, background sprites and a
 * nested logo-picker area. No field is set until InitView runs, so code reading these fields must
 * run after it.
 */
using UnityEngine;

public class UI_UnionCreateUI : UIScriptInfo {
    public GameObject m_uipos;
    public UISprite m_Sprite_UnionIcon;
    public UISprite m_Sprite_UnionFrame;
    public GameObject m_Button_ChangeLogo;
    public UILabel m_Label_InputUnionName;
    public UILabel m_Label_InputUnionIntDec;
    public GameObject m_GameObject_CreateUnion;
    public GameObject m_Button_CreateUnion;
    public UILabel m_Label_CreatePriceNum;
    public UILabel m_Label_CreateUnionVipLimit;
    public GameObject m_Button_ChangeBack;
    public GameObject m_Button_ChangeNext;
    public UISprite m_Sprite_bg1;
    public UISprite m_Sprite_bg2;
    public UISprite m_Sprite_bg4;
    public UISprite m_Sprite_title;
    public UISprite m_Sprite_bgblack;
    public GameObject m_Button_Close;
    public GameObject m_GameObject_ChangeLogoPicMain;
    public GameObject m_GameObject_UnionIconList;
    public GameObject m_UnionIconListIcon;
    public GameObject m_Button_CloseChangeLogo;
	
    /// <summary>
    /// Each lookup starts from this.gameObject's transform and none reads a field set by an earlier
    /// line, so the assignments can be reordered freely. FindChild returns null for a path that
    /// does not match, and the following .gameObject or GetComponent call would then throw,
    /// stopping the assignments after it.
    /// </summary>
    public override void InitView()
    {
        // When there is no gameObject, the method returns before any assignment and every field
        // keeps its previous value.
        if( null == this.gameObject ) {
            return;	
        }

          // All other paths start with "m_uipos/", so renaming or moving that node in the prefab
          // breaks every lookup below.
          m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        // The icon and frame sprites sit under an unbound "UnionIcon" node; only the two sprites
        // are kept.
        m_Sprite_UnionIcon = this.gameObject.transform.FindChild("m_uipos/UnionIcon/m_Sprite_UnionIcon").GetComponent<UISprite>();
        m_Sprite_UnionFrame = this.gameObject.transform.FindChild("m_uipos/UnionIcon/m_Sprite_UnionFrame").GetComponent<UISprite>();
        m_Button_ChangeLogo = this.gameObject.transform.FindChild("m_uipos/m_Button_ChangeLogo").gameObject;
        m_Label_InputUnionName = this.gameObject.transform.FindChild("m_uipos/m_Label_InputUnionName").GetComponent<UILabel>();
        m_Label_InputUnionIntDec = this.gameObject.transform.FindChild("m_uipos/m_Label_InputUnionIntDec").GetComponent<UILabel>();
        // The create button and both labels below are children of this container, so their paths
        // repeat its full path.
        m_GameObject_CreateUnion = this.gameObject.transform.FindChild("m_uipos/m_GameObject_CreateUnion").gameObject;
        m_Button_CreateUnion = this.gameObject.transform.FindChild("m_uipos/m_GameObject_CreateUnion/m_Button_CreateUnion").gameObject;
        // Labels and sprites go through GetComponent, which gives null if the node exists but
        // lacks that component; buttons are kept as plain GameObjects.
        m_Label_CreatePriceNum = this.gameObject.transform.FindChild("m_uipos/m_GameObject_CreateUnion/m_Label_CreatePriceNum").GetComponent<UILabel>();
        m_Label_CreateUnionVipLimit = this.gameObject.transform.FindChild("m_uipos/m_GameObject_CreateUnion/m_Label_CreateUnionVipLimit").GetComponent<UILabel>();
        m_Button_ChangeBack = this.gameObject.transform.FindChild("m_uipos/m_Button_ChangeBack").gameObject;
        m_Button_ChangeNext = this.gameObject.transform.FindChild("m_uipos/m_Button_ChangeNext").gameObject;
        // The background and title sprites live under an unbound "bgpos" node.
        m_Sprite_bg1 = this.gameObject.transform.FindChild("m_uipos/bgpos/m_Sprite_bg1").GetComponent<UISprite>();
        m_Sprite_bg2 = this.gameObject.transform.FindChild("m_uipos/bgpos/m_Sprite_bg2").GetComponent<UISprite>();
        m_Sprite_bg4 = this.gameObject.transform.FindChild("m_uipos/bgpos/m_Sprite_bg4").GetComponent<UISprite>();
        m_Sprite_title = this.gameObject.transform.FindChild("m_uipos/bgpos/m_Sprite_title").GetComponent<UISprite>();
        m_Sprite_bgblack = this.gameObject.transform.FindChild("m_uipos/bgpos/m_Sprite_bgblack").GetComponent<UISprite>();
        m_Button_Close = this.gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
        // The logo-picker nodes below are children of this container, and the close button is a
        // direct child of it.
        m_GameObject_ChangeLogoPicMain = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ChangeLogoPicMain").gameObject;
        m_GameObject_UnionIconList = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ChangeLogoPicMain/GameObject_ChangeLogoPic/m_GameObject_UnionIconList").gameObject;
        // This node is a child of the icon list, one level deeper than m_GameObject_UnionIconList.
        m_UnionIconListIcon = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ChangeLogoPicMain/GameObject_ChangeLogoPic/m_GameObject_UnionIconList/m_UnionIconListIcon").gameObject;
        m_Button_CloseChangeLogo = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ChangeLogoPicMain/m_Button_CloseChangeLogo").gameObject;
	  }
}
