/*
 * Caches references to the widgets of a gun overview panel: four gun slots with the same layout,
 * two parallel mastery groups, and a total-level label. InitView overrides the UIScriptInfo hook.
 * It walks the hierarchy under this.gameObject by slash-separated paths and stores each node, or
 * its UILabel or UISprite, in a public field. No text or visibility is set here; the fields only
 * hold references, and each InitView call overwrites what they held. Every lookup starts from the
 * root, so the assignments do not depend on one another's order.
 */
using UnityEngine;

public class UI_GunMainUI : UIScriptInfo 
{
	/// <summary>
	/// Root container. Every other path in InitView begins with m_uipos/, but each is still
	/// resolved from this.gameObject, not from this field.
	/// </summary>
	public GameObject m_uipos;
	public GameObject m_TopTitle;
	/// <summary>
	/// Slot 1 of four. The fields suffixed 1 to 4 repeat the same nine-element layout, differing
	/// only in the digit in their names and paths.
	/// </summary>
	public GameObject m_Gun1;
	/// <summary>
	/// Bound as a plain GameObject with no component fetched.
	/// </summary>
	public GameObject m_ModelPos1;
	public UILabel m_Label_GunName1;
	/// <summary>
	/// Parent of m_Label_GunLvlCurNum1; both are cached, giving a handle on the level group as well
	/// as on its number label.
	/// </summary>
	public GameObject m_GunLvl1;
	public UILabel m_Label_GunLvlCurNum1;
	public UILabel m_Label_NotHave1;
	public UISprite m_Sprite_GunEvoLogo1;
	public UISprite m_Sprite_BGpicLeft1;
	public UISprite m_Sprite_GunPoint1;
	public GameObject m_Gun2;
	public GameObject m_ModelPos2;
	public UILabel m_Label_GunName2;
	public GameObject m_GunLvl2;
	public UILabel m_Label_GunLvlCurNum2;
	public UILabel m_Label_NotHave2;
	public UISprite m_Sprite_GunEvoLogo2;
	public UISprite m_Sprite_BGpicLeft2;
	public UISprite m_Sprite_GunPoint2;
	public GameObject m_Gun3;
	public GameObject m_ModelPos3;
	public UILabel m_Label_GunName3;
	public GameObject m_GunLvl3;
	public UILabel m_Label_GunLvlCurNum3;
	public UILabel m_Label_NotHave3;
	public UISprite m_Sprite_GunEvoLogo3;
	public UISprite m_Sprite_BGpicLeft3;
	public UISprite m_Sprite_GunPoint3;
	public GameObject m_Gun4;
	public GameObject m_ModelPos4;
	public UILabel m_Label_GunName4;
	public GameObject m_GunLvl4;
	public UILabel m_Label_GunLvlCurNum4;
	public UILabel m_Label_NotHave4;
	public UISprite m_Sprite_GunEvoLogo4;
	public UISprite m_Sprite_BGpicLeft4;
	public UISprite m_Sprite_GunPoint4;
	/// <summary>
	/// Mastery group; m_MasterGroupMax below has a parallel set of Max-suffixed fields but no
	/// next-level labels.
	/// </summary>
	public GameObject m_MasterGroup;
	public UILabel m_Label_MasterTitleName;
	public GameObject m_CurPro;
	public UILabel m_Label_CurProTitle;
	public UILabel m_Label_CurProNum;
	/// <summary>
	/// These three next-level labels sit under a NextPro node that has no field of its own.
	/// </summary>
	public UILabel m_Label_NextProTitle;
	public UILabel m_Label_NextProUpTip;
	public UILabel m_Label_NextProNum;
	/// <summary>
	/// Lives under TotalLvl, outside both mastery groups.
	/// </summary>
	public UILabel m_Label_GunTotalLvl;
	public GameObject m_MasterGroupMax;
	public UILabel m_Label_MasterTitleNameMax;
	public GameObject m_CurProMax;
	public UILabel m_Label_CurProTitleMax;
	public UILabel m_Label_CurProNumMax;

		/// <summary>
		/// Returns before binding anything when this.gameObject compares equal to null, leaving
		/// every field as it was.
		/// </summary>
		public override void InitView (){
		// bind every UNGUI
		if(this.gameObject == null) return;

						// Transform.FindChild resolves a slash-separated path relative to this
						// transform and yields null when no node matches. A renamed or moved node
						// therefore makes the .gameObject access on its line throw, and the
						// bindings after it are skipped.
						m_uipos =  this.gameObject.transform.FindChild ("m_uipos").gameObject;
			m_TopTitle =  this.gameObject.transform.FindChild ("m_uipos/m_TopTitle").gameObject;
			m_Gun1 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun1").gameObject;
			m_ModelPos1 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun1/m_ModelPos1").gameObject;
			// If the node exists but has no UILabel, GetComponent yields null and the field stays
			// null without an exception. GunName1 is an intermediate node that gets no field.
			m_Label_GunName1 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun1/GunName1/m_Label_GunName1").GetComponent<UILabel>();
			m_GunLvl1 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun1/m_GunLvl1").gameObject;
			m_Label_GunLvlCurNum1 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun1/m_GunLvl1/m_Label_GunLvlCurNum1").GetComponent<UILabel>();
			m_Label_NotHave1 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun1/m_Label_NotHave1").GetComponent<UILabel>();
			m_Sprite_GunEvoLogo1 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun1/m_Sprite_GunEvoLogo1").GetComponent<UISprite>();
			// Passes through GameObject_BGpic1, which is not cached.
			m_Sprite_BGpicLeft1 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun1/GameObject_BGpic1/m_Sprite_BGpicLeft1").GetComponent<UISprite>();
			m_Sprite_GunPoint1 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun1/m_Sprite_GunPoint1").GetComponent<UISprite>();
			// Slot 2 repeats slot 1's paths with each 1 replaced by 2, and slots 3 and 4 follow
			// the same pattern. A layout change to one slot must be mirrored in all four blocks.
			m_Gun2 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun2").gameObject;
			m_ModelPos2 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun2/m_ModelPos2").gameObject;
			m_Label_GunName2 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun2/GunName2/m_Label_GunName2").GetComponent<UILabel>();
			m_GunLvl2 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun2/m_GunLvl2").gameObject;
			m_Label_GunLvlCurNum2 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun2/m_GunLvl2/m_Label_GunLvlCurNum2").GetComponent<UILabel>();
			m_Label_NotHave2 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun2/m_Label_NotHave2").GetComponent<UILabel>();
			m_Sprite_GunEvoLogo2 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun2/m_Sprite_GunEvoLogo2").GetComponent<UISprite>();
			m_Sprite_BGpicLeft2 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun2/GameObject_BGpic2/m_Sprite_BGpicLeft2").GetComponent<UISprite>();
			m_Sprite_GunPoint2 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun2/m_Sprite_GunPoint2").GetComponent<UISprite>();
			m_Gun3 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun3").gameObject;
			m_ModelPos3 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun3/m_ModelPos3").gameObject;
			m_Label_GunName3 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun3/GunName3/m_Label_GunName3").GetComponent<UILabel>();
			m_GunLvl3 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun3/m_GunLvl3").gameObject;
			m_Label_GunLvlCurNum3 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun3/m_GunLvl3/m_Label_GunLvlCurNum3").GetComponent<UILabel>();
			m_Label_NotHave3 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun3/m_Label_NotHave3").GetComponent<UILabel>();
			m_Sprite_GunEvoLogo3 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun3/m_Sprite_GunEvoLogo3").GetComponent<UISprite>();
			m_Sprite_BGpicLeft3 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun3/GameObject_BGpic3/m_Sprite_BGpicLeft3").GetComponent<UISprite>();
			m_Sprite_GunPoint3 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun3/m_Sprite_GunPoint3").GetComponent<UISprite>();
			m_Gun4 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun4").gameObject;
			m_ModelPos4 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun4/m_ModelPos4").gameObject;
			m_Label_GunName4 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun4/GunName4/m_Label_GunName4").GetComponent<UILabel>();
			m_GunLvl4 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun4/m_GunLvl4").gameObject;
			m_Label_GunLvlCurNum4 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun4/m_GunLvl4/m_Label_GunLvlCurNum4").GetComponent<UILabel>();
			m_Label_NotHave4 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun4/m_Label_NotHave4").GetComponent<UILabel>();
			m_Sprite_GunEvoLogo4 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun4/m_Sprite_GunEvoLogo4").GetComponent<UISprite>();
			m_Sprite_BGpicLeft4 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun4/GameObject_BGpic4/m_Sprite_BGpicLeft4").GetComponent<UISprite>();
			m_Sprite_GunPoint4 =  this.gameObject.transform.FindChild ("m_uipos/GunGroup/m_Gun4/m_Sprite_GunPoint4").GetComponent<UISprite>();
			// Both mastery groups are looked up unconditionally, so the hierarchy must contain
			// m_MasterGroup and m_MasterGroupMax for InitView to finish.
			m_MasterGroup =  this.gameObject.transform.FindChild ("m_uipos/m_MasterGroup").gameObject;
			m_Label_MasterTitleName =  this.gameObject.transform.FindChild ("m_uipos/m_MasterGroup/MasterTitle/m_Label_MasterTitleName").GetComponent<UILabel>();
			m_CurPro =  this.gameObject.transform.FindChild ("m_uipos/m_MasterGroup/m_CurPro").gameObject;
			m_Label_CurProTitle =  this.gameObject.transform.FindChild ("m_uipos/m_MasterGroup/m_CurPro/m_Label_CurProTitle").GetComponent<UILabel>();
			m_Label_CurProNum =  this.gameObject.transform.FindChild ("m_uipos/m_MasterGroup/m_CurPro/m_Label_CurProNum").GetComponent<UILabel>();
			// NextPro appears only as a path segment.
			m_Label_NextProTitle =  this.gameObject.transform.FindChild ("m_uipos/m_MasterGroup/NextPro/m_Label_NextProTitle").GetComponent<UILabel>();
			m_Label_NextProUpTip =  this.gameObject.transform.FindChild ("m_uipos/m_MasterGroup/NextPro/m_Label_NextProUpTip").GetComponent<UILabel>();
			m_Label_NextProNum =  this.gameObject.transform.FindChild ("m_uipos/m_MasterGroup/NextPro/m_Label_NextProNum").GetComponent<UILabel>();
			m_Label_GunTotalLvl =  this.gameObject.transform.FindChild ("m_uipos/TotalLvl/m_Label_GunTotalLvl").GetComponent<UILabel>();
			// Same shape as m_MasterGroup without NextPro; a missing node here throws just as
			// above.
			m_MasterGroupMax =  this.gameObject.transform.FindChild ("m_uipos/m_MasterGroupMax").gameObject;
			m_Label_MasterTitleNameMax =  this.gameObject.transform.FindChild ("m_uipos/m_MasterGroupMax/MasterTitleMax/m_Label_MasterTitleNameMax").GetComponent<UILabel>();
			m_CurProMax =  this.gameObject.transform.FindChild ("m_uipos/m_MasterGroupMax/m_CurProMax").gameObject;
			m_Label_CurProTitleMax =  this.gameObject.transform.FindChild ("m_uipos/m_MasterGroupMax/m_CurProMax/m_Label_CurProTitleMax").GetComponent<UILabel>();
			m_Label_CurProNumMax =  this.gameObject.transform.FindChild ("m_uipos/m_MasterGroupMax/m_CurProMax/m_Label_CurProNumMax").GetComponent<UILabel>();
			}
	
}
