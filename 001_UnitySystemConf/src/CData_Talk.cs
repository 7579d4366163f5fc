/*
 * Loads the Talk table into a two-level dictionary, keyed first by talk ID and then by talk stage,
 * and answers lookups from it. Init clears the store and asks ConfFact for "Talk.unity3d", passing
 * LoadData as the callback. LoadData(string) parses a text table whose rows 1 and 2 hold each
 * column's format and key headers. LoadData(byte[]) reads packed elements from a Packet. Both
 * insert through _addItem, and Serialize writes the store back in the layout the byte overload
 * reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CData_Talk : CData_VirBase
{
	private Dictionary<int, Dictionary<int, CData_Talk_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_Talk_Element>>();

	public CData_Talk()
	{
	}

	private static CData_Talk m_Instance;

	/// <summary>
	/// Creates the shared instance on first call. The constructor is public, so an instance built
	/// with new keeps its own separate table.
	/// </summary>
	public static CData_Talk GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_Talk();
		}
		
		return m_Instance;
	}
	
	public void Init()
	{
		m_Data.Clear();
		// Clearing first keeps rows from an earlier load from mixing with new ones. The callback
		// is bound to the shared instance, so loaded data lands there even when Init runs on
		// another instance.
		ConfFact.ReqConf("Talk.unity3d", GetInstance().LoadData);
	}

	public override void LoadData(string szText)
	{
		string[][] pTable = SystemTextManager.GetTableArray(szText);
		
		// Data starts at index 3. A row whose first cell is only a newline counts as blank and is
		// skipped.
		for (int i = 3; i < pTable.Length; i ++)
		{
			if (!pTable[i][0].Equals("\n"))
			{
				CData_Talk_Element data = new CData_Talk_Element();
				data.SetError(false);
				// Despite its name, row is a column index within row i. Before each field, one
				// column whose format and key headers are both empty is skipped: if column 0 has
				// blank headers, the ID comes from column 1 and the stage from column 2.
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

					// Going past the header width drops this data row through continue, so it is
					// not added.
					if(row > pTable[1].Length)
						continue;
 					value = pTable[i][row];
					// The first cell can keep the line's newline, as the blank-row test shows, so
					// it is stripped before conversion.
					value = value.Replace("\n", "");
					data.m_TalkID = System.Convert.ToInt32(value);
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
					data.m_TalkStage = System.Convert.ToInt32(value);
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
					data.m_Model = value;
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
					// InvariantCulture makes a cell such as 1.5 parse the same under every device
					// locale.
					data.m_ModelZoom =  float.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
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
					data.m_RotateValue =  float.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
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
					data.m_ModelPos = System.Convert.ToInt32(value);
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
					data.m_Action = value;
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
					data.m_ActionType = System.Convert.ToInt32(value);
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
					data.m_Name = CLanguage.getLanStr(value);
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
					data.m_TalkString = CLanguage.getLanStr(value);
					row ++;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					// The six checks from here read no value. Each one only steps past an
					// empty-header column and can end the row through the width test.
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					format = pTable[1][row];
					key = pTable[2][row];
					
					if (format == "" && key == "")
						
					{
						row ++;
					}

					if(row > pTable[1].Length)
						continue;
					// A repeated ID and stage pair stops the whole text load, and every later row
					// stays unread.
					if(! _addItem(data.m_TalkID,data.m_TalkStage, data) )
						break;
				}
				catch(System.FormatException ex)
				{
					// Only FormatException is handled here. It logs the failing column's headers
					// with the row index and cell, then abandons the remaining rows.
					value = pTable[i][row];
					string _Error = "error:table[Talk]" + "row[" + pTable[1][row] + "] line[" + i + "] data[" + value + "] change["  + pTable[2][row] + "]" + "error!";
					Debug.LogError(_Error);
					_Error = ex.Message;
					break;
				}
				
				if(m_Data.Count == 0)
				{
					string erro = "error:table[Talk" + " size =0 error!";
					UnityEngine.Debug.LogError(erro);
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// The first element for an ID and stage pair is kept; a repeat is logged and refused with
	/// false. A new ID gets its inner dictionary created here.
	/// </summary>
	private bool _addItem(int TalkID , int TalkStage, CData_Talk_Element element)
	{
		int _TalkStage = TalkStage;
		if(m_Data.ContainsKey(TalkID))
		{
			Dictionary<int, CData_Talk_Element> _dic = m_Data[TalkID] as Dictionary<int, CData_Talk_Element>;
			if(_dic.ContainsKey(_TalkStage))
			{
				string str = "error:table[Talk" + "]" + "TalkID[" + TalkID + "]TalkStage[" + TalkStage + "] repeat error!";
				UnityEngine.Debug.LogError(str);
				return false;
			}
		}
		else
		{
			m_Data[TalkID] = new Dictionary<int, CData_Talk_Element>();
		}
		m_Data[TalkID][_TalkStage] = element;
		return true;	
	}
	
	public Dictionary<int, Dictionary<int, CData_Talk_Element>> GetAll()
	{
		return m_Data; 
	}
	
	/// <summary>
	/// A miss on either key returns a new element, not null, and its m_bError is still true.
	/// </summary>
	public CData_Talk_Element GetValue_ByTalkIDAndTalkStage(int TalkID , int TalkStage)//通过id和等级返回表格中数值
	{
		if(m_Data.ContainsKey(TalkID))
		{
			Dictionary<int, CData_Talk_Element> _dic = m_Data[TalkID] as Dictionary<int, CData_Talk_Element>;
			int _TalkStage = TalkStage;
			if(_dic.ContainsKey(_TalkStage))
			{
				return _dic[_TalkStage];
			}
		}
		CData_Talk_Element _element = new CData_Talk_Element();
		return _element;
	}
	public Dictionary<int, CData_Talk_Element> GetValue_ByTalkID(int TalkID)
	{
		if(m_Data.ContainsKey(TalkID))
		{
			return m_Data[TalkID];
		}
		Dictionary<int, CData_Talk_Element> _dic = new Dictionary<int, CData_Talk_Element>();
		return _dic;
	}
	/// <summary>
	/// Elements are read back to back until the Packet position reaches its size. The result of
	/// _addItem is ignored, so duplicates are skipped while loading continues.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		Packet pk = new Packet(bytes);

		while(pk.Position<pk.Size)
		{
			CData_Talk_Element element = new CData_Talk_Element();
			element.SetError(false);
			element.UnSerialize(pk);
			_addItem(element.m_TalkID ,element.m_TalkStage, element);
		}
	}

	/// <summary>
	/// Writes elements in enumeration order with no count, matching the byte loader, which stops
	/// only at the Packet's end.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach(KeyValuePair<int, Dictionary<int, CData_Talk_Element>> kV in m_Data)
		{
			foreach(KeyValuePair<int , CData_Talk_Element> KV in kV.Value)
			{
				KV.Value.Serialize(ref sPack);
			}
		}
	}
}
