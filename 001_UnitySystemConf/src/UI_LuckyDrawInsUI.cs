/*
 * Caches references to the parts of a prefab: a replace-sign label, a grid holding one item icon
 * with quality and corner overlays, a background label and a close button. InitView resolves each
 * field from a slash-separated path under the object's Pos child, so the paths must match the
 * prefab hierarchy exactly.
 */
using UnityEngine;

public class UI_LuckyDrawInsUI : UIScriptInfo 
{   
    public UILabel m_Label_ReplaceSign1;
    public UISprite m_Sprite_ReplaceSignbg;
    public GameObject m_Panel;
    public GameObject m_UIGrid;
    public UISprite m_ItemIcon;
    public UISprite m_quality;
    public UISprite m_corner;
    public UISprite m_Sprite_bg;
    public UILabel m_Label_bg1;
    public GameObject m_Button_Close;

    public override void InitView()
    {
        if (gameObject == null)
        {
            return;
        }
        // If any path is missing, FindChild yields null and the chained call throws, leaving this
        // field and every later field unassigned.
        m_Label_ReplaceSign1 = (UILabel)gameObject.transform.FindChild("Pos/m_Label_ReplaceSign1").GetComponent<UILabel>(); 
        m_Sprite_ReplaceSignbg = (UISprite)gameObject.transform.FindChild("Pos/m_Label_ReplaceSign1/m_Sprite_ReplaceSignbg").GetComponent<UISprite>(); 
        m_Panel = gameObject.transform.FindChild("Pos/m_Panel").gameObject as GameObject; 
        m_UIGrid = gameObject.transform.FindChild("Pos/m_Panel/m_UIGrid").gameObject as GameObject; 
        m_ItemIcon = (UISprite)gameObject.transform.FindChild("Pos/m_Panel/m_UIGrid/m_ItemIcon").GetComponent<UISprite>(); 
        m_quality = (UISprite)gameObject.transform.FindChild("Pos/m_Panel/m_UIGrid/m_ItemIcon/m_quality").GetComponent<UISprite>(); 
        m_corner = (UISprite)gameObject.transform.FindChild("Pos/m_Panel/m_UIGrid/m_ItemIcon/m_corner").GetComponent<UISprite>(); 
        m_Sprite_bg = (UISprite)gameObject.transform.FindChild("Pos/m_Sprite_bg").GetComponent<UISprite>(); 
        m_Label_bg1 = (UILabel)gameObject.transform.FindChild("Pos/m_Sprite_bg/m_Label_bg1").GetComponent<UILabel>(); 
        m_Button_Close = gameObject.transform.FindChild("Pos/m_Button_Close").gameObject as GameObject; 
    } 
}
