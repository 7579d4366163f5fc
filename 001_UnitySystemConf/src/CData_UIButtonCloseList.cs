/*
 * Keeps the UIButtonCloseList table as one shared dictionary that maps m_FramName to an element
 * pairing it with m_CloseName. Init clears the data and requests "UIButtonCloseList.unity3d", with
 * LoadData as the callback. The text loader reads two string columns per row, and the byte loader
 * rebuilds elements from a Packet written by Serialize. Both loaders insert through _addItem,
 * which keeps the first element for each name.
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

public class CData_UIButtonCloseList_Element
{
	public string	m_FramName;//名字（索引）
	public string	m_CloseName;//依附界面名字
	
	/// <summary>
	/// Starts as true, so an element made with new reports an error until a loader calls
	/// SetError(false). The fallback from GetValue_ByFramName is one such element.
	/// </summary>
	public bool m_bError = true;
	public bool GetError() { return m_bError;}//是否有效
	public void SetError( bool bError ) { m_bError = bError; }//设置是否有效
	/// <summary>
	/// Reads the two strings in the same order Serialize writes them. Changing one order without
	/// the other misaligns every element that follows in the packet.
	/// </summary>
	public void UnSerialize( Packet sPack )
	{
		m_FramName = sPack.GetString();
		m_CloseName = sPack.GetString();
	}
	
	public void Serialize(ref Packet sPack)
	{
		sPack.PutStringNoZeroEnd( m_FramName );
		sPack.PutStringNoZeroEnd( m_CloseName );
	}
	
}

////////////////////////////////////////////////////////////////
//表格名称  : UIButtonCloseList.txt
////////////////////////////////////////////////////////////////

public class CData_UIButtonCloseList : CData_VirBase
{
	//变量/////////////////////////////////////////////////////////////
	static private CData_UIButtonCloseList m_Instance = null;
	Dictionary<string,CData_UIButtonCloseList_Element> m_Data = new Dictionary<string, CData_UIButtonCloseList_Element>();//数据
	
	//Method/////////////////////////////////////////////////////////////
	//获取数据类的唯一实例
	static public CData_UIButtonCloseList GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_UIButtonCloseList();
		}
		return m_Instance;
	}
	
	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf(  "UIButtonCloseList.unity3d", GetInstance().LoadData );
	}
	
	public override void LoadData(string szText)
	{
		string[][] tableArray = SystemTextManager.GetTableArray(szText);
		for(int line=3;line<tableArray.Length;line++)
		{
			if(tableArray[line][0].Equals("\n"))
				continue;
			
			//一行记录
			CData_UIButtonCloseList_Element line_element = new CData_UIButtonCloseList_Element();
			line_element.SetError(false);
			int data_index = 0;
			try
			{
				// Uses the same column rules as the other tables: rows 0 to 2 are headers, and a
				// column that is blank in both row 1 and row 2 is skipped once.
				if(tableArray[1][data_index]=="" && tableArray[2][data_index]=="")
				{
					data_index++;
				}
				//无效数据,跳过
				if(data_index > tableArray[1].Length)
				{
					continue;
				}
				string strValue = tableArray[line][data_index];
				strValue = strValue.Replace("\n","");
				line_element.m_FramName = strValue;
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
				// Unlike m_FramName, this cell has no newline removal, so any newline in it is
				// kept in m_CloseName.
				line_element.m_CloseName = strValue;
				data_index ++;//跳到下一个字段
				
				//添加一个元素
				if(!_addItem(line_element.m_FramName, line_element))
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
				string strLog = "" + "error:table[UIButtonCloseList]" + "row[" + strcol +"] line[" + line +
					"] data[" +strValue +"] change[" + strrow+ "]" + "error!";
				Debug.LogError(strLog);
				strLog = e.Message;
				return;
			}
			//检查数据
			if(m_Data.Count==0)
			{
				string strLog = "" + "error:table[UIButtonCloseList" + " size =" + "0 error!";
				Debug.LogError(strLog);
				return;
			}
		}
	}
	/// <summary>
	/// A duplicate name is logged and rejected, and the element stored earlier stays in place.
	/// </summary>
	bool _addItem(string FramName ,CData_UIButtonCloseList_Element element)
	{
		if(m_Data.ContainsKey(FramName))
		{
			string strLog = "" + "error:table[UIButtonCloseList]" + "FramName[" + FramName + "] repeat error!";
			Debug.LogError(strLog);
			return false;
		}
		m_Data[(FramName)] = element;
		return true;
	}
	
	//取得所有元素
	public Dictionary<string, CData_UIButtonCloseList_Element> GetAll()
	{
		return m_Data;
	}
	
	//取得单个元素
	public CData_UIButtonCloseList_Element GetValue_ByFramName(string FramName)
	{
		if(m_Data.ContainsKey((FramName)))
		{
			return m_Data[(FramName)];
		}
		// A missing name returns a new element whose m_bError is true, so callers can test
		// GetError() instead of checking for null.
		CData_UIButtonCloseList_Element errorReturn = new CData_UIButtonCloseList_Element();
		return errorReturn;
	}
	
	
	public override void LoadData(byte[] bytes)
	{
		Packet sPack = new Packet( bytes );
		while ( sPack.Position < sPack.Size )
		{
			CData_UIButtonCloseList_Element element = new CData_UIButtonCloseList_Element();
			element.SetError( false );
			element.UnSerialize( sPack );
			// The result of _addItem is ignored, so duplicates are dropped and reading continues
			// to the end of the packet.
			_addItem( element.m_FramName ,element );
		}
	}
	
	public override void Serialize(ref Packet sPack)
	{
		foreach( KeyValuePair<string, CData_UIButtonCloseList_Element> item in m_Data )
		{
			item.Value.Serialize( ref sPack );
		}
	}
}
