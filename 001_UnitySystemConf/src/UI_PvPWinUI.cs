/*
 * Binds the nodes of a window with two player entries and a victory header to fields. When the
 * root exists, InitView resolves each field by a full path from the root. It keeps the GameObject
 * for buttons and icon anchors and the UILabel or UISprite component for text and images. The
 * lines for player 1 and player 2 differ only in that digit, so a change to one side's hierarchy
 * needs a matching edit on the other.
 */
using UnityEngine;

public class UI_PvPWinUI : UIScriptInfo
{
    public GameObject m_uipos;
    public GameObject m_GameObject_Bg;
    public UILabel m_Label_PlayerRankNum1;
    public GameObject m_PlayerIconPos1;
    public UILabel m_Label_PlayerName1;
    public UILabel m_Label_PlayerRankNum2;
    public GameObject m_PlayerIconPos2;
    public UILabel m_Label_PlayerName2;
    public GameObject m_Button_confirm;
    public UILabel m_Label_confirm;
    public GameObject m_GameObject_Victory;
    public UISprite m_Sprite_Gear1;
    public GameObject m_GameObject_Title;
    public UILabel m_Label_Title1;
    public UILabel m_Label_Title2;
    public GameObject m_Button_1;
    public GameObject m_Button_2;
    public GameObject m_Button_3;
    public GameObject m_Button_4;

    public override void InitView()
    {
        if (gameObject == null)
        {
            return;
        }
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_GameObject_Bg = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg").gameObject;
        // GameObject_Vs and the two GameObject_PlayerRank nodes are grouping nodes with no fields;
        // only their leaves are kept, and renaming either group breaks all three lookups beneath
        // it.
        m_Label_PlayerRankNum1 = gameObject.transform.FindChild("m_uipos/GameObject_Vs/GameObject_PlayerRank1/m_Label_PlayerRankNum1").GetComponent<UILabel>();
        m_PlayerIconPos1 = gameObject.transform.FindChild("m_uipos/GameObject_Vs/GameObject_PlayerRank1/m_PlayerIconPos1").gameObject;
        m_Label_PlayerName1 = gameObject.transform.FindChild("m_uipos/GameObject_Vs/GameObject_PlayerRank1/m_Label_PlayerName1").GetComponent<UILabel>();
        m_Label_PlayerRankNum2 = gameObject.transform.FindChild("m_uipos/GameObject_Vs/GameObject_PlayerRank2/m_Label_PlayerRankNum2").GetComponent<UILabel>();
        m_PlayerIconPos2 = gameObject.transform.FindChild("m_uipos/GameObject_Vs/GameObject_PlayerRank2/m_PlayerIconPos2").gameObject;
        m_Label_PlayerName2 = gameObject.transform.FindChild("m_uipos/GameObject_Vs/GameObject_PlayerRank2/m_Label_PlayerName2").GetComponent<UILabel>();
        m_Button_confirm = gameObject.transform.FindChild("m_uipos/m_Button_confirm").gameObject;
        m_Label_confirm = gameObject.transform.FindChild("m_uipos/m_Button_confirm/m_Label_confirm").GetComponent<UILabel>();
        // m_Sprite_Gear1 and m_GameObject_Title are children of m_GameObject_Victory, and the two
        // title labels sit one level further down under m_GameObject_Title.
        m_GameObject_Victory = gameObject.transform.FindChild("m_uipos/m_GameObject_Victory").gameObject;
        m_Sprite_Gear1 = gameObject.transform.FindChild("m_uipos/m_GameObject_Victory/m_Sprite_Gear1").GetComponent<UISprite>();
        m_GameObject_Title = gameObject.transform.FindChild("m_uipos/m_GameObject_Victory/m_GameObject_Title").gameObject;
        m_Label_Title1 = gameObject.transform.FindChild("m_uipos/m_GameObject_Victory/m_GameObject_Title/m_Label_Title1").GetComponent<UILabel>();
        m_Label_Title2 = gameObject.transform.FindChild("m_uipos/m_GameObject_Victory/m_GameObject_Title/m_Label_Title2").GetComponent<UILabel>();
        // The four buttons share the parent GameObject_testButton, which has no field; each lookup
        // is independent of the others.
        m_Button_1 = gameObject.transform.FindChild("m_uipos/GameObject_testButton/m_Button_1").gameObject;
        m_Button_2 = gameObject.transform.FindChild("m_uipos/GameObject_testButton/m_Button_2").gameObject;
        m_Button_3 = gameObject.transform.FindChild("m_uipos/GameObject_testButton/m_Button_3").gameObject;
        m_Button_4 = gameObject.transform.FindChild("m_uipos/GameObject_testButton/m_Button_4").gameObject;
    }
}
