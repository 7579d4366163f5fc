/*
 * Binds each public field of MapFrameUI to a node in this object's own hierarchy, so other code
 * can reach the map frame's widgets through fields instead of searching the hierarchy. InitView
 * starts from this object's transform each time and follows a slash-separated child path. It keeps
 * either the found node's GameObject or one component on it: a UISprite, a UILabel or a Camera.
 * Each path is resolved from the root on its own, so no lookup depends on an earlier field. Every
 * path must match the prefab hierarchy exactly.
 */
using UnityEngine;
/// <summary>
/// Each field is named exactly like the last segment of the path it is bound from, so renaming a
/// node in the prefab means changing that path string as well.
/// </summary>
public class MapFrameUI : UIScriptInfo
{
    /// <summary>
    /// Root of the first group; the six fields below it are its descendants, so deactivating this
    /// node also hides them.
    /// </summary>
    public UnityEngine.GameObject m_DifficulteSel;
    public UnityEngine.GameObject m_Button_NomalType;
    public UnityEngine.GameObject m_Button_HardType;
    public UISprite m_Sprite_baoxiang;
    public UILabel m_Label_baoxiang;
    public UnityEngine.GameObject m_GameObject_RewardReady;
    public UISprite m_Sprite_light1;
    public UnityEngine.GameObject m_GameObject_MapList;
    public UnityEngine.GameObject m_Button_ShowMapList;
    public UILabel m_Label_ShowMapList;
    public UnityEngine.GameObject m_MapButton;
    public UISprite m_Sprite_GoMapBG;
    public UnityEngine.GameObject m_Button_GoMap;
    public UISprite m_Background_GoMap;
    public UILabel m_Label_GoMap;
    public UISprite m_Sprite_GoMapFrame;
    public UnityEngine.GameObject m_GoMapLocked;
    public UnityEngine.GameObject m_MapSel;
    public UnityEngine.GameObject m_Button_CloseMapChange;
    public UnityEngine.GameObject m_BackHome;
    public UnityEngine.GameObject m_Three_Root;
    public UnityEngine.GameObject m_Manage_Camera;
    /// <summary>
    /// These are the only Camera bindings here; both sit under m_Three_Root/m_Manage_Camera.
    /// </summary>
    public Camera m_3D_Camera;
    public Camera m_UI_2D_Info;
    public UnityEngine.GameObject m_Flag;
    public UnityEngine.GameObject m_Info;
    public UnityEngine.GameObject m_EctypeMenuPos;
    public UnityEngine.GameObject m_Button_BloodFeast;
    public UISprite m_Background_BloodFeast;
    public UILabel m_Label_BloodFeastLimitTime;
    public UnityEngine.GameObject m_Button_EventTip;
    public UISprite m_Background_EventTip;
    public UILabel m_Label_EventLimitTime;
    public UnityEngine.GameObject m_GameObject_HoldGrop;
    public UnityEngine.GameObject m_GameObject_AreaName;
    public UILabel m_Label_AreaName;
    public UISprite m_Sprite_TopSlider;
    public UISprite m_Sprite_BottomSlider;
    /// <summary>
    /// Overrides the UIScriptInfo hook and assigns every field in one pass, overwriting whatever it
    /// held before.
    /// </summary>
    public override  void InitView() { 
		// Unity's overloaded == also reports a destroyed object as null, so a destroyed view
		// returns here and leaves every field unchanged.
		if (this.gameObject == null)
		{
			return;
		}
		// FindChild returns null when no child matches the path. Reading .gameObject on that null
		// throws NullReferenceException, which stops InitView and leaves every later field
		// unassigned. For example, renaming m_DifficulteSel would break this line and the six
		// lines below it.
		this.m_DifficulteSel = this.gameObject.transform.FindChild("m_DifficulteSel").gameObject;
		this.m_Button_NomalType = this.gameObject.transform.FindChild("m_DifficulteSel/m_Button_NomalType").gameObject;
		this.m_Button_HardType = this.gameObject.transform.FindChild("m_DifficulteSel/m_Button_HardType").gameObject;
		// If the node exists but has no UISprite, GetComponent leaves the field equal to null
		// without throwing. A missing node still throws, because GetComponent is then called on a
		// null Transform.
		this.m_Sprite_baoxiang = (this.gameObject.transform.FindChild("m_DifficulteSel/m_Sprite_baoxiang")).GetComponent<UISprite>();
		this.m_Label_baoxiang = (this.gameObject.transform.FindChild("m_DifficulteSel/m_Sprite_baoxiang/m_Label_baoxiang")).GetComponent<UILabel>();
		this.m_GameObject_RewardReady = this.gameObject.transform.FindChild("m_DifficulteSel/m_Sprite_baoxiang/m_GameObject_RewardReady").gameObject;
		this.m_Sprite_light1 = (this.gameObject.transform.FindChild("m_DifficulteSel/m_Sprite_baoxiang/m_GameObject_RewardReady/m_Sprite_light1")).GetComponent<UISprite>();
		// Paths here nest up to four levels below the root. FindChild only searches downward from
		// this object's transform, and each segment must match a child name exactly.
		this.m_GameObject_MapList = this.gameObject.transform.FindChild("m_GameObject_MapList").gameObject;
		this.m_Button_ShowMapList = this.gameObject.transform.FindChild("m_GameObject_MapList/m_Button_ShowMapList").gameObject;
		this.m_Label_ShowMapList = (this.gameObject.transform.FindChild("m_GameObject_MapList/m_Button_ShowMapList/m_Label_ShowMapList")).GetComponent<UILabel>();
		this.m_MapButton = this.gameObject.transform.FindChild("m_GameObject_MapList/m_MapButton").gameObject;
		this.m_Sprite_GoMapBG = (this.gameObject.transform.FindChild("m_GameObject_MapList/m_MapButton/m_Sprite_GoMapBG")).GetComponent<UISprite>();
		this.m_Button_GoMap = this.gameObject.transform.FindChild("m_GameObject_MapList/m_MapButton/m_Button_GoMap").gameObject;
		this.m_Background_GoMap = (this.gameObject.transform.FindChild("m_GameObject_MapList/m_MapButton/m_Button_GoMap/m_Background_GoMap")).GetComponent<UISprite>();
		this.m_Label_GoMap = (this.gameObject.transform.FindChild("m_GameObject_MapList/m_MapButton/m_Button_GoMap/m_Label_GoMap")).GetComponent<UILabel>();
		this.m_Sprite_GoMapFrame = (this.gameObject.transform.FindChild("m_GameObject_MapList/m_MapButton/m_Button_GoMap/m_Sprite_GoMapFrame")).GetComponent<UISprite>();
		this.m_GoMapLocked = this.gameObject.transform.FindChild("m_GameObject_MapList/m_MapButton/m_Button_GoMap/m_GoMapLocked").gameObject;
		this.m_MapSel = this.gameObject.transform.FindChild("m_GameObject_MapList/m_MapButton/m_MapSel").gameObject;
		this.m_Button_CloseMapChange = this.gameObject.transform.FindChild("m_GameObject_MapList/m_MapButton/m_Button_CloseMapChange").gameObject;
		this.m_BackHome = this.gameObject.transform.FindChild("m_BackHome").gameObject;
		this.m_Three_Root = this.gameObject.transform.FindChild("m_Three_Root").gameObject;
		this.m_Manage_Camera = this.gameObject.transform.FindChild("m_Three_Root/m_Manage_Camera").gameObject;
		// m_3D_Camera and m_UI_2D_Info are siblings under the same parent, but each takes the
		// Camera component from its own node.
		this.m_3D_Camera = (this.gameObject.transform.FindChild("m_Three_Root/m_Manage_Camera/m_3D_Camera")).GetComponent<Camera>();
		this.m_UI_2D_Info = (this.gameObject.transform.FindChild("m_Three_Root/m_Manage_Camera/m_UI_2D_Info")).GetComponent<Camera>();
		this.m_Flag = this.gameObject.transform.FindChild("m_Three_Root/m_Flag").gameObject;
		this.m_Info = this.gameObject.transform.FindChild("m_Three_Root/m_Info").gameObject;
		this.m_EctypeMenuPos = this.gameObject.transform.FindChild("m_EctypeMenuPos").gameObject;
		// The BloodFeast and EventTip groups share one layout: a button node, then a background
		// UISprite and a limit-time UILabel, both found directly under the button.
		this.m_Button_BloodFeast = this.gameObject.transform.FindChild("m_Button_BloodFeast").gameObject;
		this.m_Background_BloodFeast = (this.gameObject.transform.FindChild("m_Button_BloodFeast/m_Background_BloodFeast")).GetComponent<UISprite>();
		this.m_Label_BloodFeastLimitTime = (this.gameObject.transform.FindChild("m_Button_BloodFeast/m_Label_BloodFeastLimitTime")).GetComponent<UILabel>();
		this.m_Button_EventTip = this.gameObject.transform.FindChild("m_Button_EventTip").gameObject;
		this.m_Background_EventTip = (this.gameObject.transform.FindChild("m_Button_EventTip/m_Background_EventTip")).GetComponent<UISprite>();
		this.m_Label_EventLimitTime = (this.gameObject.transform.FindChild("m_Button_EventTip/m_Label_EventLimitTime")).GetComponent<UILabel>();
		// The last group's area-name label is two levels down, while the two slider sprites are
		// direct children of m_GameObject_HoldGrop.
		this.m_GameObject_HoldGrop = this.gameObject.transform.FindChild("m_GameObject_HoldGrop").gameObject;
		this.m_GameObject_AreaName = this.gameObject.transform.FindChild("m_GameObject_HoldGrop/m_GameObject_AreaName").gameObject;
		this.m_Label_AreaName = (this.gameObject.transform.FindChild("m_GameObject_HoldGrop/m_GameObject_AreaName/m_Label_AreaName")).GetComponent<UILabel>();
		this.m_Sprite_TopSlider = (this.gameObject.transform.FindChild("m_GameObject_HoldGrop/m_Sprite_TopSlider")).GetComponent<UISprite>();
		this.m_Sprite_BottomSlider = (this.gameObject.transform.FindChild("m_GameObject_HoldGrop/m_Sprite_BottomSlider")).GetComponent<UISprite>();
	}
}
