/*
 * Loads the mystery-box table into a singleton dictionary keyed by m_MysteryBoxID, from either a
 * text table or a binary packet. Init clears the dictionary and registers LoadData with
 * ConfFact.ReqConf for MysteryBoxType.unity3d. The text path parses rows from index 3 onward into
 * elements and hands each one to _addItem, which rejects repeated IDs. The binary path reads
 * elements back to back until the packet is used up, and Serialize writes them out in dictionary
 * order. Lookups return the stored element, or a fresh one when the ID is absent.
 */
using System.Collections.Generic;
using System;
using System.Collections.Generic;
using UnityEngine;

public class CData_MysteryBoxType : CData_VirBase
{    
	// hàm tĩnh INDSPENSABLE (bắt buộc phải có). không được mất
	static private CData_MysteryBoxType m_Instance;
	/// <summary>
	/// Creates the shared instance on the first call; later calls return that same object, so every
	/// caller sees one dictionary.
	/// </summary>
	static public CData_MysteryBoxType GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_MysteryBoxType();
		}
		return m_Instance;
	}
	
	private Dictionary<int, CData_MysteryBoxType_Element>     m_Data = new Dictionary<int, CData_MysteryBoxType_Element>();
	
	/// <summary>
	/// The callback is bound to the singleton while Clear acts on this object, so both touch the
	/// same dictionary only when Init is called through GetInstance(). The delegate type that
	/// ReqConf takes decides which LoadData overload runs.
	/// </summary>
	public void Init()
	{
		m_Data.Clear();
        ConfFact.ReqConf("MysteryBoxType.unity3d", GetInstance().LoadData);
	}

    public override void LoadData(string szText)
    {
		string[][] table = SystemTextManager.GetTableArray(szText);
		
		// Rows 0 to 2 are header rows. Rows 1 and 2 are read per column to detect skipped columns
		// and to fill error messages, and data starts at row 3. A row whose first cell is exactly
		// a newline is skipped.
		for(int i = 3; i < table.Length; i++) //row
		{
			if (table[i][0].Equals("\n"))
			{
				continue;
			}
			
	        CData_MysteryBoxType_Element element = new CData_MysteryBoxType_Element();     
			element.SetError( false );
	        // decode every field
   			int id = 0;
	        // Each field block reads the cell at column id and then advances id by one. If both
	        // header cells at that column are empty, that one column is skipped first. If id then
	        // exceeds the header length, continue drops the whole row. A FormatException logs the
	        // header and data cells and returns from LoadData, so later rows and the empty-table
	        // check are skipped.
	        try {
	            string rowStr = table[1][id];
                string typeStr = table[2][id];

                if (rowStr == "" && typeStr == "")
                {
					id++;
                }
				
				if (id>table[1].Length)		continue;
				
	            string dataStr = table[i][id];
	    		// Only this first field strips newline characters; the later fields are used as
	    		// read.
	    		dataStr = dataStr.Replace("\n", "");

				element.m_MysteryBoxID = Convert.ToInt32(dataStr);	
				id++;
	        }    
	        catch (System.FormatException e)
	        {
	            string dataStr = table[i][id];
	            string row = table[1][id];
				string type = table[2][id];
				string strErr = "error:table[MysteryBoxType]row[" + row + "] line[" + i + "] data["+ dataStr + "] change["+ type + "]error!";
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

				element.m_MysteryBoxItemID = Convert.ToInt32(dataStr);	
				id++;
	        }    
	        catch (System.FormatException e)
	        {
	            string dataStr = table[i][id];
	            string row = table[1][id];
				string type = table[2][id];
				string strErr = "error:table[MysteryBoxType]row[" + row + "] line[" + i + "] data["+ dataStr + "] change["+ type + "]error!";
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

				element.m_MysteryBoxModel = dataStr;	
				id++;
	        }    
	        catch (System.FormatException e)
	        {
	            string dataStr = table[i][id];
	            string row = table[1][id];
				string type = table[2][id];
				string strErr = "error:table[MysteryBoxType]row[" + row + "] line[" + i + "] data["+ dataStr + "] change["+ type + "]error!";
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

				element.m_BoxOpenNeedTime = Convert.ToInt32(dataStr);	
				id++;
	        }    
	        catch (System.FormatException e)
	        {
	            string dataStr = table[i][id];
	            string row = table[1][id];
				string type = table[2][id];
				string strErr = "error:table[MysteryBoxType]row[" + row + "] line[" + i + "] data["+ dataStr + "] change["+ type + "]error!";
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

				element.m_RandomAward = Convert.ToInt32(dataStr);
				id++;
	        }    
	        catch (System.FormatException e)
	        {
	            string dataStr = table[i][id];
	            string row = table[1][id];
				string type = table[2][id];
				string strErr = "error:table[MysteryBoxType]row[" + row + "] line[" + i + "] data["+ dataStr + "] change["+ type + "]error!";
				Debug.LogError(strErr);
		        strErr=e.Message;
		        return;
	        }
                   
            // A repeated ID stops the text load at this row; rows already added stay in the
            // dictionary.
            if ( _addItem(element.m_MysteryBoxID, element) == false )
            {
	            break;
            }
			
		}

        if ( m_Data.Count == 0 )
        {
            string strErr = "error:table[MysteryBoxType size =0 error!";
            Debug.LogError( strErr );		
        }
    }
	    
    private bool _addItem(int MysteryBoxID, CData_MysteryBoxType_Element element)
    {
        if (m_Data.ContainsKey(MysteryBoxID))
        {
            string strErr = "error:table[MysteryBoxType]MysteryBoxID[" + MysteryBoxID + "] repeat error!";
            Debug.LogError(strErr);
            return false;
        }
        m_Data[MysteryBoxID] = element;
        return true;
    }
    
    
	public Dictionary<int, CData_MysteryBoxType_Element> GetAll()
    {
        return m_Data;
    }
    
    
	/// <summary>
	/// A missing ID yields a new element that is not stored in the dictionary and, unlike loaded
	/// ones, has not had SetError(false) called on it.
	/// </summary>
	public CData_MysteryBoxType_Element GetValue_ByMysteryBoxID( int MysteryBoxID)
    {
        if (m_Data.ContainsKey(MysteryBoxID))
        {
            return m_Data[MysteryBoxID];
        }
		CData_MysteryBoxType_Element noValue = new CData_MysteryBoxType_Element();
	
        return noValue;
    }

		
	/// <summary>
	/// Reads elements until Position reaches Size, with each UnSerialize consuming its own fields.
	/// The result of _addItem is ignored, so a repeated ID is logged and skipped and reading goes
	/// on.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
        Packet sPack = new Packet(bytes);
	    while(sPack.Position < sPack.Size)
	    {
			CData_MysteryBoxType_Element element = new CData_MysteryBoxType_Element();
			element.SetError( false );
			element.UnSerialize(sPack);
		
		    _addItem(element.m_MysteryBoxID,element);
	    }
	}
	
	
    public override void Serialize(ref Packet sPack)
    {
        foreach (var kvp in m_Data)
        {
			kvp.Value.Serialize(ref sPack);
        }
    }
}
