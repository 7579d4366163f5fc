/*
 * Binds the charm upgrade view. InitView walks a fixed list of full paths under m_uipos, starting
 * from the script's own GameObject, and caches each widget in a public field for the screen logic.
 * The widgets form two numbered groups. Suffixes 1 to 3 mark the UpType entries, each with a
 * background, a button and a Met cost label. Suffixes 1 to 4 mark rows of progress bar, value
 * label, added-value label, and up and down arrow sprites.
 */
using UnityEngine;

/// <summary>
/// Binds the controls that CSuitCharm uses, by path under m_uipos.
/// </summary>
public class UI_CharmUI : UIScriptInfo
{
	/// <summary>
	/// Every field is null until InitView runs, so callers must let it finish before they read any
	/// field.
	/// </summary>
	public UISprite m_Background_UpType1;
	public UISprite m_Background_UpType2;
	public UISprite m_Background_UpType3;
	/// <summary>
	/// Plain buttons are held as GameObject; the found Transform's gameObject needs no component on
	/// the child.
	/// </summary>
	public GameObject m_Button_CharmUp;
	public GameObject m_Button_CharmUpConfirm;
	public GameObject m_Button_UpType1;
	public GameObject m_Button_UpType2;
	public GameObject m_Button_UpType3;
	public UILabel m_Label_CharmProAddNum1;
	public UILabel m_Label_CharmProAddNum2;
	public UILabel m_Label_CharmProAddNum3;
	public UILabel m_Label_CharmProAddNum4;
	public UILabel m_Label_CharmProNum1;
	public UILabel m_Label_CharmProNum2;
	public UILabel m_Label_CharmProNum3;
	public UILabel m_Label_CharmProNum4;
	/// <summary>
	/// The cost labels do not share one suffix set: the Met cost has 1 to 3, the gold cost only 2
	/// and the diamond cost only 3, so code that loops over suffixes cannot treat them alike.
	/// </summary>
	public UILabel m_Label_ConsumeDiamNum3;
	public UILabel m_Label_ConsumeGoldNum2;
	public UILabel m_Label_ConsumeMetNum1;
	public UILabel m_Label_ConsumeMetNum2;
	public UILabel m_Label_ConsumeMetNum3;
	public UILabel m_Label_MetLeftNum;
	/// <summary>
	/// The four progress bars are NGUI UISlider components, bound like the labels with
	/// GetComponent.
	/// </summary>
	public UISlider m_Progress_Charm1;
	public UISlider m_Progress_Charm2;
	public UISlider m_Progress_Charm3;
	public UISlider m_Progress_Charm4;
	public UISprite m_Sprite_CharmProDownArr1;
	public UISprite m_Sprite_CharmProDownArr2;
	public UISprite m_Sprite_CharmProDownArr3;
	public UISprite m_Sprite_CharmProDownArr4;
	public UISprite m_Sprite_CharmProUpArr1;
	public UISprite m_Sprite_CharmProUpArr2;
	public UISprite m_Sprite_CharmProUpArr3;
	public UISprite m_Sprite_CharmProUpArr4;

	public override void InitView()
	{
		// Unity's == treats a destroyed GameObject as null, so binding is skipped and all fields
		// stay null.
		if (null == base.gameObject)
		{
			return;
		}
		// FindChild returns null for a path that does not exist, and the chained GetComponent or
		// .gameObject then throws, so every path here must match the prefab's hierarchy.
		m_Background_UpType1 = base.gameObject.transform.FindChild("m_uipos/m_Background_UpType1").GetComponent<UISprite>();
		m_Background_UpType2 = base.gameObject.transform.FindChild("m_uipos/m_Background_UpType2").GetComponent<UISprite>();
		m_Background_UpType3 = base.gameObject.transform.FindChild("m_uipos/m_Background_UpType3").GetComponent<UISprite>();
		m_Button_CharmUp = base.gameObject.transform.FindChild("m_uipos/m_Button_CharmUp").gameObject;
		m_Button_CharmUpConfirm = base.gameObject.transform.FindChild("m_uipos/m_Button_CharmUpConfirm").gameObject;
		m_Button_UpType1 = base.gameObject.transform.FindChild("m_uipos/m_Button_UpType1").gameObject;
		m_Button_UpType2 = base.gameObject.transform.FindChild("m_uipos/m_Button_UpType2").gameObject;
		m_Button_UpType3 = base.gameObject.transform.FindChild("m_uipos/m_Button_UpType3").gameObject;
		// GetComponent returns null without throwing when the child lacks the requested component
		// type.
		m_Label_CharmProAddNum1 = base.gameObject.transform.FindChild("m_uipos/m_Label_CharmProAddNum1").GetComponent<UILabel>();
		m_Label_CharmProAddNum2 = base.gameObject.transform.FindChild("m_uipos/m_Label_CharmProAddNum2").GetComponent<UILabel>();
		m_Label_CharmProAddNum3 = base.gameObject.transform.FindChild("m_uipos/m_Label_CharmProAddNum3").GetComponent<UILabel>();
		m_Label_CharmProAddNum4 = base.gameObject.transform.FindChild("m_uipos/m_Label_CharmProAddNum4").GetComponent<UILabel>();
		m_Label_CharmProNum1 = base.gameObject.transform.FindChild("m_uipos/m_Label_CharmProNum1").GetComponent<UILabel>();
		m_Label_CharmProNum2 = base.gameObject.transform.FindChild("m_uipos/m_Label_CharmProNum2").GetComponent<UILabel>();
		m_Label_CharmProNum3 = base.gameObject.transform.FindChild("m_uipos/m_Label_CharmProNum3").GetComponent<UILabel>();
		m_Label_CharmProNum4 = base.gameObject.transform.FindChild("m_uipos/m_Label_CharmProNum4").GetComponent<UILabel>();
		// The order of the lookups does not change the result, but an exception stops the method
		// and leaves every later field null.
		m_Label_ConsumeDiamNum3 = base.gameObject.transform.FindChild("m_uipos/m_Label_ConsumeDiamNum3").GetComponent<UILabel>();
		m_Label_ConsumeGoldNum2 = base.gameObject.transform.FindChild("m_uipos/m_Label_ConsumeGoldNum2").GetComponent<UILabel>();
		m_Label_ConsumeMetNum1 = base.gameObject.transform.FindChild("m_uipos/m_Label_ConsumeMetNum1").GetComponent<UILabel>();
		m_Label_ConsumeMetNum2 = base.gameObject.transform.FindChild("m_uipos/m_Label_ConsumeMetNum2").GetComponent<UILabel>();
		m_Label_ConsumeMetNum3 = base.gameObject.transform.FindChild("m_uipos/m_Label_ConsumeMetNum3").GetComponent<UILabel>();
		m_Label_MetLeftNum = base.gameObject.transform.FindChild("m_uipos/m_Label_MetLeftNum").GetComponent<UILabel>();
		// Progress rows 1 to 4 pair by suffix with the value labels above and the arrow sprites
		// below.
		m_Progress_Charm1 = base.gameObject.transform.FindChild("m_uipos/m_Progress_Charm1").GetComponent<UISlider>();
		m_Progress_Charm2 = base.gameObject.transform.FindChild("m_uipos/m_Progress_Charm2").GetComponent<UISlider>();
		m_Progress_Charm3 = base.gameObject.transform.FindChild("m_uipos/m_Progress_Charm3").GetComponent<UISlider>();
		m_Progress_Charm4 = base.gameObject.transform.FindChild("m_uipos/m_Progress_Charm4").GetComponent<UISlider>();
		m_Sprite_CharmProDownArr1 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_CharmProDownArr1").GetComponent<UISprite>();
		m_Sprite_CharmProDownArr2 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_CharmProDownArr2").GetComponent<UISprite>();
		m_Sprite_CharmProDownArr3 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_CharmProDownArr3").GetComponent<UISprite>();
		m_Sprite_CharmProDownArr4 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_CharmProDownArr4").GetComponent<UISprite>();
		m_Sprite_CharmProUpArr1 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_CharmProUpArr1").GetComponent<UISprite>();
		m_Sprite_CharmProUpArr2 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_CharmProUpArr2").GetComponent<UISprite>();
		m_Sprite_CharmProUpArr3 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_CharmProUpArr3").GetComponent<UISprite>();
		m_Sprite_CharmProUpArr4 = base.gameObject.transform.FindChild("m_uipos/m_Sprite_CharmProUpArr4").GetComponent<UISprite>();
	}
}
