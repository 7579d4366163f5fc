/*
 * Caches references to the widgets of a list entry by searching from the root transform when
 * InitView runs. The root's own UISprite is stored first, and everything else hangs under the
 * m_Pos container. Under m_Pos are five repeated m_EquipIcon slots numbered 0 to 4, an m_SoulStone
 * group with a label and a slider, and a head group reached through an uncached UI_HeroHead node.
 * The rest are three background sprites, a hero-power group and a few standalone nodes. Each slot
 * repeats the same four-part layout, so a change to that layout has to be made in each of the five
 * path groups.
 */
using UnityEngine;

public class UI_HerolistInfoUI : UIScriptInfo
{
  public UISprite m_UI_HerolistInfo;
  public GameObject m_Pos;
  public GameObject m_EquipIcon;
  public GameObject m_EquipIcon0;
  public UISprite m_Sprite_add0;
  public UISprite m_Sprite_addOn0;
  public UISprite m_UI_ItemIcon0;
  public UISprite m_quality0;
  public GameObject m_EquipIcon1;
  public UISprite m_Sprite_add1;
  public UISprite m_Sprite_addOn1;
  public UISprite m_UI_ItemIcon1;
  public UISprite m_quality1;
  public GameObject m_EquipIcon2;
  public UISprite m_Sprite_add2;
  public UISprite m_Sprite_addOn2;
  public UISprite m_UI_ItemIcon2;
  public UISprite m_quality2;
  public GameObject m_EquipIcon3;
  public UISprite m_Sprite_add3;
  public UISprite m_Sprite_addOn3;
  public UISprite m_UI_ItemIcon3;
  public UISprite m_quality3;
  public GameObject m_EquipIcon4;
  public UISprite m_Sprite_addOn4;
  public UISprite m_Sprite_add4;
  public UISprite m_UI_ItemIcon4;
  public UISprite m_quality4;
  public GameObject m_SoulStone;
  public UILabel m_Label_SoulStoneNum;
  public UISlider m_Progress_Bar;
  public UILabel m_Label_HeroName;
  public UISprite m_Sprite_HeroSing;
  public UISprite m_Sprite_quality;
  public UISprite m_Hero_HeadIcon;
  public UILabel m_Label_lv;
  public UISprite m_Sprite_lvbg;
  public UISprite m_Sprite_StarLv;
  public UISprite m_Sprite_HeroRate;
  public UISprite m_Sprite_Nation;
  public UILabel m_Label_Tip01;
  public UISprite m_Sprite_bg;
  public UISprite m_Sprite_bg1;
  public UISprite m_Sprite_bg2;
  public GameObject m_GameObject_HeroPower;
  public UILabel m_Label_HeroPower;
  public GameObject m_GameObject_GetHero;
  public UISprite m_Sprite_RedPoint;

  /// <summary>
  /// Assigns every field from a fresh search. The searches are independent, so their order matters
  /// only in that a missing node throws and stops every assignment after it.
  /// </summary>
  public override void InitView()
  {
    // Unity reports a destroyed object as null, so in that case nothing is looked up and all
    // fields keep their previous values.
    if (gameObject == null)
    {
      return;
    }

    // The root itself carries a UISprite, which is fetched straight from the object rather than
    // through a path. The field is null if the root has no such component.
    m_UI_HerolistInfo = gameObject.GetComponent<UISprite>();
    m_Pos = gameObject.transform.FindChild("m_Pos").gameObject;
    m_EquipIcon = gameObject.transform.FindChild("m_Pos/m_EquipIcon").gameObject;
    // Each slot n has the same shape: m_EquipIconn holds m_Sprite_addn, m_Sprite_addOnn and
    // m_UI_ItemIconn, and m_qualityn sits one level deeper, inside the item icon. For slot 0, the
    // quality path is m_Pos/m_EquipIcon/m_EquipIcon0/m_UI_ItemIcon0/m_quality0.
    m_EquipIcon0 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon0").gameObject;
    m_Sprite_add0 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon0/m_Sprite_add0").GetComponent<UISprite>();
    m_Sprite_addOn0 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon0/m_Sprite_addOn0").GetComponent<UISprite>();
    m_UI_ItemIcon0 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon0/m_UI_ItemIcon0").GetComponent<UISprite>();
    // The quality sprite is a child of the item icon, so deactivating the icon's object also
    // deactivates it.
    m_quality0 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon0/m_UI_ItemIcon0/m_quality0").GetComponent<UISprite>();
    m_EquipIcon1 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon1").gameObject;
    m_Sprite_add1 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon1/m_Sprite_add1").GetComponent<UISprite>();
    m_Sprite_addOn1 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon1/m_Sprite_addOn1").GetComponent<UISprite>();
    m_UI_ItemIcon1 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon1/m_UI_ItemIcon1").GetComponent<UISprite>();
    m_quality1 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon1/m_UI_ItemIcon1/m_quality1").GetComponent<UISprite>();
    m_EquipIcon2 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon2").gameObject;
    m_Sprite_add2 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon2/m_Sprite_add2").GetComponent<UISprite>();
    m_Sprite_addOn2 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon2/m_Sprite_addOn2").GetComponent<UISprite>();
    m_UI_ItemIcon2 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon2/m_UI_ItemIcon2").GetComponent<UISprite>();
    m_quality2 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon2/m_UI_ItemIcon2/m_quality2").GetComponent<UISprite>();
    m_EquipIcon3 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon3").gameObject;
    m_Sprite_add3 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon3/m_Sprite_add3").GetComponent<UISprite>();
    m_Sprite_addOn3 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon3/m_Sprite_addOn3").GetComponent<UISprite>();
    m_UI_ItemIcon3 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon3/m_UI_ItemIcon3").GetComponent<UISprite>();
    m_quality3 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon3/m_UI_ItemIcon3/m_quality3").GetComponent<UISprite>();
    m_EquipIcon4 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon4").gameObject;
    // Slot 4 looks up addOn before add, unlike slots 0 to 3. Each search is independent, so the
    // swapped order changes nothing.
    m_Sprite_addOn4 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon4/m_Sprite_addOn4").GetComponent<UISprite>();
    m_Sprite_add4 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon4/m_Sprite_add4").GetComponent<UISprite>();
    m_UI_ItemIcon4 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon4/m_UI_ItemIcon4").GetComponent<UISprite>();
    m_quality4 = gameObject.transform.FindChild("m_Pos/m_EquipIcon/m_EquipIcon4/m_UI_ItemIcon4/m_quality4").GetComponent<UISprite>();
    m_SoulStone = gameObject.transform.FindChild("m_Pos/m_SoulStone").gameObject;
    m_Label_SoulStoneNum = gameObject.transform.FindChild("m_Pos/m_SoulStone/m_Label_SoulStoneNum").GetComponent<UILabel>();
    // The progress bar is a UISlider beneath m_SoulStone, so deactivating that group also
    // deactivates the bar.
    m_Progress_Bar = gameObject.transform.FindChild("m_Pos/m_SoulStone/m_Progress_Bar").GetComponent<UISlider>();
    // UI_HeroHead appears only as a path segment and no field keeps it, so code that needs the
    // whole head group has to find that node separately.
    m_Label_HeroName = gameObject.transform.FindChild("m_Pos/UI_HeroHead/m_Label_HeroName").GetComponent<UILabel>();
    m_Sprite_HeroSing = gameObject.transform.FindChild("m_Pos/UI_HeroHead/m_Sprite_HeroSing").GetComponent<UISprite>();
    m_Sprite_quality = gameObject.transform.FindChild("m_Pos/UI_HeroHead/m_Sprite_quality").GetComponent<UISprite>();
    m_Hero_HeadIcon = gameObject.transform.FindChild("m_Pos/UI_HeroHead/m_Hero_HeadIcon").GetComponent<UISprite>();
    m_Label_lv = gameObject.transform.FindChild("m_Pos/UI_HeroHead/m_Label_lv").GetComponent<UILabel>();
    // m_Sprite_lvbg is nested inside the level label's node rather than beside it, so moving the
    // label in the prefab also moves the background.
    m_Sprite_lvbg = gameObject.transform.FindChild("m_Pos/UI_HeroHead/m_Label_lv/m_Sprite_lvbg").GetComponent<UISprite>();
    m_Sprite_StarLv = gameObject.transform.FindChild("m_Pos/UI_HeroHead/m_Sprite_StarLv").GetComponent<UISprite>();
    m_Sprite_HeroRate = gameObject.transform.FindChild("m_Pos/UI_HeroHead/m_Sprite_HeroRate").GetComponent<UISprite>();
    m_Sprite_Nation = gameObject.transform.FindChild("m_Pos/UI_HeroHead/m_Sprite_Nation").GetComponent<UISprite>();
    m_Label_Tip01 = gameObject.transform.FindChild("m_Pos/m_Label_Tip01").GetComponent<UILabel>();
    m_Sprite_bg = gameObject.transform.FindChild("m_Pos/m_Sprite_bg").GetComponent<UISprite>();
    m_Sprite_bg1 = gameObject.transform.FindChild("m_Pos/m_Sprite_bg1").GetComponent<UISprite>();
    m_Sprite_bg2 = gameObject.transform.FindChild("m_Pos/m_Sprite_bg2").GetComponent<UISprite>();
    m_GameObject_HeroPower = gameObject.transform.FindChild("m_Pos/m_GameObject_HeroPower").gameObject;
    // Only the label under m_GameObject_HeroPower is cached as a component. The group itself is
    // stored as a GameObject, the type whose SetActive switches the whole subtree.
    m_Label_HeroPower = gameObject.transform.FindChild("m_Pos/m_GameObject_HeroPower/m_Label_HeroPower").GetComponent<UILabel>();
    m_GameObject_GetHero = gameObject.transform.FindChild("m_Pos/m_GameObject_GetHero").gameObject;
    // m_Sprite_RedPoint is a direct child of m_Pos, outside the head and slot groups, so
    // deactivating either of those groups leaves it active.
    m_Sprite_RedPoint = gameObject.transform.FindChild("m_Pos/m_Sprite_RedPoint").GetComponent<UISprite>();
  }
}
