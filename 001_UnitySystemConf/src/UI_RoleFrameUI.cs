/*
 * Caches references into the role frame's hierarchy: a top bar with a close button, a
 * left-anchored column of six buttons, a back button and a background sprite. InitView resolves
 * each field from a fixed path below the root and stores either the GameObject or its UILabel or
 * UISprite. Each of the six buttons has the same shape: the button object, a label nested under
 * its Move and LabelPos nodes, a SelBG child, and a mark sprite under a NotSelBG child. The fields
 * hold nothing useful until InitView has run on a non-null root.
 */
using System.Xml.Serialization;
using UnityEngine;
using LuaInterface;

public class UI_RoleFrameUI : UIScriptInfo
{
	/// <summary>
	/// Only InitView assigns these fields, and any value a field held before the call is replaced.
	/// </summary>
	public GameObject m_uipos;
	public GameObject m_TopBG;
	public UISprite m_Sprite_TopBG;
	public GameObject m_CloseButton;
	public GameObject m_Anchor_Left;
	/// <summary>
	/// Intermediate nodes such as ButtonPos and each button's Move and LabelPos nodes are passed
	/// through but not stored, so only the ends of these paths can be reached from the fields.
	/// </summary>
	public GameObject m_SuitButton;
	public UILabel m_Label_SuitButton;
	public GameObject m_SuitButtonSelBG;
	public UISprite m_Sprite_SuitMark;
	public GameObject m_TresureButton;
	public UILabel m_Label_TresureButton;
	public GameObject m_TresureButtonSelBG;
	public UISprite m_Sprite_TresureMark;
	public GameObject m_LordButton;
	public UILabel m_Label_LordButton;
	public GameObject m_LordButtonSelBG;
	public UISprite m_Sprite_LordMark;
	/// <summary>
	/// The last three buttons are named m_Button_X, while their label, SelBG and mark children use
	/// XButton, so the strings below do not follow a single pattern.
	/// </summary>
	public GameObject m_Button_Gun;
	public UILabel m_Label_GunButton;
	public GameObject m_GunButtonSelBG;
	public UISprite m_Sprite_GunMark;
	public GameObject m_Button_Summon;
	public UILabel m_Label_SummonButton;
	public GameObject m_SummonButtonSelBG;
	public UISprite m_Sprite_SummonMark;
	public GameObject m_Button_Bag;
	public UILabel m_Label_BagButton;
	public GameObject m_BagButtonSelBG;
	public UISprite m_Sprite_BagMark;
	/// <summary>
	/// m_Background_B2HI is a UISprite on a child of this button, not a component of the button
	/// itself.
	/// </summary>
	public GameObject m_Button_Back2HeroInfo;
	public UISprite m_Background_B2HI;
	public UISprite m_Sprite_bg;

	public override void InitView()
	{
	// Unity's overloaded == counts a destroyed root as null too, so in that case no lookup runs
	// and the old field values stay.
	if(base.gameObject == null)
	{
		return;
	}
		// Each lookup is an independent path from the root, so their order does not matter. A
		// missing segment makes FindChild return null, and the following .gameObject throws, which
		// stops the assignments partway.
		m_uipos = base.gameObject.transform.FindChild("m_uipos").gameObject;
		m_TopBG = base.gameObject.transform.FindChild("m_uipos/m_TopBG").gameObject;
		m_Sprite_TopBG = base.gameObject.transform.FindChild("m_uipos/m_TopBG/m_Sprite_TopBG").GetComponent<UISprite>();
		m_CloseButton = base.gameObject.transform.FindChild("m_uipos/m_TopBG/m_CloseButton").gameObject;
		m_Anchor_Left = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left").gameObject;
		m_SuitButton = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_SuitButton").gameObject;
		// Worked path: from the root through m_uipos, m_Anchor_Left, ButtonPos, m_SuitButton,
		// SuitButtonMove and SuitLabelPos to the label, seven levels down. Moving the label in the
		// hierarchy means changing this string.
		m_Label_SuitButton = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_SuitButton/SuitButtonMove/SuitLabelPos/m_Label_SuitButton").GetComponent<UILabel>();
		m_SuitButtonSelBG = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_SuitButton/m_SuitButtonSelBG").gameObject;
		// The mark sprite sits under the NotSelBG child, not under m_SuitButtonSelBG, and the same
		// holds for every button below.
		m_Sprite_SuitMark = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_SuitButton/SuitButtonNotSelBG/m_Sprite_SuitMark").GetComponent<UISprite>();
		m_TresureButton = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_TresureButton").gameObject;
		m_Label_TresureButton = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_TresureButton/TresureButtonMove/TresureLabelPos/m_Label_TresureButton").GetComponent<UILabel>();
		m_TresureButtonSelBG = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_TresureButton/m_TresureButtonSelBG").gameObject;
		m_Sprite_TresureMark = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_TresureButton/TresureButtonNotSelBG/m_Sprite_TresureMark").GetComponent<UISprite>();
		m_LordButton = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_LordButton").gameObject;
		m_Label_LordButton = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_LordButton/LordButtonMove/LordLabelPos/m_Label_LordButton").GetComponent<UILabel>();
		m_LordButtonSelBG = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_LordButton/m_LordButtonSelBG").gameObject;
		m_Sprite_LordMark = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_LordButton/LordButtonNotSelBG/m_Sprite_LordMark").GetComponent<UISprite>();
		m_Button_Gun = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_Button_Gun").gameObject;
		m_Label_GunButton = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_Button_Gun/GunButtonMove/GunLabelPos/m_Label_GunButton").GetComponent<UILabel>();
		m_GunButtonSelBG = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_Button_Gun/m_GunButtonSelBG").gameObject;
		m_Sprite_GunMark = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_Button_Gun/GunButtonNotSelBG/m_Sprite_GunMark").GetComponent<UISprite>();
		m_Button_Summon = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_Button_Summon").gameObject;
		m_Label_SummonButton = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_Button_Summon/SummonButtonMove/SummonLabelPos/m_Label_SummonButton").GetComponent<UILabel>();
		m_SummonButtonSelBG = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_Button_Summon/m_SummonButtonSelBG").gameObject;
		m_Sprite_SummonMark = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_Button_Summon/SummonButtonNotSelBG/m_Sprite_SummonMark").GetComponent<UISprite>();
		m_Button_Bag = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_Button_Bag").gameObject;
		m_Label_BagButton = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_Button_Bag/BagButtonMove/BagLabelPos/m_Label_BagButton").GetComponent<UILabel>();
		m_BagButtonSelBG = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_Button_Bag/m_BagButtonSelBG").gameObject;
		m_Sprite_BagMark = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/ButtonPos/m_Button_Bag/BagButtonNotSelBG/m_Sprite_BagMark").GetComponent<UISprite>();
		m_Button_Back2HeroInfo = base.gameObject.transform.FindChild("m_uipos/m_Button_Back2HeroInfo").gameObject;
		m_Background_B2HI = base.gameObject.transform.FindChild("m_uipos/m_Button_Back2HeroInfo/m_Background_B2HI").GetComponent<UISprite>();
		// m_Sprite_bg sits directly under m_uipos, outside both the top bar and the left anchor.
		m_Sprite_bg = base.gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
	}
}
