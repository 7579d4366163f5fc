/*
 * Keeps the activity multiplier table as a map from activity ID to element, loaded either from a
 * text table or from a binary packet. Init clears the map and requests "ActiveDouble.unity3d",
 * passing LoadData as the callback. Both load paths store elements through _addItem, which refuses
 * an ID that is already present. Each element holds an ID, a translated description, a float
 * multiplier and an int array m_Week. Serialize writes these back in the order UnSerialize reads
 * them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
//活动收益倍数表
public class CData_ActiveDouble_Element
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
	/// The dictionary key in CData_ActiveDouble, so each value may appear only once in a table.
	/// </summary>
	public int m_ActiveID;  // 活动ID
	public string m_ActiveDes;  // 活动名称
	public float m_Multiple;  // 倍数
	public int[] m_Week;  // 周
	

	/// <summary>
	/// Reads an int, a string, a float and an int array, in that order, which must stay in step
	/// with Serialize. The description is replaced by CLanguage.getLanStr's text once it has been
	/// read.
	/// </summary>
	public void UnSerialize( Packet sPack)
	{
		m_ActiveID	 	= sPack.GetInt();
		m_ActiveDes	 	= sPack.GetString();
         m_ActiveDes = CLanguage.getLanStr(m_ActiveDes);
		m_Multiple	 	= sPack.GetFloat();
		m_Week	 	= sPack.GetIntAry1();
		 
	}
		
	/// <summary>
	/// Writes the four fields in UnSerialize's order. The description is written as stored, which
	/// is the text already returned by getLanStr.
	/// </summary>
	public void Serialize( ref Packet sPack )
	{
		sPack.PutInt( m_ActiveID );
		sPack.PutStringNoZeroEnd( m_ActiveDes );
		sPack.PutFloat( m_Multiple );
		sPack.PutIntAry1( m_Week );
		
	}
	
	/// <summary>
	/// Stays true for placeholder elements returned on a missing ID, and is cleared by both
	/// loaders.
	/// </summary>
	public bool m_bError				= true;

}


///////////////////////////////////////////////////////////
//活动收益倍数表
public class CData_ActiveDouble : CData_VirBase
{
	private static CData_ActiveDouble m_Instance;

	/// <summary>
	/// The key is m_ActiveID. It is filled only through _addItem and emptied by Init.
	/// </summary>
	private Dictionary<int , CData_ActiveDouble_Element> m_Data = new Dictionary<int, CData_ActiveDouble_Element>();
	
	public static CData_ActiveDouble GetInstance()
	{
		if( null == m_Instance){
			m_Instance  = new CData_ActiveDouble();
		}
		
		return m_Instance;
	}
	
	/// <summary>
	/// Clears before requesting the file, so a reload is not refused as duplicate IDs.
	/// </summary>
	public void Init(){
		m_Data.Clear();
        ConfFact.ReqConf("ActiveDouble.unity3d", GetInstance().LoadData);
	}
	
	/// <summary>
	/// Uses the same layout as the other tables: column descriptions in rows 1 and 2, data from row
	/// 3, and a blank column skipped before each field. A FormatException or a repeated ID stops
	/// the load, and rows already stored are kept.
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
			
			CData_ActiveDouble_Element element = new CData_ActiveDouble_Element();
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
                element.m_ActiveDes	= CLanguage.getLanStr(strTmp);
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
                // float.Parse uses the invariant culture, so the table's decimal separator is '.'
                // whatever the device's culture.
                element.m_Multiple	= float.Parse(strTmp, System.Globalization.CultureInfo.InvariantCulture);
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
                // The week cell is split with ';' by OnGetStringArray, and the pieces are
                // converted to ints by StringToIntArr.
                element.m_Week	= SystemOperation.StringToIntArr( SystemTextManager.OnGetStringArray( strTmp, ';') );
                j++;
                // The blank-column check runs once more after the last field, and its continue can
                // drop the row before it is stored.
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

                // A repeated ID ends the load here, and later rows are not read.
                if (!_addItem(element.m_ActiveID, element))
                {

                    Debug.LogError("error:table[ActiveDouble]ActiveID[" + element.m_ActiveID + "] repeat error!");
                    break;
                }
			}
			catch(System.FormatException ex)
			{
				Debug.LogError("error:table[ActiveDouble]row["+ tableArray[1][j] +"] line[" + i + "] data[" + tableArray[i][j] + "] change["+ tableArray[2][j] +"]error!");
                string log = ex.Message;
                break;
			}
			
            if (m_Data.Count == 0)
            {

                Debug.LogError("error:table[ActiveDouble size =0 error!");
                break;
            }
		}
	}

    /// <summary>
    /// Refuses an ID already present, logging it and returning false, so the first element loaded
    /// for an ID is the one kept.
    /// </summary>
    private bool _addItem(int ActiveID, CData_ActiveDouble_Element element)
	{
        if (m_Data.ContainsKey(ActiveID) == true)
        {
            Debug.LogError("error:table[ActiveDouble]ActiveID[" + ActiveID + "] repeat error!");
            return false;
        }

		
			m_Data[ActiveID] = element;

		return true;
	}
	
	/// <summary>
	/// Returns the live dictionary, so any change a caller makes alters the table itself.
	/// </summary>
	public Dictionary<int , CData_ActiveDouble_Element> GetAll()
	{
		return m_Data;
	}

	/// <summary>
	/// On a missing ID, returns a new element with GetError() true that is not added to the table.
	/// </summary>
	public CData_ActiveDouble_Element	GetValue_ByActiveID( int ActiveID )
	{

        if (m_Data.ContainsKey(ActiveID) == true)
        {
            return m_Data[ActiveID];
        }

        CData_ActiveDouble_Element o = new CData_ActiveDouble_Element();
			return o;
	}


    /// <summary>
    /// Reads elements until the packet is used up. The return value of _addItem is ignored, so a
    /// repeated ID is logged and skipped while reading continues.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_ActiveDouble_Element obj = new CData_ActiveDouble_Element();

            obj.SetError(false);
            obj.UnSerialize(sPack);

            _addItem(obj.m_ActiveID, obj);
        }
    }

    /// <summary>
    /// Writes the elements one after another with no count; the byte[] LoadData reads them back
    /// until the packet ends.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_ActiveDouble_Element> pair in m_Data)
        {
            CData_ActiveDouble_Element obj = (CData_ActiveDouble_Element)pair.Value;
            obj.Serialize(ref sPack);
        }
    }

}
/////////////////////////////
