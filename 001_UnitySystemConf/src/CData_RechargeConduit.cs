/*
 * Holds the RechargeConduit table in one shared instance as a two-level dictionary, keyed first by
 * m_ID and then by m_RechargeID; each element also carries a product id string. The text loader
 * reads three cells per data row, and the byte loader reads elements until the Packet ends. Both
 * store through _addItem, which refuses a repeated ID and RechargeID pair.
 * GetValue_ByIDAndRechargeID returns one element, and GetValue_ByID returns the whole inner
 * dictionary for an ID.
 */
using UnityEngine;
using System.Collections.Generic;
// ID -> 
// RechargeID -> 

public class CData_RechargeConduit_Element
{
	public int m_ID;
	public int m_RechargeID;
	/// <summary>
	/// Read from the third column as raw text and written with PutStringNoZeroEnd; it is not part
	/// of either key.
	/// </summary>
	public string m_productId;

	public bool m_bError = true;
	public bool GetError()
	{
		return m_bError;
	}

	public void SetError( bool bError)
	{
		m_bError = bError;
	}

	/// <summary>
	/// Reads in the same order Serialize writes: two integers, then the product id string.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
			m_ID = (System.Int32)sPack.GetInt();
			m_RechargeID = (System.Int32)sPack.GetInt();
			m_productId = (System.String)sPack.GetString();
	}
	 
	public void Serialize(ref Packet sPack)
	{
			sPack.PutInt( (System.Int32)m_ID);
			sPack.PutInt( (System.Int32)m_RechargeID);
			sPack.PutStringNoZeroEnd( (System.String)m_productId);
	}

}

public class CData_RechargeConduit: CData_VirBase
{
	private static CData_RechargeConduit m_Instance = null;
	static public CData_RechargeConduit GetInstance()
	{
		if(m_Instance==null)
		{
			m_Instance = new CData_RechargeConduit();
		}
		return m_Instance;
	}

    /// <summary>
    /// Clears first so that a reload does not hit the repeat check in _addItem.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("RechargeConduit.unity3d", CData_RechargeConduit.GetInstance().LoadData);
    }

    /// <summary>
    /// Rows from index 3 on are read. ID and RechargeID go through Convert.ToInt32, which throws
    /// FormatException on empty or non-numeric text, and that ends the load in the catch.
    /// </summary>
    public override void LoadData(string szText)
	{
		string[][] szTemplateRow = SystemTextManager.GetTableArray(szText);
		for(int row = 3;row<szTemplateRow.Length;row++)
		{
			if(szTemplateRow[row][0].Equals("\n"))
			{
				continue;
			}

			{
				int nIndex;
				string szData,szRow,szChange,szError;
				CData_RechargeConduit_Element config_element = new CData_RechargeConduit_Element();
				config_element.SetError(false);
				nIndex=0;
				try{
				szRow = szTemplateRow[1][nIndex];
				szChange = szTemplateRow[2][nIndex];
                if (szRow == "" && szChange == "")
                {
                    nIndex++;
                }
        		if(nIndex>szTemplateRow[1].Length)
				{
					continue;	
				}

				szData = szTemplateRow[row][nIndex];
                szData = szData.Replace("\n", "");
				config_element.m_ID = System.Convert.ToInt32( szData );
				nIndex++;
				szRow = szTemplateRow[1][nIndex];
				szChange = szTemplateRow[2][nIndex];
                if (szRow == "" && szChange == "")
                {
                    nIndex++;
                }
        		if(nIndex>szTemplateRow[1].Length)
				{
					continue;	
				}

				szData = szTemplateRow[row][nIndex];
				config_element.m_RechargeID = System.Convert.ToInt32( szData );
				nIndex++;
				szRow = szTemplateRow[1][nIndex];
				szChange = szTemplateRow[2][nIndex];
                if (szRow == "" && szChange == "")
                {
                    nIndex++;
                }
        		if(nIndex>szTemplateRow[1].Length)
				{
					continue;	
				}

				szData = szTemplateRow[row][nIndex];
				config_element.m_productId = szData;
				nIndex++;
				// A repeated ID and RechargeID pair makes _addItem return false, and the break
				// stops reading the remaining rows.
				if (!_addItem(config_element.m_ID,config_element.m_RechargeID,config_element))
				{
				break;
				}
				}catch(System.FormatException exc){
				// nIndex still names the failing column here, since it moves on only after a
				// successful conversion.
				szError = szTemplateRow[row][nIndex];
				szRow = szTemplateRow[1][nIndex];
				szChange = szTemplateRow[2][nIndex];

				szError = "error:table[RechargeConduit"+"]row["+szRow+"] line["+row+"] data["+szError+"] change["+szChange+"]error!";
				Debug.LogError(szError);
                szError = exc.Message;
                break;
                }
				if (m_Data.Count == 0)
				{
				szError = "error:table[RechargeConduit size =0 error!";
				Debug.LogError(szError);
				break;
				}
			}
		}
		return;
	}


    private Dictionary<int,  Dictionary<int,CData_RechargeConduit_Element>> m_Data = new Dictionary< int, Dictionary<int,CData_RechargeConduit_Element>>();
	/// <summary>
	/// A new ID gets an empty inner dictionary before the store, so the assignment below always
	/// finds the outer key. An existing ID is checked for the RechargeID first.
	/// </summary>
	private bool _addItem(int ID,int RechargeID,CData_RechargeConduit_Element element)
    {
		int nKeyRechargeID = RechargeID;
		if (m_Data.ContainsKey(ID))
		{
			Dictionary<int,CData_RechargeConduit_Element> dic = m_Data[ID];
    		if (dic.ContainsKey(nKeyRechargeID))
	        {
	            string err = "error:table[RechargeConduit]" + "ID[" + ID +"]" +  "RechargeID[" + RechargeID + "] repeat error!";
	            Debug.LogError(err);
	            return false;
	        }
		}
		else
		{
			m_Data[ID] = new Dictionary<int,CData_RechargeConduit_Element>();
		}
        m_Data[ID][nKeyRechargeID] = element;
        return true;
    }

	public Dictionary<int, Dictionary<int,CData_RechargeConduit_Element>> GetAll()
    {
        return m_Data;
    }

	/// <summary>
	/// Returns a new, unstored element, never null, when either key is missing.
	/// </summary>
	public CData_RechargeConduit_Element GetValue_ByIDAndRechargeID(int ID, int RechargeID)
	{
		if( m_Data.ContainsKey(ID))
		{
			Dictionary<int,CData_RechargeConduit_Element> dic = m_Data[ID];
    		if (dic.ContainsKey(RechargeID))
			{
				return dic[RechargeID];
			}
		}
		CData_RechargeConduit_Element element = new CData_RechargeConduit_Element();
		return element;
	}

	/// <summary>
	/// Returns the stored inner dictionary itself. For an unknown ID it returns a new empty one
	/// that is not added to the cache.
	/// </summary>
	public Dictionary<int,CData_RechargeConduit_Element> GetValue_ByID(int ID)
	{
		if(m_Data.ContainsKey(ID))
		{
			return m_Data[ID];
		}
		Dictionary<int,CData_RechargeConduit_Element> element = new Dictionary<int,CData_RechargeConduit_Element>();
		return element;
	}


    // for serialize
    public override void LoadData(byte[] bytes)
    {
        // Loops until Position reaches Size. Repeats are logged by _addItem and skipped rather
        // than stopping the load, unlike the text loader.
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_RechargeConduit_Element config_element = new CData_RechargeConduit_Element();
			config_element.SetError(false);
			config_element.UnSerialize(sPack);
			_addItem(config_element.m_ID,config_element.m_RechargeID,config_element);
        }
    }

    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int ,Dictionary<int,CData_RechargeConduit_Element>> pairEle in m_Data)
        {
            foreach (KeyValuePair<int, CData_RechargeConduit_Element> pair in pairEle.Value)
            {
                pair.Value.Serialize(ref sPack);
            }
        }
    }

}
