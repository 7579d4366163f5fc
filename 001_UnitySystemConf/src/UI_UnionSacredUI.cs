/*
 * Collects, under the m_uipos child, the twenty-eight controls of the union sacred screen. These
 * are the close, feed, feed-list and help buttons, the boss position and scroll areas, several
 * effect holders, labels for level, experience and feed texts, sprites for tips, crit and ground,
 * and two experience sliders. InitView assigns all of them in one pass from fixed paths, and
 * nothing else in the class sets them. Code using the fields must therefore run after InitView,
 * and only once the object exists.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that CunionSacred uses, by path under m_uipos.
/// </summary>
public class UI_UnionSacredUI : UIScriptInfo
{
	public GameObject m_Button_Close;
	public GameObject m_Button_feedlistName;
	public GameObject m_Button_Sacredfeed;
	public GameObject m_Button_SacredHelp;
	public GameObject m_GameObject_BOSSPos;
	public GameObject m_GameObject_FeedListScroll;
	public GameObject m_GameObject_sacred_LvAddEffect;
	public GameObject m_GameObject_sacred_LvUpEffect;
	public GameObject m_GameObject_SacredEffect;
	public GameObject m_GameObject_sacredfeedstuffEffect;
	public UISprite m_GameObject_sacredfeedstufficon;
	public GameObject m_GameObject_skillscrollpanel;
	public UISprite m_ground_UnionSacredAddEXPYello;
	public UILabel m_Label_ClickTips;
	public UILabel m_Label_feedlistText;
	public UILabel m_Label_SacredFeedDes;
	public UILabel m_Label_SacredFeedStuffCount;
	public UILabel m_Label_SacredLevelNum;
	public UILabel m_Label_UnionSacredEXPNum1;
	public UILabel m_Label_UnionSacredEXPNum2;
	public UISprite m_Sprite_Clickboss;
	public UISprite m_Sprite_ClickTips;
	public UISprite m_Sprite_FeedCrit;
	public UISprite m_Sprite_SacredFeedPoint;
	public UISprite m_Sprite_SacredGround;
	public GameObject m_TopTitle;
	public UISlider m_Union_sacred_EXP;
	public UISlider m_Union_sacred_EXPYello;

	/// <summary>
	/// Lookups use exact child names, with mixed casing such as m_GameObject_sacred_LvAddEffect
	/// beside m_GameObject_SacredEffect. These must match the prefab's names exactly, or FindChild
	/// returns null and the chained call throws.
	/// </summary>
	public override void InitView()
	{
		// With no gameObject the method returns before any lookup, so every field keeps its prior
		// value.
		if (null == base.gameObject)
		{
			return;
		}
		m_Button_Close = base.gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
		m_Button_feedlistName = base.gameObject.transform.FindChild("m_uipos/m_Button_feedlistName").gameObject;
		m_Button_Sacredfeed = base.gameObject.transform.FindChild("m_uipos/m_Button_Sacredfeed").gameObject;
		m_Button_SacredHelp = base.gameObject.transform.FindChild("m_uipos/m_Button_SacredHelp").gameObject;
		m_GameObject_BOSSPos = base.gameObject.transform.FindChild("m_uipos/m_GameObject_BOSSPos").gameObject;
		m_GameObject_FeedListScroll = base.gameObject.transform.FindChild("m_uipos/m_GameObject_FeedListScroll").gameObject;
		m_GameObject_sacred_LvAddEffect = base.gameObject.transform.FindChild("m_uipos/m_GameObject_sacred_LvAddEffect").gameObject;
		m_GameObject_sacred_LvUpEffect = base.gameObject.transform.FindChild("m_uipos/m_GameObject_sacred_LvUpEffect").gameObject;
		m_GameObject_SacredEffect = base.gameObject.transform.FindChild("m_uipos/m_GameObject_SacredEffect").gameObject;
		m_GameObject_sacredfeedstuffEffect = base.gameObject.transform.FindChild("m_uipos/m_GameObject_sacredfeedstuffEffect").gameObject;
		// Although it is named like a GameObject holder, this field is bound to the child's
		// UISprite component, as its declared type requires. GetComponent yields null if that
		// child has no UISprite.
		m_GameObject_sacredfeedstufficon = base.gameObject.transform.FindChild("m_uipos/m_GameObject_sacredfeedstufficon").GetComponent<UISprite>();
		m_GameObject_skillscrollpanel = base.gameObject.transform.FindChild("m_uipos/m_GameObject_skillscrollpanel").gameObject;
		m_ground_UnionSacredAddEXPYello = base.gameObject.transform.FindChild("m_uipos/m_ground_UnionSacredAddEXPYello").GetComponent<UISprite>();
		m_Label_ClickTips = base.gameObject.transform.FindChild("m_uipos/m_Label_ClickTips").GetComponent<UILabel>();
		m_Label_feedlistText = base.gameObject.transform.FindChild("m_uipos/m_Label_feedlistText").GetComponent<UILabel>();
		m_Label_SacredFeedDes = base.gameObject.transform.FindChild("m_uipos/m_Label_SacredFeedDes").GetComponent<UILabel>();
		m_Label_SacredFeedStuffCount = base.gameObject.transform.FindChild("m_uipos/m_Label_SacredFeedStuffCount").GetComponent<UILabel>();
		m_Label_SacredLevelNum = base.gameObject.transform.FindChild("m_uipos/m_Label_SacredLevelNum").GetComponent<UILabel>();
		m_Label_UnionSacredEXPNum1 = base.gameObject.transform.FindChild("m_uipos/m_Label_UnionSacredEXPNum1").GetComponent<UILabel>();
		m_Label_UnionSacredEXPNum2 = base.gameObject.transform.FindChild("m_uipos/m_Label_UnionSacredEXPNum2").GetComponent<UILabel>();
		m_Sprite_Clickboss = base.gameObject.transform.FindChild("m_uipos/m_Sprite_Clickboss").GetComponent<UISprite>();
		m_Sprite_ClickTips = base.gameObject.transform.FindChild("m_uipos/m_Sprite_ClickTips").GetComponent<UISprite>();
		m_Sprite_FeedCrit = base.gameObject.transform.FindChild("m_uipos/m_Sprite_FeedCrit").GetComponent<UISprite>();
		m_Sprite_SacredFeedPoint = base.gameObject.transform.FindChild("m_uipos/m_Sprite_SacredFeedPoint").GetComponent<UISprite>();
		m_Sprite_SacredGround = base.gameObject.transform.FindChild("m_uipos/m_Sprite_SacredGround").GetComponent<UISprite>();
		m_TopTitle = base.gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		// Both sliders take the UISlider component of their own child, so each child must exist
		// under m_uipos for InitView to reach the end.
		m_Union_sacred_EXP = base.gameObject.transform.FindChild("m_uipos/m_Union_sacred_EXP").GetComponent<UISlider>();
		m_Union_sacred_EXPYello = base.gameObject.transform.FindChild("m_uipos/m_Union_sacred_EXPYello").GetComponent<UISlider>();
	}
}
