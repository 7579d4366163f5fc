/*
 * Loads the PVP arena rank table into a dictionary keyed by rank ID and hands out its rows. Init
 * clears the table and asks ConfFact for the packed asset, and the asset's callback fills the
 * table. The text loader instead walks a sheet row by row, reading fields in a fixed column order
 * through _nextColumn. Both loaders store rows only through _addItem, so a repeated ID is always
 * logged and dropped, but the text loader also stops at that row. Serialize writes the rows back
 * in the back-to-back layout the byte loader reads.
 */
using System;
using System.Collections.Generic;
using ResMgr;
using Resource = ResMgr.Resource;
using UnityEngine;
public class CData_PVPArenaSetting : CData_VirBase
{
	/// <summary>
	/// Created on the first GetInstance call and then reused, so every caller and the load callback
	/// share one m_Data.
	/// </summary>
	private static CData_PVPArenaSetting m_Instance;
	/// <summary>
	/// Keyed by m_PVPRankID and holds the first row seen for each ID.
	/// </summary>
	private Dictionary<int, CData_PVPArenaSetting_Element> m_Data = new Dictionary<int, CData_PVPArenaSetting_Element>();
	public static CData_PVPArenaSetting GetInstance()
	{
		if (CData_PVPArenaSetting.m_Instance == null)
		{
			CData_PVPArenaSetting.m_Instance = new CData_PVPArenaSetting();
		}
		return CData_PVPArenaSetting.m_Instance;
	}
	/// <summary>
	/// Clearing first lets Init run again without every reloaded ID being rejected as a duplicate.
	/// The request passes the singleton's LoadData as the callback, and C# picks the overload that
	/// matches the delegate. The data therefore lands in the shared instance even if Init is called
	/// on some other instance.
	/// </summary>
	public void Init()
	{
		this.m_Data.Clear();
		ConfFact.ReqConf("PVPArenaSetting.unity3d", new Resource.OnReqBytesCallback(CData_PVPArenaSetting.GetInstance().LoadData));
	}
	/// <summary>
	/// Rows 1 and 2 are header rows. A column whose two header cells are both empty is a spacer,
	/// and only one such column is skipped per call, so two adjacent spacers would shift every
	/// later field. Returns false once col passes the header width, which makes the caller skip the
	/// rest of the row.
	/// </summary>
	private static bool _nextColumn(string[][] tableArray, ref int col)
	{
		string header1 = tableArray[1][col];
		string header2 = tableArray[2][col];
		if (header1 == "" && header2 == "")
		{
			col++;
		}
		return col <= tableArray[1].Length;
	}
	/// <summary>
	/// Rows 0 to 2 are skipped because parsing starts at index 3, and a row whose first cell is
	/// exactly "\n" counts as blank. Each field is read with _nextColumn before it and col++ after
	/// it, so the assignment order below must match the sheet's column order. A FormatException is
	/// logged and stops the whole load. An OverflowException from a number too large for an int is
	/// not caught here and leaves LoadData. Rows loaded before the stop stay in m_Data.
	/// </summary>
	public override void LoadData(string szText)
	{
		string[][] tableArray = SystemTextManager.GetTableArray(szText);
		for (int i = 3; i < tableArray.Length; i++)
		{
			if (!tableArray[i][0].Equals("\n"))
			{
				CData_PVPArenaSetting_Element cData_PVPArenaSetting_Element = new CData_PVPArenaSetting_Element();
				cData_PVPArenaSetting_Element.SetError(false);
				int col = 0;
				bool added = false;
				try
				{
					if (!_nextColumn(tableArray, ref col)) continue;
					// Only the key cell has its line breaks removed, so a cell such as "12\n"
					// becomes "12" and parses to 12.
					string cell = tableArray[i][col];
					cell = cell.Replace("\n", string.Empty);
					cData_PVPArenaSetting_Element.m_PVPRankID = Convert.ToInt32(cell);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_PVPRankName = CLanguage.getLanStr(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_RankPicture = tableArray[i][col];
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_RankPicRoma = tableArray[i][col];
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_RankSmallPic = tableArray[i][col];
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					// The cell is handed to OnGetStringArray with ';' as the separator, and the
					// resulting strings become an int array. m_ExaminationPool at the end of the
					// row uses the same conversion.
					cData_PVPArenaSetting_Element.m_Boxlist = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(tableArray[i][col], ';'));
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_RankBox = CLanguage.getLanStr(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					// Integer cells go straight to Convert.ToInt32. An empty cell or a fraction
					// such as "1.5" raises FormatException, which ends the load at this row.
					cData_PVPArenaSetting_Element.m_RankPointsMax = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_RankPointsMin = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_INRankPoint = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_WinBasicPoint = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_WinPointPower = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_WinPointAddUpLimit = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_WinPointWeak = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_WinPointAddDownLimit = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_LoseBasicPoint = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_LosePointPower = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_LosePointAddUpLimit = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_LosePointWeak = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_LosePointAddDownLimit = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_PrimaryStandardPower = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_PVPRankPowerMax = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					// float.Parse uses the invariant culture, so the decimal separator is '.' under
					// any culture.
					cData_PVPArenaSetting_Element.m_PVPRankValue0 = float.Parse(tableArray[i][col], System.Globalization.CultureInfo.InvariantCulture);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_PVPRankValue1 = float.Parse(tableArray[i][col], System.Globalization.CultureInfo.InvariantCulture);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_PVPRankValue2 = float.Parse(tableArray[i][col], System.Globalization.CultureInfo.InvariantCulture);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_PVPRankValue3 = float.Parse(tableArray[i][col], System.Globalization.CultureInfo.InvariantCulture);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_RankUp = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_RankDown = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_PointUp = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_PointDown = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_FirstWinItemID1 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_FirstWinItemNum1 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_FirstWinItemID2 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_FirstWinItemNum2 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_FirstWinItemID3 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_FirstWinItemNum3 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_PerGameRewardID1 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_PerGameRewardNum1 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_LimitItemNum1 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_PerGameRewardID2 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_PerGameRewardNum2 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_LimitItemNum2 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_PerGameRewardID3 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_PerGameRewardNum3 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_LimitItemNum3 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					// The only float among the reward columns, parsed with the invariant culture
					// like the rank values, so "0.5" reads as 0.5.
					cData_PVPArenaSetting_Element.m_AdvancedDiamondReward = float.Parse(tableArray[i][col], System.Globalization.CultureInfo.InvariantCulture);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_AdvancedRewardID1 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_AdvancedRewardNum1 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_AdvancedRewardID2 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_AdvancedRewardNum2 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_AdvancedRewardID3 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_AdvancedRewardNum3 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_DefItemID1 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_DefItemNum1 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_DefRewardLimit1 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_DefItemID2 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_DefItemNum2 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_DefRewardLimit2 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_DefItemID3 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_DefItemNum3 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_DefRewardLimit3 = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					cData_PVPArenaSetting_Element.m_ExaminationNum = Convert.ToInt32(tableArray[i][col]);
					col++;
					if (!_nextColumn(tableArray, ref col)) continue;
					// This is the last column; after it, the finished element is stored under its
					// rank ID.
					cData_PVPArenaSetting_Element.m_ExaminationPool = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(tableArray[i][col], ';'));
					col++;
					// added stays false if an exception skipped this line, and _addItem returns
					// false here on a duplicate ID.
					added = this._addItem(cData_PVPArenaSetting_Element.m_PVPRankID, cData_PVPArenaSetting_Element);
				}
				catch (FormatException ex)
				{
					// col still points at the failing column, so the log names that column's
					// header cells.
					string cell = tableArray[i][col];
					string header1 = tableArray[1][col];
					string header2 = tableArray[2][col];
					string errorText = string.Concat(new object[]
					{
						"error:table[PVPArenaSetting]row[",
						header1,
						"] line[",
						i,
						"] data[",
						cell,
						"] change[",
						header2,
						"]error!"
					});
					Debug.LogError(errorText);
					errorText = ex.Message;
					// Leaving the row loop means rows after a malformed cell are never loaded,
					// while earlier rows stay in m_Data.
					break;
				}
				// A duplicate rank ID ends the text load at this row, whereas the byte loader
				// keeps going past duplicates.
				if (!added)
				{
					break;
				}
				if (this.m_Data.Count == 0)
				{
					string errorText = "error:table[PVPArenaSetting size =0 error!";
					Debug.LogError(errorText);
					break;
				}
			}
		}
	}
	/// <summary>
	/// When the ID already exists, it returns false and leaves the stored element in place, so the
	/// first row with a given ID wins.
	/// </summary>
	private bool _addItem(int PVPRankID, CData_PVPArenaSetting_Element element)
	{
		if (this.m_Data.ContainsKey(PVPRankID))
		{
			string message = "error:table[PVPArenaSetting]PVPRankID[" + PVPRankID + "] repeat error!";
			Debug.LogError(message);
			return false;
		}
		this.m_Data[PVPRankID] = element;
		return true;
	}
	/// <summary>
	/// Returns the live dictionary rather than a copy, so a caller that changes it changes the
	/// shared table.
	/// </summary>
	public Dictionary<int, CData_PVPArenaSetting_Element> GetAll()
	{
		return this.m_Data;
	}
	/// <summary>
	/// A missing ID yields a new default element that is not stored in m_Data. Callers never get
	/// null, and each miss gets a fresh object.
	/// </summary>
	public CData_PVPArenaSetting_Element GetValue_ByPVPRankID(int PVPRankID)
	{
		if (this.m_Data.ContainsKey(PVPRankID))
		{
			return this.m_Data[PVPRankID];
		}
		CData_PVPArenaSetting_Element result = new CData_PVPArenaSetting_Element();
		return result;
	}
	/// <summary>
	/// Each UnSerialize call advances pack.Position, and the loop reads elements back to back until
	/// the buffer ends, with no count header. _addItem logs and drops duplicates, but reading
	/// continues with the next element.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		Packet pack = new Packet(bytes);
		while (pack.Position < pack.Size)
		{
			CData_PVPArenaSetting_Element cData_PVPArenaSetting_Element = new CData_PVPArenaSetting_Element();
			cData_PVPArenaSetting_Element.SetError(false);
			cData_PVPArenaSetting_Element.UnSerialize(pack);
			this._addItem(cData_PVPArenaSetting_Element.m_PVPRankID, cData_PVPArenaSetting_Element);
		}
	}
	/// <summary>
	/// Writes only the elements, one after another in dictionary enumeration order, with no count
	/// or separator. This matches how the byte loader reads until the end of the buffer.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach (KeyValuePair<int, CData_PVPArenaSetting_Element> current in this.m_Data)
		{
			current.Value.Serialize(ref sPack);
		}
	}
}
