/*
 * Caches references to the widgets of a second pass-frame screen, in the same way as
 * EctypePassFrameUI. InitView resolves fixed paths under this object's transform into public
 * fields, as GameObjects or as their UISprite or UILabel components. The hierarchy differs: level
 * details sit under GameObject_LeveInt, the title label under a separate level-list branch, and
 * some groups directly under m_uipos. Fields keep their prior values until InitView runs on a
 * non-null gameObject.
 */
using UnityEngine;

public class HardTypePassFrameUI : UIScriptInfo
{
    public GameObject m_uipos;
    public GameObject m_TopTitle;
    public UISprite m_Sprite_TopBG;
    public GameObject m_Button_Close;
    public UILabel m_Label_Title;
    /// <summary>
    /// Stored as a GameObject here, whereas EctypePassFrameUI keeps a UILabel under the same name.
    /// </summary>
    public GameObject m_Title;
    public UILabel m_Label_FlagTitle;
    public GameObject m_EnemylineupGroup;
    public GameObject m_Reward;
    /// <summary>
    /// Holds the UISprite component on this node, not the node itself.
    /// </summary>
    public UISprite m_RewardItemGroup;
    public UISprite m_Sprite_RewardGot;
    public UISprite m_Sprite_RewardBlack;
    public GameObject m_Button_Enter;
    public GameObject m_GameObject_After;
    public GameObject m_Button_EnterAfter;
    public GameObject m_Button_Rush;
    public UILabel m_Label_LevelTitle;
    public GameObject m_EctypeMenuPos;
    public UILabel m_Label_Descript;
    public GameObject m_GameObject_ChallengeDec1;
    public UILabel m_Label_ChallengeDec1;
    public GameObject m_GameObject_ChallengeDec2;
    public UILabel m_Label_ChallengeDec2;
    public GameObject m_GameObject_ChallengeDec3;
    public UILabel m_Label_ChallengeDec3;
    public GameObject m_PassItemGroup;
    public GameObject m_GameObject_FirstWinRewadPos;

	/// <summary>
	/// Must run before any field is read; a path that no longer matches the prefab throws partway
	/// and leaves the remaining fields unset.
	/// </summary>
	public override void InitView()
	{
		// Returning here leaves all fields unchanged rather than cleared.
		if (this.gameObject == null)
			return;
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_TopTitle = this.gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
        m_Sprite_TopBG = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
        m_Button_Close = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Button_Close").gameObject;
        m_Label_Title = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Label_Title").GetComponent<UILabel>();
        // Level details are found under Anchor_Bottom/GameObject_LeveInt, spelled exactly as the
        // prefab node is named; that node has no field of its own.
        m_Title = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_Title").gameObject;
        m_Label_FlagTitle = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_Title/m_Label_FlagTitle").GetComponent<UILabel>();
        m_EnemylineupGroup = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_EnemylineupGroup").gameObject;
        m_Reward = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_Reward").gameObject;
        // The reward sprites are children of m_Reward, so they are hidden whenever that node is
        // inactive.
        m_RewardItemGroup = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_Reward/m_RewardItemGroup").GetComponent<UISprite>();
        m_Sprite_RewardGot = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_Reward/m_Sprite_RewardGot").GetComponent<UISprite>();
        m_Sprite_RewardBlack = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_Reward/m_Sprite_RewardBlack").GetComponent<UISprite>();
        m_Button_Enter = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_Button_Enter").gameObject;
        // m_Button_EnterAfter and m_Button_Rush are children of this node, so deactivating it
        // hides both buttons.
        m_GameObject_After = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_GameObject_After").gameObject;
        m_Button_EnterAfter = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_GameObject_After/m_Button_EnterAfter").gameObject;
        m_Button_Rush = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_LeveInt/m_GameObject_After/m_Button_Rush").gameObject;
        // Comes from a separate GameObject_BG/GameObject_LevelList branch, not from
        // GameObject_LeveInt.
        m_Label_LevelTitle = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_BG/GameObject_LevelList/m_Label_LevelTitle").GetComponent<UILabel>();
        m_EctypeMenuPos = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/m_EctypeMenuPos").gameObject;
        m_Label_Descript = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_miniTitle1/m_Label_Descript").GetComponent<UILabel>();
        // The three ChallengeDec entries each store the group node and the label inside it as
        // separate fields.
        m_GameObject_ChallengeDec1 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_ChallengeDec/m_GameObject_ChallengeDec1").gameObject;
        m_Label_ChallengeDec1 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_ChallengeDec/m_GameObject_ChallengeDec1/m_Label_ChallengeDec1").GetComponent<UILabel>();
        m_GameObject_ChallengeDec2 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_ChallengeDec/m_GameObject_ChallengeDec2").gameObject;
        m_Label_ChallengeDec2 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_ChallengeDec/m_GameObject_ChallengeDec2/m_Label_ChallengeDec2").GetComponent<UILabel>();
        m_GameObject_ChallengeDec3 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_ChallengeDec/m_GameObject_ChallengeDec3").gameObject;
        m_Label_ChallengeDec3 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_ChallengeDec/m_GameObject_ChallengeDec3/m_Label_ChallengeDec3").GetComponent<UILabel>();
        // This group and the first-win position sit directly under m_uipos, outside Anchor_Bottom,
        // while EctypePassFrameUI keeps its m_PassItemGroup deeper in the frame.
        m_PassItemGroup = this.gameObject.transform.FindChild("m_uipos/m_PassItemGroup").gameObject;
        m_GameObject_FirstWinRewadPos = this.gameObject.transform.FindChild("m_uipos/m_GameObject_FirstWinRewadPos").gameObject;
	}
}
