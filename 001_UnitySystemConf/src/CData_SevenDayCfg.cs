/*
 * Parses a reward table keyed by day and keeps it in one shared instance for lookups. Init clears
 * the dictionary and requests the SevenDayCfg asset, passing the singleton's LoadData as the
 * callback. The text overload reads sheet rows field by field, and the byte overload unpacks
 * elements from a Packet. Both insert through _addItem, which refuses repeated days. Serialize
 * writes the stored elements so that the byte overload can rebuild them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CData_SevenDayCfg : CData_VirBase
{
	public void Init()
	{
		// This clears the dictionary of this object, but the callback below is bound to
		// GetInstance(). The two refer to the same table only when Init is called on the
		// singleton.
		this.m_Data.Clear();
		// The asset's contents arrive through whichever LoadData overload matches the callback's
		// delegate type.
		ConfFact.ReqConf("SevenDayCfg.unity3d", new ResMgr.Resource.OnReqBytesCallback(CData_SevenDayCfg.GetInstance().LoadData));
	}

	public static CData_SevenDayCfg GetInstance()
	{
		if (CData_SevenDayCfg.m_Instance == null)
		{
			CData_SevenDayCfg.m_Instance = new CData_SevenDayCfg();
		}
		return CData_SevenDayCfg.m_Instance;
	}

	public override void LoadData(string szText)
	{
		// Row 0 is not read. Rows 1 and 2 are the two header lines checked for blank columns, and
		// data starts at row 3.
		string[][] tableArray = SystemTextManager.GetTableArray(szText);
		for (int i = 3; i < tableArray.Length; i++)
		{
			// A row whose first cell is exactly a newline is skipped, and no entry is created for
			// it.
			if (!tableArray[i][0].Equals("\n"))
			{
				CData_SevenDayCfg_Element cData_SevenDayCfg_Element = new CData_SevenDayCfg_Element();
				cData_SevenDayCfg_Element.SetError(false);
				int col = 0;
				try
				{
					string header1 = tableArray[1][col];
					string header2 = tableArray[2][col];
					// A column that is empty in both header rows is stepped over once before the
					// read. For example, blank headers at column 0 make Day come from column 1.
					// Two adjacent blank columns are not both skipped.
					if (header1 == "" && header2 == "")
					{
						col++;
					}
					if (col > tableArray[1].Length)
					{
						continue;
					}
					string cell = tableArray[i][col];
					// Newlines are stripped only from this first cell; later cells reach their
					// converters as read.
					cell = cell.Replace("\n", "");
					// Convert.ToInt32 throws FormatException on non-numeric text, which the catch
					// below logs. An OverflowException for values outside the int range is not
					// caught and leaves the method.
					cData_SevenDayCfg_Element.m_Day = Convert.ToInt32(cell);
					col++;
					header1 = tableArray[1][col];
					header2 = tableArray[2][col];
					if (header1 == "" && header2 == "")
					{
						col++;
					}
					if (col > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][col];
					cData_SevenDayCfg_Element.m_FreeRewardDiamond = Convert.ToInt32(cell);
					col++;
					header1 = tableArray[1][col];
					header2 = tableArray[2][col];
					if (header1 == "" && header2 == "")
					{
						col++;
					}
					if (col > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][col];
					// The cell is split on ';' and the pieces are converted by StringToIntArr, so
					// one cell holds a list of numbers.
					cData_SevenDayCfg_Element.m_FreeReward1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
					col++;
					header1 = tableArray[1][col];
					header2 = tableArray[2][col];
					if (header1 == "" && header2 == "")
					{
						col++;
					}
					if (col > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][col];
					cData_SevenDayCfg_Element.m_FreeReward2 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
					col++;
					header1 = tableArray[1][col];
					header2 = tableArray[2][col];
					if (header1 == "" && header2 == "")
					{
						col++;
					}
					if (col > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][col];
					cData_SevenDayCfg_Element.m_RechargeRewardCon = Convert.ToInt32(cell);
					col++;
					header1 = tableArray[1][col];
					header2 = tableArray[2][col];
					if (header1 == "" && header2 == "")
					{
						col++;
					}
					if (col > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][col];
					cData_SevenDayCfg_Element.m_RechargeReward1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
					col++;
					header1 = tableArray[1][col];
					header2 = tableArray[2][col];
					if (header1 == "" && header2 == "")
					{
						col++;
					}
					if (col > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][col];
					cData_SevenDayCfg_Element.m_RechargeReward2 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
					col++;
					header1 = tableArray[1][col];
					header2 = tableArray[2][col];
					if (header1 == "" && header2 == "")
					{
						col++;
					}
					if (col > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][col];
					cData_SevenDayCfg_Element.m_RechargeReward3 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
					col++;
					header1 = tableArray[1][col];
					header2 = tableArray[2][col];
					if (header1 == "" && header2 == "")
					{
						col++;
					}
					if (col > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][col];
					cData_SevenDayCfg_Element.m_PlayAchievement = CLanguage.getLanStr(cell);
					col++;
					header1 = tableArray[1][col];
					header2 = tableArray[2][col];
					if (header1 == "" && header2 == "")
					{
						col++;
					}
					if (col > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][col];
					cData_SevenDayCfg_Element.m_EvoAchievement = CLanguage.getLanStr(cell);
					col++;
					header1 = tableArray[1][col];
					header2 = tableArray[2][col];
					if (header1 == "" && header2 == "")
					{
						col++;
					}
					if (col > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][col];
					cData_SevenDayCfg_Element.m_HalfBuyPrice = Convert.ToInt32(cell);
					col++;
					header1 = tableArray[1][col];
					header2 = tableArray[2][col];
					if (header1 == "" && header2 == "")
					{
						col++;
					}
					if (col > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][col];
					cData_SevenDayCfg_Element.m_HalfBuy = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(cell, ';'));
					col++;
					header1 = tableArray[1][col];
					header2 = tableArray[2][col];
					if (header1 == "" && header2 == "")
					{
						col++;
					}
					if (col > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][col];
					cData_SevenDayCfg_Element.m_NoticeInfo = CLanguage.getLanStr(cell);
					col++;
					// A repeated Day ends the whole load here. Rows already added stay, and later
					// rows are never read.
					if (!this._addItem(cData_SevenDayCfg_Element.m_Day, cData_SevenDayCfg_Element))
					{
						return;
					}
				}
				catch (FormatException ex)
				{
					// col still points at the column whose conversion failed, so the message names
					// that column's two header cells, the row index i and the cell text. Returning
					// here abandons every remaining row.
					string cell = tableArray[i][col];
					string header1 = tableArray[1][col];
					string header2 = tableArray[2][col];
					string errorText = string.Concat(new object[]
					{
						"error:table[SevenDayCfg]row[",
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
					return;
				}
				if (this.m_Data.Count == 0)
				{
					string errorText = "error:table[SevenDayCfg size =0 error!";
					Debug.LogError(errorText);
					return;
				}
			}
		}
	}

	private bool _addItem(int Day, CData_SevenDayCfg_Element element)
	{
		int key = Day;
		if (this.m_Data.ContainsKey(key))
		{
			string errorText = "error:table[SevenDayCfg]Day[" + Day + "] repeat error!";
			Debug.LogError(errorText);
			return false;
		}
		this.m_Data[key] = element;
		return true;
	}

	/// <summary>
	/// This returns the live dictionary, so a caller's changes are seen by every later lookup.
	/// </summary>
	public Dictionary<int, CData_SevenDayCfg_Element> GetAll()
	{
		return this.m_Data;
	}

	/// <summary>
	/// A missing day yields a newly built element that is not stored.
	/// </summary>
	public CData_SevenDayCfg_Element GetValue_ByDay(int Day)
	{
		if (this.m_Data.ContainsKey(Day))
		{
			return this.m_Data[Day];
		}
		CData_SevenDayCfg_Element result = new CData_SevenDayCfg_Element();
		return result;
	}

	public override void LoadData(byte[] bytes)
	{
		Packet sPack = new Packet(bytes);
		// Elements are read back to back until Position reaches Size, so each UnSerialize must
		// consume exactly one element's bytes for the next read to line up.
		while (sPack.Position < sPack.Size)
		{
			CData_SevenDayCfg_Element cData_SevenDayCfg_Element = new CData_SevenDayCfg_Element();
			cData_SevenDayCfg_Element.SetError(false);
			cData_SevenDayCfg_Element.UnSerialize(sPack);
			// The result is ignored, so a repeated day is logged and the later element dropped
			// while loading goes on, unlike the text path.
			this._addItem(cData_SevenDayCfg_Element.m_Day, cData_SevenDayCfg_Element);
		}
	}

	public override void Serialize(ref Packet sPack)
	{
		// Elements are written in dictionary enumeration order with no count written, which
		// matches the byte overload reading until the packet ends.
		foreach (KeyValuePair<int, CData_SevenDayCfg_Element> current in this.m_Data)
		{
			current.Value.Serialize(ref sPack);
		}
	}

	private static CData_SevenDayCfg m_Instance;

	private Dictionary<int, CData_SevenDayCfg_Element> m_Data = new Dictionary<int, CData_SevenDayCfg_Element>();
}
