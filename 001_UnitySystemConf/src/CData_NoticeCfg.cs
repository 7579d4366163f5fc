/*
 * Loads a table keyed by m_EctypeID into a singleton dictionary, with each element carrying two
 * localized names. Init clears the dictionary and registers LoadData for NoticeCfg.unity3d. The
 * text path reads one integer column and two text columns from row 3 on, and the binary path reads
 * what Serialize wrote. Both paths insert through _addItem, which refuses repeated IDs.
 */
using System.Collections.Generic;
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// m_bError stays true until a loader calls SetError(false), so lookups that miss return an element
/// that is still flagged.
/// </summary>
public class CData_NoticeCfg_Element
{
	public int m_EctypeID;
	public string m_BossName;
	public string m_WorldName;
	
    public bool m_bError = true;

	public bool GetError()
     {
         return m_bError;
     }  
	
	 public void SetError(bool bError)
	 {
	     m_bError = bError;
    }     
     
    /// <summary>
    /// Reads the int and then both strings, the order Serialize uses, replacing each string with
    /// its CLanguage.getLanStr result.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        this.m_EctypeID = sPack.GetInt();
		
		this.m_BossName = sPack.GetString();
		this.m_BossName = CLanguage.getLanStr(this.m_BossName);
		this.m_WorldName = sPack.GetString();
		this.m_WorldName = CLanguage.getLanStr(this.m_WorldName);
	}

    /// <summary>
    /// Writes the names as already converted by getLanStr, so a packet read back runs them through
    /// getLanStr again.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(this.m_EctypeID);
		
		sPack.PutStringNoZeroEnd(this.m_BossName);
		sPack.PutStringNoZeroEnd(this.m_WorldName);
    }
}


public class CData_NoticeCfg : CData_VirBase
{    
	// hàm tĩnh INDSPENSABLE (bắt buộc phải có). không được mất
	static private CData_NoticeCfg m_Instance;
	static public CData_NoticeCfg GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_NoticeCfg();
		}
		return m_Instance;
	}
	
	private Dictionary<int, CData_NoticeCfg_Element>     m_Data = new Dictionary<int, CData_NoticeCfg_Element>();
	
	/// <summary>
	/// Clear acts on this object and the load acts on the singleton, so the two match only when
	/// Init is called through GetInstance().
	/// </summary>
	public void Init()
	{
		m_Data.Clear();
        ConfFact.ReqConf("NoticeCfg.unity3d", GetInstance().LoadData);
	}

    public override void LoadData(string szText)
    {
		string[][] table = SystemTextManager.GetTableArray(szText);
		
		// Rows 1 and 2 supply the header cells for blank-column skipping and for error text. Data
		// starts at row 3, and a row holding only a newline is skipped.
		for(int i = 3; i < table.Length; i++) //row
		{
			if (table[i][0].Equals("\n"))
			{
				continue;
			}
			
	        CData_NoticeCfg_Element element = new CData_NoticeCfg_Element();     
			element.SetError( false );
	        // decode every field
   			int id = 0;
	        // Each field takes the cell at id, first stepping over one column whose two header
	        // cells are both empty, and then advances id; passing the header length drops the row.
	        // Only the ID column strips newlines, and a non-numeric ID logs the cell and ends the
	        // whole load.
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

				element.m_EctypeID = Convert.ToInt32(dataStr);	
				id++;
	        }    
	        catch (System.FormatException e)
	        {
	            string dataStr = table[i][id];
	            string row = table[1][id];
				string type = table[2][id];
				string strErr = "error:table[NoticeCfg]row[" + row + "] line[" + i + "] data["+ dataStr + "] change["+ type + "]error!";
				Debug.LogError(strErr);
		        strErr=e.Message;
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

				// Text cells are converted by getLanStr here, so the stored names are the
				// converted strings.
				element.m_BossName = CLanguage.getLanStr(dataStr);	
				id++;
	        }    
	        catch (System.FormatException e)
	        {
	            string dataStr = table[i][id];
	            string row = table[1][id];
				string type = table[2][id];
				string strErr = "error:table[NoticeCfg]row[" + row + "] line[" + i + "] data["+ dataStr + "] change["+ type + "]error!";
				Debug.LogError(strErr);
		        strErr=e.Message;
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

				element.m_WorldName = CLanguage.getLanStr(dataStr);
				id++;
	        }    
	        catch (System.FormatException e)
	        {
	            string dataStr = table[i][id];
	            string row = table[1][id];
				string type = table[2][id];
				string strErr = "error:table[NoticeCfg]row[" + row + "] line[" + i + "] data["+ dataStr + "] change["+ type + "]error!";
				Debug.LogError(strErr);
		        strErr=e.Message;
		        return;
	        }
                   
            // A repeated ID ends the text load at this row while keeping the rows already added.
            if ( _addItem(element.m_EctypeID, element) == false )
            {
	            break;
            }
			
		}

        if ( m_Data.Count == 0 )
        {
            string strErr = "error:table[NoticeCfg size =0 error!";
            Debug.LogError( strErr );		
        }
    }
	    
    private bool _addItem(int EctypeID, CData_NoticeCfg_Element element)
    {
        if (m_Data.ContainsKey(EctypeID))
        {
            string strErr = "error:table[NoticeCfg]EctypeID[" + EctypeID + "] repeat error!";
            Debug.LogError(strErr);
            return false;
        }
        m_Data[EctypeID] = element;
        return true;
    }
    
    
	public Dictionary<int, CData_NoticeCfg_Element> GetAll()
    {
        return m_Data;
    }
    
    
	/// <summary>
	/// An unknown ID returns a new unstored element with m_bError true.
	/// </summary>
	public CData_NoticeCfg_Element GetValue_ByEctypeID( int EctypeID)
    {
        if (m_Data.ContainsKey(EctypeID))
        {
            return m_Data[EctypeID];
        }
		CData_NoticeCfg_Element noValue = new CData_NoticeCfg_Element();
	
        return noValue;
    }

		
	/// <summary>
	/// Repeated IDs are logged by _addItem and skipped; reading goes on until Position reaches
	/// Size.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
        Packet sPack = new Packet(bytes);
	    while(sPack.Position < sPack.Size)
	    {
			CData_NoticeCfg_Element element = new CData_NoticeCfg_Element();
			element.SetError( false );
			element.UnSerialize(sPack);
		
		    _addItem(element.m_EctypeID,element);
	    }
	}
	
	
    /// <summary>
    /// Writes element fields only; keys are recovered from m_EctypeID on reading.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (var kvp in m_Data)
        {
			kvp.Value.Serialize(ref sPack);
        }
    }
}
