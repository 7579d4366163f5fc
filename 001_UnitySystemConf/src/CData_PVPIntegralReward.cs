/*
 * Loads the PVP integral reward table, two integers per row keyed by pack ID, into a shared
 * singleton dictionary. The text loader reads a sheet from row 3, and the byte loader reads packed
 * elements until the buffer ends. Both add rows through _addItem, which rejects repeated IDs.
 * CData_PVPIntegralReward_Element carries one row and its packed form, read and written as
 * m_PackId then m_IntergralReward.
 */
using System;
using System.Collections.Generic;
using ResMgr;
using Resource = ResMgr.Resource;
using UnityEngine;
public class CData_PVPIntegralReward_Element
{
	public int m_PackId;
	public int m_IntergralReward;
	/// <summary>
	/// Starts true, so an element made by GetValue_ByPackId for a missing ID reports GetError() as
	/// true. Both loaders clear the flag on the elements they create.
	/// </summary>
	public bool m_bError = true;
	public bool GetError()
	{
		return this.m_bError;
	}
	public void SetError(bool bError)
	{
		this.m_bError = bError;
	}
	/// <summary>
	/// Reads the two ints in the order Serialize writes them; changing one order without the other
	/// would swap the values on reload.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		this.m_PackId = sPack.GetInt();
		this.m_IntergralReward = sPack.GetInt();
	}
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(this.m_PackId);
		sPack.PutInt(this.m_IntergralReward);
	}
}
public class CData_PVPIntegralReward : CData_VirBase
{
	private static CData_PVPIntegralReward m_Instance;
	private Dictionary<int, CData_PVPIntegralReward_Element> m_Data = new Dictionary<int, CData_PVPIntegralReward_Element>();
	public static CData_PVPIntegralReward GetInstance()
	{
		if (CData_PVPIntegralReward.m_Instance == null)
		{
			CData_PVPIntegralReward.m_Instance = new CData_PVPIntegralReward();
		}
		return CData_PVPIntegralReward.m_Instance;
	}
	public void Init()
	{
		this.m_Data.Clear();
		ConfFact.ReqConf("PVPIntegralReward.unity3d", new Resource.OnReqBytesCallback(CData_PVPIntegralReward.GetInstance().LoadData));
	}
	/// <summary>
	/// Skips at most one column whose name and type-hint header cells are both empty. For example,
	/// if column 3 is such a spacer, column becomes 4 and the cell at 4 is read.
	/// </summary>
	private static bool _nextColumn(string[][] tableArray, ref int column)
	{
		string columnName = tableArray[1][column];
		string typeHint = tableArray[2][column];
		if (columnName == "" && typeHint == "")
		{
			column++;
		}
		return column <= tableArray[1].Length;
	}
	public override void LoadData(string szText)
	{
		string[][] tableArray = SystemTextManager.GetTableArray(szText);
		for (int i = 3; i < tableArray.Length; i++)
		{
			if (!tableArray[i][0].Equals("\n"))
			{
				CData_PVPIntegralReward_Element cData_PVPIntegralReward_Element = new CData_PVPIntegralReward_Element();
				cData_PVPIntegralReward_Element.SetError(false);
				int column = 0;
				bool added = false;
				try
				{
					// Same layout as the arena loader: the key cell has its line breaks removed,
					// then the reward is read from the next non-spacer column.
					if (!_nextColumn(tableArray, ref column)) continue;
					string cell = tableArray[i][column];
					cell = cell.Replace("\n", string.Empty);
					cData_PVPIntegralReward_Element.m_PackId = Convert.ToInt32(cell);
					column++;
					if (!_nextColumn(tableArray, ref column)) continue;
					cData_PVPIntegralReward_Element.m_IntergralReward = Convert.ToInt32(tableArray[i][column]);
					column++;
					added = this._addItem(cData_PVPIntegralReward_Element.m_PackId, cData_PVPIntegralReward_Element);
				}
				catch (FormatException ex)
				{
					// column is still the index of the cell that failed to parse, so the message
					// names its header cells. The break after logging ends the whole load.
					string cell = tableArray[i][column];
					string columnName = tableArray[1][column];
					string typeHint = tableArray[2][column];
					string errorMsg = string.Concat(new object[]
					{
						"error:table[PVPIntegralReward]row[",
						columnName,
						"] line[",
						i,
						"] data[",
						cell,
						"] change[",
						typeHint,
						"]error!"
					});
					Debug.LogError(errorMsg);
					errorMsg = ex.Message;
					break;
				}
				// A repeated pack ID also ends the load at this row.
				if (!added)
				{
					break;
				}
				if (this.m_Data.Count == 0)
				{
					string errorMsg = "error:table[PVPIntegralReward size =0 error!";
					Debug.LogError(errorMsg);
					break;
				}
			}
		}
	}
	private bool _addItem(int PackId, CData_PVPIntegralReward_Element element)
	{
		if (this.m_Data.ContainsKey(PackId))
		{
			string message = "error:table[PVPIntegralReward]PackId[" + PackId + "] repeat error!";
			Debug.LogError(message);
			return false;
		}
		this.m_Data[PackId] = element;
		return true;
	}
	public Dictionary<int, CData_PVPIntegralReward_Element> GetAll()
	{
		return this.m_Data;
	}
	/// <summary>
	/// Never returns null; a missing ID gives a fresh element whose error flag is still set.
	/// </summary>
	public CData_PVPIntegralReward_Element GetValue_ByPackId(int PackId)
	{
		if (this.m_Data.ContainsKey(PackId))
		{
			return this.m_Data[PackId];
		}
		CData_PVPIntegralReward_Element result = new CData_PVPIntegralReward_Element();
		return result;
	}
	public override void LoadData(byte[] bytes)
	{
		Packet pack = new Packet(bytes);
		while (pack.Position < pack.Size)
		{
			CData_PVPIntegralReward_Element cData_PVPIntegralReward_Element = new CData_PVPIntegralReward_Element();
			cData_PVPIntegralReward_Element.SetError(false);
			cData_PVPIntegralReward_Element.UnSerialize(pack);
			this._addItem(cData_PVPIntegralReward_Element.m_PackId, cData_PVPIntegralReward_Element);
		}
	}
	public override void Serialize(ref Packet sPack)
	{
		foreach (KeyValuePair<int, CData_PVPIntegralReward_Element> current in this.m_Data)
		{
			current.Value.Serialize(ref sPack);
		}
	}
}
