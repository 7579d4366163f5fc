/*
 * Binds a message tip's background sprite and label, both under GameObject_pos, plus an activity
 * rank background sprite that sits directly under the root, outside that position node.
 */
using UnityEngine;

public class UI_MessageTipUI : UIScriptInfo 
{   
    public UISprite m_Background_MessageTip;
    public UILabel m_Label_MessageTip;
    public UISprite m_Sprite_ActivityRankBG;

    public override void InitView()
    {
        if (gameObject == null)
        {
            return;
        }
        m_Background_MessageTip = (UISprite)gameObject.transform.FindChild("GameObject_pos/m_Background_MessageTip").GetComponent<UISprite>(); 
        m_Label_MessageTip = (UILabel)gameObject.transform.FindChild("GameObject_pos/m_Label_MessageTip").GetComponent<UILabel>(); 
        m_Sprite_ActivityRankBG = (UISprite)gameObject.transform.FindChild("m_Sprite_ActivityRankBG").GetComponent<UISprite>(); 
    } 
}
