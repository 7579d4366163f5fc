/*
 * Binds a fixed UI hierarchy to public fields: InitView walks slash-separated paths below the
 * attached object's transform and stores each child GameObject, or the sprite or label component
 * on it, so other code can read these fields instead of searching the tree again. The fields stay
 * null until InitView has run on a live object.
 */
using UnityEngine;

public class UI_ReLoadingUI : UIScriptInfo
{
    /// <summary>
    /// Root of every path looked up below; the m_Retry, m_Exit and m_Waiting groups each hold their
    /// own tip label, buttons or sprite beneath it.
    /// </summary>
    public GameObject m_uipos = null;
    public UISprite m_Sprite_BlackBG = null;
    public UISprite m_Sprite_juhua = null;
    public UILabel m_Label_Tips = null;
    public GameObject m_Retry = null;
    public UILabel m_Label_RetryTip = null;
    public GameObject m_Button_Retry = null;
    public GameObject m_Button_Exit = null;
    public GameObject m_Exit = null;
    public UILabel m_Label_ExitTip = null;
    public GameObject m_Button_OnlyExit = null;
    public GameObject m_Waiting = null;
    public UISprite m_Sprite_Waitingjuhua = null;

    public override void InitView()
    {
        // Unity's overloaded equality makes this true for a destroyed object as well, and
        // returning here leaves every field null.
        if (gameObject == null)
        {
            return;
        }
        // Every path must exist: a missing segment makes FindChild return null and the chained
        // access throw, leaving the later fields unassigned.
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_Sprite_BlackBG = gameObject.transform.FindChild("m_uipos/m_Sprite_BlackBG").GetComponent<UISprite>();
        m_Sprite_juhua = gameObject.transform.FindChild("m_uipos/m_Sprite_juhua").GetComponent<UISprite>();
        m_Label_Tips = gameObject.transform.FindChild("m_uipos/m_Label_Tips").GetComponent<UILabel>();
        m_Retry = gameObject.transform.FindChild("m_uipos/m_Retry").gameObject;
        m_Label_RetryTip = gameObject.transform.FindChild("m_uipos/m_Retry/m_Label_RetryTip").GetComponent<UILabel>();
        m_Button_Retry = gameObject.transform.FindChild("m_uipos/m_Retry/m_Button_Retry").gameObject;
        m_Button_Exit = gameObject.transform.FindChild("m_uipos/m_Retry/m_Button_Exit").gameObject;
        m_Exit = gameObject.transform.FindChild("m_uipos/m_Exit").gameObject;
        m_Label_ExitTip = gameObject.transform.FindChild("m_uipos/m_Exit/m_Label_ExitTip").GetComponent<UILabel>();
        m_Button_OnlyExit = gameObject.transform.FindChild("m_uipos/m_Exit/m_Button_OnlyExit").gameObject;
        m_Waiting = gameObject.transform.FindChild("m_uipos/m_Waiting").gameObject;
        m_Sprite_Waitingjuhua = gameObject.transform.FindChild("m_uipos/m_Waiting/m_Sprite_Waitingjuhua").GetComponent<UISprite>();
    }
}
