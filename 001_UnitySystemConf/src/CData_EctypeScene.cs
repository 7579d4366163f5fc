/*
 * Holds scene settings keyed by ID, loaded either from a packed asset through ConfFact or from a
 * text table whose first three rows are headers. Both loaders mark each parsed element as valid
 * and file it through _addItem, which rejects repeated IDs. GetValue_ByID returns a new element
 * with m_bError still true when an ID is missing, so callers check GetError instead of testing for
 * null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Field order must match in UnSerialize and Serialize, since the stream is read back in the same
/// order. m_3dcamera has a variable length and m_HelperPos is a Vector3.
/// </summary>
public class CData_EctypeScene_Element
{
	public int m_ID;
	public string m_SceneName;
	public int m_MapStartPos;
	public int m_StaticCamera;
	public int m_EctypeMirror;
	public float[] m_3dcamera;
	public Vector3 m_HelperPos;

	public bool 	GetError()
	{
		return m_bError;
	}

	public void    SetError(bool bError)
	{
		m_bError = bError;
	}

	public void UnSerialize( Packet sPack )
	{
		m_ID = sPack.GetInt();
		m_SceneName = sPack.GetString();
		m_MapStartPos = sPack.GetInt();
		m_StaticCamera = sPack.GetInt();
		m_EctypeMirror = sPack.GetInt();
		m_3dcamera = sPack.GetFloatAry1();
		m_HelperPos = sPack.GetVector3();
	}

	public void Serialize( ref Packet sPack )
	{
		sPack.PutInt(m_ID);
		sPack.PutStringNoZeroEnd(m_SceneName);
		sPack.PutInt(m_MapStartPos);
		sPack.PutInt(m_StaticCamera);
		sPack.PutInt(m_EctypeMirror);
		sPack.PutFloatAry1(m_3dcamera);
		sPack.PutVector3(m_HelperPos);
	}

	/// <summary>
	/// True by default, so a not-found result reports an error. Both loaders set it to false for
	/// parsed rows.
	/// </summary>
	public bool m_bError = true;
};
public class CData_EctypeScene : CData_VirBase
{
	static private CData_EctypeScene m_Instance;
	private Dictionary<int,CData_EctypeScene_Element> m_Data = new Dictionary<int,CData_EctypeScene_Element>();
	static public CData_EctypeScene GetInstance()
	{
		if ( m_Instance == null)
		{
			m_Instance = new CData_EctypeScene();
		}

		return m_Instance;
	}

	public void Init()
	{
		m_Data.Clear();

		ConfFact.ReqConf("EctypeScene.unity3d", delegate(byte[] bytes) {GetInstance().LoadData(bytes);});

	}

	public override void LoadData(string szText)
	{
		string[][] aa = SystemTextManager.GetTableArray(szText);

		// Data starts at row 3. Header rows 1 and 2 are used to find blank columns and to label
		// errors, and a row whose first cell is a bare newline is skipped.
		for (int i = 3; i < aa.Length; i++)
		{
			if(!aa[i][0].Equals("\n"))
			{
				CData_EctypeScene_Element element = new CData_EctypeScene_Element();
				element.SetError(false);

				int index = 0;

				string data;

				string head_1;

				string head_2;

				string exception;

				string str_data;

				string str_head_1;

				string str_head_2;

				try
				{
					head_1 = aa[1][index];

					head_2 = aa[2][index];

					// Before each field, a column blank in both header rows is stepped over once,
					// which moves the read one column to the right.
					if(head_1.Equals("")&&head_2.Equals(""))
					{
						index += 1;
					}

					if(index > aa[1].Length)
					{
						continue;
					}

					data = aa[i][index];

					// Only the ID cell has newlines removed before conversion.
					data = data.Replace("\n","");

					element.m_ID = System.Convert.ToInt32(data);
					index += 1;

					head_1 = aa[1][index];

					head_2 = aa[2][index];

					if(head_1.Equals("")&&head_2.Equals(""))
					{
						index += 1;
					}

					if(index > aa[1].Length)
					{
						continue;
					}

					data = aa[i][index];

					element.m_SceneName = data;
					index += 1;

					head_1 = aa[1][index];

					head_2 = aa[2][index];

					if(head_1.Equals("")&&head_2.Equals(""))
					{
						index += 1;
					}

					if(index > aa[1].Length)
					{
						continue;
					}

					data = aa[i][index];

					element.m_MapStartPos = System.Convert.ToInt32(data);
					index += 1;

					head_1 = aa[1][index];

					head_2 = aa[2][index];

					if(head_1.Equals("")&&head_2.Equals(""))
					{
						index += 1;
					}

					if(index > aa[1].Length)
					{
						continue;
					}

					data = aa[i][index];

					element.m_StaticCamera = System.Convert.ToInt32(data);
					index += 1;

					head_1 = aa[1][index];

					head_2 = aa[2][index];

					if(head_1.Equals("")&&head_2.Equals(""))
					{
						index += 1;
					}

					if(index > aa[1].Length)
					{
						continue;
					}

					data = aa[i][index];

					element.m_EctypeMirror = System.Convert.ToInt32(data);
					index += 1;

					head_1 = aa[1][index];

					head_2 = aa[2][index];

					if(head_1.Equals("")&&head_2.Equals(""))
					{
						index += 1;
					}

					if(index > aa[1].Length)
					{
						continue;
					}

					data = aa[i][index];

					// The cell is split on ';' and turned into a float array, so the array's
					// length follows the cell's contents.
					element.m_3dcamera = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(data,';'));
					index += 1;

					head_1 = aa[1][index];

					head_2 = aa[2][index];

					if(head_1.Equals("")&&head_2.Equals(""))
					{
						index += 1;
					}

					if(index > aa[1].Length)
					{
						continue;
					}

					data = aa[i][index];

					// The same ';' split feeds StringToVector3 to build the helper position.
					element.m_HelperPos = SystemOperation.StringToVector3(SystemTextManager.OnGetStringArray(data,';'));
					index += 1;

					// No field is read after this point. The guard only keeps the header lookup
					// from indexing past the end of header row 1 when HelperPos sits in the final
					// column.
					if(index < aa[1].Length)
					{
						head_1 = aa[1][index];

						head_2 = aa[2][index];

						if(head_1.Equals("")&&head_2.Equals(""))
						{
							index += 1;
						}
					}

					// This check after the last field does not skip a row, since the trailing
					// header is read only when header row 1 has that column.
					if(index > aa[1].Length)
					{
						continue;
					}

					// A repeated ID stops the rest of the table from loading and keeps the rows
					// already added.
					if(!_addItem(element.m_ID, element))
					{
						break;
					}
				}
				catch ( System.FormatException e)
				{
					// index still points at the column that failed to convert, so the log names
					// that column's headers, row i and the raw cell before loading stops.
					str_data = aa[i][index];
					str_head_1 = aa[1][index];
					str_head_2 = aa[2][index];
					exception = "error:table[EctypeScene]" + "row[" + str_head_1 + "] " + "line[" + i + "] " + "data[" + str_data + "] " + "change[" + str_head_2 + "]" + "error!";

					Debug.LogError(exception); 

					exception = e.Message;
					break;
				}
			}
		}

		if(m_Data.Count == 0)
		{
			string exception = "error:table[EctypeScene " + "size =0 " + "error!";
			Debug.LogError(exception); 
		}
	}

	/// <summary>
	/// The first row with a given ID wins. A repeat is logged, the earlier element is kept and
	/// false is returned.
	/// </summary>
	bool _addItem( int ID, CData_EctypeScene_Element element)
	{
		int Index = ID ;
		if (m_Data.ContainsKey(Index))
		{
			string exception = "error:table[EctypeScene]" + "ID[" + ID + "]" + " repeat error!";
			Debug.LogError(exception); 

			return false;
		}

		m_Data[Index]=element;

		return true;
	}


	public Dictionary<int,CData_EctypeScene_Element>  GetAll()
	{
		return m_Data;
	}

	/// <summary>
	/// An unknown ID gives a fresh element whose GetError returns true.
	/// </summary>
	public CData_EctypeScene_Element  GetValue_ByID( int ID)
	{
		int Index = ID ;

		if (m_Data.ContainsKey(Index))
		{
			return m_Data[Index];
		}

		CData_EctypeScene_Element element=new CData_EctypeScene_Element();

		return element;
	}

	/// <summary>
	/// Reads one record per pass until the position reaches the size. _addItem logs a duplicate ID,
	/// but loading carries on.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		Packet sPack = new Packet(bytes);

		while( sPack.Position < sPack.Size )
		{
			CData_EctypeScene_Element element = new CData_EctypeScene_Element();

			element.SetError(false);

			element.UnSerialize(sPack);

			_addItem(element.m_ID, element);
		}
	}

	/// <summary>
	/// Records are written in dictionary order with nothing between them, which matches what
	/// LoadData(bytes) reads.
	/// </summary>
	public override void Serialize( ref Packet sPack )
	{
		foreach(var element in m_Data)
		{
			element.Value.Serialize(ref sPack);
		}
	}

};
