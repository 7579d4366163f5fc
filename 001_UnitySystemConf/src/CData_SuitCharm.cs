/*
 * Defines one row of the SuitCharm table and a singleton container that keys these rows by level.
 * Each element carries base stats, three item arrays with money and diamond amounts, and max/min
 * bonus values, and moves to and from a Packet through UnSerialize and Serialize in one fixed
 * field order. The container loads either from a text table by walking columns with header checks,
 * or from bytes by reading elements until the packet ends. Init clears the dictionary and requests
 * "SuitCharm.unity3d" with the singleton's LoadData as callback, and lookups by level return a
 * placeholder when a level is absent.
 */
using UnityEngine;
using System.Collections.Generic;
using ResMgr;

public class CData_SuitCharm_Element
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
	/// Starts true, so an element no loader has filled reports an error. Both loaders call
	/// SetError(false) first, while GetValue_ByLv's fallback keeps true, letting callers detect a
	/// missing level with GetError().
	/// </summary>
	public bool m_bError = true;
	//数据
	public int m_Lv;
	public int m_Hp;
	public int m_Att;
	public int m_LightDef;
	public int m_DarkDef;
	/// <summary>
	/// Item arrays go through GetIntAry1/PutIntAry1 in binary and come from ';'-separated cells in
	/// the text table.
	/// </summary>
	public int[] m_Item1;
	public int[] m_Item2;
	public int m_money2;
	public int[] m_Item3;
	public int m_diamond3;
	/// <summary>
	/// The bonus fields come in max/min pairs for Hp, Att, LightDef and DarkDef, and are always
	/// read and written max first.
	/// </summary>
	public int m_AddMaxHp;
	public int m_AddMinHp;
	public int m_AddMaxAtt;
	public int m_AddMinAtt;
	public int m_AddMaxLightDef;
	public int m_AddMinLightDef;
	public int m_AddMaxDarkDef;
	public int m_AddMinDarkDef;
	
	#region 二进制
	//根据buffer解析二进制和数据
	public void UnSerialize(Packet sPack)
	{
		// Read order must match Serialize field for field: 5 ints, 2 int arrays, money, another
		// array, diamond, then 8 bonus ints; any reordering shifts every later value.
		m_Lv =  sPack.GetInt();
		m_Hp =  sPack.GetInt();
		m_Att =  sPack.GetInt();
		m_LightDef =  sPack.GetInt();
		m_DarkDef =  sPack.GetInt();
		m_Item1 =  sPack.GetIntAry1();
		m_Item2 =  sPack.GetIntAry1();
		m_money2 =  sPack.GetInt();
		m_Item3 =  sPack.GetIntAry1();
		m_diamond3 =  sPack.GetInt();
		m_AddMaxHp =  sPack.GetInt();
		m_AddMinHp =  sPack.GetInt();
		m_AddMaxAtt =  sPack.GetInt();
		m_AddMinAtt =  sPack.GetInt();
		m_AddMaxLightDef =  sPack.GetInt();
		m_AddMinLightDef =  sPack.GetInt();
		m_AddMaxDarkDef =  sPack.GetInt();
		m_AddMinDarkDef =  sPack.GetInt();
	}
	//序列化二进制
	public void Serialize(ref Packet sPack)
	{
		// Writes in exactly the order UnSerialize reads, so a new field must be added at the same
		// position in both.
		sPack.PutInt(m_Lv);
		sPack.PutInt(m_Hp);
		sPack.PutInt(m_Att);
		sPack.PutInt(m_LightDef);
		sPack.PutInt(m_DarkDef);
		sPack.PutIntAry1(m_Item1);
		sPack.PutIntAry1(m_Item2);
		sPack.PutInt(m_money2);
		sPack.PutIntAry1(m_Item3);
		sPack.PutInt(m_diamond3);
		sPack.PutInt(m_AddMaxHp);
		sPack.PutInt(m_AddMinHp);
		sPack.PutInt(m_AddMaxAtt);
		sPack.PutInt(m_AddMinAtt);
		sPack.PutInt(m_AddMaxLightDef);
		sPack.PutInt(m_AddMinLightDef);
		sPack.PutInt(m_AddMaxDarkDef);
		sPack.PutInt(m_AddMinDarkDef);
	}
	#endregion
}
public class CData_SuitCharm:CData_VirBase
{
	/// <summary>
	/// Filled only through _addItem and cleared only by Init, so a second load without Init reports
	/// every level as a repeat.
	/// </summary>
	private Dictionary<int,CData_SuitCharm_Element> m_Data = new Dictionary<int, CData_SuitCharm_Element>();//容器
	//单例
	private static CData_SuitCharm m_Instance;
	/// <summary>
	/// Creates the shared container on the first call and returns that same object afterwards.
	/// </summary>
	public static CData_SuitCharm GetInstance()
	{
		if(m_Instance == null)
		{
			m_Instance =  new CData_SuitCharm();
		}
		return m_Instance;
	}
	public void Init()
	{
		m_Data.Clear();
		// LoadData is taken from the singleton, so the data always lands in the shared instance
		// whichever object calls Init.
		ConfFact.ReqConf("SuitCharm.unity3d",GetInstance().LoadData);//加载配置
	}
	//解析客户端表
	public override void LoadData(string szText)
	{
		// Row 1 of the grid holds column keys and row 2 nest markers; data starts at row index 3.
		string[][] szFirstTableData = SystemTextManager.GetTableArray(szText);//调用表格组件解析
		for(int i = 3;i<szFirstTableData.Length;i++)//从第4行开始是数据
		{
			// A row whose first cell is exactly "\n" is treated as blank and skipped.
			if(!szFirstTableData[i][0].Equals("\n"))
			{
				CData_SuitCharm_Element pData = new CData_SuitCharm_Element();
				pData.SetError(false);//是否错误
				int j = 0;//列
				try
				{
					string szKey = szFirstTableData[1][j];
					string szNest = szFirstTableData[2][j];
					// Both header cells empty marks a spacer column, which is stepped over once
					// before the value is read.
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					string szResult = szFirstTableData[i][j];
					// Only the level cell has its line breaks removed before conversion.
					szResult = szResult.Replace("\n","");
					//---------对象赋值--------
					pData.m_Lv =  System.Convert.ToInt32(szResult);
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_Hp =  System.Convert.ToInt32(szResult);
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_Att =  System.Convert.ToInt32(szResult);
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_LightDef =  System.Convert.ToInt32(szResult);
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_DarkDef =  System.Convert.ToInt32(szResult);
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_Item1 =  SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szResult,';'));
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_Item2 =  SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szResult,';'));
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_money2 =  System.Convert.ToInt32(szResult);
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_Item3 =  SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szResult,';'));
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_diamond3 =  System.Convert.ToInt32(szResult);
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_AddMaxHp =  System.Convert.ToInt32(szResult);
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_AddMinHp =  System.Convert.ToInt32(szResult);
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_AddMaxAtt =  System.Convert.ToInt32(szResult);
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_AddMinAtt =  System.Convert.ToInt32(szResult);
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_AddMaxLightDef =  System.Convert.ToInt32(szResult);
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_AddMinLightDef =  System.Convert.ToInt32(szResult);
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_AddMaxDarkDef =  System.Convert.ToInt32(szResult);
					j++;
					szKey = szFirstTableData[1][j];
					szNest = szFirstTableData[2][j];
					if(szKey == "" && szNest == "")
						j++;
					if(j>szFirstTableData[1].Length)
						continue;
					szResult = szFirstTableData[i][j];
					//---------对象赋值--------
					pData.m_AddMinDarkDef =  System.Convert.ToInt32(szResult);
					j++;
					// A repeated level ends the whole text load here, so later rows are lost;
					// _addItem has already logged the level.
					if(!_addItem(pData.m_Lv,pData))
						break;
				}
				catch (System.FormatException e)
				{
					// Reports the key, row index and raw cell of the failing column j, then stops
					// parsing while keeping rows already added. Only FormatException is caught.
					string szData = szFirstTableData[i][j];
					string szKey = szFirstTableData[1][j];
					string szChange = szFirstTableData[2][j];
					string szError = "error:table[SuitCharm]row["+ szKey + "] line[" + i + "] data[" + szData + "] change[" + szChange + "]error!";
					Debug.LogError(szError);
					szError = e.Message; 
					break;
				}
				// Checked after each processed row; an empty container at this point logs the size
				// error and ends the load.
				if(m_Data.Count == 0)//容器为空
				{
					string szError = "error:table[SuitCharm size =0 error!";
					Debug.LogError(szError);
					break;
				}
			}
		}
	}
	//添加元素,构建索引表
	private bool _addItem(int Lv,CData_SuitCharm_Element element)
	{
		// Keeps the first element for a level and returns false for later ones instead of
		// replacing it.
		if(m_Data.ContainsKey(Lv))//已经存在了ContainsKey 容器里面键值键Lv
		{
			string szError = "error:table[SuitCharm]" + "Lv[" + Lv + "] repeat error!";
			Debug.LogError(szError);
			return false;
		}
		m_Data[Lv] = element;//添加物品
		return true;
	}
	//访问数据1
	public Dictionary<int,CData_SuitCharm_Element> GetAll()
	{
		// Returns the live dictionary, so callers editing it change the table itself.
		return m_Data;
	}
	//访问数据2 通过索引表的键值
	public CData_SuitCharm_Element GetValue_ByLv(int Lv)
	{
		// A missing level returns a new element, e.g. GetValue_ByLv(99) on a table without level
		// 99 gives all stats 0, null arrays and GetError() true.
		if(m_Data.ContainsKey(Lv))
		{
			return m_Data[Lv];//返回容器数据
		}
		CData_SuitCharm_Element res = new CData_SuitCharm_Element();
		return res;
	}
	#region 二进制
	//加载二进制数据导入游戏
	public override void LoadData(byte[] bytes)
	{
		Packet sPack = new	Packet(bytes);
		// Reads elements back to back until Position reaches Size; no count is stored, so a size
		// mismatch in UnSerialize misaligns every later element.
		while(sPack.Position < sPack.Size){
			CData_SuitCharm_Element element = new CData_SuitCharm_Element();
			element.SetError(false);
			element.UnSerialize(sPack);
			// Here a repeated level is logged and skipped while reading goes on.
			_addItem(element.m_Lv,element);//导入元素
		}
	}
	//导出二进制数据留存
	public override void Serialize(ref Packet sPack)
	{
		// Writes all elements in dictionary order with nothing between them, the layout the byte
		// loader reads.
		foreach(KeyValuePair<int,CData_SuitCharm_Element> kv in m_Data)
		{
			kv.Value.Serialize(ref sPack);
		}
	}
	#endregion
}
