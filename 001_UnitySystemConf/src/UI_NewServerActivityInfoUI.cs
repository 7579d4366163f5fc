/*
 * Binds one reward entry of a new-server activity list. A background sprite and a reward container
 * sit under m_uipos. Inside the container are an item anchor and a m_GetItemGroup holding the
 * completion sprite, claim button, condition texts, a hero count label and three further buttons.
 * InitView resolves everything by full path from the root, so each lookup repeats the shared
 * prefix and every intermediate name must match the prefab.
 */
using UnityEngine;

public class UI_NewServerActivityInfoUI : UIScriptInfo 
{   
    public GameObject m_uipos;
    public UISprite m_Sprite_Bg;
    public GameObject m_GameObject_Reward;
    public GameObject m_RewardItemPos;
    public GameObject m_GetItemGroup;
    public UISprite m_Sprite_Complete;
    public GameObject m_ButtonGet;
    public UISprite m_Background_ButtonGet;
    public UILabel m_Label_ButtonGet;
    public UILabel m_Label_RewardCondition;
    public UILabel m_Label_ConditionNum;
    public GameObject m_Button_noget;
    public UILabel m_Label_HeroNum;
    public GameObject m_Button_charge;
    public GameObject m_Button_goplay;
    public UILabel m_Label_RewardLb;
    public UISprite m_Sprite_ConditionNum;

    public override void InitView()
    {
        if (gameObject == null)
        {
            return;
        }
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject as GameObject; 
        m_Sprite_Bg = (UISprite)gameObject.transform.FindChild("m_uipos/m_Sprite_Bg").GetComponent<UISprite>(); 
        m_GameObject_Reward = gameObject.transform.FindChild("m_uipos/m_GameObject_Reward").gameObject as GameObject; 
        // m_RewardItemPos and m_GetItemGroup are siblings under the reward container, so the item
        // anchor lies outside the group that holds the buttons.
        m_RewardItemPos = gameObject.transform.FindChild("m_uipos/m_GameObject_Reward/m_RewardItemPos").gameObject as GameObject; 
        m_GetItemGroup = gameObject.transform.FindChild("m_uipos/m_GameObject_Reward/m_GetItemGroup").gameObject as GameObject; 
        m_Sprite_Complete = (UISprite)gameObject.transform.FindChild("m_uipos/m_GameObject_Reward/m_GetItemGroup/m_Sprite_Complete").GetComponent<UISprite>(); 
        // The claim button is cached as a GameObject, with its background sprite and caption label
        // fetched from its children on the next two lines.
        m_ButtonGet = gameObject.transform.FindChild("m_uipos/m_GameObject_Reward/m_GetItemGroup/m_ButtonGet").gameObject as GameObject; 
        m_Background_ButtonGet = (UISprite)gameObject.transform.FindChild("m_uipos/m_GameObject_Reward/m_GetItemGroup/m_ButtonGet/m_Background_ButtonGet").GetComponent<UISprite>(); 
        m_Label_ButtonGet = (UILabel)gameObject.transform.FindChild("m_uipos/m_GameObject_Reward/m_GetItemGroup/m_ButtonGet/m_Label_ButtonGet").GetComponent<UILabel>(); 
        // The condition text, its number and the number's sprite are separate siblings; the sprite
        // is looked up last, after the buttons.
        m_Label_RewardCondition = (UILabel)gameObject.transform.FindChild("m_uipos/m_GameObject_Reward/m_GetItemGroup/m_Label_RewardCondition").GetComponent<UILabel>(); 
        m_Label_ConditionNum = (UILabel)gameObject.transform.FindChild("m_uipos/m_GameObject_Reward/m_GetItemGroup/m_Label_ConditionNum").GetComponent<UILabel>(); 
        m_Button_noget = gameObject.transform.FindChild("m_uipos/m_GameObject_Reward/m_GetItemGroup/m_Button_noget").gameObject as GameObject; 
        m_Label_HeroNum = (UILabel)gameObject.transform.FindChild("m_uipos/m_GameObject_Reward/m_GetItemGroup/m_Label_HeroNum").GetComponent<UILabel>(); 
        // The noget, charge and goplay buttons are cached as bare GameObjects, and no label of
        // their own is looked up.
        m_Button_charge = gameObject.transform.FindChild("m_uipos/m_GameObject_Reward/m_GetItemGroup/m_Button_charge").gameObject as GameObject; 
        m_Button_goplay = gameObject.transform.FindChild("m_uipos/m_GameObject_Reward/m_GetItemGroup/m_Button_goplay").gameObject as GameObject; 
        m_Label_RewardLb = (UILabel)gameObject.transform.FindChild("m_uipos/m_GameObject_Reward/m_GetItemGroup/m_Label_RewardLb").GetComponent<UILabel>(); 
        m_Sprite_ConditionNum = (UISprite)gameObject.transform.FindChild("m_uipos/m_GameObject_Reward/m_GetItemGroup/m_Sprite_ConditionNum").GetComponent<UISprite>(); 
    } 
}
