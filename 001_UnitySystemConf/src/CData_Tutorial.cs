/*
 * Loads the tutorial step table into one shared two-level dictionary, keyed first by m_ID and then
 * by m_subID. Init clears the data and asks ConfFact for "Tutorial.unity3d", passing LoadData as
 * the callback. The text overload of LoadData parses table rows column by column. The byte
 * overload rebuilds elements from a Packet of the kind Serialize writes. Both paths insert through
 * _addItem, which rejects a repeated (ID, subID) pair. The three enums name the integer codes
 * stored in m_fnshop, m_showcity and the first entry of m_skip.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//**************************表格说明****************************
/*
 * int[di]和Int[di]为表格中可引用的头
 * data_index[di]为解析表格字段所用的索引
*/
//**************************************************************

////////////////////////////////////////////////////////////////
//表格名称  : Tutorial.txt
////////////////////////////////////////////////////////////////

public class CData_Tutorial : CData_VirBase
{
	//变量/////////////////////////////////////////////////////////////
	static private CData_Tutorial m_Instance = null;
	/// <summary>
	/// The outer key is m_ID and the inner key is m_subID, so all steps that share an ID sit in one
	/// inner dictionary. For example, rows (10,1) and (10,2) both end up under m_Data[10].
	/// </summary>
	Dictionary<int,Dictionary<int,CData_Tutorial_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_Tutorial_Element>>();//数据

	//引导步骤类型(m_fnshop)
	public enum OnTutorFnshOp
	{
		TFO_Btn = 1,		//面板引导
		TFO_TalkB4Win = 2,	//说话
		TFO_Wait = 3,		//等待
		TFO_OpenPanel = 4,	//打开界面
		TFO_End = 5,		//结束
	}
	//引导城市(m_showcity)
	public enum ShowCity
	{
		SC_CityOff = 1,
		SC_CityOn = 2,
	}
	//跳过方式(m_skip[0])
	public enum OnTutorSkipOp
	{
		TKO_NextStep = 0,	//跳过当前步骤
		TKO_SkipOne = 2,	//跳过当前引导
		TKO_SkipByID = 3,	//跳到 m_skip[1] 的引导
	}
	
	//Method/////////////////////////////////////////////////////////////
	//获取数据类的唯一实例
	static public CData_Tutorial GetInstance()
	{
		// The instance is created on the first call, with no locking. Every later call returns the
		// same object, so Init and both loaders work on one m_Data.
		if (m_Instance == null)
		{
			m_Instance = new CData_Tutorial();
		}
		return m_Instance;
	}
	
	public void Init()
	{
		// Clearing first means a repeated Init drops the rows already loaded before the reload
		// arrives.
		m_Data.Clear();
		ConfFact.ReqConf(  "Tutorial.unity3d", GetInstance().LoadData );
	}
	
	public override void LoadData(string szText)
	{
		string[][] tableArray = SystemTextManager.GetTableArray(szText);
		// Rows 0 to 2 are header rows, so data starts at row 3. Rows 1 and 2 are also used to find
		// blank columns and to label errors in the log.
		for(int line=3;line<tableArray.Length;line++)
		{
			// A row whose first cell is exactly a newline is treated as an empty line and skipped.
			if(tableArray[line][0].Equals("\n"))
				continue;
			
			//一行记录
			CData_Tutorial_Element line_element = new CData_Tutorial_Element();
			line_element.SetError(false);
			int data_index = 0;
			try
			{
				// A column whose cells in rows 1 and 2 are both empty is stepped over once before
				// the value is read. For example, if column 0 is blank in both header rows,
				// data_index becomes 1 and m_ID is read from column 1, which shifts every later
				// field by one.
				if(tableArray[1][data_index]=="" && tableArray[2][data_index]=="")
				{
					data_index++;
				}
				//无效数据,跳过
				if(data_index > tableArray[1].Length)
				{
					// A continue inside the try drops the whole row: the element is never added,
					// and the count check after the try is skipped for that row.
					continue;
				}
				string strValue = tableArray[line][data_index];
				// Only the first field has its newline characters removed before conversion; later
				// fields are used as read.
				strValue = strValue.Replace("\n","");
				line_element.m_ID = Convert.ToInt32( strValue );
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
				line_element.m_subID = Convert.ToInt32( strValue );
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
				line_element.m_pause = Convert.ToInt32( strValue );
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
				line_element.m_fnshop = Convert.ToInt32( strValue );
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
				line_element.m_affiliatedId = Convert.ToInt32( strValue );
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
				// The cell is split on ';' into a string array; m_condition1 and m_args are split
				// the same way.
				line_element.m_condition = SystemTextManager.OnGetStringArray( strValue, ';' );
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
				line_element.m_showcity = Convert.ToInt32( strValue );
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
				line_element.m_condition1 = SystemTextManager.OnGetStringArray( strValue, ';' );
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
				line_element.m_guidestepok = strValue;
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
                // The semicolon-separated numbers become an int array. Per OnTutorSkipOp, entry 0
                // picks the skip mode and entry 1 is the target used with TKO_SkipByID.
                line_element.m_skip = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strValue, ';'));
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
				line_element.m_args = SystemTextManager.OnGetStringArray( strValue, ';' );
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
				line_element.m_Showgirl = Convert.ToInt32( strValue );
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
				line_element.m_Showarrow = Convert.ToInt32( strValue );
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
				// The cell text goes through CLanguage.getLanStr before it is stored, so
				// m_Showtext holds that call's result, not the raw cell.
				line_element.m_Showtext = CLanguage.getLanStr( strValue );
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
				line_element.m_Showvoice = strValue;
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
				// These five checks read no cell and set no field. Each one only moves data_index
				// past one blank-header column at the current position.
				if(tableArray[1][data_index]=="" && tableArray[2][data_index]=="")
				{
					data_index++;
				}
				//无效数据,跳过
				if(data_index > tableArray[1].Length)
				{
					continue;
				}
				if(tableArray[1][data_index]=="" && tableArray[2][data_index]=="")
				{
					data_index++;
				}
				//无效数据,跳过
				if(data_index > tableArray[1].Length)
				{
					continue;
				}
				if(tableArray[1][data_index]=="" && tableArray[2][data_index]=="")
				{
					data_index++;
				}
				//无效数据,跳过
				if(data_index > tableArray[1].Length)
				{
					continue;
				}
				if(tableArray[1][data_index]=="" && tableArray[2][data_index]=="")
				{
					data_index++;
				}
				//无效数据,跳过
				if(data_index > tableArray[1].Length)
				{
					continue;
				}
				if(tableArray[1][data_index]=="" && tableArray[2][data_index]=="")
				{
					data_index++;
				}
				//无效数据,跳过
				if(data_index > tableArray[1].Length)
				{
					continue;
				}
				
				//添加一个元素
				if(!_addItem(line_element.m_ID,line_element.m_subID, line_element))
				{
					// A duplicate key ends the whole load. Rows parsed before it stay in m_Data;
					// rows after it are never read.
					return;
				}
			}
			catch(FormatException e)
			{
				//数据有错误
				string strValue = tableArray[line][data_index];
				// Only FormatException, as raised by Convert.ToInt32 on non-numeric text, is
				// handled here. The log gives the column's row-1 header, the line index, the cell
				// and the row-2 entry, and the return stops parsing of all later rows.
				string strcol = tableArray[1][data_index];
				string strrow = tableArray[2][data_index];
				string strLog = "" + "error:table[Tutorial]" + "row[" + strcol +"] line[" + line +
					"] data[" +strValue +"] change[" + strrow+ "]" + "error!";
				Debug.LogError(strLog);
				// e.Message is assigned to strLog only after Debug.LogError has run, so the
				// message never reaches the log.
				strLog = e.Message;
				return;
			}
			//检查数据
			if(m_Data.Count==0)
			{
				// This check runs after each handled row inside the loop, not once after the loop
				// ends.
				string strLog = "" + "error:table[Tutorial" + " size =" + "0 error!";
				Debug.LogError(strLog);
				return;
			}
		}
	}
	/// <summary>
	/// Logs an error and returns false when the (ID, subID) pair is already present; the first row
	/// with that pair is kept. A new ID first gets an empty inner dictionary, then the element is
	/// stored under subID.
	/// </summary>
	bool _addItem(int ID,int subID ,CData_Tutorial_Element element)
	{
		int key2 = subID;
        if (m_Data.ContainsKey(ID))
        {
            Dictionary<int, CData_Tutorial_Element> tmpdic = m_Data[ID];
            if (tmpdic.ContainsKey(key2))
            {
                string strLog = "" + "error:table[Tutorial]" + "ID[" + ID + "]" + "subID[" + subID + "] repeat error!";
                Debug.LogError(strLog);
                return false;
            }
        }
        else
        {
            m_Data[ID] = new Dictionary<int, CData_Tutorial_Element>();
        }
        m_Data[ID][key2] = element;
		return true;
	}
	
	//取得所有元素
	public Dictionary<int, Dictionary<int, CData_Tutorial_Element>> GetAll()
	{
		// Returns m_Data itself, so a caller that changes it changes the shared table.
		return m_Data;
	}
	
	//取得单个元素
    public CData_Tutorial_Element GetValue_ByIDAndsubID(int ID, int subID)
	{
        if (m_Data.ContainsKey(ID))
        {
            Dictionary<int, CData_Tutorial_Element> curlist = m_Data[ID];
            int key2 = subID;
            if (curlist.ContainsKey(key2))
            {
                return curlist[key2];
            }
        }
        // An unknown ID or subID returns a newly constructed element rather than null.
        CData_Tutorial_Element errorReturn = new CData_Tutorial_Element();
        return errorReturn;
	}
	
	
	//取得单个元素
    public Dictionary<int, CData_Tutorial_Element> GetValue_ByID(int ID)
	{
        if (m_Data.ContainsKey(ID))
        {
            return m_Data[ID];
        }
        // A missing ID returns a new empty dictionary. Adding to it does not touch m_Data.
        Dictionary<int, CData_Tutorial_Element> errorReturn = new Dictionary<int, CData_Tutorial_Element>();
        return errorReturn;
	}
	
	public override void LoadData(byte[] bytes)
	{
		Packet sPack = new Packet( bytes );
		// Elements are read back to back until Position reaches Size. Each UnSerialize must
		// consume exactly one element's bytes, or the next read starts in the wrong place.
		while ( sPack.Position < sPack.Size )
		{
			CData_Tutorial_Element element = new CData_Tutorial_Element();
			element.SetError( false );
			element.UnSerialize( sPack );
			// The result of _addItem is ignored here. A duplicate is logged and dropped while
			// loading continues, unlike the text path, which stops.
			_addItem( element.m_ID,element.m_subID ,element );
		}
	}
	
	public override void Serialize(ref Packet sPack)
	{
		// Writes every element of every inner dictionary in enumeration order. Nothing besides the
		// elements is written here, which matches the back-to-back reads in LoadData(byte[]).
		foreach( KeyValuePair<int, Dictionary<int, CData_Tutorial_Element>> item in m_Data )
		{
			foreach( KeyValuePair<int, CData_Tutorial_Element> data in item.Value )
			{
				data.Value.Serialize( ref sPack );
			}
		}
	}
}
