/*
 * Caches the nodes of one star-reward entry: its title labels, the required-star label and its
 * description, a box effect sprite, and two reward slots, each with money sprites, an item anchor,
 * count, name and icon. It also caches a claim button with its sprite and two labels. InitView
 * walks fixed paths from the root and stores GameObjects or UISprite/UILabel components in public
 * fields. The two reward slots are handled differently: only the second slot's container is kept.
 */
using UnityEngine;

public class UI_StarRewardInfoUI : UIScriptInfo
{
    public UISprite m_GetRewardDone;
    public UILabel m_Label_Title2;
    public UILabel m_Label_NeedStarNumber;
    public UILabel m_Label_Dec1;
    public UISprite m_boxeffectbg;
    public UISprite m_RewardMoney_1;
    public UISprite m_Sprite_RewardMoney1;
    public GameObject m_GameObject_RewardItem1;
    public UILabel m_RewardNum_1;
    public UILabel m_RewardName_1;
    public UISprite m_Sprite_Reward1;
    public GameObject m_Reward_2;
    public UISprite m_RewardMoney_2;
    public UISprite m_Sprite_RewardMoney2;
    public GameObject m_GameObject_RewardItem2;
    public UILabel m_RewardNum_2;
    public UILabel m_RewardName_2;
    public UISprite m_Sprite_Reward2;
    public GameObject m_Button_GetItem;
    public UISprite m_Sprite_GetItem;
    public UILabel m_Label_GetItem;
    public UILabel m_Label_GotItem;
    public UILabel m_Label_Title;



    public override void InitView() 
    {
        if(gameObject == null){
            return;
        }
        // Sits directly under the root, not under the claim button, so it can be shown or hidden
        // independently of m_Button_GetItem.
        m_GetRewardDone = gameObject.transform.FindChild("m_GetRewardDone").GetComponent<UISprite>();
        // Sprite_bgm1 and Label_Title2_1 are only path steps; no field refers to them.
        m_Label_Title2 = gameObject.transform.FindChild("Sprite_bgm1/Label_Title2_1/m_Label_Title2").GetComponent<UILabel>();
        m_Label_NeedStarNumber = gameObject.transform.FindChild("m_Label_NeedStarNumber").GetComponent<UILabel>();
        // Nested inside the required-star label, so it moves and hides along with
        // m_Label_NeedStarNumber.
        m_Label_Dec1 = gameObject.transform.FindChild("m_Label_NeedStarNumber/m_Label_Dec1").GetComponent<UILabel>();
        m_boxeffectbg = gameObject.transform.FindChild("m_boxeffectbg").GetComponent<UISprite>();
        // Reward_1 itself is not stored, unlike m_Reward_2 below, so the first slot can only be
        // changed through its children.
        m_RewardMoney_1 = gameObject.transform.FindChild("Reward_1/m_RewardMoney_1").GetComponent<UISprite>();
        // A child of m_RewardMoney_1, so deactivating the outer sprite also hides this one.
        m_Sprite_RewardMoney1 = gameObject.transform.FindChild("Reward_1/m_RewardMoney_1/m_Sprite_RewardMoney1").GetComponent<UISprite>();
        m_GameObject_RewardItem1 = gameObject.transform.FindChild("Reward_1/m_GameObject_RewardItem1").gameObject;
        m_RewardNum_1 = gameObject.transform.FindChild("Reward_1/m_RewardNum_1").GetComponent<UILabel>();
        m_RewardName_1 = gameObject.transform.FindChild("Reward_1/m_RewardName_1").GetComponent<UILabel>();
        m_Sprite_Reward1 = gameObject.transform.FindChild("Reward_1/m_Sprite_Reward1").GetComponent<UISprite>();
        // The second slot's container is kept as a GameObject, which lets callers toggle the whole
        // slot at once.
        m_Reward_2 = gameObject.transform.FindChild("m_Reward_2").gameObject;
        m_RewardMoney_2 = gameObject.transform.FindChild("m_Reward_2/m_RewardMoney_2").GetComponent<UISprite>();
        m_Sprite_RewardMoney2 = gameObject.transform.FindChild("m_Reward_2/m_RewardMoney_2/m_Sprite_RewardMoney2").GetComponent<UISprite>();
        m_GameObject_RewardItem2 = gameObject.transform.FindChild("m_Reward_2/m_GameObject_RewardItem2").gameObject;
        m_RewardNum_2 = gameObject.transform.FindChild("m_Reward_2/m_RewardNum_2").GetComponent<UILabel>();
        m_RewardName_2 = gameObject.transform.FindChild("m_Reward_2/m_RewardName_2").GetComponent<UILabel>();
        m_Sprite_Reward2 = gameObject.transform.FindChild("m_Reward_2/m_Sprite_Reward2").GetComponent<UISprite>();
        m_Button_GetItem = gameObject.transform.FindChild("m_Button_GetItem").gameObject;
        m_Sprite_GetItem = gameObject.transform.FindChild("m_Button_GetItem/m_Sprite_GetItem").GetComponent<UISprite>();
        // m_Label_GetItem and m_Label_GotItem are separate sibling nodes under the same button, so
        // either can be toggled without affecting the other.
        m_Label_GetItem = gameObject.transform.FindChild("m_Button_GetItem/m_Label_GetItem").GetComponent<UILabel>();
        m_Label_GotItem = gameObject.transform.FindChild("m_Button_GetItem/m_Label_GotItem").GetComponent<UILabel>();
        m_Label_Title = gameObject.transform.FindChild("GameObject_bg/m_Label_Title").GetComponent<UILabel>();
    }
}
