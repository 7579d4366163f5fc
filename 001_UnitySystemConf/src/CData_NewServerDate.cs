/*
 * Loads rows of the NewServerDate table into a singleton two-level dictionary, keyed first by
 * m_Weekend and then by m_Type. Init clears it and registers LoadData for NewServerDate.unity3d.
 * The text path parses four integer columns and five string columns per row, passing four of the
 * strings through CLanguage.getLanStr. The binary path reads elements in the field order Serialize
 * writes them. Both paths insert through _addItem, which creates the inner dictionary for a new
 * m_Weekend and rejects a repeated (m_Weekend, m_Type) pair. Callers can fetch one element, a
 * whole m_Weekend group, or the live nested dictionary.
 */
using System.Collections.Generic;
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// m_bError starts true and is cleared by the loaders, so an element still flagged true came from a
/// failed lookup rather than from the table.
/// </summary>
public class CData_NewServerDate_Element
{
	public int m_Weekend;
	public int m_Type;
	public int m_StartDate;
	public int m_EndDate;
	public string m_LabelCount;
	public string m_RewardLabel;
	public string m_ActivityDec;
	public string m_LableName;
	public string m_PicLogo;
	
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
    /// Reads four ints and then five strings, the order Serialize writes them. Every string except
    /// m_PicLogo is replaced by its CLanguage.getLanStr result, so the stored text is the converted
    /// one.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        this.m_Weekend = sPack.GetInt();
        this.m_Type = sPack.GetInt();
        this.m_StartDate = sPack.GetInt();
        this.m_EndDate = sPack.GetInt();
		
		this.m_LabelCount = sPack.GetString();
		this.m_LabelCount = CLanguage.getLanStr(this.m_LabelCount);
		this.m_RewardLabel = sPack.GetString();
		this.m_RewardLabel = CLanguage.getLanStr(this.m_RewardLabel);
		this.m_ActivityDec = sPack.GetString();
		this.m_ActivityDec = CLanguage.getLanStr(this.m_ActivityDec);
		this.m_LableName = sPack.GetString();
		this.m_LableName = CLanguage.getLanStr(this.m_LableName);
		this.m_PicLogo = sPack.GetString();
	}

    /// <summary>
    /// Writes the strings as held, after any getLanStr conversion, so reading this packet back
    /// converts them once more.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(this.m_Weekend);
        sPack.PutInt(this.m_Type);
        sPack.PutInt(this.m_StartDate);
        sPack.PutInt(this.m_EndDate);
		
		sPack.PutStringNoZeroEnd(this.m_LabelCount);
		sPack.PutStringNoZeroEnd(this.m_RewardLabel);
		sPack.PutStringNoZeroEnd(this.m_ActivityDec);
		sPack.PutStringNoZeroEnd(this.m_LableName);
		sPack.PutStringNoZeroEnd(this.m_PicLogo);					
    }
}


public class CData_NewServerDate : CData_VirBase
{    
	// hàm tĩnh INDSPENSABLE (bắt buộc phải có). không được mất
	static private CData_NewServerDate m_Instance;
	static public CData_NewServerDate GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_NewServerDate();
		}
		return m_Instance;
	}
	
	/// <summary>
	/// The outer key is m_Weekend and the inner key is m_Type. Each inner dictionary holds at least
	/// one element from the moment _addItem creates it.
	/// </summary>
	private Dictionary<int, Dictionary<int, CData_NewServerDate_Element>>     m_Data = new Dictionary<int, Dictionary<int, CData_NewServerDate_Element>>();
	
	/// <summary>
	/// Clear empties only this object's dictionary while the callback fills the singleton's, so
	/// Init has to run on GetInstance().
	/// </summary>
	public void Init()
	{
		m_Data.Clear();
        ConfFact.ReqConf("NewServerDate.unity3d", GetInstance().LoadData);
	}

    public override void LoadData(string szText)
    {
		string[][] table = SystemTextManager.GetTableArray(szText);
		
		// Rows 1 and 2 hold per-column header cells, used to skip blank columns and to label
		// errors. Data rows begin at index 3, and a row that is just a newline is skipped.
		for(int i = 3; i < table.Length; i++) //row
		{
			if (table[i][0].Equals("\n"))
			{
				continue;
			}
			
	        CData_NewServerDate_Element element = new CData_NewServerDate_Element();     
			element.SetError( false );
	        // decode every field
   			int id = 0;
	        // Each block takes the cell at id, first skipping one column when both header cells
	        // there are empty, and then advances id. If id passes the header length, continue
	        // drops the row. A FormatException from any column logs the cell with its headers and
	        // ends the whole load.
	        try {
	            string rowStr = table[1][id];
                string typeStr = table[2][id];

                if (rowStr == "" && typeStr == "")
                {
					id++;
                }
				
				if (id>table[1].Length)		continue;
				
	            string dataStr = table[i][id];
	    		// Newlines are stripped only from this first column.
	    		dataStr = dataStr.Replace("\n", "");

				element.m_Weekend = Convert.ToInt32(dataStr);	
				id++;
	        }    
	        catch (System.FormatException e)
	        {
	            string dataStr = table[i][id];
	            string row = table[1][id];
				string type = table[2][id];
				string strErr = "error:table[NewServerDate]row[" + row + "] line[" + i + "] data["+ dataStr + "] change["+ type + "]error!";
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

				element.m_Type = Convert.ToInt32(dataStr);	
				id++;
	        }    
	        catch (System.FormatException e)
	        {
	            string dataStr = table[i][id];
	            string row = table[1][id];
				string type = table[2][id];
				string strErr = "error:table[NewServerDate]row[" + row + "] line[" + i + "] data["+ dataStr + "] change["+ type + "]error!";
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

				element.m_StartDate = Convert.ToInt32(dataStr);	
				id++;
	        }    
	        catch (System.FormatException e)
	        {
	            string dataStr = table[i][id];
	            string row = table[1][id];
				string type = table[2][id];
				string strErr = "error:table[NewServerDate]row[" + row + "] line[" + i + "] data["+ dataStr + "] change["+ type + "]error!";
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

				element.m_EndDate = Convert.ToInt32(dataStr);	
				id++;
	        }    
	        catch (System.FormatException e)
	        {
	            string dataStr = table[i][id];
	            string row = table[1][id];
				string type = table[2][id];
				string strErr = "error:table[NewServerDate]row[" + row + "] line[" + i + "] data["+ dataStr + "] change["+ type + "]error!";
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
				
	            // From here the cells are text: getLanStr converts the labels, while m_PicLogo
	            // below is stored unchanged.
	            string dataStr = table[i][id];

				element.m_LabelCount = CLanguage.getLanStr(dataStr);	
				id++;
	        }    
	        catch (System.FormatException e)
	        {
	            string dataStr = table[i][id];
	            string row = table[1][id];
				string type = table[2][id];
				string strErr = "error:table[NewServerDate]row[" + row + "] line[" + i + "] data["+ dataStr + "] change["+ type + "]error!";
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

				element.m_RewardLabel = CLanguage.getLanStr(dataStr);	
				id++;
	        }    
	        catch (System.FormatException e)
	        {
	            string dataStr = table[i][id];
	            string row = table[1][id];
				string type = table[2][id];
				string strErr = "error:table[NewServerDate]row[" + row + "] line[" + i + "] data["+ dataStr + "] change["+ type + "]error!";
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

				element.m_ActivityDec = CLanguage.getLanStr(dataStr);	
				id++;
	        }    
	        catch (System.FormatException e)
	        {
	            string dataStr = table[i][id];
	            string row = table[1][id];
				string type = table[2][id];
				string strErr = "error:table[NewServerDate]row[" + row + "] line[" + i + "] data["+ dataStr + "] change["+ type + "]error!";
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

				element.m_LableName = CLanguage.getLanStr(dataStr);	
				id++;
	        }    
	        catch (System.FormatException e)
	        {
	            string dataStr = table[i][id];
	            string row = table[1][id];
				string type = table[2][id];
				string strErr = "error:table[NewServerDate]row[" + row + "] line[" + i + "] data["+ dataStr + "] change["+ type + "]error!";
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

				element.m_PicLogo = dataStr;
				id++;
	        }    
	        catch (System.FormatException e)
	        {
	            string dataStr = table[i][id];
	            string row = table[1][id];
				string type = table[2][id];
				string strErr = "error:table[NewServerDate]row[" + row + "] line[" + i + "] data["+ dataStr + "] change["+ type + "]error!";
				Debug.LogError(strErr);
		        strErr=e.Message;
		        return;
	        }
                   
            // Example: rows (1,2), (1,3), (1,2) store keys 2 and 3 under m_Data[1]. The third row
            // then logs a repeat and ends the text load, and the first two are kept.
            if ( _addItem(element.m_Weekend, element.m_Type, element) == false )
            {
	            break;
            }
			
		}

        // Reached after a full pass or a repeat; a format error returns earlier and skips this
        // check.
        if ( m_Data.Count == 0 )
        {
            string strErr = "error:table[NewServerDate size =0 error!";
            Debug.LogError( strErr );		
        }
    }
	    
    /// <summary>
    /// Checks the pair rather than either key alone, so the same m_Type may appear under different
    /// m_Weekend values.
    /// </summary>
    private bool _addItem(int Weekend,int Type, CData_NewServerDate_Element element)
    {
		int tmpType1 = Type;
		
        if (m_Data.ContainsKey(Weekend))
        {
            Dictionary<int, CData_NewServerDate_Element> data1 = m_Data[Weekend];

            if (data1.ContainsKey(tmpType1))
            {
                string strErr = "error:table[NewServerDate]Weekend[" + Weekend + "]Type[" + Type + "] repeat error!";
                Debug.LogError(strErr);
                return false;
            }
        }
        else
        {
            // the weekend key is empty, initial the Dictionary
            m_Data[Weekend] = new Dictionary<int, CData_NewServerDate_Element>();
        }
        
        // Reached only for a new pair; the inner dictionary exists here either from an earlier row
        // or from the else branch.
        m_Data[Weekend][tmpType1] = element;
        return true;
    }
    
    
	/// <summary>
	/// Returns the live nested dictionary, not a copy.
	/// </summary>
	public Dictionary<int, Dictionary<int, CData_NewServerDate_Element>> GetAll()
    {
        return m_Data;
    }
    
    
	/// <summary>
	/// Returns a new unstored element with m_bError true when either key is absent.
	/// </summary>
	public CData_NewServerDate_Element GetValue_ByWeekendAndType( int Weekend,  int Type)
    {
        if (m_Data.ContainsKey(Weekend))
        {
    		Dictionary<int, CData_NewServerDate_Element> tmpWeekend = m_Data[Weekend];
			int tmpType = Type;

            if (tmpWeekend.ContainsKey(tmpType))
            {
                return m_Data[Weekend][tmpType];
            }
        }
		CData_NewServerDate_Element noValue = new CData_NewServerDate_Element();
	
        return noValue;
    }

    /// <summary>
    /// Returns the live inner dictionary, so changes made by the caller alter the loaded table. An
    /// unknown m_Weekend gives a fresh empty dictionary instead.
    /// </summary>
    public Dictionary<int, CData_NewServerDate_Element> GetValue_ByWeekend(int Weekend)
    {
        if (m_Data.ContainsKey(Weekend))
        {
            return m_Data[Weekend];
        }
        Dictionary<int, CData_NewServerDate_Element> noValue = new Dictionary<int, CData_NewServerDate_Element>();

        return noValue;
    }
		
	/// <summary>
	/// Reads elements until the packet position reaches its size. Repeated pairs are logged and
	/// skipped, and reading continues.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
        Packet sPack = new Packet(bytes);
	    while(sPack.Position < sPack.Size)
	    {
			CData_NewServerDate_Element element = new CData_NewServerDate_Element();
			element.SetError( false );
			element.UnSerialize(sPack);
		
		    _addItem(element.m_Weekend,element.m_Type,element);
	    }
	}
	
	
    /// <summary>
    /// Flattens both levels with no counts or keys; LoadData(byte[]) rebuilds the nesting from each
    /// element's m_Weekend and m_Type.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (var kvp in m_Data)
        {
			foreach(var kvpsub in kvp.Value)
			{
            	kvpsub.Value.Serialize(ref sPack);
			}
        }
    }

}
