
/// <summary>
/// Caches references to the widgets of a reward screen prefab in public fields, so other code can
/// drive them without searching the hierarchy again. InitView resolves every field once by walking
/// fixed slash-separated paths from the root gameObject. The fields fall under three sibling roots:
/// m_uipos holds the reward panel, m_uiWinPos the victory header and m_uiLosePos the defeat panel.
/// The reward panel repeats one widget group for four slots, indexed 0 to 3 in both field names and
/// node names. Nothing here sets text, sprites or visibility, and every field stays null until
/// InitView has run against a matching hierarchy.
/// </summary>
public class UI_RandomRewardUI : UIScriptInfo
{
    /// <summary>
    /// Root of the reward panel; every later m_uipos/... path in InitView assumes this node is a
    /// direct child of gameObject.
    /// </summary>
    public UnityEngine.GameObject m_uipos;
	public UnityEngine.GameObject m_TopTitle;				//顶部背景
	public UnityEngine.GameObject m_Button_GoHome;			//回主城按钮
	public UISprite m_Sprite_topbg;
	/// <summary>
	/// Lives under GameObject_Countdown, a sibling of m_TopTitle rather than a child of it, so
	/// moving the label in the prefab means editing its path in InitView.
	/// </summary>
	public UILabel m_Label_Countdown;
	public UnityEngine.GameObject m_Anchor_BottomCenter;
	public UnityEngine.GameObject m_GameObject_GetAll;
	public UnityEngine.GameObject m_Button_GetAll;
	public UILabel m_Label_GetAllCostPrice;
	public UILabel m_Label_GetAllPrice;
	public UnityEngine.GameObject m_Button_confirm;
	public UILabel m_Label_confirm;
	/// <summary>
	/// Slot 0 widgets; the fields ending in 1, 2 and 3 repeat the same set for the other slots, and
	/// InitView relies on each slot's nodes carrying the same digit as its fields.
	/// </summary>
	public UISprite m_Sprite_RewardCover0;
	public UISprite m_Sprite_RewardCoverEffect0;
	public UISprite m_Sprite_RewardBg0;
	public UISprite m_Sprite_RewardBgEffect0;
	public UnityEngine.GameObject m_GameObject_RewardIcon0;
	public UISprite m_Sprite_RewardEffect0;
	public UnityEngine.GameObject m_Button_pay0;
	public UnityEngine.GameObject m_GameObject_LineBg0;
	public UILabel m_Label_NeedMoney0;
	public UISprite m_Sprite_NeedMoney0;
	public UISprite m_Sprite_RewardCover1;
	public UISprite m_Sprite_RewardCoverEffect1;
	public UISprite m_Sprite_RewardBg1;
	public UISprite m_Sprite_RewardBgEffect1;
	public UnityEngine.GameObject m_GameObject_RewardIcon1;
	public UISprite m_Sprite_RewardEffect1;
	public UnityEngine.GameObject m_Button_pay1;
	public UnityEngine.GameObject m_GameObject_LineBg1;
	public UISprite m_Sprite_NeedMoney1;
	public UILabel m_Label_NeedMoney1;
	public UISprite m_Sprite_RewardCover2;
	public UISprite m_Sprite_RewardCoverEffect2;
	public UISprite m_Sprite_RewardBg2;
	public UISprite m_Sprite_RewardBgEffect2;
	public UnityEngine.GameObject m_GameObject_RewardIcon2;
	public UISprite m_Sprite_RewardEffect2;
	public UnityEngine.GameObject m_Button_pay2;
	public UnityEngine.GameObject m_GameObject_LineBg2;
	public UISprite m_Sprite_NeedMoney2;
	public UILabel m_Label_NeedMoney2;
	public UISprite m_Sprite_RewardCover3;
	public UISprite m_Sprite_RewardCoverEffect3;
	public UISprite m_Sprite_RewardBg3;
	public UISprite m_Sprite_RewardBgEffect3;
	public UnityEngine.GameObject m_GameObject_RewardIcon3;
	public UISprite m_Sprite_RewardEffect3;
	public UnityEngine.GameObject m_Button_pay3;
	public UnityEngine.GameObject m_GameObject_LineBg3;
	public UISprite m_Sprite_NeedMoney3;
	public UILabel m_Label_NeedMoney3;
	/// <summary>
	/// Three animation buttons, numbered 0 to 2, hang directly off m_uipos rather than inside any
	/// reward slot, so their digit is not tied to a slot by path.
	/// </summary>
	public UnityEngine.GameObject m_Button_Animation0;
	public UnityEngine.GameObject m_Button_Animation1;
	public UnityEngine.GameObject m_Button_Animation2;
	public UnityEngine.GameObject m_Button_Close;
	public UnityEngine.GameObject m_uiWinPos;				//胜利背景
	public UnityEngine.GameObject m_WinHeadBG;
	/// <summary>
	/// All three star background sprites, numbered 3 to 5, sit under a node named Sprite_starBG1
	/// that has no field of its own.
	/// </summary>
	public UISprite m_Sprite_starBG3;
	public UISprite m_Sprite_starBG4;
	public UISprite m_Sprite_starBG5;
	public UISprite m_Sprite_lightBG;
	public UILabel m_Label_VictoryTitle1;
	public UnityEngine.GameObject m_Eff_3StarFlash;
	public UISprite m_Sprite_Star3;
	public UISprite m_Sprite_Star2;
	public UISprite m_Sprite_Star1;
	public UnityEngine.GameObject m_WarMoneyWin;
	public UILabel m_Label_WarMoneyWin;
	/// <summary>
	/// Typed as UILabel, so the m_Effects_Win node must carry a UILabel component or this field
	/// resolves to null.
	/// </summary>
	public UILabel m_Effects_Win;
	public UnityEngine.GameObject m_uiLosePos;				//失败背景
	public UISprite m_Sprite_bg;
	public UISprite m_Sprite_bg2;
	public UnityEngine.GameObject m_WarMoneyLose;
	public UILabel m_Label_WarMoneyLose;
	public UILabel m_Effects_Lose;
	/// <summary>
	/// Lookups run in declaration order. FindChild returns null for a path that is absent from the
	/// prefab, and the following .gameObject or .GetComponent then throws. That ends the method,
	/// leaving every field after the failing line unassigned.
	/// </summary>
	public override void InitView()
	{
        // Without a root there is nothing to search, so every field keeps whatever value it had
        // before the call.
        if (gameObject == null)
        {
            return;
        }
        // A bare name matches only a direct child; the later lines put slashes in the name so that
        // FindChild descends several levels in one call.
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_TopTitle = gameObject.transform.FindChild("m_uipos/Anchor_TopCenter/m_TopTitle").gameObject;
		m_Button_GoHome = gameObject.transform.FindChild("m_uipos/Anchor_TopCenter/m_TopTitle/m_Button_GoHome").gameObject;
		// Unlike the .gameObject lines, a node that exists but lacks the requested component
		// yields null here instead of throwing, so a wrong component type only shows up later,
		// where the field is used.
		m_Sprite_topbg = gameObject.transform.FindChild("m_uipos/Anchor_TopCenter/m_TopTitle/m_Sprite_topbg").GetComponent<UISprite>();
		m_Label_Countdown = gameObject.transform.FindChild("m_uipos/Anchor_TopCenter/GameObject_Countdown/m_Label_Countdown").GetComponent<UILabel>();
		m_Anchor_BottomCenter = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter").gameObject;
		m_GameObject_GetAll = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_GetAll").gameObject;
		m_Button_GetAll = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_GetAll/m_Button_GetAll").gameObject;
		m_Label_GetAllCostPrice = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_GetAll/m_Label_GetAllCostPrice").GetComponent<UILabel>();
		m_Label_GetAllPrice = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_GetAll/m_Label_GetAllPrice").GetComponent<UILabel>();
		m_Button_confirm = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_Button_confirm").gameObject;
		m_Label_confirm = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_Button_confirm/m_Label_confirm").GetComponent<UILabel>();
		// Slot paths follow m_uipos/GameObject_Reward/GameObject_LuckRewardN/...; for N = 2 the
		// pay button resolves at m_uipos/GameObject_Reward/GameObject_LuckReward2/m_Button_pay2.
		// The cover and both background sprites share an uncached GameObject_RewardCoverN parent.
		m_Sprite_RewardCover0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/GameObject_RewardCover0/m_Sprite_RewardCover0").GetComponent<UISprite>();
		// The cover effect is a child of the cover sprite, not a sibling, so deactivating the
		// cover's GameObject also hides its effect.
		m_Sprite_RewardCoverEffect0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/GameObject_RewardCover0/m_Sprite_RewardCover0/m_Sprite_RewardCoverEffect0").GetComponent<UISprite>();
		m_Sprite_RewardBg0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/GameObject_RewardCover0/m_Sprite_RewardBg0").GetComponent<UISprite>();
		m_Sprite_RewardBgEffect0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/GameObject_RewardCover0/m_Sprite_RewardBgEffect0").GetComponent<UISprite>();
		// The icon, pay button and money line are direct children of GameObject_LuckReward0,
		// outside the cover group, so hiding the cover group leaves them visible.
		m_GameObject_RewardIcon0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/m_GameObject_RewardIcon0").gameObject;
		// Likewise, the reward effect is nested inside the icon object and is hidden whenever the
		// icon is deactivated.
		m_Sprite_RewardEffect0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/m_GameObject_RewardIcon0/m_Sprite_RewardEffect0").GetComponent<UISprite>();
		m_Button_pay0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/m_Button_pay0").gameObject;
		m_GameObject_LineBg0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/m_GameObject_LineBg0").gameObject;
		// Slot 0 fetches its money label before its sprite, while slots 1 to 3 fetch the sprite
		// first. Each lookup is independent, so the order only decides which of the pair is left
		// unassigned if the other is missing.
		m_Label_NeedMoney0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/m_GameObject_LineBg0/m_Label_NeedMoney0").GetComponent<UILabel>();
		m_Sprite_NeedMoney0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/m_GameObject_LineBg0/m_Sprite_NeedMoney0").GetComponent<UISprite>();
		m_Sprite_RewardCover1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/GameObject_RewardCover1/m_Sprite_RewardCover1").GetComponent<UISprite>();
		m_Sprite_RewardCoverEffect1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/GameObject_RewardCover1/m_Sprite_RewardCover1/m_Sprite_RewardCoverEffect1").GetComponent<UISprite>();
		m_Sprite_RewardBg1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/GameObject_RewardCover1/m_Sprite_RewardBg1").GetComponent<UISprite>();
		m_Sprite_RewardBgEffect1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/GameObject_RewardCover1/m_Sprite_RewardBgEffect1").GetComponent<UISprite>();
		m_GameObject_RewardIcon1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/m_GameObject_RewardIcon1").gameObject;
		m_Sprite_RewardEffect1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/m_GameObject_RewardIcon1/m_Sprite_RewardEffect1").GetComponent<UISprite>();
		m_Button_pay1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/m_Button_pay1").gameObject;
		m_GameObject_LineBg1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/m_GameObject_LineBg1").gameObject;
		m_Sprite_NeedMoney1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/m_GameObject_LineBg1/m_Sprite_NeedMoney1").GetComponent<UISprite>();
		m_Label_NeedMoney1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/m_GameObject_LineBg1/m_Label_NeedMoney1").GetComponent<UILabel>();
		m_Sprite_RewardCover2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/GameObject_RewardCover2/m_Sprite_RewardCover2").GetComponent<UISprite>();
		m_Sprite_RewardCoverEffect2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/GameObject_RewardCover2/m_Sprite_RewardCover2/m_Sprite_RewardCoverEffect2").GetComponent<UISprite>();
		m_Sprite_RewardBg2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/GameObject_RewardCover2/m_Sprite_RewardBg2").GetComponent<UISprite>();
		m_Sprite_RewardBgEffect2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/GameObject_RewardCover2/m_Sprite_RewardBgEffect2").GetComponent<UISprite>();
		m_GameObject_RewardIcon2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/m_GameObject_RewardIcon2").gameObject;
		m_Sprite_RewardEffect2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/m_GameObject_RewardIcon2/m_Sprite_RewardEffect2").GetComponent<UISprite>();
		m_Button_pay2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/m_Button_pay2").gameObject;
		m_GameObject_LineBg2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/m_GameObject_LineBg2").gameObject;
		m_Sprite_NeedMoney2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/m_GameObject_LineBg2/m_Sprite_NeedMoney2").GetComponent<UISprite>();
		m_Label_NeedMoney2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/m_GameObject_LineBg2/m_Label_NeedMoney2").GetComponent<UILabel>();
		m_Sprite_RewardCover3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/GameObject_RewardCover3/m_Sprite_RewardCover3").GetComponent<UISprite>();
		m_Sprite_RewardCoverEffect3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/GameObject_RewardCover3/m_Sprite_RewardCover3/m_Sprite_RewardCoverEffect3").GetComponent<UISprite>();
		m_Sprite_RewardBg3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/GameObject_RewardCover3/m_Sprite_RewardBg3").GetComponent<UISprite>();
		m_Sprite_RewardBgEffect3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/GameObject_RewardCover3/m_Sprite_RewardBgEffect3").GetComponent<UISprite>();
		m_GameObject_RewardIcon3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/m_GameObject_RewardIcon3").gameObject;
		m_Sprite_RewardEffect3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/m_GameObject_RewardIcon3/m_Sprite_RewardEffect3").GetComponent<UISprite>();
		m_Button_pay3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/m_Button_pay3").gameObject;
		m_GameObject_LineBg3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/m_GameObject_LineBg3").gameObject;
		m_Sprite_NeedMoney3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/m_GameObject_LineBg3/m_Sprite_NeedMoney3").GetComponent<UISprite>();
		m_Label_NeedMoney3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/m_GameObject_LineBg3/m_Label_NeedMoney3").GetComponent<UILabel>();
		// The animation buttons and the close button resolve from m_uipos itself, so a prefab that
		// moves them into GameObject_Reward breaks these paths.
		m_Button_Animation0 = gameObject.transform.FindChild("m_uipos/m_Button_Animation0").gameObject;
		m_Button_Animation1 = gameObject.transform.FindChild("m_uipos/m_Button_Animation1").gameObject;
		m_Button_Animation2 = gameObject.transform.FindChild("m_uipos/m_Button_Animation2").gameObject;
		m_Button_Close = gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
		// The victory root is a sibling of m_uipos under gameObject, so its active state is
		// independent of the reward panel's.
		m_uiWinPos = gameObject.transform.FindChild("m_uiWinPos").gameObject;
		m_WinHeadBG = gameObject.transform.FindChild("m_uiWinPos/m_WinHeadBG").gameObject;
		// These three sprites plus the light background and the title label all share the uncached
		// Sprite_starBG1 parent inside m_WinHeadBG.
		m_Sprite_starBG3 = gameObject.transform.FindChild("m_uiWinPos/m_WinHeadBG/Sprite_starBG1/m_Sprite_starBG3").GetComponent<UISprite>();
		m_Sprite_starBG4 = gameObject.transform.FindChild("m_uiWinPos/m_WinHeadBG/Sprite_starBG1/m_Sprite_starBG4").GetComponent<UISprite>();
		m_Sprite_starBG5 = gameObject.transform.FindChild("m_uiWinPos/m_WinHeadBG/Sprite_starBG1/m_Sprite_starBG5").GetComponent<UISprite>();
		m_Sprite_lightBG = gameObject.transform.FindChild("m_uiWinPos/m_WinHeadBG/Sprite_starBG1/m_Sprite_lightBG").GetComponent<UISprite>();
		m_Label_VictoryTitle1 = gameObject.transform.FindChild("m_uiWinPos/m_WinHeadBG/Sprite_starBG1/m_Label_VictoryTitle1").GetComponent<UILabel>();
		m_Eff_3StarFlash = gameObject.transform.FindChild("m_uiWinPos/m_WinHeadBG/m_Eff_3StarFlash").gameObject;
		// Each star sprite sits under its own Star3, Star2 or Star1 parent, and the fields are
		// resolved in that order, from 3 down to 1.
		m_Sprite_Star3 = gameObject.transform.FindChild("m_uiWinPos/m_WinHeadBG/Star3/m_Sprite_Star3").GetComponent<UISprite>();
		m_Sprite_Star2 = gameObject.transform.FindChild("m_uiWinPos/m_WinHeadBG/Star2/m_Sprite_Star2").GetComponent<UISprite>();
		m_Sprite_Star1 = gameObject.transform.FindChild("m_uiWinPos/m_WinHeadBG/Star1/m_Sprite_Star1").GetComponent<UISprite>();
		m_WarMoneyWin = gameObject.transform.FindChild("m_uiWinPos/m_WinHeadBG/m_WarMoneyWin").gameObject;
		m_Label_WarMoneyWin = gameObject.transform.FindChild("m_uiWinPos/m_WinHeadBG/m_WarMoneyWin/m_Label_WarMoneyWin").GetComponent<UILabel>();
		// The victory money group holds a value label and an effects label side by side; both must
		// carry UILabel, or the field is null.
		m_Effects_Win = gameObject.transform.FindChild("m_uiWinPos/m_WinHeadBG/m_WarMoneyWin/m_Effects_Win").GetComponent<UILabel>();
		// The defeat root is a third sibling under gameObject; its money group mirrors the victory
		// one with a value label and an effects label.
		m_uiLosePos = gameObject.transform.FindChild("m_uiLosePos").gameObject;
		m_Sprite_bg = gameObject.transform.FindChild("m_uiLosePos/m_Sprite_bg").GetComponent<UISprite>();
		m_Sprite_bg2 = gameObject.transform.FindChild("m_uiLosePos/m_Sprite_bg2").GetComponent<UISprite>();
		m_WarMoneyLose = gameObject.transform.FindChild("m_uiLosePos/m_WarMoneyLose").gameObject;
		m_Label_WarMoneyLose = gameObject.transform.FindChild("m_uiLosePos/m_WarMoneyLose/m_Label_WarMoneyLose").GetComponent<UILabel>();
		// Last lookup, so it is the only field still set when every earlier path resolves but this
		// one fails.
		m_Effects_Lose = gameObject.transform.FindChild("m_uiLosePos/m_WarMoneyLose/m_Effects_Lose").GetComponent<UILabel>();
	}
}
