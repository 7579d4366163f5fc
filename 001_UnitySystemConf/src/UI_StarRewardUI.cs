/*
 * Binds the star reward window under m_uipos: a close button, the reward list panel, the current
 * star count, level and name labels, several background sprites and an effect object. InitView
 * stores each as a GameObject or as its UISprite or UILabel component, resolving every path from
 * the root.
 */
using UnityEngine;

public class UI_StarRewardUI : UIScriptInfo
{
    public GameObject m_uipos;
    public GameObject m_Close_StarReward;
    public GameObject m_GameObject_RewardListPanel;
    public UILabel m_Label_nowstarnums;
    public UISprite m_Sprite_bgblack;
    public UILabel m_Label_CustomsLevel;
    public UILabel m_Label_CustomsName;
    public UISprite m_Sprite_bg2;
    public UISprite m_Sprite_bg4;
    public UISprite m_Sprite_bgm8right;
    public UISprite m_Sprite_bgm8left;
    public GameObject m_GameObject_EffTextTaskDone;



    public override void InitView() 
    {
        if(gameObject == null){
            return;
        }
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_Close_StarReward = gameObject.transform.FindChild("m_uipos/m_Close_StarReward").gameObject;
        // GameObject_RewardList is only a path step. The field points at its child panel, not at
        // the list node itself.
        m_GameObject_RewardListPanel = gameObject.transform.FindChild("m_uipos/GameObject_RewardList/m_GameObject_RewardListPanel").gameObject;
        m_Label_nowstarnums = gameObject.transform.FindChild("m_uipos/Label_nowstarnumsbg/m_Label_nowstarnums").GetComponent<UILabel>();
        m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/StarBG/m_Sprite_bgblack").GetComponent<UISprite>();
        // Both the level and name labels sit three levels under StarBG, through two title sprites
        // that have no fields. Renaming either sprite breaks both lookups.
        m_Label_CustomsLevel = gameObject.transform.FindChild("m_uipos/StarBG/Sprite_Titlebg1/Sprite_Titlebg3/m_Label_CustomsLevel").GetComponent<UILabel>();
        m_Label_CustomsName = gameObject.transform.FindChild("m_uipos/StarBG/Sprite_Titlebg1/Sprite_Titlebg3/m_Label_CustomsName").GetComponent<UILabel>();
        m_Sprite_bg2 = gameObject.transform.FindChild("m_uipos/StarBG/m_Sprite_bg2").GetComponent<UISprite>();
        m_Sprite_bg4 = gameObject.transform.FindChild("m_uipos/StarBG/m_Sprite_bg4").GetComponent<UISprite>();
        m_Sprite_bgm8right = gameObject.transform.FindChild("m_uipos/StarBG/m_Sprite_bgm8right").GetComponent<UISprite>();
        m_Sprite_bgm8left = gameObject.transform.FindChild("m_uipos/StarBG/m_Sprite_bgm8left").GetComponent<UISprite>();
        m_GameObject_EffTextTaskDone = gameObject.transform.FindChild("m_uipos/m_GameObject_EffTextTaskDone").gameObject;
    }
}
