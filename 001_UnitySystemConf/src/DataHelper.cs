/*
 * Static helpers over the loaded tables that regroup table entries and turn AttributeName entries
 * into display text. SetNewTime fills timeListNew from timeList; until it runs, the time shifting
 * returns text unchanged. GetValue_ByIndex_AttributeName edits an element's m_Name in place and
 * records the element in processedNames so the edits are not repeated. The LanguageFormat
 * overloads build on it to fill in placeholders.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// 表数据辅助
public class DataHelper
{
	/// <summary>
	/// The clock strings searched for in text. Each index pairs with the same index in timeListNew.
	/// </summary>
	private static List<string> timeList = new List<string>
	{
		"05:00",
		"06:00",
		"10:00",
		"11:00",
		"14:00",
		"17:00",
		"18:00",
		"20:00",
		"21:00",
		"22:00",
		"24:00"
	};
	public static List<string> timeListNew = new List<string>();
	/// <summary>
	/// Set by SetNewTime. Time replacement and the processed-name record both wait for it.
	/// </summary>
	private static bool bInitOK = false;
	/// <summary>
	/// Holds the elements whose names have already been edited in place, so a second lookup does
	/// not edit them again.
	/// </summary>
	private static HashSet<CData_AttributeName_Element> processedNames = new HashSet<CData_AttributeName_Element>();

	public static void SetNewTime()
	{
		// The list is filled only once; later calls return at once.
		if( timeListNew.Count != 0 )
		{
			return;
		}
		for (int i = 0; i < timeList.Count; i++)
		{
			string strNew = CTools.Instance().ChangeTimeByTimeZoneByHourStr(timeList[i]);
			timeListNew.Add(strNew);
		}
		bInitOK = true;
	}

	/// <summary>
	/// Copies the values of one type's inner dictionary into a new list, giving an empty list when
	/// the type is absent.
	/// </summary>
	public static List<CData_BusActWell_Element> CData_BusActWell_GetValue_ByWellType(int nWellType)
	{
		Dictionary<int, Dictionary<int, CData_BusActWell_Element>> allData = CData_BusActWell.GetInstance().GetAll();
		List<CData_BusActWell_Element> list = new List<CData_BusActWell_Element>();
		if (allData.ContainsKey(nWellType))
		{
			foreach (CData_BusActWell_Element element in allData[nWellType].Values)
			{
				list.Add(element);
			}
		}
		return list;
	}

	public static CData_AttributeName_Element GetValue_ByIndex_AttributeName(string Index)
	{
		CData_AttributeName_Element element = CData_AttributeName.GetInstance().GetValue_ByIndex(Index);
		// Edits run only on a valid element that has not been processed yet. The element is shared
		// with the table, so the edits are seen by every holder of it.
		if (!element.GetError() && !processedNames.Contains(element))
		{
			element.m_Name = element.m_Name.Replace("/n", "\n");
			// In review mode, "VIP" in the name is replaced by the name of the VipTempName entry
			// when that entry exists.
			if (InitServerConfig.bIosReview)
			{
				CData_AttributeName_Element tempName = CData_AttributeName.GetInstance().GetValue_ByIndex("VipTempName");
				if (!tempName.GetError())
				{
					element.m_Name = element.m_Name.Replace("VIP", tempName.m_Name);
				}
			}
			element.m_Name = GetValue_ByIndex_AttributeName_ChangeTime(element.m_Name);
			// An element is recorded only after times can be shifted. Names read earlier are
			// edited again on a later call, which then applies the time shift.
			if (bInitOK && timeListNew.Count != 0)
			{
				processedNames.Add(element);
			}
		}
		return element;
	}

	/// <summary>
	/// Falls back to the key itself, so a missing "Foo" yields "Foo".
	/// </summary>
	public static string GetValue_ByIndex_AttributeName2(string strKey)
	{
		CData_AttributeName_Element element = GetValue_ByIndex_AttributeName(strKey);
		if (element.GetError())
		{
			return strKey;
		}
		return element.m_Name;
	}

	/// <summary>
	/// posList holds the spot of each time already replaced. For example, if "05:00" shifts to
	/// "06:00", the later "06:00" entry finds that same spot and is skipped, so a time is not
	/// shifted twice. Each match is replaced and recorded on its own.
	/// </summary>
	public static string GetValue_ByIndex_AttributeName_ChangeTime(string strText)
	{
		if (bInitOK)
		{
			List<int> posList = new List<int>();
			// Bounding by both lists keeps timeListNew from being indexed past its end.
			for (int i = 0; i < timeList.Count && i < timeListNew.Count; i++)
			{
				int pos = strText.IndexOf(timeList[i]);
				while (pos != -1)
				{
					if (!posList.Contains(pos))
					{
						// When a replacement changes the text length, recorded spots later in the
						// string move by the same amount. For example, a delta of 1 moves a
						// recorded spot at 20 to 21.
						int delta = timeListNew[i].Length - timeList[i].Length;
						for (int j = 0; j < posList.Count; j++)
						{
							if (posList[j] > pos)
							{
								posList[j] += delta;
							}
						}
						posList.Add(pos);
						strText = strText.Remove(pos, timeList[i].Length).Insert(pos, timeListNew[i]);
						// The search resumes after the inserted text, so the new text is not
						// matched again.
						pos = strText.IndexOf(timeList[i], pos + timeListNew[i].Length);
					}
					else
					{
						// This spot was already replaced, so the search moves on by one character.
						pos = strText.IndexOf(timeList[i], pos + 1);
					}
				}
			}
		}
		return strText;
	}

	public static Dictionary<int, List<CData_EctypeCfg_Element>> GetEctypeCfgDataByEctypeAbility(int tAbility)
	{
		Dictionary<int, CData_EctypeCfg_Element> allData = CData_EctypeCfg.GetInstance().GetAll();
		// The result stays null when no entry matches the ability, so callers must check for null
		// rather than for an empty dictionary.
		Dictionary<int, List<CData_EctypeCfg_Element>> result = null;
		foreach (KeyValuePair<int, CData_EctypeCfg_Element> pair in allData)
		{
			CData_EctypeStoryCfg_Element story = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(pair.Key);
			if (story.m_EctypeAbility == tAbility)
			{
				if (result == null)
				{
					result = new Dictionary<int, List<CData_EctypeCfg_Element>>();
				}
				// Entries are grouped by the story's m_EctypeGID, and each list keeps the order in
				// which allData was enumerated.
				if (result.ContainsKey(story.m_EctypeGID))
				{
					result[story.m_EctypeGID].Add(pair.Value);
				}
				else
				{
					List<CData_EctypeCfg_Element> list = new List<CData_EctypeCfg_Element>();
					list.Add(pair.Value);
					result.Add(story.m_EctypeGID, list);
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Same as the method above, but groups by m_ChapterID and also returns null when nothing
	/// matches.
	/// </summary>
	public static Dictionary<int, List<CData_EctypeCfg_Element>> GetEctypeCfgDataByEctypeAbility_ChapterID(int tAbility)
	{
		Dictionary<int, CData_EctypeCfg_Element> allData = CData_EctypeCfg.GetInstance().GetAll();
		Dictionary<int, List<CData_EctypeCfg_Element>> result = null;
		foreach (KeyValuePair<int, CData_EctypeCfg_Element> pair in allData)
		{
			CData_EctypeStoryCfg_Element story = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(pair.Key);
			if (story.m_EctypeAbility == tAbility)
			{
				if (result == null)
				{
					result = new Dictionary<int, List<CData_EctypeCfg_Element>>();
				}
				if (result.ContainsKey(story.m_ChapterID))
				{
					result[story.m_ChapterID].Add(pair.Value);
				}
				else
				{
					List<CData_EctypeCfg_Element> list = new List<CData_EctypeCfg_Element>();
					list.Add(pair.Value);
					result.Add(story.m_ChapterID, list);
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Wraps the single value in an array for the overload below.
	/// </summary>
	public static string LanguageFormat(string key, string value = "")
	{
		string strText = LanguageFormat(key, new object[] { value });
		// "//n" is replaced before "/n". For example, "a//nb" becomes "a", newline, "b"; in the
		// other order it would become "a/", newline, "b".
		strText = strText.Replace("\\n", "\n").Replace("//n", "\n").Replace("/n", "\n");
		return strText;
	}

	/// <summary>
	/// Returns an empty string for a missing key, unlike GetValue_ByIndex_AttributeName2, which
	/// returns the key. Otherwise it passes the name, "%s" and the values to ModifyString, then
	/// turns newline markers into real newlines.
	/// </summary>
	public static string LanguageFormat(string key, object[] value)
	{
		string strText = string.Empty;
		CData_AttributeName_Element element = GetValue_ByIndex_AttributeName(key);
		if (!element.GetError())
		{
			strText = SystemTextManager.ModifyString(element.m_Name, "%s", value);
			strText = strText.Replace("\\n", "\n").Replace("//n", "\n").Replace("/n", "\n");
		}
		return strText;
	}
}
