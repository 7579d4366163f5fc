/*
 * Looks up seventeen widgets of a recharge activity panel by fixed paths and stores them in public
 * fields. Everything sits under m_uipos. The GameObject_freegettitle labels and the notice object
 * sit one level deeper. InitView must run on a live GameObject before the fields match this
 * hierarchy.
 */
using UnityEngine;
using Game;

public class UI_BusAcDayRechargeUI : UIScriptInfo {

    public GameObject m_uipos;
    public UILabel m_Label_introductionbg;
    public GameObject m_Button_Recharge;
    public UISprite m_Sprite_diamond1;
    public UILabel m_Label_num;
    public GameObject m_Button_Close;
    public UISprite m_Sprite_ItemGot;
    public UILabel m_Label_num2;
    public GameObject m_GetItem_Pos;
    public GameObject m_Button_GotItem;
    public GameObject m_Sprite_bg;
    public UISprite m_Sprite_bgblack;
    public UILabel m_Label_freetitle;
    public UILabel m_Label_freeValue;
    public UILabel m_Label_FreeDimond;
    public GameObject m_GameObject_NoticeToday;
    public UISprite m_Sprite_NoticeToday;

    public override void InitView() {
        // The null check also catches a destroyed object, through Unity's == overload, and skips
        // every lookup.
        if (this.gameObject == null)
            return;
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_Label_introductionbg = this.gameObject.transform.FindChild("m_uipos/m_Label_introductionbg").GetComponent<UILabel>();
        m_Button_Recharge = this.gameObject.transform.FindChild("m_uipos/m_Button_Recharge").gameObject;
        m_Sprite_diamond1 = this.gameObject.transform.FindChild("m_uipos/m_Sprite_diamond1").GetComponent<UISprite>();
        m_Label_num = this.gameObject.transform.FindChild("m_uipos/m_Label_num").GetComponent<UILabel>();
        m_Button_Close = this.gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
        m_Sprite_ItemGot = this.gameObject.transform.FindChild("m_uipos/m_Sprite_ItemGot").GetComponent<UISprite>();
        m_Label_num2 = this.gameObject.transform.FindChild("m_uipos/m_Label_num2").GetComponent<UILabel>();
        m_GetItem_Pos = this.gameObject.transform.FindChild("m_uipos/m_GetItem_Pos").gameObject;
        m_Button_GotItem = this.gameObject.transform.FindChild("m_uipos/m_Button_GotItem").gameObject;
        // This is stored as a plain GameObject, not a UISprite, because only .gameObject is read.
        // Its child m_Sprite_bgblack is fetched as a sprite on the next line.
        m_Sprite_bg = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg").gameObject;
        m_Sprite_bgblack = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bgblack").GetComponent<UISprite>();
        // GameObject_freegettitle is only a path segment. The three labels below share it as their
        // parent, but it gets no field of its own.
        m_Label_freetitle = this.gameObject.transform.FindChild("m_uipos/GameObject_freegettitle/m_Label_freetitle").GetComponent<UILabel>();
        m_Label_freeValue = this.gameObject.transform.FindChild("m_uipos/GameObject_freegettitle/m_Label_freeValue").GetComponent<UILabel>();
        m_Label_FreeDimond = this.gameObject.transform.FindChild("m_uipos/GameObject_freegettitle/m_Label_FreeDimond").GetComponent<UILabel>();
        // Both parts of the notice are kept: the container as a GameObject and its child as a
        // UISprite.
        m_GameObject_NoticeToday = this.gameObject.transform.FindChild("m_uipos/m_GameObject_NoticeToday").gameObject;
        m_Sprite_NoticeToday = this.gameObject.transform.FindChild("m_uipos/m_GameObject_NoticeToday/m_Sprite_NoticeToday").GetComponent<UISprite>();
    }
}
