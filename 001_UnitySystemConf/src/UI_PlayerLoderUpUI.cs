/*
 * Caches the confirm button, the next-title text and sprite, and four rows of attribute texts with
 * next values. Each is fetched by its full path under m_uipos when InitView runs.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that LorderUp uses, by path under m_uipos.
/// </summary>
public class UI_PlayerLoderUpUI : UIScriptInfo
{
	public GameObject m_Button_Confirm;
	/// <summary>
	/// The rows are separate fields numbered 0 to 3 and paired by that number, so m_Label_AttText2
	/// goes with m_Label_NextValue2. A fifth row would need two new fields and two new lookups
	/// here, plus the matching nodes in the hierarchy.
	/// </summary>
	public UILabel m_Label_AttText0;
	public UILabel m_Label_AttText1;
	public UILabel m_Label_AttText2;
	public UILabel m_Label_AttText3;
	public UILabel m_Label_NextValue0;
	public UILabel m_Label_NextValue1;
	public UILabel m_Label_NextValue2;
	public UILabel m_Label_NextValue3;
	public UILabel m_Label_titleNext;
	public UISprite m_Sprite_TitlePicNext;

	/// <summary>
	/// Each lookup stands alone, so these lines may be reordered freely; a missing path throws and
	/// stops the rest.
	/// </summary>
	public override void InitView()
	{
		if (null == base.gameObject)
		{
			return;
		}
		m_Button_Confirm = base.gameObject.transform.FindChild("m_uipos/m_Button_Confirm").gameObject;
		m_Label_AttText0 = base.gameObject.transform.FindChild("m_uipos/m_Label_AttText0").GetComponent<UILabel>();
		m_Label_AttText1 = base.gameObject.transform.FindChild("m_uipos/m_Label_AttText1").GetComponent<UILabel>();
		m_Label_AttText2 = base.gameObject.transform.FindChild("m_uipos/m_Label_AttText2").GetComponent<UILabel>();
		m_Label_AttText3 = base.gameObject.transform.FindChild("m_uipos/m_Label_AttText3").GetComponent<UILabel>();
		m_Label_NextValue0 = base.gameObject.transform.FindChild("m_uipos/m_Label_NextValue0").GetComponent<UILabel>();
		m_Label_NextValue1 = base.gameObject.transform.FindChild("m_uipos/m_Label_NextValue1").GetComponent<UILabel>();
		m_Label_NextValue2 = base.gameObject.transform.FindChild("m_uipos/m_Label_NextValue2").GetComponent<UILabel>();
		m_Label_NextValue3 = base.gameObject.transform.FindChild("m_uipos/m_Label_NextValue3").GetComponent<UILabel>();
		m_Label_titleNext = base.gameObject.transform.FindChild("m_uipos/m_Label_titleNext").GetComponent<UILabel>();
		m_Sprite_TitlePicNext = base.gameObject.transform.FindChild("m_uipos/m_Sprite_TitlePicNext").GetComponent<UISprite>();
	}
}
