using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The union daily match (UI_UnionPvP): the player's points and battles left, the opponents the
/// server drew (CPVPEnter keeps them), the defence team, and the top ten by points. A challenge
/// goes through the hero selection (CSelHeroMorePvP) and comes back in SendChallengeMsg; the battle reports open
/// in CPvpRankWarDate. The match
/// is open on the configured week days between the start and end hour (UI_CityMainLogic reads them
/// from the ParameterConfig table).
/// </summary>
public class CUnionPVP : UIBasePanel
{
	public Dictionary<int, PoolUnionPointTopTen> m_UnionPointTopTenInfos = new Dictionary<int, PoolUnionPointTopTen>();
	/// <summary>Set once the "buy more battles" window has been offered for this match day.</summary>
	public bool bHasPopMoreTimesWindow = false;

	private int m_nActStartHour = 0;
	private int m_nActEndHour = 24;
	private List<int> m_ActWeekDays = new List<int>();
	private int m_nCurEnemyIndex = -1;

	private GameObject m_Button_Close;
	private GameObject m_Button_ChangePlayer;
	private GameObject m_Button_Defence;
	private GameObject m_Button_Buy;
	private GameObject m_Button_Reward;
	private GameObject m_Button_Report;
	private UISprite m_Sprite_RewardRed;
	private UISprite m_Sprite_ReportRed;
	private UILabel m_Label_MyScore;
	private UILabel m_Label_UnionScore;
	private UILabel m_Label_BattleNum;
	private GameObject m_GameObject_BuyNum;
	private GameObject m_Button_BuyConfirm;
	private GameObject m_Button_ClosePrice;
	private GameObject m_GameObject_EnemyList;
	private GameObject m_GameObject_DefHero;
	private GameObject m_GameObject_RankList;
	private Dictionary<GameObject, int> m_EnemyButtons = new Dictionary<GameObject, int>();
	private List<GameObject> m_Rows = new List<GameObject>();
	private List<GameObject> m_RankRows = new List<GameObject>();

	public CUnionPVP(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		: base(id, resName, impower)
	{
	}

	protected override void InitView()
	{
		base.InitView();
		Transform root = frameObj.transform;
		m_Button_Close = root.FindChild("m_uipos/m_Button_Close").gameObject;
		m_Button_ChangePlayer = root.FindChild("m_uipos/m_Button_ChangePlayer").gameObject;
		m_Button_Defence = root.FindChild("m_uipos/m_Button_Defence").gameObject;
		m_Button_Buy = root.FindChild("m_uipos/m_Button_Buy").gameObject;
		m_Button_Reward = root.FindChild("m_uipos/m_Button_Reward").gameObject;
		m_Sprite_RewardRed = root.FindChild("m_uipos/m_Button_Reward/m_Sprite_RewardRed").GetComponent<UISprite>();
		m_Button_Report = root.FindChild("m_uipos/m_Button_Report").gameObject;
		m_Sprite_ReportRed = root.FindChild("m_uipos/m_Button_Report/m_Sprite_ReportRed").GetComponent<UISprite>();
		m_Label_MyScore = root.FindChild("m_uipos/m_Label_MyScore").GetComponent<UILabel>();
		m_Label_UnionScore = root.FindChild("m_uipos/m_Label_UnionScore").GetComponent<UILabel>();
		m_Label_BattleNum = root.FindChild("m_uipos/m_Label_BattleNum").GetComponent<UILabel>();
		m_GameObject_BuyNum = root.FindChild("m_uipos/m_GameObject_BuyNum").gameObject;
		m_Button_BuyConfirm = root.FindChild("m_uipos/m_GameObject_BuyNum/m_Button_Confirm").gameObject;
		m_Button_ClosePrice = root.FindChild("m_uipos/m_GameObject_BuyNum/m_Button_ClosePrice").gameObject;
		m_GameObject_EnemyList = root.FindChild("m_uipos/m_GameObject_EnemyList").gameObject;
		m_GameObject_DefHero = root.FindChild("m_uipos/m_GameObject_DefHero").gameObject;
		m_GameObject_RankList = root.FindChild("m_uipos/m_GameObject_RankList").gameObject;

		UIEventListener.Get(m_Button_Close).onClick = OnBtnClose;
		UIEventListener.Get(m_Button_ChangePlayer).onClick = OnBtnChagnePlayer;
		UIEventListener.Get(m_Button_Defence).onClick = OnBtnDefence;
		UIEventListener.Get(m_Button_Buy).onClick = OnBtnBuy;
		UIEventListener.Get(m_Button_BuyConfirm).onClick = OnBtnBuyConfirm;
		UIEventListener.Get(m_Button_ClosePrice).onClick = OnBtnClosePrice;
		UIEventListener.Get(m_Button_Reward).onClick = OnBtnReward;
		UIEventListener.Get(m_Button_Report).onClick = OnBtnReport;
	}

	protected override void ActiveComplete()
	{
		base.ActiveComplete();
		m_GameObject_BuyNum.SetActive(false);
		ShowUI();
		if (CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero.Count == 0)
		{
			OnBtnChagnePlayer(null);
		}
		CSMsgReqPlayerGPRank rank = new CSMsgReqPlayerGPRank();
		rank.ucType = (byte)CSMsgReqPlayerGPRank.EnumRankType.eSimple;
		AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_PLAYER_GP_RANK, rank);
	}

	public void ShowUI()
	{
		if (frameObj == null)
		{
			return;
		}
		ShowMyInfo();
		RefUnionScoreNum();
		RefBuyNumUI();
		ShowDefHero();
		ShowEnemy();
		CreateUnionPointRankInfo();
		RefUnionRewardRed();
	}

	public void ShowMyInfo()
	{
		m_Label_MyScore.text = GetMyScore().ToString();
	}

	public uint GetMyScore()
	{
		return UnitySystemConf.SystemData.m_UnionPVPInfo.m_uiTotalPoint;
	}

	public void RefUnionScoreNum()
	{
		if (UnitySystemConf.SystemData.m_UnionInfo != null)
		{
			m_Label_UnionScore.text = UnitySystemConf.SystemData.m_UnionInfo.m_uiBattlePoint.ToString();
		}
	}

	/// <summary>
	/// Battles left today: the configured number less the battles fought.
	/// </summary>
	public void RefBuyNumUI()
	{
		m_Label_BattleNum.text = GetBattleLeft().ToString();
	}

	public void RefUnionRewardRed()
	{
		m_Sprite_RewardRed.gameObject.SetActive(StaticMethod.BeRedUnionPvpReward());
	}

	/// <summary>
	/// The battle report button's dot: set when a new report came in, cleared once it is read.
	/// </summary>
	public void UpdateRedPoint(bool bShow)
	{
		if (m_Sprite_ReportRed != null)
		{
			m_Sprite_ReportRed.gameObject.SetActive(bShow);
		}
	}

	/// <summary>
	/// One row a drawn opponent, with its challenge button.
	/// </summary>
	public void ShowEnemy()
	{
		ClearRows(m_Rows);
		m_EnemyButtons.Clear();
		int row = 0;
		foreach (KeyValuePair<int, PoolHeroDataDB_Simple> enemy in CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero)
		{
			GameObject go = NGUITools.AddChild(m_GameObject_EnemyList, new GameObject("Enemy" + enemy.Key));
			go.transform.localPosition = new Vector3(0f, -100f * row, 0f);
			AddLabel(go, "m_Label_Name", enemy.Value.m_szSrcName);
			AddLabel(go, "m_Label_Power", enemy.Value.m_uiPower.ToString());
			GameObject btn = NGUITools.AddChild(go, new GameObject("m_Button_Challenge"));
			UIEventListener.Get(btn).onClick = OnBtnChallenge;
			m_EnemyButtons[btn] = enemy.Key;
			m_Rows.Add(go);
			++row;
		}
	}

	/// <summary>
	/// The heroes kept for the defence.
	/// </summary>
	public void ShowDefHero()
	{
		byte[] heros = UnitySystemConf.SystemData.m_UnionPVPInfo.ucDefHero;
		string text = string.Empty;
		for (int i = 0; i < heros.Length; ++i)
		{
			if (heros[i] != 0)
			{
				text += heros[i] + " ";
			}
		}
		UILabel label = m_GameObject_DefHero.GetComponent<UILabel>();
		if (label == null)
		{
			label = m_GameObject_DefHero.AddComponent<UILabel>();
		}
		label.text = text.Trim();
	}

	public bool IsHasDefHero()
	{
		byte[] heros = UnitySystemConf.SystemData.m_UnionPVPInfo.ucDefHero;
		for (int i = 0; i < heros.Length; ++i)
		{
			if (heros[i] != 0)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The top ten by points, in rank order.
	/// </summary>
	public void CreateUnionPointRankInfo()
	{
		if (frameObj == null)
		{
			return;
		}
		ClearRows(m_RankRows);
		List<int> ranks = new List<int>(m_UnionPointTopTenInfos.Keys);
		ranks.Sort();
		for (int i = 0; i < ranks.Count; ++i)
		{
			PoolUnionPointTopTen info = m_UnionPointTopTenInfos[ranks[i]];
			GameObject go = NGUITools.AddChild(m_GameObject_RankList, new GameObject("Rank" + ranks[i]));
			go.transform.localPosition = new Vector3(0f, -40f * i, 0f);
			AddLabel(go, "m_Label_Rank", ranks[i].ToString());
			AddLabel(go, "m_Label_Name", info.m_szSrcName);
			m_RankRows.Add(go);
		}
	}

	/// <summary>
	/// The opponents are gone once a battle starts; new ones are drawn afterwards.
	/// </summary>
	public void ClearData()
	{
		CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero = new Dictionary<int, PoolHeroDataDB_Simple>();
		m_nCurEnemyIndex = -1;
	}

	/// <summary>
	/// Asks the server to draw new opponents.
	/// </summary>
	public void OnBtnChagnePlayer(GameObject go)
	{
		AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_GROUP_BATTLE_OPPONENT, new CSMsgRequestGroupBattleOpponent());
	}

	public void OnBtnClosePrice(GameObject go)
	{
		if (m_GameObject_BuyNum != null)
		{
			m_GameObject_BuyNum.SetActive(false);
		}
	}

	/// <summary>
	/// Starts the chosen challenge with the teams picked in the hero selection.
	/// </summary>
	public void SendChallengeMsg()
	{
		List<int> first = CPVPEnter.Instance().m_listMoreHeroFirstTeam;
		List<int> second = CPVPEnter.Instance().m_listMoreHeroSecondTeam;
		byte[] heros = new byte[first.Count + second.Count];
		for (int i = 0; i < heros.Length; ++i)
		{
			heros[i] = (byte)(i < first.Count ? first[i] : second[i - first.Count]);
		}
		CSMsgRequestGroupBattleStart msg = new CSMsgRequestGroupBattleStart();
		msg.m_ucIndex = (byte)m_nCurEnemyIndex;
		msg.m_ucHeroNum = (byte)heros.Length;
		msg.m_arrHeros = heros;
		AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_GROUP_BATTLE_START, msg);
	}

	/// <summary>The match opens at this hour of the server day.</summary>
	public void SetActStarTime(int hour)
	{
		m_nActStartHour = hour;
	}

	/// <summary>The match closes at this hour of the server day.</summary>
	public void SetActEndTime(int hour)
	{
		m_nActEndHour = hour;
	}

	/// <summary>The week days of the match, 1 Monday ... 7 Sunday.</summary>
	public void SetActWeekTime(List<int> weekDays)
	{
		m_ActWeekDays = weekDays;
	}

	public bool IsInActTime()
	{
		DateTime now = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
		int week = (int)now.DayOfWeek;
		if (week == 0) week = 7;
		if (!m_ActWeekDays.Contains(week))
		{
			return false;
		}
		return now.Hour >= m_nActStartHour && now.Hour < m_nActEndHour;
	}

	private int GetBattleLeft()
	{
		int max = 0;
		CData_ParameterConfig_Element param = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionDayMatchNum");
		if (!param.GetError())
		{
			max = int.Parse(param.m_Value);
		}
		return max - UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucBattleNum;
	}

	private void OnBtnChallenge(GameObject go)
	{
		if (!IsInActTime())
		{
			return;
		}
		if (GetBattleLeft() <= 0)
		{
			m_GameObject_BuyNum.SetActive(true);
			return;
		}
		m_nCurEnemyIndex = m_EnemyButtons[go];
		CPVPEnter.Instance().m_nPVPActTyp = (int)PVPActType.UnionPVPAtt;
		Mgr.UI.Active(FrameID.FRAME_SELHEROMOREPVP);
	}

	private void OnBtnDefence(GameObject go)
	{
		CPVPEnter.Instance().m_nPVPActTyp = (int)PVPActType.UnionPVPDef;
		Mgr.UI.Active(FrameID.FRAME_SELHEROMOREPVP);
	}

	private void OnBtnBuy(GameObject go)
	{
		m_GameObject_BuyNum.SetActive(true);
	}

	private void OnBtnBuyConfirm(GameObject go)
	{
		AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_BUY_GROUP_BATTLE, new CSMsgReqBuyGroupBattle());
	}

	private void OnBtnReward(GameObject go)
	{
		Mgr.UI.Active(FrameID.FRAME_UNITIONPVPREWARD);
	}

	/// <summary>
	/// Asks for the union match's battle reports; the reply opens them (CPvpRankWarDate).
	/// </summary>
	private void OnBtnReport(GameObject go)
	{
		CSMsgRequestGetBattleReport msg = new CSMsgRequestGetBattleReport();
		msg.m_ucType = (byte)CPvpRankWarDate.WarDateType.WDT_UnionPVP;
		AppInvoker.CallServer((short)MessageKind.ID_C2S_REQ_GET_BATTLE_REPORT, msg);
	}

	private void OnBtnClose(GameObject go)
	{
		DeActive();
	}

	private static void AddLabel(GameObject parent, string name, string text)
	{
		GameObject go = NGUITools.AddChild(parent, new GameObject(name));
		go.AddComponent<UILabel>().text = text;
	}

	private static void ClearRows(List<GameObject> rows)
	{
		for (int i = 0; i < rows.Count; ++i)
		{
			UnityEngine.Object.Destroy(rows[i]);
		}
		rows.Clear();
	}
}
