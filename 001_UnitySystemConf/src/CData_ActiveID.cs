/*
 * Keeps the activity preview table as a map from activity ID to element, loaded from a text table
 * or from a binary packet. Init clears the map and requests "ActiveID.unity3d", passing LoadData
 * as the callback. Both load paths add elements through _addItem, which refuses a repeated ID.
 * Each element holds five ints and two strings. Only the activity name goes through
 * CLanguage.getLanStr; the picture name is kept as read. Serialize writes the fields in the same
 * order UnSerialize reads them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
//活动预告表
public class CData_ActiveID_Element
{

	public bool GetError()
	{
		return m_bError;
	}

	public void SetError( bool bError )
	{
		m_bError = bError;
	}
	/// <summary>
	/// Whatever the label says, this value is the dictionary key used by _addItem and
	/// GetValue_ByActiveID.
	/// </summary>
	public int	m_ActiveID;  // 标题
	public int	m_IsSHop;  // 是否是商店道具（填的如果不是0，则是道具ID）
	public int	m_ShopID;  // 道具ID
	public int	m_Atlas;  // 图集ID
	public string	m_picture;  // 资讯图片名字
	public string	m_ActiveName;  // 活动名称
	public int	m_Limitelevel;  // 等级限制
	

	/// <summary>
	/// Reads four ints, two strings and one int, in that order, which must match Serialize.
	/// m_picture is kept as read, while m_ActiveName is replaced by CLanguage.getLanStr's text.
	/// </summary>
	public void UnSerialize( Packet sPack)
	{
		m_ActiveID	 	= sPack.GetInt();
		m_IsSHop	 	= sPack.GetInt();
		m_ShopID	 	= sPack.GetInt();
		m_Atlas	 	= sPack.GetInt();
		m_picture	 	= sPack.GetString();
		m_ActiveName	 	= sPack.GetString();
         m_ActiveName = CLanguage.getLanStr(m_ActiveName);
		m_Limitelevel	 	= sPack.GetInt();
		 
	}
		
	/// <summary>
	/// Writes the seven fields in UnSerialize's order. The name is written as stored, which after
	/// loading is the text already returned by getLanStr.
	/// </summary>
	public void Serialize( ref Packet sPack )
	{
		sPack.PutInt( m_ActiveID );
		sPack.PutInt( m_IsSHop );
		sPack.PutInt( m_ShopID );
		sPack.PutInt( m_Atlas );
		sPack.PutStringNoZeroEnd( m_picture );
		sPack.PutStringNoZeroEnd( m_ActiveName );
		sPack.PutInt( m_Limitelevel );
		
	}
	
	/// <summary>
	/// True by default, so the placeholder element returned for a missing ID reports an error.
	/// </summary>
	public bool m_bError				= true;

}


///////////////////////////////////////////////////////////
//活动预告表
public class CData_ActiveID : CData_VirBase
{
	private static CData_ActiveID m_Instance;

	/// <summary>
	/// The key is m_ActiveID. It is filled through _addItem and emptied by Init.
	/// </summary>
	private Dictionary<int , CData_ActiveID_Element> m_Data = new Dictionary<int, CData_ActiveID_Element>();
	
	public static CData_ActiveID GetInstance()
	{
		if( null == m_Instance){
			m_Instance  = new CData_ActiveID();
		}
		
		return m_Instance;
	}
	
	/// <summary>
	/// Clears first so that reloading is not refused as repeated IDs.
	/// </summary>
	public void Init(){
		m_Data.Clear();
        ConfFact.ReqConf("ActiveID.unity3d", GetInstance().LoadData);
	}
	
	/// <summary>
	/// Rows 1 and 2 describe the columns and data starts at row 3. Before each field, a column
	/// whose two descriptions are both empty is skipped. A FormatException or a repeated ID stops
	/// the load, keeping rows already stored.
	/// </summary>
	public override void LoadData( string szText )
	{
		//先得到行数(去掉前面三行)
		string[][]	tableArray = SystemTextManager.GetTableArray(szText);
		for (int i = 3; i < tableArray.Length; ++i)
		{
			if( tableArray[i][0].Equals( "\n" ) ){
				
				continue;
			}
			
			CData_ActiveID_Element element = new CData_ActiveID_Element();
			element.SetError( false );

			int j = 0;

			try
			{
                string desci = tableArray[1][j];
                string descf = tableArray[2][j];
                if (desci == "" && descf == "")
                {
                    j++;
                }
                if (j > tableArray[1].Length)
                {
                    continue;
                }
                string strTmp = tableArray[i][j];
                // Only the ID cell has newlines removed before Convert.ToInt32 parses it.
                strTmp = strTmp.Replace("\n", "");
                element.m_ActiveID	= System.Convert.ToInt32( strTmp );
                j++;
                desci = tableArray[1][j];
                descf = tableArray[2][j];
                if (desci == "" && descf == "")
                {
                    j++;
                }
                if (j > tableArray[1].Length)
                {
                    continue;
                }
                strTmp = tableArray[i][j];
                element.m_IsSHop	= System.Convert.ToInt32( strTmp );
                j++;
                desci = tableArray[1][j];
                descf = tableArray[2][j];
                if (desci == "" && descf == "")
                {
                    j++;
                }
                if (j > tableArray[1].Length)
                {
                    continue;
                }
                strTmp = tableArray[i][j];
                element.m_ShopID	= System.Convert.ToInt32( strTmp );
                j++;
                desci = tableArray[1][j];
                descf = tableArray[2][j];
                if (desci == "" && descf == "")
                {
                    j++;
                }
                if (j > tableArray[1].Length)
                {
                    continue;
                }
                strTmp = tableArray[i][j];
                element.m_Atlas	= System.Convert.ToInt32( strTmp );
                j++;
                desci = tableArray[1][j];
                descf = tableArray[2][j];
                if (desci == "" && descf == "")
                {
                    j++;
                }
                if (j > tableArray[1].Length)
                {
                    continue;
                }
                strTmp = tableArray[i][j];
                // The picture cell is stored as it stands, without translation or conversion.
                element.m_picture	= strTmp;
                j++;
                desci = tableArray[1][j];
                descf = tableArray[2][j];
                if (desci == "" && descf == "")
                {
                    j++;
                }
                if (j > tableArray[1].Length)
                {
                    continue;
                }
                strTmp = tableArray[i][j];
                // The activity name cell is a key passed to getLanStr, and the field stores the
                // text it returns.
                element.m_ActiveName	= CLanguage.getLanStr(strTmp);
                j++;
                desci = tableArray[1][j];
                descf = tableArray[2][j];
                if (desci == "" && descf == "")
                {
                    j++;
                }
                if (j > tableArray[1].Length)
                {
                    continue;
                }
                strTmp = tableArray[i][j];
                element.m_Limitelevel	= System.Convert.ToInt32( strTmp );
                j++;

                // A repeated ID stops the load at this row, and later rows are not read.
                if (!_addItem(element.m_ActiveID, element))
                {

                    Debug.LogError("error:table[ActiveID]ActiveID[" + element.m_ActiveID + "] repeat error!");
                    break;
                }
			}
			catch(System.FormatException ex)
			{
				// Logs row 1's description of the failing column, the row number, the raw cell and
				// row 2's description, then stops loading.
				Debug.LogError("error:table[ActiveID]row["+ tableArray[1][j] +"] line[" + i + "] data[" + tableArray[i][j] + "] change["+ tableArray[2][j] +"]error!");
                string log = ex.Message;
                break;
			}
			
            if (m_Data.Count == 0)
            {

                Debug.LogError("error:table[ActiveID size =0 error!");
                break;
            }
		}
	}

    /// <summary>
    /// Refuses an ID already stored, so the first element loaded for an ID wins and the caller sees
    /// false.
    /// </summary>
    private bool _addItem(int ActiveID, CData_ActiveID_Element element)
	{
        if (m_Data.ContainsKey(ActiveID) == true)
        {
            Debug.LogError("error:table[ActiveID]ActiveID[" + ActiveID + "] repeat error!");
            return false;
        }

		
			m_Data[ActiveID] = element;

		return true;
	}
	
	/// <summary>
	/// Returns the live dictionary, so any change a caller makes alters the table itself.
	/// </summary>
	public Dictionary<int , CData_ActiveID_Element> GetAll()
	{
		return m_Data;
	}

	/// <summary>
	/// On a missing ID, returns a new unstored element whose GetError() is true.
	/// </summary>
	public CData_ActiveID_Element	GetValue_ByActiveID( int ActiveID )
	{

        if (m_Data.ContainsKey(ActiveID) == true)
        {
            return m_Data[ActiveID];
        }

        CData_ActiveID_Element o = new CData_ActiveID_Element();
			return o;
	}


    /// <summary>
    /// Reads elements until the packet position reaches its size.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_ActiveID_Element obj = new CData_ActiveID_Element();

            obj.SetError(false);
            obj.UnSerialize(sPack);

            // The result of _addItem is ignored here, so a repeated ID is logged and skipped while
            // reading continues.
            _addItem(obj.m_ActiveID, obj);
        }
    }

    /// <summary>
    /// Writes the elements back to back with no count, the form the byte[] LoadData reads.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_ActiveID_Element> pair in m_Data)
        {
            CData_ActiveID_Element obj = (CData_ActiveID_Element)pair.Value;
            obj.Serialize(ref sPack);
        }
    }

}
/////////////////////////////
