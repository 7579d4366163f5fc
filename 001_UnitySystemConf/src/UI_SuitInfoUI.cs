/*
 * Binds one suit entry under m_uipos: the suit background with its icon, quality sprite and name
 * label, an upgrade-item count with three sprites nested in it, and a selection group with two
 * detail labels and a sprite. InitView stores each node's GameObject, UISprite or UILabel in a
 * public field.
 */
using UnityEngine;

public class UI_SuitInfoUI : UIScriptInfo
{
    public GameObject m_uipos;
    public UISprite m_Sprite_CurSuitBG;
    public UISprite m_Sprite_CurSuitIcon;
    public UISprite m_Sprite_CurSuitQuality;
    public UILabel m_Label_CurSuitName;
    public UILabel m_Label_SuitUpItemNum;
    public UISprite m_Sprite_SuitUpItemQuality;
    public UISprite m_Sprite_SuitUpItemIcon;
    public UISprite m_Sprite_SuitFullMark;
    public UILabel m_Sprite_CurSuitHad;
    public GameObject m_SuitBeSel;
    public UILabel m_Label_CurSuitDetailText;
    public UILabel m_Label_CurSuitDetailPro;
    public UISprite m_Sprite_BeSelected;



    public override void InitView() 
    {
        if(gameObject == null){
            return;
        }
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_Sprite_CurSuitBG = gameObject.transform.FindChild("m_uipos/m_Sprite_CurSuitBG").GetComponent<UISprite>();
        m_Sprite_CurSuitIcon = gameObject.transform.FindChild("m_uipos/m_Sprite_CurSuitBG/m_Sprite_CurSuitIcon").GetComponent<UISprite>();
        m_Sprite_CurSuitQuality = gameObject.transform.FindChild("m_uipos/m_Sprite_CurSuitBG/m_Sprite_CurSuitQuality").GetComponent<UISprite>();
        m_Label_CurSuitName = gameObject.transform.FindChild("m_uipos/m_Sprite_CurSuitBG/m_Label_CurSuitName").GetComponent<UILabel>();
        m_Label_SuitUpItemNum = gameObject.transform.FindChild("m_uipos/m_Sprite_CurSuitBG/m_Label_SuitUpItemNum").GetComponent<UILabel>();
        // The quality, icon and full-mark sprites are children of m_Label_SuitUpItemNum, so hiding
        // that label hides all three.
        m_Sprite_SuitUpItemQuality = gameObject.transform.FindChild("m_uipos/m_Sprite_CurSuitBG/m_Label_SuitUpItemNum/m_Sprite_SuitUpItemQuality").GetComponent<UISprite>();
        m_Sprite_SuitUpItemIcon = gameObject.transform.FindChild("m_uipos/m_Sprite_CurSuitBG/m_Label_SuitUpItemNum/m_Sprite_SuitUpItemIcon").GetComponent<UISprite>();
        m_Sprite_SuitFullMark = gameObject.transform.FindChild("m_uipos/m_Sprite_CurSuitBG/m_Label_SuitUpItemNum/m_Sprite_SuitFullMark").GetComponent<UISprite>();
        // Despite its Sprite prefix, this field is a UILabel fetched with GetComponent<UILabel>.
        // If the node carries no UILabel, the field ends up null.
        m_Sprite_CurSuitHad = gameObject.transform.FindChild("m_uipos/m_Sprite_CurSuitBG/m_Sprite_CurSuitHad").GetComponent<UILabel>();
        // The selection group is a sibling of the background, so its detail labels and sprite can
        // be shown or hidden without touching the suit's main display.
        m_SuitBeSel = gameObject.transform.FindChild("m_uipos/m_SuitBeSel").gameObject;
        m_Label_CurSuitDetailText = gameObject.transform.FindChild("m_uipos/m_SuitBeSel/m_Label_CurSuitDetailText").GetComponent<UILabel>();
        m_Label_CurSuitDetailPro = gameObject.transform.FindChild("m_uipos/m_SuitBeSel/m_Label_CurSuitDetailPro").GetComponent<UILabel>();
        m_Sprite_BeSelected = gameObject.transform.FindChild("m_uipos/m_SuitBeSel/m_Sprite_BeSelected").GetComponent<UISprite>();
    }
}
