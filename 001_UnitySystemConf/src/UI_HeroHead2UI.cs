/*
 * Caches references to eighteen child widgets of this element by looking each up by name under the
 * root transform when InitView runs. Most are direct children, so their paths are single names,
 * and the few nested ones spell out their parent in the path. Two fields are sliders, and the rest
 * are sprites or labels.
 */
using UnityEngine;

public class UI_HeroHead2UI : UIScriptInfo
{
  public UISlider m_HP;
  public UISprite m_Foreground;
  public UISprite m_Sprite_quality;
  public UISprite m_Hero_HeadIcon;
  public UISprite m_heroskilltype;
  public UILabel m_Label_PowerSkillInfoText;
  public UILabel m_Label_lv;
  public UISprite m_Sprite_lvbg;
  public UISprite m_Sprite_StarLv;
  public UISprite m_Sprite_HeroOc;
  public UISprite m_Sprite_LvS;
  public UISprite m_Sprite_LvMain;
  public UILabel m_Label_HeroPower1;
  public UISprite m_Sprite_Leader;
  public UISprite m_Sprite_Vip;
  public UISlider m_HPv;
  public UILabel m_Label_Jingqingqidai;
  public UISprite m_Sprite_LBuff;

  /// <summary>
  /// Replaces every field with a new lookup. If a node is missing, FindChild returns null and the
  /// call that follows throws, which leaves the later fields unassigned.
  /// </summary>
  public override void InitView()
  {
    if (gameObject == null)
    {
      return;
    }

    m_HP = gameObject.transform.FindChild("m_HP").GetComponent<UISlider>();
    // m_Foreground is found inside the m_HP slider node, so it must stay a child of m_HP in the
    // prefab for this path to resolve.
    m_Foreground = gameObject.transform.FindChild("m_HP/m_Foreground").GetComponent<UISprite>();
    m_Sprite_quality = gameObject.transform.FindChild("m_Sprite_quality").GetComponent<UISprite>();
    m_Hero_HeadIcon = gameObject.transform.FindChild("m_Hero_HeadIcon").GetComponent<UISprite>();
    m_heroskilltype = gameObject.transform.FindChild("m_heroskilltype").GetComponent<UISprite>();
    m_Label_PowerSkillInfoText = gameObject.transform.FindChild("m_heroskilltype/m_Label_PowerSkillInfoText").GetComponent<UILabel>();
    m_Label_lv = gameObject.transform.FindChild("m_Label_lv").GetComponent<UILabel>();
    m_Sprite_lvbg = gameObject.transform.FindChild("m_Sprite_lvbg").GetComponent<UISprite>();
    m_Sprite_StarLv = gameObject.transform.FindChild("m_Sprite_StarLv").GetComponent<UISprite>();
    m_Sprite_HeroOc = gameObject.transform.FindChild("m_Sprite_HeroOc").GetComponent<UISprite>();
    m_Sprite_LvS = gameObject.transform.FindChild("m_Sprite_LvS").GetComponent<UISprite>();
    m_Sprite_LvMain = gameObject.transform.FindChild("m_Sprite_LvMain").GetComponent<UISprite>();
    // The intermediate HeroPower node is only a path segment and is not cached. Only the label
    // beneath it is kept.
    m_Label_HeroPower1 = gameObject.transform.FindChild("HeroPower/m_Label_HeroPower1").GetComponent<UILabel>();
    m_Sprite_Leader = gameObject.transform.FindChild("m_Sprite_Leader").GetComponent<UISprite>();
    m_Sprite_Vip = gameObject.transform.FindChild("m_Sprite_Vip").GetComponent<UISprite>();
    m_HPv = gameObject.transform.FindChild("m_HPv").GetComponent<UISlider>();
    m_Label_Jingqingqidai = gameObject.transform.FindChild("m_Label_Jingqingqidai").GetComponent<UILabel>();
    m_Sprite_LBuff = gameObject.transform.FindChild("m_Sprite_LBuff").GetComponent<UISprite>();
  }
}
