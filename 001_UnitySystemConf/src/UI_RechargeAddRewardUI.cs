/*
 * Looks up the reward dialog's widgets by fixed paths under its own game object and caches them in
 * public fields for the dialog class to read. InitView has to run before any of those fields are
 * used. Each lookup depends on the prefab hierarchy, so a renamed or moved child makes FindChild
 * return null and the following access throw.
 */
using System.Xml.Serialization;
using UnityEngine;

public class UI_RechargeAddRewardUI : UIScriptInfo
{
    public GameObject m_uipos;
    public UILabel m_Label_RechargeTarget;
    public UISprite m_Sprite_bgframemini;
    public GameObject m_Button_BuyConfirm;
    public UISprite m_Background_BuyConfirm;
    public GameObject m_Button_GetConfirm;
    public UISlider m_RechagePrograss;
    public UILabel m_Label_NowRechageValue;
    public GameObject m_Iconpos;
    public UISprite m_Sprite_bg;
    public override void InitView()
    {
        // Without a game object there is nothing to search, so every field stays unset.
        if((null == gameObject))
        {
            return;
        }
        // Every other path starts below m_uipos, so moving that root breaks all the lookups at
        // once.
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_Label_RechargeTarget = gameObject.transform.FindChild("m_uipos/m_Label_RechargeTarget").GetComponent<UILabel>();
        m_Sprite_bgframemini = gameObject.transform.FindChild("m_uipos/uibg/m_Sprite_bgframemini").GetComponent<UISprite>();
        m_Button_BuyConfirm = gameObject.transform.FindChild("m_uipos/m_Button_BuyConfirm").gameObject;
        m_Background_BuyConfirm = gameObject.transform.FindChild("m_uipos/m_Button_BuyConfirm/m_Background_BuyConfirm").GetComponent<UISprite>();
        m_Button_GetConfirm = gameObject.transform.FindChild("m_uipos/m_Button_GetConfirm").gameObject;
        // The value label is a child of the slider, so its path runs through the slider's node.
        m_RechagePrograss = gameObject.transform.FindChild("m_uipos/GameObject_RechagePrograss/m_RechagePrograss").GetComponent<UISlider>();
        m_Label_NowRechageValue = gameObject.transform.FindChild("m_uipos/GameObject_RechagePrograss/m_RechagePrograss/m_Label_NowRechageValue").GetComponent<UILabel>();
        m_Iconpos = gameObject.transform.FindChild("m_uipos/GameObject_ItemIconPos/m_Iconpos").gameObject;
        m_Sprite_bg = gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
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
}
