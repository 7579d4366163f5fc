/*
 * Caches the four parts of a notice display. The label is found under an uncached ChatPanel node,
 * while the three sprites hang directly from the root; a missing node makes the chained
 * GetComponent call throw.
 */
using UnityEngine;

public class UI_WorldNoticeUI : UIScriptInfo
{
    public UISprite m_Sprite_SystemInfoBG;
    public UILabel m_Label_SystemInfo;
    public UISprite m_Sprite_SystemInfoPVPBG;
    public UISprite m_Sprite_PVP1;

    public override void InitView()
    {
        if ((null == gameObject))
        {
            return;
        }
        m_Sprite_SystemInfoBG = gameObject.transform.FindChild("m_Sprite_SystemInfoBG").GetComponent<UISprite>();
        m_Label_SystemInfo = gameObject.transform.FindChild("ChatPanel/m_Label_SystemInfo").GetComponent<UILabel>();
        m_Sprite_SystemInfoPVPBG = gameObject.transform.FindChild("m_Sprite_SystemInfoPVPBG").GetComponent<UISprite>();
        m_Sprite_PVP1 = gameObject.transform.FindChild("m_Sprite_PVP1").GetComponent<UISprite>();
    }
}
