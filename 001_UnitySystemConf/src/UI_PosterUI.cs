/*
 * Caches references to a background sprite, a picture sprite, a close button and three step nodes,
 * all under m_uipos. InitView resolves them by path and does nothing when gameObject is null.
 */
using UnityEngine;

public class UI_PosterUI : UIScriptInfo
{
 	public UnityEngine.GameObject m_uipos;
 	public UISprite m_Sprite_BlackBG;
 	public UISprite m_Sprite_PosterPic;
 	public UnityEngine.GameObject m_Button_Close;
 	public UnityEngine.GameObject m_ViewStep;
 	public UnityEngine.GameObject m_Step;
 	public UnityEngine.GameObject m_StepGap;

    public override void InitView()
    {
        if ((UnityEngine.Object)this.gameObject == null)
        {
            return;
        }
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_Sprite_BlackBG = this.gameObject.transform.FindChild("m_uipos/m_Sprite_BlackBG").GetComponent<UISprite>();
        // PosterFrame is a grouping node without a field, and only the sprite inside it is cached.
        m_Sprite_PosterPic = this.gameObject.transform.FindChild("m_uipos/PosterFrame/m_Sprite_PosterPic").GetComponent<UISprite>();
        m_Button_Close = this.gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
        m_ViewStep = this.gameObject.transform.FindChild("m_uipos/m_ViewStep").gameObject;
        // m_Step and m_StepGap are children of m_ViewStep. They are fetched by full path rather
        // than through the m_ViewStep field, so they resolve the same way whatever order these
        // lines run in.
        m_Step = this.gameObject.transform.FindChild("m_uipos/m_ViewStep/m_Step").gameObject;
        m_StepGap = this.gameObject.transform.FindChild("m_uipos/m_ViewStep/m_StepGap").gameObject;
    }
}
