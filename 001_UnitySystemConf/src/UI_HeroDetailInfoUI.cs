/*
 * Binds the hero detail window's frame by looking up each widget by slash-separated path under the
 * script's root object and storing the object or its NGUI UISprite/UILabel component in a public
 * field. InitView is the single entry point: it does nothing without a root object and otherwise
 * fills all 44 fields, one independent lookup per field. Most lookups cover six side buttons under
 * m_Anchor_RightCenter/ButtonPos. Each button gets a root object, a label, and a SelBG/NotSelBG
 * pair, and most also get a Move node and a TaskPoint sprite. The remaining lookups cover the top
 * title, the left and right hero buttons and background sprites.
 */
using UnityEngine;

public class UI_HeroDetailInfoUI : UIScriptInfo
{
    /// <summary>
    /// Fields follow the same order as the lookups in InitView, one block per button and then the
    /// top-level nodes; InitView overwrites them all, so values set before it runs do not survive a
    /// successful call.
    /// </summary>
    public UnityEngine.GameObject m_Anchor_RightCenter;
    public UnityEngine.GameObject m_EquipsButton;
    public UILabel m_Label_EquipsButton;
    public UISprite m_Sprite_TaskPoint_Equips;
    public UnityEngine.GameObject m_EquipsButtonSelBG;
    public UnityEngine.GameObject m_EquipsButtonNotSelBG;
    public UnityEngine.GameObject m_SkillButton;
    public UnityEngine.GameObject m_SkillButtonMove;
    public UILabel m_Label_SkillButton;
    public UISprite m_Sprite_TaskPoint_Skill;
    public UnityEngine.GameObject m_SkillButtonSelBG;
    public UnityEngine.GameObject m_SkillButtonNotSelBG;
    public UnityEngine.GameObject m_EvolutionButton;
    public UnityEngine.GameObject m_EvolutionButtonMove;
    public UILabel m_Label_EvolutionButton;
    public UISprite m_Sprite_TaskPoint_Evolution;
    public UnityEngine.GameObject m_EvolutionButtonSelBG;
    public UnityEngine.GameObject m_EvolutionButtonNotSelBG;
    public UnityEngine.GameObject m_CheatsButton;
    public UnityEngine.GameObject m_CheatsButtonMove;
    public UILabel m_Label_CheatsButton;
    public UISprite m_Sprite_TaskPoint_Cheats;
    public UnityEngine.GameObject m_CheatsButtonSelBG;
    public UnityEngine.GameObject m_CheatsButtonNotSelBG;
    public UnityEngine.GameObject m_IntensifyButton;
    public UnityEngine.GameObject m_IntensifyButtonMove;
    public UILabel m_Label_IntensifyButton;
    public UISprite m_Sprite_TaskPoint_Intensify;
    public UnityEngine.GameObject m_IntensifyButtonSelBG;
    public UnityEngine.GameObject m_IntensifyButtonNotSelBG;
    public UnityEngine.GameObject m_HeroRelShipButton;
    public UnityEngine.GameObject m_HeroRelShipButtonMove;
    public UILabel m_Label_HeroRelShipButton;
    public UnityEngine.GameObject m_HeroRelShipButtonSelBG;
    public UnityEngine.GameObject m_HeroRelShipButtonNotSelBG;
    public UnityEngine.GameObject m_FrameBG;
    public UnityEngine.GameObject m_TopTitle;
    public UnityEngine.GameObject m_CloseButton;
    public UISprite m_Sprite_topbg;
    public UISprite m_Sprite_bg;
    public UnityEngine.GameObject m_SelHeroButtonPos;
    public UnityEngine.GameObject m_Button_LeftHero;
    public UnityEngine.GameObject m_Button_RightHero;
    public UISprite m_Sprite_Bbg1;

    public override void InitView()
    {
	// With no root object the method returns early, and every field keeps its previous value.
	if (gameObject == null) {
	    return;
	}

	// FindChild yields null for a missing path, and calling .gameObject on it throws
	// NullReferenceException, so one stale path stops the method partway with only the earlier
	// fields assigned.
	m_Anchor_RightCenter = gameObject.transform.FindChild("m_Anchor_RightCenter").gameObject;
	// All button lookups share this prefix: renaming ButtonPos would break the 34 lookups through
	// the HeroRelShip buttons, and renaming m_Anchor_RightCenter would break 36, counting
	// m_FrameBG.
	m_EquipsButton = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_EquipsButton").gameObject;
	// This label path passes through EquipsButtonMove, which has no m_ prefix and no field, while
	// the other five buttons store their Move node as a field.
	m_Label_EquipsButton = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_EquipsButton/EquipsButtonMove/EquipsLabelPos/m_Label_EquipsButton").GetComponent<UILabel>();
	// The TaskPoint sprite is a direct child of the button rather than of its Move node, so a
	// transform change on the Move node does not carry the sprite with it.
	m_Sprite_TaskPoint_Equips = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_EquipsButton/m_Sprite_TaskPoint_Equips").GetComponent<UISprite>();
	// SelBG and NotSelBG are two sibling objects per button, so code that toggles them must handle
	// both fields of the pair.
	m_EquipsButtonSelBG = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_EquipsButton/m_EquipsButtonSelBG").gameObject;
	m_EquipsButtonNotSelBG = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_EquipsButton/m_EquipsButtonNotSelBG").gameObject;
	m_SkillButton = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_SkillButton").gameObject;
	m_SkillButtonMove = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_SkillButton/m_SkillButtonMove").gameObject;
	// The label sits one level below the Move node inside SkillLabelPos, so it moves with the Move
	// node; this label/Move layout repeats for Evolution, Cheats, Intensify and HeroRelShip.
	m_Label_SkillButton = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_SkillButton/m_SkillButtonMove/SkillLabelPos/m_Label_SkillButton").GetComponent<UILabel>();
	m_Sprite_TaskPoint_Skill = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_SkillButton/m_Sprite_TaskPoint_Skill").GetComponent<UISprite>();
	m_SkillButtonSelBG = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_SkillButton/m_SkillButtonSelBG").gameObject;
	m_SkillButtonNotSelBG = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_SkillButton/m_SkillButtonNotSelBG").gameObject;
	m_EvolutionButton = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_EvolutionButton").gameObject;
	m_EvolutionButtonMove = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_EvolutionButton/m_EvolutionButtonMove").gameObject;
	m_Label_EvolutionButton = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_EvolutionButton/m_EvolutionButtonMove/EvolutionLabelPos/m_Label_EvolutionButton").GetComponent<UILabel>();
	m_Sprite_TaskPoint_Evolution = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_EvolutionButton/m_Sprite_TaskPoint_Evolution").GetComponent<UISprite>();
	m_EvolutionButtonSelBG = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_EvolutionButton/m_EvolutionButtonSelBG").gameObject;
	m_EvolutionButtonNotSelBG = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_EvolutionButton/m_EvolutionButtonNotSelBG").gameObject;
	m_CheatsButton = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_CheatsButton").gameObject;
	m_CheatsButtonMove = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_CheatsButton/m_CheatsButtonMove").gameObject;
	m_Label_CheatsButton = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_CheatsButton/m_CheatsButtonMove/CheatsLabelPos/m_Label_CheatsButton").GetComponent<UILabel>();
	m_Sprite_TaskPoint_Cheats = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_CheatsButton/m_Sprite_TaskPoint_Cheats").GetComponent<UISprite>();
	m_CheatsButtonSelBG = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_CheatsButton/m_CheatsButtonSelBG").gameObject;
	m_CheatsButtonNotSelBG = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_CheatsButton/m_CheatsButtonNotSelBG").gameObject;
	m_IntensifyButton = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_IntensifyButton").gameObject;
	m_IntensifyButtonMove = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_IntensifyButton/m_IntensifyButtonMove").gameObject;
	m_Label_IntensifyButton = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_IntensifyButton/m_IntensifyButtonMove/IntensifyLabelPos/m_Label_IntensifyButton").GetComponent<UILabel>();
	m_Sprite_TaskPoint_Intensify = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_IntensifyButton/m_Sprite_TaskPoint_Intensify").GetComponent<UISprite>();
	m_IntensifyButtonSelBG = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_IntensifyButton/m_IntensifyButtonSelBG").gameObject;
	m_IntensifyButtonNotSelBG = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_IntensifyButton/m_IntensifyButtonNotSelBG").gameObject;
	// Unlike the other five buttons, HeroRelShip has no TaskPoint sprite lookup, so its block sets
	// five fields instead of six.
	m_HeroRelShipButton = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_HeroRelShipButton").gameObject;
	m_HeroRelShipButtonMove = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_HeroRelShipButton/m_HeroRelShipButtonMove").gameObject;
	m_Label_HeroRelShipButton = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_HeroRelShipButton/m_HeroRelShipButtonMove/HeroRelShipLabelPos/m_Label_HeroRelShipButton").GetComponent<UILabel>();
	m_HeroRelShipButtonSelBG = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_HeroRelShipButton/m_HeroRelShipButtonSelBG").gameObject;
	m_HeroRelShipButtonNotSelBG = gameObject.transform.FindChild("m_Anchor_RightCenter/ButtonPos/m_HeroRelShipButton/m_HeroRelShipButtonNotSelBG").gameObject;
	// m_FrameBG hangs directly under the anchor, outside ButtonPos, so it is unaffected by changes
	// to the button container's path.
	m_FrameBG = gameObject.transform.FindChild("m_Anchor_RightCenter/m_FrameBG").gameObject;
	// From here on, the lookups start at the root's direct children instead of going through the
	// anchor.
	m_TopTitle = gameObject.transform.FindChild("m_TopTitle").gameObject;
	m_CloseButton = gameObject.transform.FindChild("m_TopTitle/m_CloseButton").gameObject;
	m_Sprite_topbg = gameObject.transform.FindChild("m_TopTitle/m_Sprite_topbg").GetComponent<UISprite>();
	// GetComponent returns null instead of throwing when the node exists without a UISprite, so
	// that case only shows up when the field is later used.
	m_Sprite_bg = gameObject.transform.FindChild("m_Sprite_bg").GetComponent<UISprite>();
	m_SelHeroButtonPos = gameObject.transform.FindChild("m_SelHeroButtonPos").gameObject;
	// Both hero buttons are stored as plain objects under m_SelHeroButtonPos; the parent is stored
	// too, so code can reach the pair through one field.
	m_Button_LeftHero = gameObject.transform.FindChild("m_SelHeroButtonPos/m_Button_LeftHero").gameObject;
	m_Button_RightHero = gameObject.transform.FindChild("m_SelHeroButtonPos/m_Button_RightHero").gameObject;
	// This is the last lookup; once it succeeds, all 44 fields refer to nodes found in the current
	// hierarchy.
	m_Sprite_Bbg1 = gameObject.transform.FindChild("m_Sprite_Bbg1").GetComponent<UISprite>();
    }
}
