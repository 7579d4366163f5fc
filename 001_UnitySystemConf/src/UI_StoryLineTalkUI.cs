/*
 * Fetches the talk bubble sprite and the UILabel nested inside it, so the text hides with the
 * bubble. If the root is null, no lookups happen.
 */
using UnityEngine;

public class UI_StoryLineTalkUI : UIScriptInfo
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
