/*
 * Defines one system message row (ID, on/off flag, day list, time, title, message) and a singleton
 * container keyed by ID. Text rows and binary packets both feed _addItem, which refuses repeated
 * IDs, and Serialize writes the container back out. Title and message go through
 * CLanguage.getLanStr on both load paths, so stored elements hold that result rather than the raw
 * cell or packet string.
 */
using UnityEngine;
using System.Collections.Generic;
using ResMgr;

public class CData_SystemCall_Element
{
	public bool GetError()
	{
		return m_bError;
	}
	public void SetError(bool bError)
	{
		m_bError = bError;
	}
	/// <summary>
	/// Starts true; loaders set it false, and GetValue_ByID's fallback element keeps true, so
	/// GetError() shows a missing ID.
	/// </summary>
	public bool m_bError = true;
	//数据
	public int m_ID;
	public int m_on_off;
	public int[] m_Day;
	public int m_Time;
	public string m_Title;
	public string m_Message;
	
	#region 二进制
	//根据buffer解析二进制和数据
	public void UnSerialize(Packet sPack)
	{
		// Field order must mirror Serialize exactly: ID, on_off, day array, time, title, message.
		m_ID =  sPack.GetInt();
		m_on_off =  sPack.GetInt();
		m_Day =  sPack.GetIntAry1();
		m_Time =  sPack.GetInt();
		m_Title =  sPack.GetString();
	// Title and Message are replaced by getLanStr's result right after reading.
	m_Title = CLanguage.getLanStr(m_Title);
		m_Message =  sPack.GetString();
	m_Message = CLanguage.getLanStr(m_Message);
	}
	//序列化二进制
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_ID);
		sPack.PutInt(m_on_off);
		sPack.PutIntAry1(m_Day);
		sPack.PutInt(m_Time);
		// Writes the current Title and Message, which after loading already hold the getLanStr
		// result rather than the string first read.
		sPack.PutStringNoZeroEnd(m_Title);
		sPack.PutStringNoZeroEnd(m_Message);
	}
	#endregion
}
public class CData_SystemCall:CData_VirBase
{
	/// <summary>
	/// Only Init clears it; both loaders add to it through _addItem.
	/// </summary>
	private Dictionary<int,CData_SystemCall_Element> m_Data = new Dictionary<int, CData_SystemCall_Element>();//容器
	//单例
	private static CData_SystemCall m_Instance;
	public static CData_SystemCall GetInstance()
	{
		if(m_Instance == null)
		{
			m_Instance =  new CData_SystemCall();
		}
		return m_Instance;
	}
	public void Init()
	{
		m_Data.Clear();
		// The callback comes from the singleton, so data lands in the shared instance whichever
		// object calls Init.
		ConfFact.ReqConf("SystemCall.unity3d",GetInstance().LoadData);//加载配置
	}
	//解析客户端表
	public override void LoadData(string szText)
	{
		string[][] szFirstTableData = SystemTextManager.GetTableArray(szText);//调用表格组件解析
		for(int i = 3;i<szFirstTableData.Length;i++)//从第4行开始是数据
		{
			if(!szFirstTableData[i][0].Equals("\n"))
			{
				CData_SystemCall_Element pData = new CData_SystemCall_Element();
				pData.SetError(false);//是否错误
				int j = 0;//列
				try
				{
					string szKey = szFirstTableData[1][j];
					string szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					string szResult = szFirstTableData[i][j];
					// Only the ID cell has its line breaks removed.
					szResult = szResult.Replace("\n","");
					//---------对象赋值--------
					pData.m_ID =  System.Convert.ToInt32(szResult);
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_on_off =  System.Convert.ToInt32(szResult);
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_Day =  SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szResult,';'));
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_Time =  System.Convert.ToInt32(szResult);
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_Title =  CLanguage.getLanStr(szResult);
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_Message =  CLanguage.getLanStr(szResult);
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					// The header cells of the column after Message are read too, so rows 1 and 2
					// need one more column beyond Message.
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					// A repeated ID ends the text load at this row, leaving later rows out.
					if(!_addItem(pData.m_ID,pData))
						break;
				}
				catch (System.FormatException e)
				{
					// Reports the failing column's key, the row index and the raw cell, then stops
					// parsing; only FormatException is caught.
					string szData = szFirstTableData[i][j];
					string szKey = szFirstTableData[1][j];
					string szChange = szFirstTableData[2][j];
					string szError = "error:table[SystemCall]row["+ szKey + "] line[" + i + "] data[" + szData + "] change[" + szChange + "]error!";
					Debug.LogError(szError);
					szError = e.Message; 
					break;
				}
				// Checked after each processed row; an empty container here logs the size error
				// and ends the load.
				if(m_Data.Count == 0)//容器为空
				{
					string szError = "error:table[SystemCall size =0 error!";
					Debug.LogError(szError);
					break;
				}
			}
		}
	}
	//添加元素,构建索引表
	private bool _addItem(int ID,CData_SystemCall_Element element)
	{
		// The first element for an ID is kept and later ones are refused with a logged error.
		if(m_Data.ContainsKey(ID))//已经存在了ContainsKey 容器里面键值键ID
		{
			string szError = "error:table[SystemCall]" + "ID[" + ID + "] repeat error!";
			Debug.LogError(szError);
			return false;
		}
		m_Data[ID] = element;//添加物品
		return true;
	}
	//访问数据1
	public Dictionary<int,CData_SystemCall_Element> GetAll()
	{
		return m_Data;
	}
	//访问数据2 通过索引表的键值
	public CData_SystemCall_Element GetValue_ByID(int ID)
	{
		if(m_Data.ContainsKey(ID))
		{
			return m_Data[ID];//返回容器数据
		}
		// A missing ID returns a new element with m_ID 0, null strings and GetError() true.
		CData_SystemCall_Element res = new CData_SystemCall_Element();
		return res;
	}
	#region 二进制
	//加载二进制数据导入游戏
	public override void LoadData(byte[] bytes)
	{
		Packet sPack = new	Packet(bytes);
		// Reads until Position reaches Size; repeated IDs are logged and skipped while reading
		// continues.
		while(sPack.Position < sPack.Size){
			CData_SystemCall_Element element = new CData_SystemCall_Element();
			element.SetError(false);
			element.UnSerialize(sPack);
			_addItem(element.m_ID,element);//导入元素
		}
	}
	//导出二进制数据留存
	public override void Serialize(ref Packet sPack)
	{
		foreach(KeyValuePair<int,CData_SystemCall_Element> kv in m_Data)
		{
			kv.Value.Serialize(ref sPack);
		}
	}
	#endregion
}
