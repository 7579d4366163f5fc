/*
 * Binds SelHeroUI's public fields to nodes under this object's transform when InitView runs,
 * keeping either a node's GameObject or its UISprite or UILabel component. The hierarchy has a top
 * level of filter buttons plus m_AllHero and m_Back, a large m_Anchor_BottomCenter subtree, and a
 * separate m_GameObject_BattleValueTip group. Several path segments have no field of their own:
 * Button_Recommend, GameObject_HeroPoint, Sprite_BattleValue and GameObject_Summon. Those nodes
 * must still exist under those exact names for the lookups beneath them to succeed. Each path is
 * resolved from the root, so the order of lines only matters when one throws and ends the method.
 */
using UnityEngine;
public class SelHeroUI : UIScriptInfo
{
    public UnityEngine.GameObject m_AllHero;
    public UnityEngine.GameObject m_HeroGroup;
    public UISprite m_Back;
    public UILabel m_Label_Back;
    /// <summary>
    /// Each of the four filter buttons has one bound child, but the child names do not follow the
    /// button names. m_Button_near holds m_ForButtonSelBG and m_Button_far holds m_BackButtonSelBG,
    /// so pair buttons with children by path, not by name.
    /// </summary>
    public UnityEngine.GameObject m_Button_all;
    public UnityEngine.GameObject m_AllButtonSelBG;
    public UnityEngine.GameObject m_Button_near;
    public UnityEngine.GameObject m_ForButtonSelBG;
    public UnityEngine.GameObject m_Button_Middle;
    public UnityEngine.GameObject m_MidButtonSelBG;
    public UnityEngine.GameObject m_Button_far;
    public UnityEngine.GameObject m_BackButtonSelBG;
    public UILabel m_Label_Recommend;
    public UnityEngine.GameObject m_Anchor_BottomCenter;
    public UnityEngine.GameObject m_Enter;
    public UnityEngine.GameObject m_SelectionHero;
    public UnityEngine.GameObject m_Parent;
    /// <summary>
    /// The five hero slots are separate fields rather than an array. Changing the slot count needs
    /// new fields here and new lookups in InitView.
    /// </summary>
    public UISprite m_Sprite_Hero1;
    public UISprite m_Sprite_Hero2;
    public UISprite m_Sprite_Hero3;
    public UISprite m_Sprite_Hero4;
    public UISprite m_Sprite_Hero5;
    public UISprite m_Sprite_Hero1IndexBG;
    public UISprite m_Sprite_Hero2IndexBG;
    public UISprite m_Sprite_Hero3IndexBG;
    public UISprite m_Sprite_Hero4IndexBG;
    public UISprite m_Sprite_Hero5IndexBG;
    /// <summary>
    /// The lock group's two sprites below are also bound on their own fields, by full paths through
    /// this group.
    /// </summary>
    public UnityEngine.GameObject m_GameObject_HeroPosLockGroup;
    public UISprite m_Sprite_HeroPosBG;
    public UISprite m_Sprite_AddPic;
    public UILabel m_Label_BattleValue;
    public UnityEngine.GameObject m_GameObject_PvP;
    public UnityEngine.GameObject m_Button_PvPConfirm;
    public UnityEngine.GameObject m_Button_SelSummon;
    public UnityEngine.GameObject m_SelSummonIcon;
    public UISprite m_Sprite_SummonIconLock;
    public UISprite m_Sprite_SummonIcon;
    public UILabel m_Label_SummonName;
    public UILabel m_Label_SummonLevel;
    public UnityEngine.GameObject m_GameObject_SelGun;
    public UnityEngine.GameObject m_Button_SelGun;
    public UISprite m_Background_SelGun;
    public UILabel m_Label_SelGunB;
    public UILabel m_Label_SelGun;
    public UISprite m_Sprite_SelGun;
    public UILabel m_Label_SelGunLevel;
    public UnityEngine.GameObject m_GameObject_BattleValueTip;
    public UILabel m_Label_VtBattleValueNum;
    public UnityEngine.GameObject m_Button_CanelVt;
    public UnityEngine.GameObject m_Button_ConfirmVt;
    /// <summary>
    /// Overrides the UIScriptInfo hook and fills every field in a single pass, replacing any
    /// earlier value.
    /// </summary>
    public override  void InitView() { 
		// Unity's == treats a destroyed object as null, so a destroyed view exits here with no
		// field changed.
		if (this.gameObject == null)
		{
			return;
		}
		// FindChild returns null when the path is missing. Reading .gameObject on that null
		// throws, ending InitView and leaving the remaining fields unassigned.
		this.m_AllHero = this.gameObject.transform.FindChild("m_AllHero").gameObject;
		this.m_HeroGroup = this.gameObject.transform.FindChild("m_AllHero/m_HeroGroup").gameObject;
		// m_Back is bound as a UISprite rather than a GameObject. If the node exists without a
		// UISprite, the field equals null and no exception is thrown, while m_Label_Back below
		// still resolves.
		this.m_Back = (this.gameObject.transform.FindChild("m_Back")).GetComponent<UISprite>();
		this.m_Label_Back = (this.gameObject.transform.FindChild("m_Back/m_Label_Back")).GetComponent<UILabel>();
		this.m_Button_all = this.gameObject.transform.FindChild("m_Button_all").gameObject;
		this.m_AllButtonSelBG = this.gameObject.transform.FindChild("m_Button_all/m_AllButtonSelBG").gameObject;
		this.m_Button_near = this.gameObject.transform.FindChild("m_Button_near").gameObject;
		this.m_ForButtonSelBG = this.gameObject.transform.FindChild("m_Button_near/m_ForButtonSelBG").gameObject;
		this.m_Button_Middle = this.gameObject.transform.FindChild("m_Button_Middle").gameObject;
		this.m_MidButtonSelBG = this.gameObject.transform.FindChild("m_Button_Middle/m_MidButtonSelBG").gameObject;
		this.m_Button_far = this.gameObject.transform.FindChild("m_Button_far").gameObject;
		this.m_BackButtonSelBG = this.gameObject.transform.FindChild("m_Button_far/m_BackButtonSelBG").gameObject;
		// Button_Recommend has no field; only the label beneath it is bound.
		this.m_Label_Recommend = (this.gameObject.transform.FindChild("Button_Recommend/m_Label_Recommend")).GetComponent<UILabel>();
		this.m_Anchor_BottomCenter = this.gameObject.transform.FindChild("m_Anchor_BottomCenter").gameObject;
		this.m_Enter = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_Enter").gameObject;
		this.m_SelectionHero = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_SelectionHero").gameObject;
		this.m_Parent = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_SelectionHero/m_Parent").gameObject;
		// Every hero-slot path from here through m_Sprite_AddPic passes through the unbound
		// GameObject_HeroPoint node.
		this.m_Sprite_Hero1 = (this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero1")).GetComponent<UISprite>();
		this.m_Sprite_Hero2 = (this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero2")).GetComponent<UISprite>();
		this.m_Sprite_Hero3 = (this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero3")).GetComponent<UISprite>();
		this.m_Sprite_Hero4 = (this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero4")).GetComponent<UISprite>();
		this.m_Sprite_Hero5 = (this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero5")).GetComponent<UISprite>();
		this.m_Sprite_Hero1IndexBG = (this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero1IndexBG")).GetComponent<UISprite>();
		this.m_Sprite_Hero2IndexBG = (this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero2IndexBG")).GetComponent<UISprite>();
		this.m_Sprite_Hero3IndexBG = (this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero3IndexBG")).GetComponent<UISprite>();
		this.m_Sprite_Hero4IndexBG = (this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero4IndexBG")).GetComponent<UISprite>();
		this.m_Sprite_Hero5IndexBG = (this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_Sprite_Hero5IndexBG")).GetComponent<UISprite>();
		this.m_GameObject_HeroPosLockGroup = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_GameObject_HeroPosLockGroup").gameObject;
		this.m_Sprite_HeroPosBG = (this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_GameObject_HeroPosLockGroup/m_Sprite_HeroPosBG")).GetComponent<UISprite>();
		this.m_Sprite_AddPic = (this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_SelectionHero/GameObject_HeroPoint/m_GameObject_HeroPosLockGroup/m_Sprite_AddPic")).GetComponent<UISprite>();
		// Sprite_BattleValue is another unbound intermediate node; only its label is kept.
		this.m_Label_BattleValue = (this.gameObject.transform.FindChild("m_Anchor_BottomCenter/Sprite_BattleValue/m_Label_BattleValue")).GetComponent<UILabel>();
		this.m_GameObject_PvP = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_GameObject_PvP").gameObject;
		this.m_Button_PvPConfirm = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_GameObject_PvP/m_Button_PvPConfirm").gameObject;
		// Both the summon button and the summon icon group sit under the unbound
		// GameObject_Summon. The icon's lock sprite, icon sprite, name and level are children of
		// m_SelSummonIcon.
		this.m_Button_SelSummon = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/GameObject_Summon/m_Button_SelSummon").gameObject;
		this.m_SelSummonIcon = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon").gameObject;
		this.m_Sprite_SummonIconLock = (this.gameObject.transform.FindChild("m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon/m_Sprite_SummonIconLock")).GetComponent<UISprite>();
		this.m_Sprite_SummonIcon = (this.gameObject.transform.FindChild("m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon/m_Sprite_SummonIcon")).GetComponent<UISprite>();
		this.m_Label_SummonName = (this.gameObject.transform.FindChild("m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon/m_Label_SummonName")).GetComponent<UILabel>();
		this.m_Label_SummonLevel = (this.gameObject.transform.FindChild("m_Anchor_BottomCenter/GameObject_Summon/m_SelSummonIcon/m_Label_SummonLevel")).GetComponent<UILabel>();
		// m_Label_SelGunLevel is a direct child of m_GameObject_SelGun, beside the button. The
		// other gun widgets are inside m_Button_SelGun.
		this.m_GameObject_SelGun = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_GameObject_SelGun").gameObject;
		this.m_Button_SelGun = this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_GameObject_SelGun/m_Button_SelGun").gameObject;
		this.m_Background_SelGun = (this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_GameObject_SelGun/m_Button_SelGun/m_Background_SelGun")).GetComponent<UISprite>();
		this.m_Label_SelGunB = (this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_GameObject_SelGun/m_Button_SelGun/m_Label_SelGunB")).GetComponent<UILabel>();
		this.m_Label_SelGun = (this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_GameObject_SelGun/m_Button_SelGun/m_Label_SelGun")).GetComponent<UILabel>();
		this.m_Sprite_SelGun = (this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_GameObject_SelGun/m_Button_SelGun/m_Sprite_SelGun")).GetComponent<UISprite>();
		this.m_Label_SelGunLevel = (this.gameObject.transform.FindChild("m_Anchor_BottomCenter/m_GameObject_SelGun/m_Label_SelGunLevel")).GetComponent<UILabel>();
		// This group is a top-level child outside m_Anchor_BottomCenter, so moving the bottom
		// anchor does not carry it along.
		this.m_GameObject_BattleValueTip = this.gameObject.transform.FindChild("m_GameObject_BattleValueTip").gameObject;
		this.m_Label_VtBattleValueNum = (this.gameObject.transform.FindChild("m_GameObject_BattleValueTip/m_Label_VtBattleValueNum")).GetComponent<UILabel>();
		this.m_Button_CanelVt = this.gameObject.transform.FindChild("m_GameObject_BattleValueTip/m_Button_CanelVt").gameObject;
		this.m_Button_ConfirmVt = this.gameObject.transform.FindChild("m_GameObject_BattleValueTip/m_Button_ConfirmVt").gameObject;
	}
}
