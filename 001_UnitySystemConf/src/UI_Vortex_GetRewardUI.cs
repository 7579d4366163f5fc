/*
 * Caches references to a reward-claim panel's objects by fixed child paths under the root, all
 * below m_GameObject_GetReward. A missing node makes the chained .gameObject or GetComponent call
 * throw, and a missing component leaves its field null.
 */
using UnityEngine;

public class UI_Vortex_GetRewardUI : UIScriptInfo
{
    public GameObject m_GameObject_GetReward;
    public GameObject m_Button_Confirm;
    public GameObject m_HaveGet;
    public GameObject m_NoGet;
    public UISprite m_Background_BuyConfirm2;
    public UISprite m_RewardPos;
    public UILabel m_Label_WinNumTitle;
    public UISprite m_Sprite_BackGround;
    public GameObject m_TuchOpen;
    public UISprite m_TuchOpen_BackGround;

    public override void InitView()
    {
        if ((null == gameObject))
        {
            return;
        }
        m_GameObject_GetReward = gameObject.transform.FindChild("m_GameObject_GetReward").gameObject;
        m_Button_Confirm = gameObject.transform.FindChild("m_GameObject_GetReward/m_Button_Confirm").gameObject;
        // m_HaveGet and m_NoGet are both children of the confirm button, and
        // m_Background_BuyConfirm2 sits inside m_NoGet, so deactivating m_NoGet hides that
        // background too.
        m_HaveGet = gameObject.transform.FindChild("m_GameObject_GetReward/m_Button_Confirm/m_HaveGet").gameObject;
        m_NoGet = gameObject.transform.FindChild("m_GameObject_GetReward/m_Button_Confirm/m_NoGet").gameObject;
        m_Background_BuyConfirm2 = gameObject.transform.FindChild("m_GameObject_GetReward/m_Button_Confirm/m_NoGet/m_Background_BuyConfirm2").GetComponent<UISprite>();
        m_RewardPos = gameObject.transform.FindChild("m_GameObject_GetReward/m_RewardPos").GetComponent<UISprite>();
        // GameObject_titletext is an uncached grouping node above the title label.
        m_Label_WinNumTitle = gameObject.transform.FindChild("m_GameObject_GetReward/GameObject_titletext/m_Label_WinNumTitle").GetComponent<UILabel>();
        m_Sprite_BackGround = gameObject.transform.FindChild("m_GameObject_GetReward/m_Sprite_BackGround").GetComponent<UISprite>();
        m_TuchOpen = gameObject.transform.FindChild("m_GameObject_GetReward/m_TuchOpen").gameObject;
        m_TuchOpen_BackGround = gameObject.transform.FindChild("m_GameObject_GetReward/m_TuchOpen/m_TuchOpen_BackGround").GetComponent<UISprite>();
    }
}
