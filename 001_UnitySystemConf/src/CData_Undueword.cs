/*
 * Keeps the Undueword table as one shared dictionary that maps each m_Unduewords string to an
 * element that also holds the integer m_Index. Init clears the data and requests
 * "Undueword.unity3d", with LoadData as the callback. The text path reads the word and then
 * converts the index. The byte path reads a string and an int per element from a Packet filled by
 * Serialize. _addItem rejects a word that is already present.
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

public class CData_Undueword_Element
{
	public string	m_Unduewords;//敏感词
	public int	m_Index;//序号
	
	/// <summary>
	/// Starts as true, so only elements a loader has processed report no error.
	/// </summary>
	public bool m_bError = true;
	public bool GetError() { return m_bError;}//是否有效
	public void SetError( bool bError ) { m_bError = bError; }//设置是否有效
	/// <summary>
	/// The read order here (string, then int) must match the write order in Serialize.
	/// </summary>
	public void UnSerialize( Packet sPack )
	{
		m_Unduewords = sPack.GetString();
		m_Index = sPack.GetInt();
	}

	public void Serialize(ref Packet sPack)
	{
		sPack.PutStringNoZeroEnd( m_Unduewords );
		sPack.PutInt( m_Index );
	}
	
}

////////////////////////////////////////////////////////////////
//表格名称  : Undueword.txt
////////////////////////////////////////////////////////////////

public class CData_Undueword : CData_VirBase
{
	//变量/////////////////////////////////////////////////////////////
	static private CData_Undueword m_Instance = null;
	Dictionary<string,CData_Undueword_Element> m_Data = new Dictionary<string, CData_Undueword_Element>();//数据
	
	//Method/////////////////////////////////////////////////////////////
	//获取数据类的唯一实例
	static public CData_Undueword GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_Undueword();
		}
		return m_Instance;
	}
	
	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf(  "Undueword.unity3d", GetInstance().LoadData );
	}
	
	public override void LoadData(string szText)
	{
		string[][] tableArray = SystemTextManager.GetTableArray(szText);
		for(int line=3;line<tableArray.Length;line++)
		{
			if(tableArray[line][0].Equals("\n"))
				continue;
			
			//一行记录
			CData_Undueword_Element line_element = new CData_Undueword_Element();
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
				// Data starts at row 3, and a column blank in both header rows 1 and 2 is skipped
				// once before each field. Only this key field has its newlines removed, so the
				// dictionary key holds no newline characters.
				string strValue = tableArray[line][data_index];
				strValue = strValue.Replace("\n","");
				line_element.m_Unduewords = strValue;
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
				// A non-numeric index throws FormatException. The catch logs the column headers
				// and the cell, then stops the load.
				line_element.m_Index = Convert.ToInt32( strValue );
				data_index ++;//跳到下一个字段
				
				//添加一个元素
				if(!_addItem(line_element.m_Unduewords, line_element))
				{
					// A repeated word ends the text load, and rows after it are never parsed.
					return;
				}
			}
			catch(FormatException e)
			{
				//数据有错误
				string strValue = tableArray[line][data_index];
				string strcol = tableArray[1][data_index];
				string strrow = tableArray[2][data_index];
				string strLog = "" + "error:table[Undueword]" + "row[" + strcol +"] line[" + line +
					"] data[" +strValue +"] change[" + strrow+ "]" + "error!";
				Debug.LogError(strLog);
				strLog = e.Message;
				return;
			}
			//检查数据
			if(m_Data.Count==0)
			{
				string strLog = "" + "error:table[Undueword" + " size =" + "0 error!";
				Debug.LogError(strLog);
				return;
			}
		}
	}
	bool _addItem(string Unduewords ,CData_Undueword_Element element)
	{
		// The first occurrence of a word is kept; a later duplicate is logged and refused.
		if(m_Data.ContainsKey(Unduewords))
		{
			string strLog = "" + "error:table[Undueword]" + "Unduewords[" + Unduewords + "] repeat error!";
			Debug.LogError(strLog);
			return false;
		}
		m_Data[(Unduewords)] = element;
		return true;
	}
	
	//取得所有元素
	public Dictionary<string, CData_Undueword_Element> GetAll()
	{
		return m_Data;
	}
	
	//取得单个元素
	public CData_Undueword_Element GetValue_ByUnduewords(string Unduewords)
	{
		if(m_Data.ContainsKey((Unduewords)))
		{
			return m_Data[(Unduewords)];
		}
		// An unknown word returns a new element whose m_bError is true, so callers can test
		// GetError().
		CData_Undueword_Element errorReturn = new CData_Undueword_Element();
		return errorReturn;
	}
	
	
	public override void LoadData(byte[] bytes)
	{
		Packet sPack = new Packet( bytes );
		while ( sPack.Position < sPack.Size )
		{
			CData_Undueword_Element element = new CData_Undueword_Element();
			element.SetError( false );
			element.UnSerialize( sPack );
			// Duplicates are dropped without stopping, because the _addItem result is ignored
			// here.
			_addItem( element.m_Unduewords ,element );
		}
	}
	
	public override void Serialize(ref Packet sPack)
	{
		// Writes each element's word and index in enumeration order, matching the back-to-back
		// reads of LoadData(byte[]).
		foreach( KeyValuePair<string, CData_Undueword_Element> item in m_Data )
		{
			item.Value.Serialize( ref sPack );
		}
	}
}
