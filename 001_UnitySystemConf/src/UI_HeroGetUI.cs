/*
 * Caches references to the panel's widgets by looking each one up by hierarchy path when InitView
 * runs, and stores the results in its thirty-one fields. Every path starts at the root transform
 * and passes through the m_uipos container, so renaming or moving that container in the prefab
 * breaks every lookup at once. Container nodes are kept as GameObjects, and leaf nodes are kept as
 * the UISprite or UILabel component found on them. The fields hold nothing found by this class
 * until InitView has run on a live object.
 */
using UnityEngine;

public class UI_HeroGetUI : UIScriptInfo
{
  /// <summary>
  /// Root container for the panel. Every path below starts with its name, but the searches begin at
  /// the panel root rather than going through this reference.
  /// </summary>
  public GameObject m_uipos;
  public GameObject m_GameObject_Bg;
  public UISprite m_Sprite_Line1;
  public UISprite m_Sprite_Line2;
  public UISprite m_Sprite_Line3;
  public UISprite m_Sprite_Line4;
  public UISprite m_Sprite_Line5;
  public UISprite m_Sprite_Line6;
  public UISprite m_Sprite_Line7;
  public GameObject m_GameObject_HeroPos;
  public GameObject m_GameObject_Effect;
  public UISprite m_Sprite_light1;
  public UISprite m_Sprite_light2;
  public UISprite m_Sprite_light3;
  public GameObject m_GameObject_Title;
  public UILabel m_Label_Title1;
  public UILabel m_Label_Title2;
  public UILabel m_Label_HeroName;
  public GameObject m_Button_Close;
  public GameObject m_GameObject_BgRing;
  public UILabel m_Label_changesoultip;
  public GameObject m_GameObject_heroinfo;
  public UILabel m_Label_heroinfo;
  public UILabel m_Label_heroNameinfo;
  public UISprite m_BlackAlpha;
  public UILabel m_Label_RotateModel;
  public UISprite m_Sprite_Bg;
  public GameObject m_Button_Share;
  public UISprite m_Sprite_HeroRate;
  public UISprite m_Sprite_HeroRateBG;
  public UILabel m_HeroRateText;

  /// <summary>
  /// Overwrites each field with a fresh lookup, so any value assigned beforehand is replaced.
  /// Calling it again simply repeats the searches.
  /// </summary>
  public override void InitView()
  {
    // Unity makes a destroyed object compare equal to null, so in that case the method exits and
    // every field stays as it was.
    if (gameObject == null)
    {
      return;
    }

    // Each path is relative to this object's transform and uses '/' to step down one level. If a
    // node is absent, FindChild returns null, and reading .gameObject from it throws, which stops
    // the remaining assignments.
    m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
    m_GameObject_Bg = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg").gameObject;
    // If the node exists but has no UISprite, GetComponent returns null instead of throwing. A
    // mismatched prefab then shows up later as a null field, not here.
    m_Sprite_Line1 = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg/m_Sprite_Line1").GetComponent<UISprite>();
    m_Sprite_Line2 = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg/m_Sprite_Line2").GetComponent<UISprite>();
    m_Sprite_Line3 = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg/m_Sprite_Line3").GetComponent<UISprite>();
    m_Sprite_Line4 = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg/m_Sprite_Line4").GetComponent<UISprite>();
    m_Sprite_Line5 = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg/m_Sprite_Line5").GetComponent<UISprite>();
    m_Sprite_Line6 = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg/m_Sprite_Line6").GetComponent<UISprite>();
    m_Sprite_Line7 = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg/m_Sprite_Line7").GetComponent<UISprite>();
    m_GameObject_HeroPos = gameObject.transform.FindChild("m_uipos/m_GameObject_HeroPos").gameObject;
    m_GameObject_Effect = gameObject.transform.FindChild("m_uipos/m_GameObject_Effect").gameObject;
    // The three light sprites are children of the effect container, so deactivating
    // m_GameObject_Effect also deactivates them.
    m_Sprite_light1 = gameObject.transform.FindChild("m_uipos/m_GameObject_Effect/m_Sprite_light1").GetComponent<UISprite>();
    m_Sprite_light2 = gameObject.transform.FindChild("m_uipos/m_GameObject_Effect/m_Sprite_light2").GetComponent<UISprite>();
    m_Sprite_light3 = gameObject.transform.FindChild("m_uipos/m_GameObject_Effect/m_Sprite_light3").GetComponent<UISprite>();
    m_GameObject_Title = gameObject.transform.FindChild("m_uipos/m_GameObject_Title").gameObject;
    m_Label_Title1 = gameObject.transform.FindChild("m_uipos/m_GameObject_Title/m_Label_Title1").GetComponent<UILabel>();
    m_Label_Title2 = gameObject.transform.FindChild("m_uipos/m_GameObject_Title/m_Label_Title2").GetComponent<UILabel>();
    m_Label_HeroName = gameObject.transform.FindChild("m_uipos/m_GameObject_Title/m_Label_HeroName").GetComponent<UILabel>();
    m_Button_Close = gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
    m_GameObject_BgRing = gameObject.transform.FindChild("m_uipos/m_GameObject_BgRing").gameObject;
    m_Label_changesoultip = gameObject.transform.FindChild("m_uipos/m_Label_changesoultip").GetComponent<UILabel>();
    m_GameObject_heroinfo = gameObject.transform.FindChild("m_uipos/m_GameObject_heroinfo").gameObject;
    m_Label_heroinfo = gameObject.transform.FindChild("m_uipos/m_GameObject_heroinfo/m_Label_heroinfo").GetComponent<UILabel>();
    m_Label_heroNameinfo = gameObject.transform.FindChild("m_uipos/m_GameObject_heroinfo/m_Label_heroNameinfo").GetComponent<UILabel>();
    m_BlackAlpha = gameObject.transform.FindChild("m_uipos/m_BlackAlpha").GetComponent<UISprite>();
    m_Label_RotateModel = gameObject.transform.FindChild("m_uipos/m_Label_RotateModel").GetComponent<UILabel>();
    m_Sprite_Bg = gameObject.transform.FindChild("m_uipos/m_Sprite_Bg").GetComponent<UISprite>();
    m_Button_Share = gameObject.transform.FindChild("m_uipos/m_Button_Share").gameObject;
    m_Sprite_HeroRate = gameObject.transform.FindChild("m_uipos/m_Sprite_HeroRate").GetComponent<UISprite>();
    // The rate background and its text sit two and three levels under the rate sprite, so their
    // paths repeat each ancestor's name in full.
    m_Sprite_HeroRateBG = gameObject.transform.FindChild("m_uipos/m_Sprite_HeroRate/m_Sprite_HeroRateBG").GetComponent<UISprite>();
    m_HeroRateText = gameObject.transform.FindChild("m_uipos/m_Sprite_HeroRate/m_Sprite_HeroRateBG/m_HeroRateText").GetComponent<UILabel>();
  }
}
