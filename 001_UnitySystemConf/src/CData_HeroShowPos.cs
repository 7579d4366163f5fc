/*
 * Defines one hero position row and the table that loads, stores and looks up those rows by ID.
 * Init clears m_Data and asks ConfFact for HeroShowPos.unity3d, with LoadData as the callback. The
 * text loader reads columns by position from row 3 onward, and the byte loader reads packed
 * elements until the packet ends. Each ID maps to exactly one element, and the element reads and
 * writes its own fields in one fixed order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 英雄站位表
/// </summary>
public class CData_HeroShowPos_Element
{
	public int m_ID;	//ID
	public string m_Name;	//名称
	public float m_HeroScale;	//英雄缩放
	public int m_PosID;	//站位ID
	public int m_PosSort;	//站位排序
	public Vector3 m_PosCoordinate;	//站位坐标
	public float m_RotationFix;	//旋转修正
	public string m_MainPosAction;	//主位动作
	public string m_MainPosRandAction;	//主位随机动作
	public string m_FreePosAction;	//空闲位动作
	public string m_FreePosPressAction;	//空闲位按下动作
	public string m_HeroSound;	//英雄音效

	/// <summary>
	/// Starts true. Both loaders clear it with SetError(false), while GetValue_ByID's fallback for
	/// a missing ID leaves it true.
	/// </summary>
	public bool m_bError = true;

	public bool GetError()
	{
		return m_bError;
	}

	public void SetError(bool bError)
	{
		m_bError = bError;
	}

	/// <summary>
	/// Reads fields in the same order Serialize writes them, so a new field has to go in the same
	/// place in both methods. After reading, Name is passed through CLanguage.getLanStr, as the
	/// text loader also does.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_ID = sPack.GetInt();
		m_Name = sPack.GetString();
		m_Name = CLanguage.getLanStr(m_Name);
		m_HeroScale = sPack.GetFloat();
		m_PosID = sPack.GetInt();
		m_PosSort = sPack.GetInt();
		m_PosCoordinate = sPack.GetVector3();
		m_RotationFix = sPack.GetFloat();
		m_MainPosAction = sPack.GetString();
		m_MainPosRandAction = sPack.GetString();
		m_FreePosAction = sPack.GetString();
		m_FreePosPressAction = sPack.GetString();
		m_HeroSound = sPack.GetString();
	}

	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_ID);
		sPack.PutStringNoZeroEnd(m_Name);
		sPack.PutFloat(m_HeroScale);
		sPack.PutInt(m_PosID);
		sPack.PutInt(m_PosSort);
		sPack.PutVector3(m_PosCoordinate);
		sPack.PutFloat(m_RotationFix);
		sPack.PutStringNoZeroEnd(m_MainPosAction);
		sPack.PutStringNoZeroEnd(m_MainPosRandAction);
		sPack.PutStringNoZeroEnd(m_FreePosAction);
		sPack.PutStringNoZeroEnd(m_FreePosPressAction);
		sPack.PutStringNoZeroEnd(m_HeroSound);
	}
}

public class CData_HeroShowPos : CData_VirBase
{
	/// <summary>
	/// One element per ID; a second row with the same ID is rejected by _addItem.
	/// </summary>
	private Dictionary<int /*ID*/, CData_HeroShowPos_Element> m_Data = new Dictionary<int /*ID*/, CData_HeroShowPos_Element>();
	/// <summary>
	/// Shared instance, created lazily by GetInstance.
	/// </summary>
	private static CData_HeroShowPos m_Instance = null;
	
	public static CData_HeroShowPos GetInstance()
	{ 
		if (m_Instance == null) 
		{ 
			m_Instance = new CData_HeroShowPos(); 
		} 
		
		return m_Instance; 
	} 
	
	public void Init()
	{
		// Clearing first makes a repeated Init reload the table instead of stopping at the first
		// ID that is already present.
		m_Data.Clear();

		ConfFact.ReqConf("HeroShowPos.unity3d", GetInstance().LoadData);
		
	}
	
	public override void LoadData(string szText)
	{
		string[][] ContentArray = SystemTextManager.GetTableArray(szText);

		for (int i = 3; i < ContentArray.Length; i++)
		{
			if (ContentArray[i][0].Equals("\n"))
			{
				continue;
			}

			CData_HeroShowPos_Element element = new CData_HeroShowPos_Element();
			element.SetError(false);
			int indexOfData = 0;

			string str_Describe;
			string str_Type;
			string str_Proc;
			string str_temp;
			string str_str;
			string str_Data;

			try
			{
				//添加ID数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				// This guard compares the cursor only with the header row's length and uses >, so
				// it fires only when the cursor is beyond that row. The data row's own length is
				// not checked here.
				if (indexOfData > ContentArray[1].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				str_Data = str_Data.Replace("\n", "");
				element.m_ID = System.Convert.ToInt32(str_Data);
				indexOfData++;
			
				//添加Name数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData > ContentArray[1].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				// Stores the result of CLanguage.getLanStr for the cell, not the raw cell text.
				element.m_Name = CLanguage.getLanStr(str_Data);
				indexOfData++;
			
				//添加HeroScale数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData > ContentArray[1].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				// InvariantCulture fixes '.' as the decimal point, so "1.25" parses the same under
				// every device locale. A cell like "1,25" does not parse as 1.25.
				element.m_HeroScale = float.Parse(str_Data, System.Globalization.CultureInfo.InvariantCulture);
				indexOfData++;
			
				//添加PosID数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData > ContentArray[1].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_PosID = System.Convert.ToInt32(str_Data);
				indexOfData++;
			
				//添加PosSort数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData > ContentArray[1].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_PosSort = System.Convert.ToInt32(str_Data);
				indexOfData++;
			
				//添加PosCoordinate数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData > ContentArray[1].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				// The cell is split on ';' and the pieces go to SystemOperation.StringToVector3; a
				// cell such as "0;1.5;-2" yields three parts.
				element.m_PosCoordinate = SystemOperation.StringToVector3(SystemTextManager.OnGetStringArray(str_Data, ';'));
				indexOfData++;
			
				//添加RotationFix数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData > ContentArray[1].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_RotationFix = float.Parse(str_Data, System.Globalization.CultureInfo.InvariantCulture);
				indexOfData++;
			
				//添加MainPosAction数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData > ContentArray[1].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				// The action and sound columns are stored as raw text without conversion, so they
				// never raise FormatException.
				element.m_MainPosAction = str_Data;
				indexOfData++;
			
				//添加MainPosRandAction数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData > ContentArray[1].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_MainPosRandAction = str_Data;
				indexOfData++;
			
				//添加FreePosAction数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData > ContentArray[1].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_FreePosAction = str_Data;
				indexOfData++;
			
				//添加FreePosPressAction数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData > ContentArray[1].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_FreePosPressAction = str_Data;
				indexOfData++;
			
				//添加HeroSound数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData > ContentArray[1].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_HeroSound = str_Data;
				indexOfData++;
			}
			catch (FormatException e)
			{
				// indexOfData still names the failing column, because the cursor advances only
				// after a successful parse.
				str_Describe = ContentArray[i][indexOfData];
				str_Type = ContentArray[1][indexOfData];
				str_Proc = ContentArray[2][indexOfData];
				str_temp = "error:" + "table[HeroShowPos]" + "row[" + str_Type + "]"
					+ " line[" + i + "]" + " data[" + str_Describe + "]" + " change[" + str_Proc + "]" +  "error!";
				UnityEngine.Debug.LogError(str_temp);
				str_str = e.Message;
				// Stops the whole load at the first unparseable cell; rows stored earlier remain.
				break;
			}

			// A repeated ID likewise stops the load at this row.
			if (_addItem(element.m_ID, element) == false)
			{
				break;
			}

			if (m_Data.Count == 0)
			{
				str_Data = "error:" + "table[HeroShowPos" + " size =0 error!";
				UnityEngine.Debug.LogError(str_Data);
				break;
			}
		}
	}

	/// <summary>
	/// Stores element under ID unless that ID is already present. In that case it logs, returns
	/// false and leaves the first entry in place.
	/// </summary>
	private bool _addItem(int ID, CData_HeroShowPos_Element element)
	{
		  
		if (m_Data.ContainsKey(ID)) 
		{
			string str = "error:" + "table[HeroShowPos]" + "ID[" + ID + "]"  + " repeat error!";
			UnityEngine.Debug.LogError(str);
			return false;
		}

		m_Data[ID] = element;
		return true;
	}

	/// <summary>
	/// 获取整张表
	/// </summary>
	/// <returns>Dictionary 整张表</returns>
	public Dictionary<int/*ID*/, CData_HeroShowPos_Element> GetAll()
	{
		// Live dictionary, not a copy; caller changes alter the table.
		return m_Data;
	}
	
	/// <summary>
	/// 按ID进行查询
	/// </summary>
	/// <returns>CData_HeroShowPos_Element 整对象</returns>
	/// <param name="ID">唯一ID</param>
	public CData_HeroShowPos_Element GetValue_ByID(int ID)
	{
		//查找ID major key的部分
		if (m_Data.ContainsKey(ID))
		{
			return m_Data[ID];
		}
		
		// Miss: a new element whose m_bError is still true, so GetError() tells it apart from a
		// loaded row. It is not stored.
		CData_HeroShowPos_Element backValue = new CData_HeroShowPos_Element();
		return backValue;
	}
	public override void LoadData(byte[] bytes)
	{
		Packet sPack = new Packet(bytes);

		while(sPack.Position < sPack.Size)
		{
			CData_HeroShowPos_Element element = new CData_HeroShowPos_Element();
			element.SetError(false);
			element.UnSerialize(sPack);
			// Duplicates are logged and skipped while reading continues; m_Data is not cleared
			// here.
			_addItem(element.m_ID, element);
		}
	}

	public override void Serialize(ref Packet sPack)
	{
		// Writes each element in dictionary enumeration order, back to back, with no count or
		// separator written here.
		foreach (KeyValuePair<int, CData_HeroShowPos_Element> m_Map in m_Data)
		{
			m_Map.Value.Serialize(ref sPack);
		}
	}
}
