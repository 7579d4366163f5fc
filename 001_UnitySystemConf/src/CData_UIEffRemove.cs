/*
 * Keeps the UIEffRemove table as one shared dictionary that maps m_RemoveList, a group name per
 * its field comment, to an element holding the integer m_RemoveRule. Init clears the data and
 * requests "UIEffRemove.unity3d", with LoadData as the callback. The text path reads the name and
 * then converts the rule with Convert.ToInt32. The byte path reads a string and then an int from a
 * Packet, in the order Serialize writes them. _addItem rejects repeated group names.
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

public class CData_UIEffRemove_Element
{
	public string	m_RemoveList;//分组名
	public int	m_RemoveRule;//互斥规则
	
	/// <summary>
	/// Starts as true, so the fallback element from GetValue_ByRemoveList reports an error. Loaded
	/// elements are set to false.
	/// </summary>
	public bool m_bError = true;
	public bool GetError() { return m_bError;}//是否有效
	public void SetError( bool bError ) { m_bError = bError; }//设置是否有效
	/// <summary>
	/// GetString then GetInt, mirroring Serialize. Both orders have to change together.
	/// </summary>
	public void UnSerialize( Packet sPack )
	{
		m_RemoveList = sPack.GetString();
		m_RemoveRule = sPack.GetInt();
	}

	public void Serialize(ref Packet sPack)
	{
		sPack.PutStringNoZeroEnd( m_RemoveList );
		sPack.PutInt( m_RemoveRule );
	}
	
}

////////////////////////////////////////////////////////////////
//表格名称  : UIEffRemove.txt
////////////////////////////////////////////////////////////////

public class CData_UIEffRemove : CData_VirBase
{
	//变量/////////////////////////////////////////////////////////////
	static private CData_UIEffRemove m_Instance = null;
	Dictionary<string,CData_UIEffRemove_Element> m_Data = new Dictionary<string, CData_UIEffRemove_Element>();//数据
	
	//Method/////////////////////////////////////////////////////////////
	//获取数据类的唯一实例
	static public CData_UIEffRemove GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_UIEffRemove();
		}
		return m_Instance;
	}
	
	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf(  "UIEffRemove.unity3d", GetInstance().LoadData );
	}
	
	public override void LoadData(string szText)
	{
		string[][] tableArray = SystemTextManager.GetTableArray(szText);
		for(int line=3;line<tableArray.Length;line++)
		{
			if(tableArray[line][0].Equals("\n"))
				continue;
			
			//一行记录
			CData_UIEffRemove_Element line_element = new CData_UIEffRemove_Element();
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
				// Rows 0 to 2 are headers, so reading starts at row 3, and a column blank in both
				// rows 1 and 2 is stepped over once before each field. Only this first field has
				// its newlines removed.
				string strValue = tableArray[line][data_index];
				strValue = strValue.Replace("\n","");
				line_element.m_RemoveList = strValue;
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
				// A non-numeric rule cell throws FormatException. The catch below logs it and ends
				// the load.
				line_element.m_RemoveRule = Convert.ToInt32( strValue );
				data_index ++;//跳到下一个字段
				
				//添加一个元素
				if(!_addItem(line_element.m_RemoveList, line_element))
				{
					// A duplicate group name stops the load; rows added before it remain.
					return;
				}
			}
			catch(FormatException e)
			{
				//数据有错误
				string strValue = tableArray[line][data_index];
				string strcol = tableArray[1][data_index];
				string strrow = tableArray[2][data_index];
				string strLog = "" + "error:table[UIEffRemove]" + "row[" + strcol +"] line[" + line +
					"] data[" +strValue +"] change[" + strrow+ "]" + "error!";
				Debug.LogError(strLog);
				strLog = e.Message;
				return;
			}
			//检查数据
			if(m_Data.Count==0)
			{
				string strLog = "" + "error:table[UIEffRemove" + " size =" + "0 error!";
				Debug.LogError(strLog);
				return;
			}
		}
	}
	bool _addItem(string RemoveList ,CData_UIEffRemove_Element element)
	{
		// Returns false and logs when the name is already present, so the first row for a name
		// wins.
		if(m_Data.ContainsKey(RemoveList))
		{
			string strLog = "" + "error:table[UIEffRemove]" + "RemoveList[" + RemoveList + "] repeat error!";
			Debug.LogError(strLog);
			return false;
		}
		m_Data[(RemoveList)] = element;
		return true;
	}
	
	//取得所有元素
	public Dictionary<string, CData_UIEffRemove_Element> GetAll()
	{
		return m_Data;
	}
	
	//取得单个元素
	public CData_UIEffRemove_Element GetValue_ByRemoveList(string RemoveList)
	{
		if(m_Data.ContainsKey((RemoveList)))
		{
			return m_Data[(RemoveList)];
		}
		// A missing name returns a new element with m_bError true, not null.
		CData_UIEffRemove_Element errorReturn = new CData_UIEffRemove_Element();
		return errorReturn;
	}
	
	
	public override void LoadData(byte[] bytes)
	{
		Packet sPack = new Packet( bytes );
		while ( sPack.Position < sPack.Size )
		{
			CData_UIEffRemove_Element element = new CData_UIEffRemove_Element();
			element.SetError( false );
			element.UnSerialize( sPack );
			// The result of _addItem is ignored, so duplicates are dropped and reading goes on
			// until Position reaches Size.
			_addItem( element.m_RemoveList ,element );
		}
	}
	
	public override void Serialize(ref Packet sPack)
	{
		// Each element writes its name and rule in dictionary enumeration order, with nothing
		// between elements.
		foreach( KeyValuePair<string, CData_UIEffRemove_Element> item in m_Data )
		{
			item.Value.Serialize( ref sPack );
		}
	}
}
