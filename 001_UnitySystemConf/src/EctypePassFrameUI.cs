/*
 * Caches references to the widgets of a pass-frame screen so other code can reach them through
 * public fields. InitView walks fixed slash-separated paths under this object's transform with
 * Transform.FindChild. It reads each node either as a GameObject or as its UISprite or UILabel
 * component. Nothing else in the class assigns the fields, so they stay at their prior values
 * (null by default) until InitView has run on a non-null gameObject. The paths mirror the prefab's
 * hierarchy, so renaming or moving a node there means updating the matching string here.
 */
using UnityEngine;

public class EctypePassFrameUI : UIScriptInfo
{
    /// <summary>
    /// Root node fetched first in InitView; every lookup path in this class begins with its name.
    /// </summary>
    public GameObject m_uipos;
    public GameObject m_TopTitle;
    public UISprite m_Sprite_TopBG;
    public UILabel m_Label_LevelTitle;
    public GameObject m_Close;
    public GameObject m_EnemylineupGroup;
    public GameObject m_Enter;
    public UILabel m_Label_NeedPower;
    public GameObject m_GameObject_LockSweep;
    public UILabel m_Label_unlockSweep;
    public GameObject m_GameObject_Sweep;
    public GameObject m_Onesweep;
    public GameObject m_sweepTimes;
    public UILabel m_Label_sweepTimes;
    /// <summary>
    /// Group node whose children m_Button_TodayLeftBuy and m_Label_TodayLeftPrice are found by
    /// extending its path.
    /// </summary>
    public GameObject m_GameObject_TodayLeft;
    public GameObject m_Button_TodayLeftBuy;
    public UILabel m_Label_TodayLeftPrice;
    public UILabel m_Label_Descript;
    public UILabel m_Label_FlagTitle;
    public UILabel m_Label_miniTitle2;
    public UILabel m_Label_miniTitle3;
    public UISprite m_Effect_miniTitle3;
    public GameObject m_PassItemGroup;
    public GameObject m_Button_PassItem;
    public UISprite m_Sprite_AchievementDonePicList;
    public UISprite m_Sprite_lock;
    public UISprite m_Sprite_MapShaderLeft;
    public UISprite m_Sprite_MapShaderRight;
    public UISprite m_Sprite_EctypeOn;
    public UISprite m_Sprite_EctypeBG;
    public UISprite m_Sprite_EctypeHead;
    /// <summary>
    /// Three star sprites kept as separate fields rather than an array, each resolved by its own
    /// path under the pass item button.
    /// </summary>
    public UISprite m_Sprite_star1;
    public UISprite m_Sprite_star2;
    public UISprite m_Sprite_star3;
    public UILabel m_Title;
    public UISprite m_Sprite_starlost;
    public UISprite m_Sprite_EctypeBossLogo;
    /// <summary>
    /// Each reward label below has its sprite as a child node, so every label and sprite pair
    /// shares a path prefix.
    /// </summary>
    public GameObject m_Reward;
    public UILabel m_Label_Reward1;
    public UISprite m_Sprite_Reward1;
    public UILabel m_Label_Reward2;
    public UISprite m_Sprite_Reward2;
    public UILabel m_Label_Reward3;
    public UISprite m_Sprite_Reward3;
    /// <summary>
    /// Holds the UISprite on this node, not the GameObject; callers that need the node itself go
    /// through the sprite's gameObject property.
    /// </summary>
    public UISprite m_RewardItemGroup;
    public UISprite m_Sprite_AchievementDonePicInfo;
    public GameObject m_GameObject_HardType;
    public GameObject m_EctypeMenuPos;
    public UISprite m_Sprite_baoxiang;
    public GameObject m_GameObject_RewardReady;
    public UISprite m_Sprite_light1;
    /// <summary>
    /// Parent of m_Label_TodayLeft, which lives under this node and not under
    /// m_GameObject_TodayLeft despite the shared name.
    /// </summary>
    public GameObject m_GameObject_LeftTime;
    public UILabel m_Label_TodayLeft;

	/// <summary>
	/// Fills every field from the prefab hierarchy; it must run before any field is read.
	/// </summary>
	public override void InitView()
	{
		// Returning here leaves every field untouched rather than clearing it.
		if (this.gameObject == null)
			return;
        // FindChild returns null when any name on the path has no match, and the following
        // .gameObject or GetComponent call then throws; InitView stops at that line and all later
        // fields stay unassigned.
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_TopTitle = this.gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
        // GetComponent returns null instead of throwing when the node exists but has no UISprite,
        // so a wrong component type shows up only when the field is first used.
        m_Sprite_TopBG = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
        m_Label_LevelTitle = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Label_LevelTitle").GetComponent<UILabel>();
        m_Close = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Close").gameObject;
        // From here the paths run through Anchor_Bottom/GameObject_EctypePassFrame, which has no
        // field of its own; renaming or moving that node breaks every lookup after this one.
        m_EnemylineupGroup = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_EnemylineupGroup").gameObject;
        m_Enter = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Enter").gameObject;
        // Nested inside the m_Enter node, so moving m_Enter in the prefab means changing both this
        // path and the one above.
        m_Label_NeedPower = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Enter/m_Label_NeedPower").GetComponent<UILabel>();
        m_GameObject_LockSweep = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_GameObject_LockSweep").gameObject;
        m_Label_unlockSweep = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_GameObject_LockSweep/m_Label_unlockSweep").GetComponent<UILabel>();
        m_GameObject_Sweep = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_GameObject_Sweep").gameObject;
        m_Onesweep = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_GameObject_Sweep/m_Onesweep").gameObject;
        m_sweepTimes = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_GameObject_Sweep/m_sweepTimes").gameObject;
        m_Label_sweepTimes = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_GameObject_Sweep/m_sweepTimes/m_Label_sweepTimes").GetComponent<UILabel>();
        m_GameObject_TodayLeft = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_GameObject_TodayLeft").gameObject;
        m_Button_TodayLeftBuy = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_GameObject_TodayLeft/m_Button_TodayLeftBuy").gameObject;
        m_Label_TodayLeftPrice = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_GameObject_TodayLeft/m_Label_TodayLeftPrice").GetComponent<UILabel>();
        m_Label_Descript = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Label_Descript").GetComponent<UILabel>();
        m_Label_FlagTitle = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Label_FlagTitle").GetComponent<UILabel>();
        // Both miniTitle labels sit under the same Other/GameObject_miniTitle2 parent, and neither
        // intermediate node is stored.
        m_Label_miniTitle2 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/Other/GameObject_miniTitle2/m_Label_miniTitle2").GetComponent<UILabel>();
        m_Label_miniTitle3 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/Other/GameObject_miniTitle2/m_Label_miniTitle3").GetComponent<UILabel>();
        // A child of the m_Label_miniTitle3 node, so it moves with that label and is hidden
        // whenever the label's node is inactive.
        m_Effect_miniTitle3 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/Other/GameObject_miniTitle2/m_Label_miniTitle3/m_Effect_miniTitle3").GetComponent<UISprite>();
        m_PassItemGroup = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup").gameObject;
        m_Button_PassItem = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup/m_Button_PassItem").gameObject;
        // Everything through m_Sprite_EctypeBossLogo is found under the one m_Button_PassItem
        // node, so these fields belong to a single button, not to a list of them.
        m_Sprite_AchievementDonePicList = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup/m_Button_PassItem/m_Sprite_AchievementDonePicList").GetComponent<UISprite>();
        m_Sprite_lock = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup/m_Button_PassItem/m_Sprite_lock").GetComponent<UISprite>();
        // Both MapShader sprites hang under m_Sprite_lock rather than directly under the button,
        // so they are hidden whenever the lock node is inactive.
        m_Sprite_MapShaderLeft = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup/m_Button_PassItem/m_Sprite_lock/m_Sprite_MapShaderLeft").GetComponent<UISprite>();
        m_Sprite_MapShaderRight = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup/m_Button_PassItem/m_Sprite_lock/m_Sprite_MapShaderRight").GetComponent<UISprite>();
        m_Sprite_EctypeOn = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup/m_Button_PassItem/m_Sprite_EctypeOn").GetComponent<UISprite>();
        m_Sprite_EctypeBG = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup/m_Button_PassItem/m_Sprite_EctypeBG").GetComponent<UISprite>();
        m_Sprite_EctypeHead = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup/m_Button_PassItem/m_Sprite_EctypeHead").GetComponent<UISprite>();
        m_Sprite_star1 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup/m_Button_PassItem/m_Sprite_star1").GetComponent<UISprite>();
        m_Sprite_star2 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup/m_Button_PassItem/m_Sprite_star2").GetComponent<UISprite>();
        m_Sprite_star3 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup/m_Button_PassItem/m_Sprite_star3").GetComponent<UISprite>();
        // A UILabel on the pass item button, unlike the GameObject field of the same name in
        // HardTypePassFrameUI.
        m_Title = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup/m_Button_PassItem/m_Title").GetComponent<UILabel>();
        m_Sprite_starlost = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup/m_Button_PassItem/m_Sprite_starlost").GetComponent<UISprite>();
        m_Sprite_EctypeBossLogo = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_PassItemGroup/m_Button_PassItem/m_Sprite_EctypeBossLogo").GetComponent<UISprite>();
        // Each reward sprite below is looked up by appending its name to its label's path, one
        // level deeper than the label.
        m_Reward = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Reward").gameObject;
        m_Label_Reward1 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Reward/m_Label_Reward1").GetComponent<UILabel>();
        m_Sprite_Reward1 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Reward/m_Label_Reward1/m_Sprite_Reward1").GetComponent<UISprite>();
        m_Label_Reward2 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Reward/m_Label_Reward2").GetComponent<UILabel>();
        m_Sprite_Reward2 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Reward/m_Label_Reward2/m_Sprite_Reward2").GetComponent<UISprite>();
        m_Label_Reward3 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Reward/m_Label_Reward3").GetComponent<UILabel>();
        m_Sprite_Reward3 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Reward/m_Label_Reward3/m_Sprite_Reward3").GetComponent<UISprite>();
        m_RewardItemGroup = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_RewardItemGroup").GetComponent<UISprite>();
        m_Sprite_AchievementDonePicInfo = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Sprite_AchievementDonePicInfo").GetComponent<UISprite>();
        m_GameObject_HardType = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_GameObject_HardType").gameObject;
        m_EctypeMenuPos = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_EctypeMenuPos").gameObject;
        // m_GameObject_RewardReady and m_Sprite_light1 are nested under this node, so their
        // lookups depend on this name as well.
        m_Sprite_baoxiang = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Sprite_baoxiang").GetComponent<UISprite>();
        m_GameObject_RewardReady = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Sprite_baoxiang/m_GameObject_RewardReady").gameObject;
        m_Sprite_light1 = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_Sprite_baoxiang/m_GameObject_RewardReady/m_Sprite_light1").GetComponent<UISprite>();
        m_GameObject_LeftTime = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_GameObject_LeftTime").gameObject;
        // Last lookup; it needs the m_GameObject_LeftTime node resolved just above to exist at the
        // same place.
        m_Label_TodayLeft = this.gameObject.transform.FindChild("m_uipos/Anchor_Bottom/GameObject_EctypePassFrame/m_GameObject_LeftTime/m_Label_TodayLeft").GetComponent<UILabel>();
	}
}
