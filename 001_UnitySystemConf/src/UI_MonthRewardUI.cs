/*
 * Caches the widgets of a monthly sign-in reward screen, which has several independent regions.
 * These are a close button; an ItemShow block with the featured item icon, its overlays, name,
 * normal and VIP gain labels and its own backgrounds; a help button; sign-time and replace-sign
 * labels; a VIP claim button; a scroll panel with scrollbar; a tip anchor; a document popup; and a
 * VIP hint popup. InitView walks these paths in order, and a missing node throws at its line and
 * leaves every later field null. Many field names repeat names used by other screen classes, but
 * the paths here are specific to this prefab.
 */
using UnityEngine;

public class UI_MonthRewardUI : UIScriptInfo 
{   
    public GameObject m_Close;
    public UILabel m_Label;
    public GameObject m_ItemPos;
    public UISprite m_UI_ShowItemIcon;
    public UILabel m_num;
    public UISprite m_quality;
    public UISprite m_corner;
    public UISprite m_Sprite_qualityeffect;
    public UILabel m_Label_NomalGet;
    public UILabel m_Label_VipGet;
    public UILabel m_Label_ItemName;
    public GameObject m_uipos;
    public UISprite m_Sprite_bg1;
    public UISprite m_Sprite_bg2;
    public UISprite m_Sprite_bg4;
    public UISprite m_Sprite_bgblack;
    public GameObject m_Help;
    public UILabel m_Label3;
    public UILabel m_Label_SignTime;
    public UILabel m_Label_ReplaceSign;
    public UILabel m_Label_ReplaceSign1;
    public UISprite m_Sprite_ReplaceSignbg;
    public UILabel m_Label_ReplaceSign2;
    public GameObject m_Button_GetVipItem;
    public UILabel m_Label_GetVipItem;
    public GameObject m_Panel;
    public GameObject m_ScrollBar;
    public UISprite m_Sprite_bg;
    public UILabel m_Label_bg1;
    public GameObject m_TipPosition;
    public GameObject m_MonthRewardDoc;
    public GameObject m_Close3;
    public UILabel m_Label_bg4;
    public UILabel m_Label_document;
    public GameObject m_UI_MonthRewardVIPHint;
    public UILabel m_Label_VIPHinttext;
    public GameObject m_Close4;

    public override void InitView()
    {
        if (gameObject == null)
        {
            return;
        }
        // The close button object and its label are both cached; the label is a child of the
        // button.
        m_Close = gameObject.transform.FindChild("m_Close").gameObject as GameObject; 
        m_Label = (UILabel)gameObject.transform.FindChild("m_Close/m_Label").GetComponent<UILabel>(); 
        // ItemShow is an intermediate container with no field of its own. All fourteen lookups
        // from here through the black background go through it, so renaming it breaks them all at
        // once.
        m_ItemPos = gameObject.transform.FindChild("ItemShow/m_ItemPos").gameObject as GameObject; 
        m_UI_ShowItemIcon = (UISprite)gameObject.transform.FindChild("ItemShow/m_ItemPos/m_UI_ShowItemIcon").GetComponent<UISprite>(); 
        // The count, quality, corner and quality effect overlays are children of the icon sprite,
        // not of m_ItemPos.
        m_num = (UILabel)gameObject.transform.FindChild("ItemShow/m_ItemPos/m_UI_ShowItemIcon/m_num").GetComponent<UILabel>(); 
        m_quality = (UISprite)gameObject.transform.FindChild("ItemShow/m_ItemPos/m_UI_ShowItemIcon/m_quality").GetComponent<UISprite>(); 
        m_corner = (UISprite)gameObject.transform.FindChild("ItemShow/m_ItemPos/m_UI_ShowItemIcon/m_corner").GetComponent<UISprite>(); 
        m_Sprite_qualityeffect = (UISprite)gameObject.transform.FindChild("ItemShow/m_ItemPos/m_UI_ShowItemIcon/m_Sprite_qualityeffect").GetComponent<UISprite>(); 
        m_Label_NomalGet = (UILabel)gameObject.transform.FindChild("ItemShow/m_Label_NomalGet").GetComponent<UILabel>(); 
        m_Label_VipGet = (UILabel)gameObject.transform.FindChild("ItemShow/m_Label_VipGet").GetComponent<UILabel>(); 
        m_Label_ItemName = (UILabel)gameObject.transform.FindChild("ItemShow/m_Label_ItemName").GetComponent<UILabel>(); 
        // Unlike the other screens here, m_uipos is nested inside ItemShow rather than being a
        // direct child of the root, and the four background sprites hang from it.
        m_uipos = gameObject.transform.FindChild("ItemShow/m_uipos").gameObject as GameObject; 
        m_Sprite_bg1 = (UISprite)gameObject.transform.FindChild("ItemShow/m_uipos/m_Sprite_bg1").GetComponent<UISprite>(); 
        m_Sprite_bg2 = (UISprite)gameObject.transform.FindChild("ItemShow/m_uipos/m_Sprite_bg2").GetComponent<UISprite>(); 
        m_Sprite_bg4 = (UISprite)gameObject.transform.FindChild("ItemShow/m_uipos/m_Sprite_bg4").GetComponent<UISprite>(); 
        m_Sprite_bgblack = (UISprite)gameObject.transform.FindChild("ItemShow/m_uipos/m_Sprite_bgblack").GetComponent<UISprite>(); 
        m_Help = gameObject.transform.FindChild("m_Help").gameObject as GameObject; 
        m_Label3 = (UILabel)gameObject.transform.FindChild("m_Help/m_Label3").GetComponent<UILabel>(); 
        // The sign-time label and the three replace-sign labels are root-level nodes, apart from
        // the background sprite nested under the second one.
        m_Label_SignTime = (UILabel)gameObject.transform.FindChild("m_Label_SignTime").GetComponent<UILabel>(); 
        m_Label_ReplaceSign = (UILabel)gameObject.transform.FindChild("m_Label_ReplaceSign").GetComponent<UILabel>(); 
        // The replace-sign background sprite is a child of the second replace-sign label, the same
        // arrangement UI_LuckyDrawInsUI uses under its Pos node.
        m_Label_ReplaceSign1 = (UILabel)gameObject.transform.FindChild("m_Label_ReplaceSign1").GetComponent<UILabel>(); 
        m_Sprite_ReplaceSignbg = (UISprite)gameObject.transform.FindChild("m_Label_ReplaceSign1/m_Sprite_ReplaceSignbg").GetComponent<UISprite>(); 
        m_Label_ReplaceSign2 = (UILabel)gameObject.transform.FindChild("m_Label_ReplaceSign2").GetComponent<UILabel>(); 
        m_Button_GetVipItem = gameObject.transform.FindChild("m_Button_GetVipItem").gameObject as GameObject; 
        m_Label_GetVipItem = (UILabel)gameObject.transform.FindChild("m_Button_GetVipItem/m_Label_GetVipItem").GetComponent<UILabel>(); 
        // The panel and scrollbar are cached only as GameObjects; no scroll component is fetched
        // from them here.
        m_Panel = gameObject.transform.FindChild("m_Panel").gameObject as GameObject; 
        m_ScrollBar = gameObject.transform.FindChild("m_ScrollBar").gameObject as GameObject; 
        m_Sprite_bg = (UISprite)gameObject.transform.FindChild("m_Sprite_bg").GetComponent<UISprite>(); 
        m_Label_bg1 = (UILabel)gameObject.transform.FindChild("m_Sprite_bg/m_Label_bg1").GetComponent<UILabel>(); 
        m_TipPosition = gameObject.transform.FindChild("m_TipPosition").gameObject as GameObject; 
        m_MonthRewardDoc = gameObject.transform.FindChild("m_MonthRewardDoc").gameObject as GameObject; 
        // The document popup's close button and labels are under an uncached uipos2 node, while
        // the popup root is cached in m_MonthRewardDoc.
        m_Close3 = gameObject.transform.FindChild("m_MonthRewardDoc/uipos2/m_Close3").gameObject as GameObject; 
        m_Label_bg4 = (UILabel)gameObject.transform.FindChild("m_MonthRewardDoc/uipos2/m_Label_bg4").GetComponent<UILabel>(); 
        m_Label_document = (UILabel)gameObject.transform.FindChild("m_MonthRewardDoc/uipos2/m_Label_document").GetComponent<UILabel>(); 
        // The VIP hint popup holds its text label and a close button directly, with no
        // intermediate node.
        m_UI_MonthRewardVIPHint = gameObject.transform.FindChild("m_UI_MonthRewardVIPHint").gameObject as GameObject; 
        m_Label_VIPHinttext = (UILabel)gameObject.transform.FindChild("m_UI_MonthRewardVIPHint/m_Label_VIPHinttext").GetComponent<UILabel>(); 
        m_Close4 = gameObject.transform.FindChild("m_UI_MonthRewardVIPHint/m_Close4").gameObject as GameObject; 
    } 
}
