/*
 * Lists the player's recent battle reports from SystemData.m_PvpRankWarDate, one row per report,
 * in either a PvP layout or a guild layout chosen by the WarDateType passed to Active. Active
 * stores that type before base.Active so that ActiveComplete, which wires the close button and
 * builds the rows, can read it. Each row builder calls clear first, so rows never pile up across
 * activations. Guild rows also record their background object by report index in m_checkInfoList,
 * which OnShowHeroInfo searches to open a detail panel for the clicked row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

internal class CPvpRankWarDate : UIBasePanel
{
	public enum WarDateType
	{
		WDT_PVP,
		WDT_UnionPVP
	}

	public WarDateType wardateType;

	public List<GameObject> m_warDataObj = new List<GameObject>();

	/// <summary>
	/// Base for m_uiCreateTime, read as seconds since 1970; its kind is Unspecified, which
	/// ToLocalTime treats as UTC.
	/// </summary>
	private DateTime dt_smc = new DateTime(1970, 1, 1);

	/// <summary>
	/// Report index to the clickable background of that guild row.
	/// </summary>
	private Dictionary<int, GameObject> m_checkInfoList = new Dictionary<int, GameObject>();

	/// <summary>
	/// Looked up again on every access; null when the frame object is gone.
	/// </summary>
	private UI_PvPRankWarDateUI wardateInfo
	{
		get
		{
			if (!base.FrameObj)
			{
				return null;
			}
			return base.FrameObj.GetComponent<UI_PvPRankWarDateUI>();
		}
	}

	public CPvpRankWarDate(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		: base(id, resName, impower)
	{
		bFullScreenUI = true;
	}

	public override void Active(object arg)
	{
		// arg must be a boxed WarDateType, or the cast throws; it is stored first because
		// ActiveComplete reads it.
		wardateType = (WarDateType)arg;
		base.Active(arg);
	}

	protected override void ActiveComplete()
	{
		base.ActiveComplete();
		UIEventListener.Get(wardateInfo.m_Button_Close).onClick = ClosePanel;
		if (wardateType == WarDateType.WDT_PVP)
		{
			PVPWarDateInfo();
		}
		else
		{
			UnionPVPWarDateInfo();
		}
	}

	public override void DeActive()
	{
		base.DeActive();
		clear();
	}

	public void UnionPVPWarDateInfo()
	{
		clear();
		for (int i = 0; i < UnitySystemConf.SystemData.m_PvpRankWarDate.Count; i++)
		{
			GameObject rowObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_UnionPvPWarDateInfo, null);
			if (!rowObj)
			{
				continue;
			}
			CBattleReport report = UnitySystemConf.SystemData.m_PvpRankWarDate[i];
			UI_UnionPvPWarDateInfoUI component = rowObj.GetComponent<UI_UnionPvPWarDateInfoUI>();
			rowObj.transform.parent = wardateInfo.m_Panel.transform;
			// Rows run downward 120 units apart: y 150, 30, -90 for the first three reports.
			rowObj.transform.localPosition = new Vector3(0f, 150f - 120f * (float)i, 0f);
			rowObj.transform.localScale = Vector3.one;
			rowObj.SetActive(true);
			component.m_Label_RockNum.text = "";
			int usNewRank = report.m_usNewRank;
			int usOldRank = report.m_usOldRank;
			// A guild row counts as a loss only when the new rank number is higher than the old one;
			// equal ranks show as a win.
			component.m_Sprite_lose.gameObject.SetActive(usNewRank - usOldRank > 0);
			component.m_Sprite_Win.gameObject.SetActive(usNewRank - usOldRank <= 0);
			if (usNewRank - usOldRank != 0)
			{
				component.m_Label_Dec3.gameObject.SetActive(true);
				component.m_Label_RockNum.text = Mathf.Abs(usNewRank - usOldRank).ToString();
			}
			else
			{
				component.m_Label_Dec3.gameObject.SetActive(false);
			}
			component.m_Label_UnionName.text = report.m_unionName;
			string spriteName = string.Empty;
			// Frame id 1 uses the quality rim of the reported player; any other value uses the
			// head frame for the local SystemData frame id, so every row then gets the same frame.
			if (UnitySystemConf.SystemData.m_ucFrameID == 1)
			{
				spriteName = StaticMethod.QualityRimName(report.m_stAccountInfo.m_ucQualityLvl);
			}
			else
			{
				spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, UnitySystemConf.SystemData.m_ucFrameID).m_HeadIcon;
			}
			component.m_Sprite_PlayerQuility.spriteName = spriteName;
			StaticMethod.SetPlayHeadPic(component.m_Sprite_PlayerIcon, report.m_stAccountInfo.m_ucHeadID);
			component.m_Label_PlayerName.text = report.m_stAccountInfo.m_szName;
			SetTimeData(report, component.m_Label_WarTime1);
			UIEventListener.Get(component.m_Sprite_bg1.gameObject).onClick = OnShowHeroInfo;
			m_checkInfoList.Add(i, component.m_Sprite_bg1.gameObject);
			m_warDataObj.Add(rowObj);
		}
	}

	public void PVPWarDateInfo()
	{
		clear();
		for (int i = 0; i < UnitySystemConf.SystemData.m_PvpRankWarDate.Count; i++)
		{
			GameObject rowObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PvPRankWarDateInfo, null);
			if (!rowObj)
			{
				continue;
			}
			CBattleReport report = UnitySystemConf.SystemData.m_PvpRankWarDate[i];
			UI_PvPRankWarDateInfoUI component = rowObj.GetComponent<UI_PvPRankWarDateInfoUI>();
			// Hides the win, lose and arrow sprites and blanks the labels, so an unchanged rank
			// leaves the arrows and change label hidden.
			ClearItem(component);
			rowObj.transform.parent = wardateInfo.m_Panel.transform;
			// PvP rows are taller: y 170, 10, -150 for the first three reports.
			rowObj.transform.localPosition = new Vector3(0f, 170f - 160f * (float)i, 0f);
			rowObj.transform.localScale = Vector3.one;
			rowObj.SetActive(true);
			int usNewRank = report.m_usNewRank;
			int usOldRank = report.m_usOldRank;
			component.m_Sprite_Win.gameObject.SetActive(usNewRank - usOldRank <= 0);
			component.m_Sprite_lose.gameObject.SetActive(usNewRank - usOldRank > 0);
			if (usNewRank - usOldRank != 0)
			{
				// The signed change is shown: old rank 10 and new rank 7 gives "-3" with the up
				// arrow and the win sprite.
				component.m_Sprite_up.gameObject.SetActive(usNewRank - usOldRank < 0);
				component.m_Sprite_down.gameObject.SetActive(usNewRank - usOldRank > 0);
				component.m_Label_CRankNum.gameObject.SetActive(true);
				component.m_Label_CRankNum.text = (usNewRank - usOldRank).ToString();
			}
			component.m_Label_UnionName.text = report.m_unionName;
			string spriteName = string.Empty;
			if (UnitySystemConf.SystemData.m_ucFrameID == 1)
			{
				spriteName = StaticMethod.QualityRimName(report.m_stAccountInfo.m_ucQualityLvl);
			}
			else
			{
				spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, UnitySystemConf.SystemData.m_ucFrameID).m_HeadIcon;
			}
			component.m_Sprite_PlayerQuility.spriteName = spriteName;
			StaticMethod.SetPlayHeadPic(component.m_Sprite_PlayerIcon, report.m_stAccountInfo.m_ucHeadID);
			component.m_Label_PlayerName.text = report.m_stAccountInfo.m_szName;
			component.m_Label_PlayreRankNum.text = usNewRank.ToString();
			component.m_Label_PlayreLvNum.text = report.m_stAccountInfo.m_ucLevel.ToString();
			SetTimeData(report, component.m_Label_WarTime1);
			bool hasGun = report.m_stAccountInfo.m_ucGunID != 0;
			// SetActive is called only when the gun slot's state must change; the pet slot below
			// works the same way.
			if (component.m_GameObject_Gun.activeSelf != hasGun)
			{
				component.m_GameObject_Gun.SetActive(hasGun);
			}
			if (hasGun)
			{
				component.m_Sprite_Gun.spriteName = CData_Gunskill.GetInstance().GetValue_ByGunID(report.m_stAccountInfo.m_ucGunID).m_GunPic;
				component.m_Label_GunLevel.text = report.m_stAccountInfo.m_ucGunLv.ToString();
			}
			bool hasPet = report.m_stAccountInfo.m_ucPetID != 0;
			if (component.m_SummonIcon.activeSelf != hasPet)
			{
				component.m_SummonIcon.SetActive(hasPet);
			}
			if (hasPet)
			{
				component.m_Sprite_SummonIcon.spriteName = CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(report.m_stAccountInfo.m_ucPetID, 1).m_PetHeadPic;
				component.m_Label_SummonLevel.text = report.m_stAccountInfo.m_ucPetLv.ToString();
			}
			for (int j = 0; j < report.m_vecHeroInfo.Count; j++)
			{
				// One head per reported hero, 110 units apart under the row's hero list, adding
				// the UIherohead component when the prefab lacks it.
				GameObject heroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, component.m_GameObject_HeroList);
				heroHead.transform.localPosition = new Vector3(110 * j, 0f, 0f);
				UIherohead heroHeadView = heroHead.GetComponent<UIherohead>();
				if (!heroHeadView)
				{
					heroHeadView = heroHead.AddComponent<UIherohead>();
				}
				CBRHeroInfo reportHero = report.m_vecHeroInfo[j];
				UnitySystemConf.SystemData.HeroInfo_Simple tHeroInfo = default(UnitySystemConf.SystemData.HeroInfo_Simple);
				tHeroInfo.m_heroID = reportHero.m_ucHeroID;
				tHeroInfo.m_heroLevel = reportHero.m_ucLevel;
				tHeroInfo.m_heroQuality = reportHero.m_ucQuality;
				tHeroInfo.m_heroStage = reportHero.m_ucStage;
				heroHeadView.SetHeroHeadEx_Simple(tHeroInfo);
			}
			m_warDataObj.Add(rowObj);
		}
	}

	private void SetTimeData(CBattleReport reportData, UILabel timeLab)
	{
		// Elapsed time is server time in the server zone minus the local creation time. "TimeShow"
		// is split on '%' and parts 1 to 4 are used as unit suffixes after the numbers. Only the
		// largest nonzero unit picks the format: a full day or more shows days alone, otherwise
		// hours, minutes and seconds from the largest present unit down. If every part is zero,
		// the label stays empty.
		timeLab.text = "";
		DateTime dateTime = dt_smc.AddSeconds(reportData.m_uiCreateTime);
		dateTime = dateTime.ToLocalTime();
		TimeSpan timeSpan = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime()).Subtract(dateTime);
		int totalHours = (int)timeSpan.TotalHours;
		int minutes = timeSpan.Minutes;
		int seconds = timeSpan.Seconds;
		int days = timeSpan.Days;
		string[] unitSuffixes = null;
		CData_AttributeName_Element timeShowCfg = DataHelper.GetValue_ByIndex_AttributeName("TimeShow");
		if (!timeShowCfg.GetError())
		{
			unitSuffixes = timeShowCfg.m_Name.Split('%');
		}
		if (days > 0)
		{
			timeLab.text = days + unitSuffixes[1];
		}
		else if (totalHours > 0)
		{
			timeLab.text = timeLab.text + totalHours + unitSuffixes[2] + minutes + unitSuffixes[3] + seconds + unitSuffixes[4];
		}
		else if (minutes > 0)
		{
			timeLab.text = timeLab.text + minutes + unitSuffixes[3] + seconds + unitSuffixes[4];
		}
		else if (seconds > 0)
		{
			timeLab.text = timeLab.text + seconds + unitSuffixes[4];
		}
	}

	private void ClearItem(UI_PvPRankWarDateInfoUI data)
	{
		data.m_Sprite_Win.gameObject.SetActive(false);
		data.m_Sprite_lose.gameObject.SetActive(false);
		data.m_Sprite_up.gameObject.SetActive(false);
		data.m_Sprite_down.gameObject.SetActive(false);
		data.m_Label_CRankNum.gameObject.SetActive(false);
		data.m_Label_CRankNum.text = "";
		data.m_Label_WarTime1.text = "";
		data.m_Label_PlayerName.text = "";
		data.m_Label_PlayreRankNum.text = "";
	}

	private void clear()
	{
		// Destroys every row and empties both lists, so the index map never points at destroyed
		// rows.
		foreach (GameObject item in m_warDataObj)
		{
			UnityEngine.Object.Destroy(item);
		}
		m_warDataObj.Clear();
		m_checkInfoList.Clear();
	}

	private void ClosePanel(GameObject go)
	{
		// PvP closing calls ShowBattleReportNew(false), and guild closing calls
		// UpdateRedPoint(false) on the guild PvP panel, before the rows are removed by DeActive.
		if (wardateType == WarDateType.WDT_PVP)
		{
			CPVPRankAct.Instance().ShowBattleReportNew(false);
		}
		else
		{
			Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).UpdateRedPoint(false);
		}
		DeActive();
	}

	private void OnShowHeroInfo(GameObject go)
	{
		// Finds the report index whose stored background is the clicked object, falling back to 0,
		// and passes it as the argument to the guild war detail frame.
		int iInfo = 0;
		for (int i = 0; i < m_checkInfoList.Count; i++)
		{
			if (m_checkInfoList[i] == go)
			{
				iInfo = i;
			}
		}
		Mgr.UI.Active(FrameID.FRAME_UNIONPVPWARDATEINFO, iInfo);
	}
}
