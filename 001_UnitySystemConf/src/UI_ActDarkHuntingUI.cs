/*
 * Binds the widgets of the UI_ActDarkHuntingUI screen. InitView resolves fixed paths below the
 * root and caches each node, or its UISprite or UILabel component, in a public field. The
 * hierarchy has a title bar, a talk area and a map area. The talk area holds an introduction block
 * with seven star sprites and a battle block. The map area holds one daily and two random gold
 * entries, plus one daily and three random exp entries. Each entry carries an icon, an icon
 * background, a name label and a finish sprite, and the fields stay stale until InitView has run.
 */
using UnityEngine;

public class UI_ActDarkHuntingUI : UIScriptInfo
{
    /// <summary>
    /// These fields are public, so Unity can serialize Inspector values into them, but a completed
    /// InitView overwrites every one from the hierarchy.
    /// </summary>
    public GameObject m_uipos;
	public GameObject m_TopBG;
	public UISprite m_Sprite_TopBG;
	public UILabel m_Label_Title;
	public GameObject m_Button_close;
	public GameObject m_Button_Help;
	public GameObject m_NPCPos;
	public UISprite m_Sprite_NPCHead;
	public UILabel m_Label_ResetTime;
	public UISprite m_Sprite_bg;
	public UISprite m_Sprite_bgblack;
	public GameObject m_GameObject_Introduce;
	/// <summary>
	/// The seven stars are separate fields rather than an array, so code that lights some of them
	/// must address each by name. Adding an eighth star needs a new field, a new path and a new
	/// node in the prefab.
	/// </summary>
	public UISprite m_Sprite_Star1;
	public UISprite m_Sprite_Star2;
	public UISprite m_Sprite_Star3;
	public UISprite m_Sprite_Star4;
	public UISprite m_Sprite_Star5;
	public UISprite m_Sprite_Star6;
	public UISprite m_Sprite_Star7;
	public GameObject m_GameObject_BattleIntro;
	public UILabel m_Label_BattleText;
	public GameObject m_Button_Battle;
	public GameObject m_RewardPos1;
	public UILabel m_Label_BattleFinished;
	/// <summary>
	/// Each map entry follows one pattern: a container GameObject with Icon, IconBG, Name and
	/// Finish widgets beneath it. A numeric suffix tells the random entries apart.
	/// </summary>
	public GameObject m_GameObject_GoldDaily;
	public UISprite m_Sprite_GoldDailyIcon;
	public UISprite m_Sprite_GoldDailyIconBG;
	public UILabel m_Label_GoldDailyName;
	public UISprite m_Sprite_GoldDailyFinish;
	public GameObject m_GameObject_GoldRand1;
	public UISprite m_Sprite_GoldRandIcon1;
	public UISprite m_Sprite_GoldRandIconBG1;
	public UILabel m_Label_GoldRandName1;
	public UISprite m_Sprite_GoldRandFinish1;
	public GameObject m_GameObject_GoldRand2;
	public UISprite m_Sprite_GoldRandIcon2;
	public UISprite m_Sprite_GoldRandIconBG2;
	public UILabel m_Label_GoldRandName2;
	public UISprite m_Sprite_GoldRandFinish2;
	public GameObject m_GameObject_ExpDaily;
	public UISprite m_Sprite_ExpDailyIcon;
	public UISprite m_Sprite_ExpDailyIconBG;
	public UILabel m_Label_ExpDailyName;
	public UISprite m_Sprite_ExpDailyFinish;
	public GameObject m_GameObject_ExpRand1;
	public UISprite m_Sprite_ExpRandIcon1;
	public UISprite m_Sprite_ExpRandIconBG1;
	public UILabel m_Label_ExpRandName1;
	public UISprite m_Sprite_ExpRandFinish1;
	public GameObject m_GameObject_ExpRand2;
	public UISprite m_Sprite_ExpRandIcon2;
	public UISprite m_Sprite_ExpRandIconBG2;
	public UILabel m_Label_ExpRandName2;
	public UISprite m_Sprite_ExpRandFinish2;
	public GameObject m_GameObject_ExpRand3;
	public UISprite m_Sprite_ExpRandIcon3;
	public UISprite m_Sprite_ExpRandIconBG3;
	public UILabel m_Label_ExpRandName3;
	public UISprite m_Sprite_ExpRandFinish3;
	public UILabel m_Label_DoubleMarkDec;

    public override void InitView()
    {
		// The overloaded == also reports a destroyed object as null, so a torn-down view returns
		// here with its fields untouched.
		if (gameObject == null)
		{
			return ;
		}

		// Every path starts from this object's own transform. A missing node makes the .gameObject
		// or GetComponent on the null result throw, which stops all later assignments in this
		// method.
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_TopBG = gameObject.transform.FindChild("m_uipos/m_TopBG").gameObject;
		m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopBG/m_Sprite_TopBG").GetComponent<UISprite>();
		m_Label_Title = gameObject.transform.FindChild("m_uipos/m_TopBG/m_Label_Title").GetComponent<UILabel>();
		m_Button_close = gameObject.transform.FindChild("m_uipos/m_TopBG/m_Button_close").gameObject;
		// m_Button_Help hangs directly off m_uipos, outside m_TopBG, even though the title label
		// and the close button live inside m_TopBG.
		m_Button_Help = gameObject.transform.FindChild("m_uipos/m_Button_Help").gameObject;
		m_NPCPos = gameObject.transform.FindChild("m_uipos/m_NPCPos").gameObject;
		// m_Sprite_NPCHead is a sibling of m_NPCPos under m_uipos, not its child.
		m_Sprite_NPCHead = gameObject.transform.FindChild("m_uipos/m_Sprite_NPCHead").GetComponent<UISprite>();
		// GameObject_ResetTime, GameObject_BG, GameObject_Talk and GameObject_Map are grouping
		// nodes that the paths traverse but that no field stores.
		m_Label_ResetTime = gameObject.transform.FindChild("m_uipos/GameObject_ResetTime/m_Label_ResetTime").GetComponent<UILabel>();
		m_Sprite_bg = gameObject.transform.FindChild("m_uipos/GameObject_BG/m_Sprite_bg").GetComponent<UISprite>();
		m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/GameObject_BG/m_Sprite_bgblack").GetComponent<UISprite>();
		m_GameObject_Introduce = gameObject.transform.FindChild("m_uipos/GameObject_Talk/m_GameObject_Introduce").gameObject;
		// The stars are found through GameObject_StarPos, another unstored grouping node, and are
		// resolved in numeric order from 1 to 7.
		m_Sprite_Star1 = gameObject.transform.FindChild("m_uipos/GameObject_Talk/m_GameObject_Introduce/GameObject_StarPos/m_Sprite_Star1").GetComponent<UISprite>();
		m_Sprite_Star2 = gameObject.transform.FindChild("m_uipos/GameObject_Talk/m_GameObject_Introduce/GameObject_StarPos/m_Sprite_Star2").GetComponent<UISprite>();
		m_Sprite_Star3 = gameObject.transform.FindChild("m_uipos/GameObject_Talk/m_GameObject_Introduce/GameObject_StarPos/m_Sprite_Star3").GetComponent<UISprite>();
		m_Sprite_Star4 = gameObject.transform.FindChild("m_uipos/GameObject_Talk/m_GameObject_Introduce/GameObject_StarPos/m_Sprite_Star4").GetComponent<UISprite>();
		m_Sprite_Star5 = gameObject.transform.FindChild("m_uipos/GameObject_Talk/m_GameObject_Introduce/GameObject_StarPos/m_Sprite_Star5").GetComponent<UISprite>();
		m_Sprite_Star6 = gameObject.transform.FindChild("m_uipos/GameObject_Talk/m_GameObject_Introduce/GameObject_StarPos/m_Sprite_Star6").GetComponent<UISprite>();
		m_Sprite_Star7 = gameObject.transform.FindChild("m_uipos/GameObject_Talk/m_GameObject_Introduce/GameObject_StarPos/m_Sprite_Star7").GetComponent<UISprite>();
		m_GameObject_BattleIntro = gameObject.transform.FindChild("m_uipos/GameObject_Talk/m_GameObject_BattleIntro").gameObject;
		m_Label_BattleText = gameObject.transform.FindChild("m_uipos/GameObject_Talk/m_GameObject_BattleIntro/m_Label_BattleText").GetComponent<UILabel>();
		// m_Button_Battle and m_RewardPos1 are kept as bare GameObjects with no component fetched,
		// unlike the labels beside them.
		m_Button_Battle = gameObject.transform.FindChild("m_uipos/GameObject_Talk/m_GameObject_BattleIntro/m_Button_Battle").gameObject;
		m_RewardPos1 = gameObject.transform.FindChild("m_uipos/GameObject_Talk/m_GameObject_BattleIntro/m_RewardPos1").gameObject;
		m_Label_BattleFinished = gameObject.transform.FindChild("m_uipos/GameObject_Talk/m_GameObject_BattleIntro/m_Label_BattleFinished").GetComponent<UILabel>();
		// The gold entries come first: one daily entry, then two random ones. Each entry resolves
		// its container and then its four children, using the container's full path as a prefix.
		m_GameObject_GoldDaily = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldDaily").gameObject;
		m_Sprite_GoldDailyIcon = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldDaily/m_Sprite_GoldDailyIcon").GetComponent<UISprite>();
		m_Sprite_GoldDailyIconBG = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldDaily/m_Sprite_GoldDailyIconBG").GetComponent<UISprite>();
		m_Label_GoldDailyName = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldDaily/m_Label_GoldDailyName").GetComponent<UILabel>();
		m_Sprite_GoldDailyFinish = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldDaily/m_Sprite_GoldDailyFinish").GetComponent<UISprite>();
		m_GameObject_GoldRand1 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldRand1").gameObject;
		m_Sprite_GoldRandIcon1 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldRand1/m_Sprite_GoldRandIcon1").GetComponent<UISprite>();
		m_Sprite_GoldRandIconBG1 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldRand1/m_Sprite_GoldRandIconBG1").GetComponent<UISprite>();
		m_Label_GoldRandName1 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldRand1/m_Label_GoldRandName1").GetComponent<UILabel>();
		m_Sprite_GoldRandFinish1 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldRand1/m_Sprite_GoldRandFinish1").GetComponent<UISprite>();
		m_GameObject_GoldRand2 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldRand2").gameObject;
		m_Sprite_GoldRandIcon2 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldRand2/m_Sprite_GoldRandIcon2").GetComponent<UISprite>();
		m_Sprite_GoldRandIconBG2 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldRand2/m_Sprite_GoldRandIconBG2").GetComponent<UISprite>();
		m_Label_GoldRandName2 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldRand2/m_Label_GoldRandName2").GetComponent<UILabel>();
		m_Sprite_GoldRandFinish2 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_GoldRand2/m_Sprite_GoldRandFinish2").GetComponent<UISprite>();
		// The exp group mirrors the gold group but has three random entries instead of two. Code
		// that walks both groups must allow for the different counts.
		m_GameObject_ExpDaily = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpDaily").gameObject;
		m_Sprite_ExpDailyIcon = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpDaily/m_Sprite_ExpDailyIcon").GetComponent<UISprite>();
		m_Sprite_ExpDailyIconBG = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpDaily/m_Sprite_ExpDailyIconBG").GetComponent<UISprite>();
		m_Label_ExpDailyName = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpDaily/m_Label_ExpDailyName").GetComponent<UILabel>();
		m_Sprite_ExpDailyFinish = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpDaily/m_Sprite_ExpDailyFinish").GetComponent<UISprite>();
		m_GameObject_ExpRand1 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand1").gameObject;
		m_Sprite_ExpRandIcon1 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand1/m_Sprite_ExpRandIcon1").GetComponent<UISprite>();
		m_Sprite_ExpRandIconBG1 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand1/m_Sprite_ExpRandIconBG1").GetComponent<UISprite>();
		m_Label_ExpRandName1 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand1/m_Label_ExpRandName1").GetComponent<UILabel>();
		m_Sprite_ExpRandFinish1 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand1/m_Sprite_ExpRandFinish1").GetComponent<UISprite>();
		m_GameObject_ExpRand2 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand2").gameObject;
		m_Sprite_ExpRandIcon2 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand2/m_Sprite_ExpRandIcon2").GetComponent<UISprite>();
		m_Sprite_ExpRandIconBG2 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand2/m_Sprite_ExpRandIconBG2").GetComponent<UISprite>();
		m_Label_ExpRandName2 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand2/m_Label_ExpRandName2").GetComponent<UILabel>();
		m_Sprite_ExpRandFinish2 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand2/m_Sprite_ExpRandFinish2").GetComponent<UISprite>();
		m_GameObject_ExpRand3 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand3").gameObject;
		m_Sprite_ExpRandIcon3 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand3/m_Sprite_ExpRandIcon3").GetComponent<UISprite>();
		m_Sprite_ExpRandIconBG3 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand3/m_Sprite_ExpRandIconBG3").GetComponent<UISprite>();
		m_Label_ExpRandName3 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand3/m_Label_ExpRandName3").GetComponent<UILabel>();
		m_Sprite_ExpRandFinish3 = gameObject.transform.FindChild("m_uipos/GameObject_Map/m_GameObject_ExpRand3/m_Sprite_ExpRandFinish3").GetComponent<UISprite>();
		// m_Label_DoubleMarkDec sits directly under m_uipos, outside both the talk and map groups.
		// As the last lookup, it stays unset whenever any earlier path fails.
		m_Label_DoubleMarkDec = gameObject.transform.FindChild("m_uipos/m_Label_DoubleMarkDec").GetComponent<UILabel>();

    }
}
