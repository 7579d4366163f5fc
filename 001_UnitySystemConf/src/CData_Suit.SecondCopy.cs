/*
 * Holds the suit table as a singleton dictionary keyed by SuitID, filled either from a text table
 * or from a binary packet. Init clears the dictionary and passes the singleton's LoadData to
 * ConfFact.ReqConf for "Suit.unity3d", so rows only appear once that callback runs. The text
 * loader walks rows from index 3, using row 1 as column keys and row 2 as nest markers, and adds
 * each finished row through _addItem, which rejects repeated IDs. Serialize writes every element
 * back to a packet in dictionary order, and the byte loader reads them back in sequence.
 */
using UnityEngine;
using System.Collections.Generic;
using ResMgr;

public class CData_Suit:CData_VirBase
{
	/// <summary>
	/// Every loader writes here through _addItem, and only Init clears it, so loading twice without
	/// Init reports each SuitID as a repeat.
	/// </summary>
	private Dictionary<int,CData_Suit_Element> m_Data = new Dictionary<int, CData_Suit_Element>();//容器
	//单例
	private static CData_Suit m_Instance;
	/// <summary>
	/// Creates the instance on the first call and returns that same object on every later call.
	/// </summary>
	public static CData_Suit GetInstance()
	{
		if(m_Instance == null)
		{
			m_Instance =  new CData_Suit();
		}
		return m_Instance;
	}
	public void Init()
	{
		m_Data.Clear();
		// The callback is taken from the singleton, not from this object, so the loaded rows
		// always land in the shared instance.
		ConfFact.ReqConf("Suit.unity3d",GetInstance().LoadData);//加载配置
	}
	//解析客户端表
	public override void LoadData(string szText)
	{
		// Rows 0 to 2 of the parsed grid are headers; row 1 holds column keys and row 2 nest
		// markers, and both are checked at each column.
		string[][] szFirstTableData = SystemTextManager.GetTableArray(szText);//调用表格组件解析
		for(int i = 3;i<szFirstTableData.Length;i++)//从第4行开始是数据
		{
			// A row whose first cell is exactly "\n" is treated as blank and skipped.
			if(!szFirstTableData[i][0].Equals("\n"))
			{
				CData_Suit_Element pData = new CData_Suit_Element();
				pData.SetError(false);//是否错误
				// j advances in step with the field assignments below, and the catch block uses it
				// to report the failing cell, so each field must move it forward by exactly one.
				int j = 0;//列
				try
				{
					string szKey = szFirstTableData[1][j];
					string szNest = szFirstTableData[2][j];
					// A column whose key and nest cells are both empty is stepped over once, so a
					// single spacer column before a field shifts the read one cell to the right.
					if(szKey == "" && szNest == "")
						j++;
					// continue leaves this row without adding it and moves on to the next row.
					if(j>szFirstTableData[1].Length)
						continue;
					string szResult = szFirstTableData[i][j];
					// Only the ID cell has its line breaks removed; the other cells are converted
					// as they are.
					szResult = szResult.Replace("\n","");
					//---------对象赋值--------
					pData.m_SuitID =  System.Convert.ToInt32(szResult);
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_HeroID =  System.Convert.ToInt32(szResult);
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_SuitName =  CLanguage.getLanStr(szResult);
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_SuitInfo =  CLanguage.getLanStr(szResult);
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_SuitIcon =  szResult;
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_SuitUnlockItem =  System.Convert.ToInt32(szResult);
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_ItemNum =  System.Convert.ToInt32(szResult);
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_UnitName =  szResult;
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_UnitRotation =  SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(szResult,';'));
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_AttrType1 =  System.Convert.ToInt32(szResult);
					j++;
					// The six attribute cells reach AddEnumAttr in slots 0 to 5 in table order:
					// type1, val1, type2, val2, type3, val3, each after its field is set.
					pData.AddEnumAttr(0,pData.m_AttrType1);
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_Val1 =  System.Convert.ToInt32(szResult);
					j++;
					pData.AddEnumAttr(1,pData.m_Val1);
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_AttrType2 =  System.Convert.ToInt32(szResult);
					j++;
					pData.AddEnumAttr(2,pData.m_AttrType2);
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_Val2 =  System.Convert.ToInt32(szResult);
					j++;
					pData.AddEnumAttr(3,pData.m_Val2);
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_AttrType3 =  System.Convert.ToInt32(szResult);
					j++;
					pData.AddEnumAttr(4,pData.m_AttrType3);
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_Val3 =  System.Convert.ToInt32(szResult);
					j++;
					pData.AddEnumAttr(5,pData.m_Val3);
					// A repeated SuitID ends the whole load at this row, so every later row is
					// left out; _addItem has already logged the ID.
					if(!_addItem(pData.m_SuitID,pData))
						break;
				}
				catch (System.FormatException e)
				{
					// Reports the key, the row index i and the raw cell of the failing column j,
					// then break ends parsing while keeping rows already added. Only
					// FormatException is caught here.
					string szData = szFirstTableData[i][j];
					string szKey = szFirstTableData[1][j];
					string szChange = szFirstTableData[2][j];
					string szError = "error:table[Suit]row["+ szKey + "] line[" + i + "] data[" + szData + "] change[" + szChange + "]error!";
					Debug.LogError(szError);
					szError = e.Message; 
					break;
				}
				// Checked after every processed row; an empty container at this point logs the
				// size error and ends the load.
				if(m_Data.Count == 0)//容器为空
				{
					string szError = "error:table[Suit size =0 error!";
					Debug.LogError(szError);
					break;
				}
			}
		}
	}
	//添加元素,构建索引表
	private bool _addItem(int SuitID,CData_Suit_Element element)
	{
		// Returns false instead of overwriting, so the first row with a given SuitID is the one
		// kept.
		if(m_Data.ContainsKey(SuitID))//已经存在了ContainsKey 容器里面键值键SuitID
		{
			string szError = "error:table[Suit]" + "SuitID[" + SuitID + "] repeat error!";
			Debug.LogError(szError);
			return false;
		}
		m_Data[SuitID] = element;//添加物品
		return true;
	}
	//访问数据1
	public Dictionary<int,CData_Suit_Element> GetAll()
	{
		// Returns the live dictionary, not a copy, so edits made by callers change the table
		// itself.
		return m_Data;
	}
	//访问数据2 通过索引表的键值
	public CData_Suit_Element GetValue_BySuitID(int SuitID)
	{
		// A missing SuitID yields a newly created element rather than null.
		if(m_Data.ContainsKey(SuitID))
		{
			return m_Data[SuitID];//返回容器数据
		}
		CData_Suit_Element res = new CData_Suit_Element();
		return res;
	}
	#region 二进制
	//加载二进制数据导入游戏
	public override void LoadData(byte[] bytes)
	{
		Packet sPack = new	Packet(bytes);
		// Elements are read back to back until Position reaches Size, with no count stored, so
		// each UnSerialize must consume exactly what Serialize wrote.
		while(sPack.Position < sPack.Size){
			CData_Suit_Element element = new CData_Suit_Element();
			element.SetError(false);
			element.UnSerialize(sPack);
			// Unlike the text loader, a repeated ID here is logged and dropped while reading goes
			// on with the next element.
			_addItem(element.m_SuitID,element);//导入元素
		}
	}
	//导出二进制数据留存
	public override void Serialize(ref Packet sPack)
	{
		// Writes the elements in dictionary enumeration order with nothing between them, the
		// layout the byte loader reads.
		foreach(KeyValuePair<int,CData_Suit_Element> kv in m_Data)
		{
			kv.Value.Serialize(ref sPack);
		}
	}
	#endregion
}
