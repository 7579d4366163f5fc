/*
 * Resolves the same two paths as the other story-line talk view, binding a bubble sprite and its
 * child UILabel on this view's own root.
 */
using UnityEngine;

public class UI_StoryLineTalk_cityUI : UIScriptInfo
{
    public UISprite m_Sprite_Storylinetalk;
    public UILabel m_Label_ChatTest;



    public override void InitView() 
    {
        if(gameObject == null){
            return;
        }
        m_Sprite_Storylinetalk = gameObject.transform.FindChild("m_Sprite_Storylinetalk").GetComponent<UISprite>();
        m_Label_ChatTest = gameObject.transform.FindChild("m_Sprite_Storylinetalk/m_Label_ChatTest").GetComponent<UILabel>();
    }
}
