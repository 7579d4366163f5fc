/*
 * Loads the world camera table into a dictionary keyed by ID and keeps it in one lazily created
 * shared instance. Init empties the dictionary and requests the WorldCamera.unity3d asset, with
 * the text LoadData as the callback. The text overload parses one element per data row, while the
 * byte overload reads elements one after another out of a Packet. Both hand each element to
 * _addItem, which refuses an ID already held. Serialize writes the stored elements back into a
 * Packet in the layout the byte overload reads, and callers read the rows through GetAll or
 * GetValue_ByID.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
	
public class CData_WorldCamera : CData_VirBase
{
	/// <summary>
	/// The shared instance, created on the first GetInstance call and kept for the life of the
	/// program.
	/// </summary>
	static CData_WorldCamera	m_Instance;
	/// <summary>
	/// Parsed rows keyed by m_ID; _addItem keeps the first element for an ID and rejects any later
	/// one.
	/// </summary>
	Dictionary<int, CData_WorldCamera_Element> m_Data = new Dictionary<int, CData_WorldCamera_Element>();
	
	//单件
	public static CData_WorldCamera GetInstance(){
		if(m_Instance == null){
			m_Instance = new CData_WorldCamera();
		}
		return m_Instance;
	}

    public void Init()
    {
        // Emptying first keeps a reload from tripping the repeated-ID check in _addItem on IDs
        // that are already held.
        m_Data.Clear();
        // The callback is bound to the shared instance, so the table lands there even when Init is
        // called on some other object.
        ConfFact.ReqConf("WorldCamera.unity3d", (ResMgr.Resource.OnReqBytesCallback)GetInstance().LoadData);
    }

    public override void LoadData(string szText)
	{
		string[][] dataArray = SystemTextManager.GetTableArray(szText);
		// Rows 0 to 2 are header rows; rows 1 and 2 describe each column and are quoted in error
		// messages, and data starts at row 3.
		for(int loopj = 3; loopj < dataArray.Length; loopj++)
		{
			// A row whose first cell is only a newline is skipped without creating an element.
			if(dataArray[loopj][0].Equals("\n"))
			{
				continue;
			}

			CData_WorldCamera_Element element = new CData_WorldCamera_Element();
			element.SetError(false);

			int loopk = 0;
			string szRow, szChange, szNumber;
			try
			{ 
				szRow = dataArray[1][loopk];
				szChange = dataArray[2][loopk];
				// A column whose two header cells are both empty is stepped over, one column at a
				// time; for example, empty headers in column 0 make the ID come from column 1.
				if(szRow == "" && szChange == "")loopk++;
				if(loopk > dataArray[1].Length)
					continue;

				szNumber = dataArray[loopj][loopk];
				// The first cell can carry the row's newline, which Convert.ToInt32 would reject.
				szNumber = szNumber.Replace("\n", "");//去除换行符
				element.m_ID = Convert.ToInt32(szNumber);
				loopk++;
				szRow = dataArray[1][loopk];
				szChange = dataArray[2][loopk];
				if(szRow == "" && szChange == "")loopk++;
				if(loopk > dataArray[1].Length)
                    continue;

				szNumber = dataArray[loopj][loopk];
				// The cell goes through CLanguage.getLanStr, and its result is stored instead of
				// the raw cell text.
				element.m_WorldName = CLanguage.getLanStr(szNumber);
				loopk++;
				szRow = dataArray[1][loopk];
				szChange = dataArray[2][loopk];
				if(szRow == "" && szChange == "")loopk++;
				if(loopk > dataArray[1].Length)
                    continue;

				szNumber = dataArray[loopj][loopk];
				element.m_WorldPic = szNumber;
				loopk++;
				szRow = dataArray[1][loopk];
				szChange = dataArray[2][loopk];
				if(szRow == "" && szChange == "")loopk++;
				if(loopk > dataArray[1].Length)
                    continue;

				szNumber = dataArray[loopj][loopk];
				// Invariant culture makes "1.5" parse as 1.5 whatever decimal separator the device
				// locale uses.
				element.m_MLeft = float.Parse(szNumber, CultureInfo.InvariantCulture);
				loopk++;
				szRow = dataArray[1][loopk];
				szChange = dataArray[2][loopk];
				if(szRow == "" && szChange == "")loopk++;
				if(loopk > dataArray[1].Length)
                    continue;

				szNumber = dataArray[loopj][loopk];
				element.m_MRight = float.Parse(szNumber, CultureInfo.InvariantCulture);
				loopk++;
				szRow = dataArray[1][loopk];
				szChange = dataArray[2][loopk];
				if(szRow == "" && szChange == "")loopk++;
				if(loopk > dataArray[1].Length)
                    continue;

				szNumber = dataArray[loopj][loopk];
				element.m_MTop = float.Parse(szNumber, CultureInfo.InvariantCulture);
				loopk++;
				szRow = dataArray[1][loopk];
				szChange = dataArray[2][loopk];
				if(szRow == "" && szChange == "")loopk++;
				if(loopk > dataArray[1].Length)
                    continue;

				szNumber = dataArray[loopj][loopk];
				element.m_Mbottom = float.Parse(szNumber, CultureInfo.InvariantCulture);
				loopk++;
				szRow = dataArray[1][loopk];
				szChange = dataArray[2][loopk];
				if(szRow == "" && szChange == "")loopk++;
				if(loopk > dataArray[1].Length)
                    continue;

				szNumber = dataArray[loopj][loopk];
				element.m_PY = float.Parse(szNumber, CultureInfo.InvariantCulture);
				loopk++;
				szRow = dataArray[1][loopk];
				szChange = dataArray[2][loopk];
				if(szRow == "" && szChange == "")loopk++;
				if(loopk > dataArray[1].Length)
                    continue;

				szNumber = dataArray[loopj][loopk];
				element.m_RX = float.Parse(szNumber, CultureInfo.InvariantCulture);
				loopk++;
				szRow = dataArray[1][loopk];
				szChange = dataArray[2][loopk];
				if(szRow == "" && szChange == "")loopk++;
				if(loopk > dataArray[1].Length)
                    continue;

				szNumber = dataArray[loopj][loopk];
				element.m_EnterLimit = Convert.ToInt32(szNumber);
				loopk++;
				szRow = dataArray[1][loopk];
				szChange = dataArray[2][loopk];
				if(szRow == "" && szChange == "")loopk++;
				if(loopk > dataArray[1].Length)
                    continue;

				szNumber = dataArray[loopj][loopk];
				element.m_HeroScale = float.Parse(szNumber, CultureInfo.InvariantCulture);
				loopk++;
				
			}
            catch (FormatException ex)
			{
				// A bad number ends the whole load, so rows after it are not read; the log names
				// the column headers, the row index and the cell text.
				string strText = dataArray[loopj][loopk];
				szRow = dataArray[1][loopk];
				szChange = dataArray[2][loopk];
				szNumber = "error:table[WorldCamera]row[" + szRow + "] line[" + loopj + "] data[" + strText + "] change[" + szChange + "]error!";
				UnityEngine.Debug.LogError(szNumber);
				string strInfo = ex.Message;
				break;
			}

			// A repeated ID also stops the load, so later rows are dropped.
			if(!_addItem(element.m_ID, element))
				break;
		}	

		// Reached with nothing stored when the table has no data rows or the first data row fails.
		if(m_Data.Count == 0)
		{
			string strText = "error:table[WorldCamera size =0 error!";
			UnityEngine.Debug.LogError(strText);
		}
	}
	
	bool _addItem(int ID, CData_WorldCamera_Element element)
	{
		if(m_Data.ContainsKey(ID))
		{
			string strText = "error:table[WorldCamera]ID[" + ID + "] repeat error!";
			UnityEngine.Debug.LogError(strText);
			return false;
		}
		m_Data[ID] = element;
		return true;
	}

	//获取所有数据
	public Dictionary<int, CData_WorldCamera_Element> GetAll(){
		return m_Data;
	}
	/// <summary>
	/// An unknown ID yields a fresh element rather than null, so callers always get an object back.
	/// </summary>
	public CData_WorldCamera_Element GetValue_ByID(int ID){
		if(m_Data.ContainsKey(ID)){
			return m_Data[ID];
		}
		CData_WorldCamera_Element element = new CData_WorldCamera_Element();
		return element;
	}

	//解析数据
	public override void LoadData(byte[] bytes)
	{
		Packet sPack = new Packet(bytes);
		// Reads elements back to back until the position reaches the size; unlike the text path, a
		// repeated ID is only logged and reading carries on.
		while (sPack.Position < sPack.Size)
		{
			CData_WorldCamera_Element element = new CData_WorldCamera_Element();
			element.SetError(false);
			element.UnSerialize(sPack);
			_addItem(element.m_ID, element);
		}
	}
	
	//序列化
	public override void Serialize(ref Packet sPack)
	{
		foreach(KeyValuePair<int, CData_WorldCamera_Element> kvp in this.m_Data)
		{
			kvp.Value.Serialize(ref sPack);
		}
	}
}
