/*
 * Caches references to the achievement tip panel's sprites and labels by looking them up under the
 * "m_uipos" child, so the dialog can fill them without searching again.
 */
using UnityEngine;

//=========================================================
//                      	UI 信息
//=========================================================
public class UI_AchievementCompleteUI : UIScriptInfo
{
    public GameObject m_uipos;
    public UISprite m_RewardItemPos;
    public UISprite m_Sprite_Iconquality;
    public UILabel m_Label_name;
    public UILabel m_Label_Describe;
    public UILabel m_Effects_L;
    public UILabel m_Effects_R;

    public override void InitView()
    {
        // With no game object there is nothing to look up, and every field stays unset.
        if (null == this.gameObject)
            return;

        //load UI items
        m_uipos = this.gameObject.transform.FindChild( "m_uipos" ).gameObject;
        m_RewardItemPos = this.gameObject.transform.FindChild( "m_uipos/m_RewardItemPos" ).GetComponent<UISprite>();
        m_Sprite_Iconquality = this.gameObject.transform.FindChild( "m_uipos/m_Sprite_Iconquality" ).GetComponent<UISprite>();
        m_Label_name = this.gameObject.transform.FindChild( "m_uipos/m_Label_name" ).GetComponent<UILabel>();
        m_Label_Describe = this.gameObject.transform.FindChild( "m_uipos/m_Label_Describe" ).GetComponent<UILabel>();
        m_Effects_L = this.gameObject.transform.FindChild( "m_uipos/m_Effects_L" ).GetComponent<UILabel>();
        m_Effects_R = this.gameObject.transform.FindChild( "m_uipos/m_Effects_R" ).GetComponent<UILabel>();
        // InitArray, InitArray2 and InitCloneObj have empty bodies, so these calls change nothing.
        InitArray();
        InitCloneObj();
    }

    private void InitArray()
    {
        InitArray2();
    }
    private void InitArray2()
    {
    }

    private void InitCloneObj()
    {
    }

};
