/*
 * Loads notice rows keyed by m_NoticeID into a singleton dictionary, from a text table or a binary
 * packet. Each row has an ID, two integer-list columns, two integer columns and a localized text.
 * Init clears the dictionary and registers LoadData for NoticeClient.unity3d. The text path parses
 * list cells using ';' as the separator and adds each element through _addItem, which rejects
 * repeated IDs. The binary path reads elements in the field order Serialize writes them.
 */
using System.Collections.Generic;
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// m_bError starts true and loaders clear it, so an element still flagged came from a failed
/// lookup.
/// </summary>
public class CData_NoticeClient_Element
{
	public int m_NoticeID;
	public int[] m_NoticeTime;
	public int[] m_NoticeDay;
	public int m_LogInShow;
	public int m_ShowSpace;
	public string m_NoticeText;
	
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
    /// Field order must match Serialize: an int, two int arrays, two ints and one string. Only the
    /// string passes through CLanguage.getLanStr.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        this.m_NoticeID = sPack.GetInt();
		this.m_NoticeTime = sPack.GetIntAry1();
		this.m_NoticeDay = sPack.GetIntAry1();
        this.m_LogInShow = sPack.GetInt();
        this.m_ShowSpace = sPack.GetInt();
		
		this.m_NoticeText = sPack.GetString();
		this.m_NoticeText = CLanguage.getLanStr(this.m_NoticeText);
	}

    /// <summary>
    /// m_NoticeText is written after getLanStr conversion, so reading the packet back converts it
    /// again.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(this.m_NoticeID);
		sPack.PutIntAry1(this.m_NoticeTime);
		sPack.PutIntAry1(this.m_NoticeDay);
        sPack.PutInt(this.m_LogInShow);
        sPack.PutInt(this.m_ShowSpace);
		
		sPack.PutStringNoZeroEnd(this.m_NoticeText);
    }
}


public class CData_NoticeClient : CData_VirBase
{    
	// hàm tĩnh INDSPENSABLE (bắt buộc phải có). không được mất
	static private CData_NoticeClient m_Instance;
	static public CData_NoticeClient GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_NoticeClient();
		}
		return m_Instance;
	}
	
	private Dictionary<int, CData_NoticeClient_Element>     m_Data = new Dictionary<int, CData_NoticeClient_Element>();
	
	/// <summary>
	/// Clear empties this object's dictionary while the callback fills the singleton's, so call
	/// Init through GetInstance().
	/// </summary>
	public void Init()
	{
		m_Data.Clear();
        ConfFact.ReqConf("NoticeClient.unity3d", GetInstance().LoadData);
	}

    public override void LoadData(string szText)
    {
		string[][] table = SystemTextManager.GetTableArray(szText);
		
		// Header cells come from rows 1 and 2; when both are empty at a column, that column is
		// skipped. Data rows start at 3, and a row holding only a newline is ignored.
		for(int i = 3; i < table.Length; i++) //row
		{
			if (table[i][0].Equals("\n"))
			{
				continue;
			}
			
	        CData_NoticeClient_Element element = new CData_NoticeClient_Element();     
			element.SetError( false );
	        // decode every field
   			int id = 0;
	        // Each block reads column id and moves id on by one, first stepping over one
	        // blank-header column; if id passes the header length, the row is dropped. Any
	        // FormatException logs the cell with its headers and ends the whole load, keeping
	        // earlier rows.
	        try {
	            string rowStr = table[1][id];
                string typeStr = table[2][id];

                if (rowStr == "" && typeStr == "")
                {
					id++;
                }
				
				if (id>table[1].Length)		continue;
				
	            string dataStr = table[i][id];
	    		// Only the ID column has newlines removed.
	    		dataStr = dataStr.Replace("\n", "");

				element.m_NoticeID = Convert.ToInt32(dataStr);	
				id++;
	        }    
	        catch (System.FormatException e)
	        {
	            string dataStr = table[i][id];
	            string row = table[1][id];
				string type = table[2][id];
				string strErr = "error:table[NoticeClient]row[" + row + "] line[" + i + "] data["+ dataStr + "] change["+ type + "]error!";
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

				// The ';' passed to OnGetStringArray is the list separator for this cell. A
				// FormatException raised while converting the pieces is caught by the block below
				// like any other.
				element.m_NoticeTime = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(dataStr, ';'));	
				id++;
	        }    
	        catch (System.FormatException e)
	        {
	            string dataStr = table[i][id];
	            string row = table[1][id];
				string type = table[2][id];
				string strErr = "error:table[NoticeClient]row[" + row + "] line[" + i + "] data["+ dataStr + "] change["+ type + "]error!";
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

				// Applies the same list parsing as m_NoticeTime to the next column.
				element.m_NoticeDay = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(dataStr, ';'));	
				id++;
	        }    
	        catch (System.FormatException e)
	        {
	            string dataStr = table[i][id];
	            string row = table[1][id];
				string type = table[2][id];
				string strErr = "error:table[NoticeClient]row[" + row + "] line[" + i + "] data["+ dataStr + "] change["+ type + "]error!";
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

				element.m_LogInShow = Convert.ToInt32(dataStr);	
				id++;
	        }    
	        catch (System.FormatException e)
	        {
	            string dataStr = table[i][id];
	            string row = table[1][id];
				string type = table[2][id];
				string strErr = "error:table[NoticeClient]row[" + row + "] line[" + i + "] data["+ dataStr + "] change["+ type + "]error!";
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

				element.m_ShowSpace = Convert.ToInt32(dataStr);	
				id++;
	        }    
	        catch (System.FormatException e)
	        {
	            string dataStr = table[i][id];
	            string row = table[1][id];
				string type = table[2][id];
				string strErr = "error:table[NoticeClient]row[" + row + "] line[" + i + "] data["+ dataStr + "] change["+ type + "]error!";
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

				// Stored as the getLanStr result rather than the raw cell.
				element.m_NoticeText = CLanguage.getLanStr(dataStr);
				id++;
	        }    
	        catch (System.FormatException e)
	        {
	            string dataStr = table[i][id];
	            string row = table[1][id];
				string type = table[2][id];
				string strErr = "error:table[NoticeClient]row[" + row + "] line[" + i + "] data["+ dataStr + "] change["+ type + "]error!";
				Debug.LogError(strErr);
		        strErr=e.Message;
		        return;
	        }
                   
            // A repeated ID ends the text load here; rows added before it remain.
            if ( _addItem(element.m_NoticeID, element) == false )
            {
	            break;
            }
			
		}

        // Runs after a full pass or a repeat, but not after a format error, which returns earlier.
        if ( m_Data.Count == 0 )
        {
            string strErr = "error:table[NoticeClient size =0 error!";
            Debug.LogError( strErr );		
        }
    }
	    
    private bool _addItem(int NoticeID, CData_NoticeClient_Element element)
    {
        if (m_Data.ContainsKey(NoticeID))
        {
            string strErr = "error:table[NoticeClient]NoticeID[" + NoticeID + "] repeat error!";
            Debug.LogError(strErr);
            return false;
        }
        m_Data[NoticeID] = element;
        return true;
    }
    
    
	public Dictionary<int, CData_NoticeClient_Element> GetAll()
    {
        return m_Data;
    }
    
    
	/// <summary>
	/// An unknown ID returns a new unstored element whose m_bError is true and whose two arrays are
	/// null.
	/// </summary>
	public CData_NoticeClient_Element GetValue_ByNoticeID( int NoticeID)
    {
        if (m_Data.ContainsKey(NoticeID))
        {
            return m_Data[NoticeID];
        }
		CData_NoticeClient_Element noValue = new CData_NoticeClient_Element();
	
        return noValue;
    }

		
	/// <summary>
	/// Repeated IDs are logged and skipped by _addItem while reading continues to the end of the
	/// packet.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
        Packet sPack = new Packet(bytes);
	    while(sPack.Position < sPack.Size)
	    {
			CData_NoticeClient_Element element = new CData_NoticeClient_Element();
			element.SetError( false );
			element.UnSerialize(sPack);
		
		    _addItem(element.m_NoticeID,element);
	    }
	}
	
	
    /// <summary>
    /// Writes element fields only, in dictionary order, with no count or key prefix.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (var kvp in m_Data)
        {
			kvp.Value.Serialize(ref sPack);
        }
    }
}
