/*
 * Keeps the UnionAddExp table as one shared dictionary from the integer m_Type to an element of
 * eight fields: costs, progress and union rewards, plus a title and description. Init clears the
 * data and requests "UnionAddExp.unity3d", with LoadData as the callback. Both the text path and
 * UnSerialize pass the title and description through CLanguage.getLanStr. Serialize writes the
 * stored strings, which are those results. Elements go in through _addItem, which rejects a
 * repeated m_Type.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

//**************************表格说明****************************
/*
 * int[di]和Int[di]为表格中可引用的头
 * data_index[di]为解析表格字段所用的索引
*/
//**************************************************************

public class CData_UnionAddExp_Element
{
	public int	m_Type;//标识
	public string	m_Title;//标题
	public string	m_Describe;//描述
	public int	m_NeedMoneyID;//需求财富ID
	public int	m_NeedMoneyNum;//需求财富数量
	public int	m_AddProgress;//增加任务进度
	public int	m_AddUnionExp;//增加联盟经验
	public int	m_AddUnionMoney;//增加联盟财富
	
	/// <summary>
	/// Starts as true, so the fallback from GetValue_ByType reports an error. Loaded elements are
	/// set to false.
	/// </summary>
	public bool m_bError = true;
	public bool GetError() { return m_bError;}//是否有效
	public void SetError( bool bError ) { m_bError = bError; }//设置是否有效
	/// <summary>
	/// Fields are read as int, two strings, then five ints, exactly the order Serialize writes
	/// them. Reordering either method alone misaligns every later element.
	/// </summary>
	public void UnSerialize( Packet sPack )
	{
		m_Type = sPack.GetInt();
		m_Title = sPack.GetString();
		// Converted right after reading, so m_Title holds the CLanguage.getLanStr result.
		// Serialize later writes that result, not the raw packet string.
		m_Title = CLanguage.getLanStr(m_Title);
		m_Describe = sPack.GetString();
		m_Describe = CLanguage.getLanStr(m_Describe);
		m_NeedMoneyID = sPack.GetInt();
		m_NeedMoneyNum = sPack.GetInt();
		m_AddProgress = sPack.GetInt();
		m_AddUnionExp = sPack.GetInt();
		m_AddUnionMoney = sPack.GetInt();
	}

	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt( m_Type );
		sPack.PutStringNoZeroEnd( m_Title );
		sPack.PutStringNoZeroEnd( m_Describe );
		sPack.PutInt( m_NeedMoneyID );
		sPack.PutInt( m_NeedMoneyNum );
		sPack.PutInt( m_AddProgress );
		sPack.PutInt( m_AddUnionExp );
		sPack.PutInt( m_AddUnionMoney );
	}
	
}

////////////////////////////////////////////////////////////////
//表格名称  : UnionAddExp.txt
////////////////////////////////////////////////////////////////

public class CData_UnionAddExp : CData_VirBase
{
	//变量/////////////////////////////////////////////////////////////
	static private CData_UnionAddExp m_Instance = null;
	Dictionary<int,CData_UnionAddExp_Element> m_Data = new Dictionary<int, CData_UnionAddExp_Element>();//数据
	
	//Method/////////////////////////////////////////////////////////////
	//获取数据类的唯一实例
	static public CData_UnionAddExp GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_UnionAddExp();
		}
		return m_Instance;
	}
	
	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf(  "UnionAddExp.unity3d", GetInstance().LoadData );
	}
	
	public override void LoadData(string szText)
	{
		string[][] tableArray = SystemTextManager.GetTableArray(szText);
		for(int line=3;line<tableArray.Length;line++)
		{
			if(tableArray[line][0].Equals("\n"))
				continue;
			
			//一行记录
			CData_UnionAddExp_Element line_element = new CData_UnionAddExp_Element();
			line_element.SetError(false);
			int data_index = 0;
			try
			{
				if(tableArray[1][data_index]=="" && tableArray[2][data_index]=="")
				{
					data_index++;
				}
				//无效数据,跳过
				if(data_index > tableArray[1].Length)
				{
					continue;
				}
				// Rows 0 to 2 are headers, so data starts at row 3. A column blank in both rows 1
				// and 2 is skipped once before each field, and only this first cell has its
				// newlines removed.
				string strValue = tableArray[line][data_index];
				strValue = strValue.Replace("\n","");
				// With no blank columns, data_index runs from 0 to 7 over the eight fields. For
				// example, Type is read from column 0, Title from 1, Describe from 2 and
				// AddUnionMoney from 7. A blank column at 3 would move NeedMoneyID and every later
				// field one column to the right.
				line_element.m_Type = Convert.ToInt32( strValue );
				data_index ++;//跳到下一个字段
				if(tableArray[1][data_index]=="" && tableArray[2][data_index]=="")
				{
					data_index++;
				}
				//无效数据,跳过
				if(data_index > tableArray[1].Length)
				{
					continue;
				}
				strValue = tableArray[line][data_index];
				// The title and description cells go through CLanguage.getLanStr, the same as in
				// UnSerialize.
				line_element.m_Title = CLanguage.getLanStr( strValue );
				data_index ++;//跳到下一个字段
				if(tableArray[1][data_index]=="" && tableArray[2][data_index]=="")
				{
					data_index++;
				}
				//无效数据,跳过
				if(data_index > tableArray[1].Length)
				{
					continue;
				}
				strValue = tableArray[line][data_index];
				line_element.m_Describe = CLanguage.getLanStr( strValue );
				data_index ++;//跳到下一个字段
				if(tableArray[1][data_index]=="" && tableArray[2][data_index]=="")
				{
					data_index++;
				}
				//无效数据,跳过
				if(data_index > tableArray[1].Length)
				{
					continue;
				}
				strValue = tableArray[line][data_index];
				// Each of the five numeric fields goes through Convert.ToInt32. Non-numeric text
				// throws FormatException, which the catch below logs before stopping the load.
				line_element.m_NeedMoneyID = Convert.ToInt32( strValue );
				data_index ++;//跳到下一个字段
				if(tableArray[1][data_index]=="" && tableArray[2][data_index]=="")
				{
					data_index++;
				}
				//无效数据,跳过
				if(data_index > tableArray[1].Length)
				{
					continue;
				}
				strValue = tableArray[line][data_index];
				line_element.m_NeedMoneyNum = Convert.ToInt32( strValue );
				data_index ++;//跳到下一个字段
				if(tableArray[1][data_index]=="" && tableArray[2][data_index]=="")
				{
					data_index++;
				}
				//无效数据,跳过
				if(data_index > tableArray[1].Length)
				{
					continue;
				}
				strValue = tableArray[line][data_index];
				line_element.m_AddProgress = Convert.ToInt32( strValue );
				data_index ++;//跳到下一个字段
				if(tableArray[1][data_index]=="" && tableArray[2][data_index]=="")
				{
					data_index++;
				}
				//无效数据,跳过
				if(data_index > tableArray[1].Length)
				{
					continue;
				}
				strValue = tableArray[line][data_index];
				line_element.m_AddUnionExp = Convert.ToInt32( strValue );
				data_index ++;//跳到下一个字段
				if(tableArray[1][data_index]=="" && tableArray[2][data_index]=="")
				{
					data_index++;
				}
				//无效数据,跳过
				if(data_index > tableArray[1].Length)
				{
					continue;
				}
				strValue = tableArray[line][data_index];
				line_element.m_AddUnionMoney = Convert.ToInt32( strValue );
				data_index ++;//跳到下一个字段
				
				//添加一个元素
				if(!_addItem(line_element.m_Type, line_element))
				{
					return;
				}
			}
			catch(FormatException e)
			{
				//数据有错误
				string strValue = tableArray[line][data_index];
				string strcol = tableArray[1][data_index];
				string strrow = tableArray[2][data_index];
				string strLog = "" + "error:table[UnionAddExp]" + "row[" + strcol +"] line[" + line +
					"] data[" +strValue +"] change[" + strrow+ "]" + "error!";
				Debug.LogError(strLog);
				strLog = e.Message;
				return;
			}
			//检查数据
			if(m_Data.Count==0)
			{
				string strLog = "" + "error:table[UnionAddExp" + " size =" + "0 error!";
				Debug.LogError(strLog);
				return;
			}
		}
	}
	bool _addItem(int Type ,CData_UnionAddExp_Element element)
	{
		// The first row for a type is kept; a later one is logged and refused.
		if(m_Data.ContainsKey(Type))
		{
			string strLog = "" + "error:table[UnionAddExp]" + "Type[" + Type + "] repeat error!";
			Debug.LogError(strLog);
			return false;
		}
		m_Data[(Type)] = element;
		return true;
	}
	
	//取得所有元素
	public Dictionary<int, CData_UnionAddExp_Element> GetAll()
	{
		return m_Data;
	}
	
	//取得单个元素
	public CData_UnionAddExp_Element GetValue_ByType(int Type)
	{
		if(m_Data.ContainsKey((Type)))
		{
			return m_Data[(Type)];
		}
		// An unknown type returns a new element, not null. Its m_bError is true and its numeric
		// fields are zero.
		CData_UnionAddExp_Element errorReturn = new CData_UnionAddExp_Element();
		return errorReturn;
	}
	
	
	public override void LoadData(byte[] bytes)
	{
		Packet sPack = new Packet( bytes );
		while ( sPack.Position < sPack.Size )
		{
			CData_UnionAddExp_Element element = new CData_UnionAddExp_Element();
			element.SetError( false );
			element.UnSerialize( sPack );
			// The result of _addItem is ignored, so a duplicate type is dropped and reading
			// continues until Position reaches Size.
			_addItem( element.m_Type ,element );
		}
	}
	
	public override void Serialize(ref Packet sPack)
	{
		// Writes each element in enumeration order, with nothing written between elements.
		foreach( KeyValuePair<int, CData_UnionAddExp_Element> item in m_Data )
		{
			item.Value.Serialize( ref sPack );
		}
	}
}
