/*
 * Binds the reward panel's prefab nodes to fields: InitView looks up each node by a fixed path
 * from the root and keeps it as a GameObject or as its UILabel or UISprite. One group under
 * m_Sprite_RewardView covers a single reward entry with its item area, claim group and name. The
 * other group, under m_uipos, holds the close button, the background sprites and the player's
 * score label.
 */
using UnityEngine;

public class UI_UnionPvPRewardUI : UIScriptInfo
{
    /// <summary>
    /// The name says sprite, but InitView stores the node's .gameObject here, not a UISprite
    /// component.
    /// </summary>
    public GameObject m_Sprite_RewardView;

    public GameObject m_GameObject_RewardPos;

    public GameObject m_RewardInfo;

    public UISprite m_Sprite_InfoBg;

    public GameObject m_GameObject_ItemInfo;

    public GameObject m_RewardItemPos;

    /// <summary>
    /// Claim group: the complete sprite and the get button both sit under m_GetItemGroup, and the
    /// button's background and label are one level further down.
    /// </summary>
    public GameObject m_GetItemGroup;

    public UISprite m_Sprite_Complete;

    public GameObject m_ButtonGet;

    public UISprite m_Background_ButtonGet;

    public UILabel m_Label_ButtonGet;

    public GameObject m_InfoName;

    public UILabel m_Label_InfoName;

    public GameObject m_uipos;

    public GameObject m_Button_Close;

    public UISprite m_Sprite_bg1;

    public UISprite m_Sprite_bg2;

    public UISprite m_Sprite_bg4;

    public UISprite m_Sprite_title;

    public UISprite m_Sprite_bgblack;

    public GameObject m_GameObject_MyScore;

    public UILabel m_Label_MyScoreNum;

    /// <summary>
    /// Uses the same lookup pattern as the ranking panel. All paths are full paths from the root,
    /// so the assignments have no order dependency. A missing node makes FindChild return null, and
    /// the chained access then throws, leaving later fields unset.
    /// </summary>
    public override void InitView()
    {
        // A null gameObject returns at once and leaves every field untouched.
        if(null == gameObject)
        {
            return;
        }
        m_Sprite_RewardView = gameObject.transform.FindChild("m_Sprite_RewardView").gameObject;
        m_GameObject_RewardPos = gameObject.transform.FindChild("m_Sprite_RewardView/m_GameObject_RewardPos").gameObject;
        m_RewardInfo = gameObject.transform.FindChild("m_Sprite_RewardView/m_GameObject_RewardPos/m_RewardInfo").gameObject;
        m_Sprite_InfoBg = gameObject.transform.FindChild("m_Sprite_RewardView/m_GameObject_RewardPos/m_RewardInfo/m_Sprite_InfoBg").GetComponent<UISprite>();
        m_GameObject_ItemInfo = gameObject.transform.FindChild("m_Sprite_RewardView/m_GameObject_RewardPos/m_RewardInfo/m_GameObject_ItemInfo").gameObject;
        m_RewardItemPos = gameObject.transform.FindChild("m_Sprite_RewardView/m_GameObject_RewardPos/m_RewardInfo/m_GameObject_ItemInfo/m_RewardItemPos").gameObject;
        m_GetItemGroup = gameObject.transform.FindChild("m_Sprite_RewardView/m_GameObject_RewardPos/m_RewardInfo/m_GameObject_ItemInfo/m_GetItemGroup").gameObject;
        m_Sprite_Complete = gameObject.transform.FindChild("m_Sprite_RewardView/m_GameObject_RewardPos/m_RewardInfo/m_GameObject_ItemInfo/m_GetItemGroup/m_Sprite_Complete").GetComponent<UISprite>();
        m_ButtonGet = gameObject.transform.FindChild("m_Sprite_RewardView/m_GameObject_RewardPos/m_RewardInfo/m_GameObject_ItemInfo/m_GetItemGroup/m_ButtonGet").gameObject;
        m_Background_ButtonGet = gameObject.transform.FindChild("m_Sprite_RewardView/m_GameObject_RewardPos/m_RewardInfo/m_GameObject_ItemInfo/m_GetItemGroup/m_ButtonGet/m_Background_ButtonGet").GetComponent<UISprite>();
        m_Label_ButtonGet = gameObject.transform.FindChild("m_Sprite_RewardView/m_GameObject_RewardPos/m_RewardInfo/m_GameObject_ItemInfo/m_GetItemGroup/m_ButtonGet/m_Label_ButtonGet").GetComponent<UILabel>();
        m_InfoName = gameObject.transform.FindChild("m_Sprite_RewardView/m_GameObject_RewardPos/m_RewardInfo/m_InfoName").gameObject;
        m_Label_InfoName = gameObject.transform.FindChild("m_Sprite_RewardView/m_GameObject_RewardPos/m_RewardInfo/m_InfoName/m_Label_InfoName").GetComponent<UILabel>();
        // This is the second top-level group; its bgpos sprite paths match those of the ranking
        // panel, so both prefabs share that subtree layout.
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_Button_Close = gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
        m_Sprite_bg1 = gameObject.transform.FindChild("m_uipos/bgpos/m_Sprite_bg1").GetComponent<UISprite>();
        m_Sprite_bg2 = gameObject.transform.FindChild("m_uipos/bgpos/m_Sprite_bg2").GetComponent<UISprite>();
        m_Sprite_bg4 = gameObject.transform.FindChild("m_uipos/bgpos/m_Sprite_bg4").GetComponent<UISprite>();
        m_Sprite_title = gameObject.transform.FindChild("m_uipos/bgpos/m_Sprite_title").GetComponent<UISprite>();
        m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/bgpos/m_Sprite_bgblack").GetComponent<UISprite>();
        // Both the score block and its label are stored, the label being found directly under
        // m_GameObject_MyScore.
        m_GameObject_MyScore = gameObject.transform.FindChild("m_uipos/m_GameObject_MyScore").gameObject;
        m_Label_MyScoreNum = gameObject.transform.FindChild("m_uipos/m_GameObject_MyScore/m_Label_MyScoreNum").GetComponent<UILabel>();
    }
}
