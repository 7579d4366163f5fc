/*
 * Loads the task table into a dictionary keyed by task ID and answers lookups from it. Init clears
 * the store and asks ConfFact for "task.unity3d", passing LoadData as the callback. The text
 * overload parses rows from index 3 into fifteen fields, checking each column's format and key
 * headers in rows 1 and 2. The byte overload reads packed elements until the Packet ends. Both
 * insert through _addItem, and Serialize writes the store back in the layout the byte overload
 * reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CData_task : CData_VirBase
{
	private Dictionary<int, CData_task_Element> m_Data = new Dictionary<int, CData_task_Element>();

	public CData_task()
	{
	}

	private static CData_task m_Instance;

	/// <summary>
	/// Creates the shared instance on first call. The constructor is public, so an instance built
	/// with new keeps its own table.
	/// </summary>
	public static CData_task GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_task();
		}
		
		return m_Instance;
	}
	
	public void Init()
	{
		m_Data.Clear();
		// Clearing first keeps earlier rows out of the new load. The callback is bound to the
		// shared instance, so data lands there whichever instance runs Init.
		ConfFact.ReqConf("task.unity3d", GetInstance().LoadData);
	}

	public override void LoadData(string szText)
	{
		string[][] pTable = SystemTextManager.GetTableArray(szText);
		
		// Rows below index 3 are headers. A row whose first cell is only a newline is skipped as
		// blank.
		for (int i = 3; i < pTable.Length; i ++)
		{
			if (!pTable[i][0].Equals("\n"))
			{
				CData_task_Element data = new CData_task_Element();
				data.SetError(false);
				// row is a column index within row i. Before each field, one column whose format
				// and key headers are both empty is skipped: with column 0 blank, TaskID comes
				// from column 1 and TaskType from column 2.
				int row = 0;
				
				string format;
				string key;
				string value;
				
				
				try
				{
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
 					value = pTable[i][row];
					// The ID cell can keep the line's newline, as the blank-row test shows, so it
					// is stripped before conversion.
					value = value.Replace("\n", "");
					data.m_TaskID = System.Convert.ToInt32(value);
					row ++;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					// Going past the header width drops the data row through continue, so it is
					// not added.
					if(row > pTable[1].Length)
						continue;
					value = pTable[i][row];
					data.m_TaskType = System.Convert.ToInt32(value);
					row ++;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					value = pTable[i][row];
					data.m_WeekDay = System.Convert.ToInt32(value);
					row ++;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					value = pTable[i][row];
					data.m_TaskLevel = System.Convert.ToInt32(value);
					row ++;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					value = pTable[i][row];
					data.m_TaskCloseType = System.Convert.ToInt32(value);
					row ++;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					value = pTable[i][row];
					data.m_TaskCloseNums = System.Convert.ToInt32(value);
					row ++;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					value = pTable[i][row];
					data.m_NestTask = System.Convert.ToInt32(value);
					row ++;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					value = pTable[i][row];
					data.m_TaskRewardExp = System.Convert.ToInt32(value);
					row ++;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					value = pTable[i][row];
					data.m_TaskRewardDiamod = System.Convert.ToInt32(value);
					row ++;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					value = pTable[i][row];
					data.m_TaskRewardGold = System.Convert.ToInt32(value);
					row ++;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					value = pTable[i][row];
					data.m_TaskRewardItem = System.Convert.ToInt32(value);
					row ++;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					value = pTable[i][row];
					data.m_TaskRewardItemNum = System.Convert.ToInt32(value);
					row ++;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					value = pTable[i][row];
					// The name and description are stored as returned by CLanguage.getLanStr for
					// the cell, not as the raw text.
					data.m_TaskName = CLanguage.getLanStr(value);
					row ++;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					value = pTable[i][row];
					data.m_TaskDepict = CLanguage.getLanStr(value);
					row ++;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					value = pTable[i][row];
					data.m_TaskPic = System.Convert.ToInt32(value);
					row ++;
					// A repeated task ID stops the whole text load here.
					if(! _addItem(data.m_TaskID, data) )
						break;
				}
				catch(System.FormatException ex)
				{
					// Only FormatException is handled. It logs the failing column's headers, the
					// row index and the cell, then abandons the remaining rows.
					value = pTable[i][row];
					string _Error = "error:table[task]" + "row[" + pTable[1][row] + "] line[" + i + "] data[" + value + "] change["  + pTable[2][row] + "]" + "error!";
					Debug.LogError(_Error);
					_Error = ex.Message;
					break;
				}
				
				if(m_Data.Count == 0)
				{
					string erro = "error:table[task" + " size =0 error!";
					UnityEngine.Debug.LogError(erro);
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// The first element for an ID is kept; a repeat is logged and refused with false.
	/// </summary>
	private bool _addItem(int TaskID, CData_task_Element element)
	{
		if(m_Data.ContainsKey(TaskID))
		{
			string str = "error:table[task" + "]" + "TaskID[" + TaskID  + "] repeat error!";
			UnityEngine.Debug.LogError(str);
			return false;
		}
		else
		{
			m_Data[TaskID] = element;
			return true;
		}
	}
	
	public Dictionary<int, CData_task_Element> GetAll()
	{
		return m_Data; 
	}
	
	/// <summary>
	/// A miss returns a new element, not null, whose m_bError is still true, so callers can test
	/// GetError.
	/// </summary>
	public CData_task_Element GetValue_ByTaskID(int TaskID)//通过id返回表格中数值
	{
		if(m_Data.ContainsKey(TaskID))
		{
			return m_Data[TaskID];
		}
		CData_task_Element _element = new CData_task_Element();
		return _element;
	}
	/// <summary>
	/// Reads elements back to back until the Packet position reaches its size. The result of
	/// _addItem is ignored, so a duplicate is skipped and reading goes on.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		Packet pk = new Packet(bytes);

		while(pk.Position<pk.Size)
		{
			CData_task_Element element = new CData_task_Element();
			element.SetError(false);
			element.UnSerialize(pk);
			_addItem(element.m_TaskID, element);
		}
	}

	/// <summary>
	/// Writes elements in enumeration order with no count, matching a loader that stops only at the
	/// Packet's end.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach(KeyValuePair<int, CData_task_Element> kV in m_Data)
		{
			kV.Value.Serialize(ref sPack);
		}
	}
}
