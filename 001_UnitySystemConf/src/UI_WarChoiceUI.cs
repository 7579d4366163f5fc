/*
 * Caches references to one choice entry's objects. An information group, m_ActInfo, and a locked
 * group, m_ActLocked, sit side by side under m_uipos, each with its own background, frame and
 * title labels. Lookups use fixed child paths, so the object tree must match them. A missing node
 * makes the chained .gameObject or GetComponent call throw, and a missing component leaves its
 * field null.
 */
using UnityEngine;

public class UI_WarChoiceUI : UIScriptInfo
{
    public GameObject m_uipos;
    public GameObject m_ActInfo;
    public UILabel m_Label_RewardItem;
    public UILabel m_Label_LeftTime;
    public UILabel m_Label_ResetTime;
    public GameObject m_EliteComming;
    public GameObject m_Title;
    public UILabel m_Label_Title;
    public UILabel m_Label_TitleShadow;
    public UISprite m_Sprite_warbg;
    public UISprite m_Sprite_warbgFrame;
    public GameObject m_Button_war;
    public GameObject m_ActLocked;
    public UISprite m_Sprite_warbg_Locked;
    public UISprite m_Sprite_LockedShadow;
    public UISprite m_Sprite_warbgFrame_Locked;
    public UILabel m_Label_LockedText;
    public UILabel m_Label_Title_Locked;
    public UILabel m_Label_TitleShadow_Locked;
    public UISprite m_Sprite_EventMark;
    public GameObject m_GameObject_DoubleMark;
    public UILabel m_Label_TimeLast;
    public GameObject m_GameObject_HeveReward;
    public UILabel m_Label_HeveRewardNum;

    public override void InitView()
    {
        // With no root object nothing is looked up, and the fields keep their previous values.
        if ((null == gameObject))
        {
            return;
        }
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_ActInfo = gameObject.transform.FindChild("m_uipos/m_ActInfo").gameObject;
        // RewardText and Times are uncached grouping nodes: the reward label sits under the first,
        // and the left-time and reset-time labels under the second.
        m_Label_RewardItem = gameObject.transform.FindChild("m_uipos/m_ActInfo/RewardText/m_Label_RewardItem").GetComponent<UILabel>();
        m_Label_LeftTime = gameObject.transform.FindChild("m_uipos/m_ActInfo/Times/m_Label_LeftTime").GetComponent<UILabel>();
        m_Label_ResetTime = gameObject.transform.FindChild("m_uipos/m_ActInfo/Times/m_Label_ResetTime").GetComponent<UILabel>();
        m_EliteComming = gameObject.transform.FindChild("m_uipos/m_ActInfo/m_EliteComming").gameObject;
        m_Title = gameObject.transform.FindChild("m_uipos/m_ActInfo/m_Title").gameObject;
        m_Label_Title = gameObject.transform.FindChild("m_uipos/m_ActInfo/m_Title/m_Label_Title").GetComponent<UILabel>();
        m_Label_TitleShadow = gameObject.transform.FindChild("m_uipos/m_ActInfo/m_Title/m_Label_TitleShadow").GetComponent<UILabel>();
        m_Sprite_warbg = gameObject.transform.FindChild("m_uipos/m_ActInfo/m_Sprite_warbg").GetComponent<UISprite>();
        m_Sprite_warbgFrame = gameObject.transform.FindChild("m_uipos/m_ActInfo/m_Sprite_warbgFrame").GetComponent<UISprite>();
        m_Button_war = gameObject.transform.FindChild("m_uipos/m_Button_war").gameObject;
        m_ActLocked = gameObject.transform.FindChild("m_uipos/m_ActLocked").gameObject;
        // The locked group repeats the background, frame and title pair with _Locked names, and
        // adds a shadow sprite and a lock text label.
        m_Sprite_warbg_Locked = gameObject.transform.FindChild("m_uipos/m_ActLocked/m_Sprite_warbg_Locked").GetComponent<UISprite>();
        m_Sprite_LockedShadow = gameObject.transform.FindChild("m_uipos/m_ActLocked/m_Sprite_LockedShadow").GetComponent<UISprite>();
        m_Sprite_warbgFrame_Locked = gameObject.transform.FindChild("m_uipos/m_ActLocked/m_Sprite_warbgFrame_Locked").GetComponent<UISprite>();
        m_Label_LockedText = gameObject.transform.FindChild("m_uipos/m_ActLocked/m_Label_LockedText").GetComponent<UILabel>();
        // Title_Locked is an uncached grouping node holding both locked title labels.
        m_Label_Title_Locked = gameObject.transform.FindChild("m_uipos/m_ActLocked/Title_Locked/m_Label_Title_Locked").GetComponent<UILabel>();
        m_Label_TitleShadow_Locked = gameObject.transform.FindChild("m_uipos/m_ActLocked/Title_Locked/m_Label_TitleShadow_Locked").GetComponent<UILabel>();
        m_Sprite_EventMark = gameObject.transform.FindChild("m_uipos/m_Sprite_EventMark").GetComponent<UISprite>();
        m_GameObject_DoubleMark = gameObject.transform.FindChild("m_uipos/m_GameObject_DoubleMark").gameObject;
        m_Label_TimeLast = gameObject.transform.FindChild("m_uipos/m_Label_TimeLast").GetComponent<UILabel>();
        // m_GameObject_HeveReward and its count label are children of m_Label_TimeLast, so
        // deactivating the time label's object also hides them.
        m_GameObject_HeveReward = gameObject.transform.FindChild("m_uipos/m_Label_TimeLast/m_GameObject_HeveReward").gameObject;
        m_Label_HeveRewardNum = gameObject.transform.FindChild("m_uipos/m_Label_TimeLast/m_GameObject_HeveReward/m_Label_HeveRewardNum").GetComponent<UILabel>();
    }
}
