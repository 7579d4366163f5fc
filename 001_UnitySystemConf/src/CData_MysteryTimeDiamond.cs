/*
 * Loads a table of m_Time and m_Diamond pairs into a singleton dictionary keyed by m_Time, from a
 * text table or a binary packet. Init clears the dictionary and registers LoadData for
 * MysteryTimeDiamond.unity3d. The text path reads two integer columns per row from row 3 on. Both
 * paths insert through _addItem, which refuses a time that is already present.
 */
using System.Collections.Generic;
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// One row: two ints read and written in the order m_Time then m_Diamond, with m_bError true until
/// a loader calls SetError(false).
/// </summary>
public class CData_MysteryTimeDiamond_Element
{
	public int m_Time;
	public int m_Diamond;
	
    public bool m_bError = true;

	public bool GetError()
     {
         return m_bError;
     }  
	
	 public void SetError(bool bError)
	 {
	     m_bError = bError;
    }     
     
    public void UnSerialize(Packet sPack)
    {
        this.m_Time = sPack.GetInt();
        this.m_Diamond = sPack.GetInt();
	}

    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(this.m_Time);
        sPack.PutInt(this.m_Diamond);
    }
}


public class CData_MysteryTimeDiamond : CData_VirBase
{    
	// hàm tĩnh INDSPENSABLE (bắt buộc phải có). không được mất
	static private CData_MysteryTimeDiamond m_Instance;
	static public CData_MysteryTimeDiamond GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_MysteryTimeDiamond();
		}
		return m_Instance;
	}
	
	private Dictionary<int, CData_MysteryTimeDiamond_Element>     m_Data = new Dictionary<int, CData_MysteryTimeDiamond_Element>();
	
	public void Init()
	{
		m_Data.Clear();
        ConfFact.ReqConf("MysteryTimeDiamond.unity3d", GetInstance().LoadData);
	}

    /// <summary>
    /// Uses the same row layout as the other tables: headers in rows 1 and 2, data from row 3, and
    /// a column skipped when both of its header cells are empty. For a row such as 60 | 10, m_Time
    /// becomes 60 and m_Diamond becomes 10, stored under key 60.
    /// </summary>
    public override void LoadData(string szText)
    {
		string[][] table = SystemTextManager.GetTableArray(szText);
		
		for(int i = 3; i < table.Length; i++) //row
		{
			if (table[i][0].Equals("\n"))
			{
				continue;
			}
			
	        CData_MysteryTimeDiamond_Element element = new CData_MysteryTimeDiamond_Element();     
			element.SetError( false );
	        // decode every field
   			int id = 0;
	        try {
	            string rowStr = table[1][id];
                string typeStr = table[2][id];

                if (rowStr == "" && typeStr == "")
                {
					id++;
                }
				
				if (id>table[1].Length)		continue;
				
	            string dataStr = table[i][id];
	    		dataStr = dataStr.Replace("\n", "");

				element.m_Time = Convert.ToInt32(dataStr);	
				id++;
	        }    
	        catch (System.FormatException e)
	        {
	            string dataStr = table[i][id];
	            string row = table[1][id];
				string type = table[2][id];
				string strErr = "error:table[MysteryTimeDiamond]row[" + row + "] line[" + i + "] data["+ dataStr + "] change["+ type + "]error!";
				Debug.LogError(strErr);
		        strErr=e.Message;
		        // Returning here leaves rows already parsed in the dictionary and skips the
		        // empty-table check.
		        return;
	        }

	        try {
	            string rowStr = table[1][id];
                string typeStr = table[2][id];

                if (rowStr == "" && typeStr == "")
                {
					id++;
                }
				
				if (id>table[1].Length)		continue;
				
	            string dataStr = table[i][id];

				element.m_Diamond = Convert.ToInt32(dataStr);
				id++;
	        }    
	        catch (System.FormatException e)
	        {
	            string dataStr = table[i][id];
	            string row = table[1][id];
				string type = table[2][id];
				string strErr = "error:table[MysteryTimeDiamond]row[" + row + "] line[" + i + "] data["+ dataStr + "] change["+ type + "]error!";
				Debug.LogError(strErr);
		        strErr=e.Message;
		        return;
	        }
                   
            // A repeated time logs an error and ends the text load at this row.
            if ( _addItem(element.m_Time, element) == false )
            {
	            break;
            }
			
		}

        if ( m_Data.Count == 0 )
        {
            string strErr = "error:table[MysteryTimeDiamond size =0 error!";
            Debug.LogError( strErr );		
        }
    }
	    
    private bool _addItem(int Time, CData_MysteryTimeDiamond_Element element)
    {
        if (m_Data.ContainsKey(Time))
        {
            string strErr = "error:table[MysteryTimeDiamond]Time[" + Time + "] repeat error!";
            Debug.LogError(strErr);
            return false;
        }
        m_Data[Time] = element;
        return true;
    }
    
    
	public Dictionary<int, CData_MysteryTimeDiamond_Element> GetAll()
    {
        return m_Data;
    }
    
    
	/// <summary>
	/// An unknown time returns a new unstored element whose m_bError is still true, which callers
	/// can test with GetError().
	/// </summary>
	public CData_MysteryTimeDiamond_Element GetValue_ByTime( int Time)
    {
        if (m_Data.ContainsKey(Time))
        {
            return m_Data[Time];
        }
		CData_MysteryTimeDiamond_Element noValue = new CData_MysteryTimeDiamond_Element();
	
        return noValue;
    }

		
	/// <summary>
	/// Each element consumes two ints. Repeated times are logged by _addItem and skipped while
	/// reading continues.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
        Packet sPack = new Packet(bytes);
	    while(sPack.Position < sPack.Size)
	    {
			CData_MysteryTimeDiamond_Element element = new CData_MysteryTimeDiamond_Element();
			element.SetError( false );
			element.UnSerialize(sPack);
		
		    _addItem(element.m_Time,element);
	    }
	}
	
	
    /// <summary>
    /// Writes only the element fields, with no count or key; LoadData(byte[]) recovers the keys
    /// from m_Time.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (var kvp in m_Data)
        {
			kvp.Value.Serialize(ref sPack);
        }
    }
}
