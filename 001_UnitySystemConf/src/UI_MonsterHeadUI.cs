/*
 * Caches the parts of a monster head display: two sliders, m_HP and m_HPv, a quality frame, a head
 * icon, a level label, a boss mark sprite and a m_MonDead object, all direct children of the root.
 */
using UnityEngine;

public class UI_MonsterHeadUI : UIScriptInfo 
{   
    public UISlider m_HP;
    public UISprite m_Foreground;
    public UISprite m_Sprite_quality;
    public UISprite m_Monster_HeadIcon;
    public UILabel m_Label_lv;
    public UISprite m_Sprite_BossMark;
    public GameObject m_MonDead;
    public UISlider m_HPv;

    public override void InitView()
    {
        if (gameObject == null)
        {
            return;
        }
        m_HP = (UISlider)gameObject.transform.FindChild("m_HP").GetComponent<UISlider>(); 
        // Only m_HP's foreground sprite is cached; m_HPv is bound as a slider alone, with none of
        // its children looked up.
        m_Foreground = (UISprite)gameObject.transform.FindChild("m_HP/m_Foreground").GetComponent<UISprite>(); 
        m_Sprite_quality = (UISprite)gameObject.transform.FindChild("m_Sprite_quality").GetComponent<UISprite>(); 
        m_Monster_HeadIcon = (UISprite)gameObject.transform.FindChild("m_Monster_HeadIcon").GetComponent<UISprite>(); 
        m_Label_lv = (UILabel)gameObject.transform.FindChild("m_Label_lv").GetComponent<UILabel>(); 
        m_Sprite_BossMark = (UISprite)gameObject.transform.FindChild("m_Sprite_BossMark").GetComponent<UISprite>(); 
        m_MonDead = gameObject.transform.FindChild("m_MonDead").gameObject as GameObject; 
        m_HPv = (UISlider)gameObject.transform.FindChild("m_HPv").GetComponent<UISlider>(); 
    } 
}
