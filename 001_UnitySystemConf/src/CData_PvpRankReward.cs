/*
 * Holds the PvpRankReward table in one shared instance, indexed first by m_PackType and then by
 * m_PackId. CData_PvpRankReward_Element carries one row of sixteen fields and its Packet form.
 * CData_PvpRankReward fills a two-level dictionary from either the text table or a Packet, and
 * hands out single entries or whole pack types. Both loaders store through _addItem, which creates
 * the inner dictionary for a new pack type and refuses a repeated pair.
 */
using UnityEngine;
using System.Collections.Generic;
// PackType -> 
// PackId -> 
// ShowName -> 
// icon -> 
// ItemID1 -> 
// ItemNums1 -> 
// ItemID2 -> 
// ItemNums2 -> 
// ItemID3 -> 
// ItemNums3 -> 
// DiamondReward -> 
// CoinReward -> 
// BattleReward -> 
// EmailTitle -> 
// EmailDoc -> 
// Time -> Excel across table quote error :: doesn't Exist.


public class CData_PvpRankReward_Element
{
	/// <summary>
	/// Fields follow the table's column order, and the text loader, UnSerialize and Serialize all
	/// visit them in that same order.
	/// </summary>
	public int m_PackType;
	public int m_PackId;
	public string m_ShowName;
	public string m_icon;
	public int m_ItemID1;
	public float m_ItemNums1;
	public int m_ItemID2;
	public float m_ItemNums2;
	public int m_ItemID3;
	public float m_ItemNums3;
	public float m_DiamondReward;
	public float m_CoinReward;
	public float m_BattleReward;
	public string m_EmailTitle;
	public string m_EmailDoc;
	public int m_Time;

	/// <summary>
	/// Starts true, so an element made with new, such as the one returned on a failed lookup,
	/// reports GetError() true. Both loaders call SetError(false) before filling.
	/// </summary>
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
	/// Reads the fields in exactly the order Serialize writes them. Adding, removing or reordering
	/// a field needs the same change in both methods, or every later field is read from the wrong
	/// bytes.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
			m_PackType = (System.Int32)sPack.GetInt();
			m_PackId = (System.Int32)sPack.GetInt();
			m_ShowName = (System.String)sPack.GetString();
			m_icon = (System.String)sPack.GetString();
			m_ItemID1 = (System.Int32)sPack.GetInt();
			m_ItemNums1 = (System.Single)sPack.GetFloat();
			m_ItemID2 = (System.Int32)sPack.GetInt();
			m_ItemNums2 = (System.Single)sPack.GetFloat();
			m_ItemID3 = (System.Int32)sPack.GetInt();
			m_ItemNums3 = (System.Single)sPack.GetFloat();
			m_DiamondReward = (System.Single)sPack.GetFloat();
			m_CoinReward = (System.Single)sPack.GetFloat();
			m_BattleReward = (System.Single)sPack.GetFloat();
			m_EmailTitle = (System.String)sPack.GetString();
			m_EmailDoc = (System.String)sPack.GetString();
			m_Time = (System.Int32)sPack.GetInt();
	}
	 
	/// <summary>
	/// Strings are written with PutStringNoZeroEnd and read back with GetString, so these two
	/// Packet calls have to stay a matched pair.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
			sPack.PutInt( (System.Int32)m_PackType);
			sPack.PutInt( (System.Int32)m_PackId);
			sPack.PutStringNoZeroEnd( (System.String)m_ShowName);
			sPack.PutStringNoZeroEnd( (System.String)m_icon);
			sPack.PutInt( (System.Int32)m_ItemID1);
			sPack.PutFloat((System.Single)m_ItemNums1);
			sPack.PutInt( (System.Int32)m_ItemID2);
			sPack.PutFloat((System.Single)m_ItemNums2);
			sPack.PutInt( (System.Int32)m_ItemID3);
			sPack.PutFloat((System.Single)m_ItemNums3);
			sPack.PutFloat((System.Single)m_DiamondReward);
			sPack.PutFloat((System.Single)m_CoinReward);
			sPack.PutFloat((System.Single)m_BattleReward);
			sPack.PutStringNoZeroEnd( (System.String)m_EmailTitle);
			sPack.PutStringNoZeroEnd( (System.String)m_EmailDoc);
			sPack.PutInt( (System.Int32)m_Time);
	}

}

public class CData_PvpRankReward: CData_VirBase
{
	/// <summary>
	/// Created on first use and shared afterwards, so Init, both loaders and all lookups act on one
	/// m_Data.
	/// </summary>
	private static CData_PvpRankReward m_Instance = null;
	static public CData_PvpRankReward GetInstance()
	{
		if(m_Instance==null)
		{
			m_Instance = new CData_PvpRankReward();
		}
		return m_Instance;
	}

    /// <summary>
    /// Empties the two-level cache before requesting PvpRankReward.unity3d, because _addItem would
    /// otherwise reject every pair already present.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("PvpRankReward.unity3d", CData_PvpRankReward.GetInstance().LoadData);
    }

    /// <summary>
    /// Walks the data rows from row 3, reading sixteen cells per row and checking header rows 1 and
    /// 2 for spacers at each column. Integer cells go through Convert.ToInt32 and the count and
    /// reward cells through float.Parse. Both throw FormatException on an empty cell, which ends
    /// the load.
    /// </summary>
    public override void LoadData(string szText)
	{
		string[][] szTemplateRow = SystemTextManager.GetTableArray(szText);
		for(int row = 3;row<szTemplateRow.Length;row++)
		{
			// Blank rows, marked by a first cell that is only a newline, are skipped.
			if(szTemplateRow[row][0].Equals("\n"))
			{
				continue;
			}

			{
				int nIndex;
				string szData,szRow,szChange,szError;
				CData_PvpRankReward_Element config_element = new CData_PvpRankReward_Element();
				config_element.SetError(false);
				nIndex=0;
				try{
				szRow = szTemplateRow[1][nIndex];
				szChange = szTemplateRow[2][nIndex];
                // When both header cells are empty the column is a spacer, and the index steps
                // over it once. Example: reading PackType from column 0 leaves nIndex at 1; a
                // blank column 1 moves it to 2, so PackId comes from column 2.
                if (szRow == "" && szChange == "")
                {
                    nIndex++;
                }
        		// continue here drops the half-built element and moves on to the next data row.
        		if(nIndex>szTemplateRow[1].Length)
				{
					continue;	
				}

				szData = szTemplateRow[row][nIndex];
                szData = szData.Replace("\n", "");
				config_element.m_PackType = System.Convert.ToInt32( szData );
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
				config_element.m_PackId = System.Convert.ToInt32( szData );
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
				// Name, icon, email title and email text are kept as the raw cell text, unlike the
				// Readme table, which localizes its strings.
				config_element.m_ShowName = szData;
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
				config_element.m_icon = szData;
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
				config_element.m_ItemID1 = System.Convert.ToInt32( szData );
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
				// float.Parse uses the invariant culture, so a decimal comma locale reads "1.5"
				// the same way.
				config_element.m_ItemNums1 = float.Parse(szData, System.Globalization.CultureInfo.InvariantCulture);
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
				config_element.m_ItemID2 = System.Convert.ToInt32( szData );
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
				config_element.m_ItemNums2 = float.Parse(szData, System.Globalization.CultureInfo.InvariantCulture);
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
				config_element.m_ItemID3 = System.Convert.ToInt32( szData );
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
				config_element.m_ItemNums3 = float.Parse(szData, System.Globalization.CultureInfo.InvariantCulture);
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
				config_element.m_DiamondReward = float.Parse(szData, System.Globalization.CultureInfo.InvariantCulture);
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
				config_element.m_CoinReward = float.Parse(szData, System.Globalization.CultureInfo.InvariantCulture);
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
				config_element.m_BattleReward = float.Parse(szData, System.Globalization.CultureInfo.InvariantCulture);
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
				config_element.m_EmailTitle = szData;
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
				config_element.m_EmailDoc = szData;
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
				config_element.m_Time = System.Convert.ToInt32( szData );
				nIndex++;
				// The pair (PackType, PackId) is the key. A repeat makes _addItem return false,
				// and the break ends the load, keeping only the rows stored before it.
				if (!_addItem(config_element.m_PackType,config_element.m_PackId,config_element))
				{
				break;
				}
				}catch(System.FormatException exc){
				// nIndex still points at the failing cell because it is advanced only after a
				// successful conversion. The log gives that column's header name, the data row
				// index and the raw text, and then loading stops.
				szError = szTemplateRow[row][nIndex];
				szRow = szTemplateRow[1][nIndex];
				szChange = szTemplateRow[2][nIndex];

				szError = "error:table[PvpRankReward"+"]row["+szRow+"] line["+row+"] data["+szError+"] change["+szChange+"]error!";
				Debug.LogError(szError);
                szError = exc.Message;
                break;
                }
				if (m_Data.Count == 0)
				{
				szError = "error:table[PvpRankReward size =0 error!";
				Debug.LogError(szError);
				break;
				}
			}
		}
		return;
	}


    /// <summary>
    /// Outer key is PackType and inner key is PackId. An inner dictionary exists only for pack
    /// types that received at least one row.
    /// </summary>
    private Dictionary<int,Dictionary<int,  CData_PvpRankReward_Element>>  m_Data = new Dictionary<int, Dictionary<int, CData_PvpRankReward_Element>>();
	/// <summary>
	/// Checks for a repeat only inside an existing pack type. A new pack type gets an empty inner
	/// dictionary first, so the store below never meets a missing key.
	/// </summary>
	private bool _addItem(int PackType,int PackId,CData_PvpRankReward_Element element)
    {
		int nKeyPackId = PackId;
		if (m_Data.ContainsKey(PackType))
		{
			Dictionary<int,  CData_PvpRankReward_Element> dic = m_Data[PackType];
    		if (dic.ContainsKey(nKeyPackId))
	        {
	            string err = "error:table[PvpRankReward]" + "PackType[" + PackType +"]" +  "PackId[" + PackId + "] repeat error!";
	            Debug.LogError(err);
	            return false;
	        }
		}
		else
		{
			m_Data[PackType] = new Dictionary<int, CData_PvpRankReward_Element>();
		}
        m_Data[PackType][nKeyPackId] = element;
        return true;
    }

	/// <summary>
	/// Returns the live nested dictionaries, so any change a caller makes affects the cache.
	/// </summary>
	public Dictionary<int,Dictionary<int,  CData_PvpRankReward_Element>> GetAll()
    {
        return m_Data;
    }

	/// <summary>
	/// A miss at either level returns a new element whose error flag is still true, never null.
	/// </summary>
	public CData_PvpRankReward_Element GetValue_ByPackTypeAndPackId(int PackType, int PackId)
	{
		if( m_Data.ContainsKey(PackType))
		{
			Dictionary<int, CData_PvpRankReward_Element> dic = m_Data[PackType];
    		if (dic.ContainsKey(PackId))
			{
				return dic[PackId];
			}
		}
		CData_PvpRankReward_Element element = new CData_PvpRankReward_Element();
		return element;
	}

	/// <summary>
	/// An unknown pack type yields a new empty dictionary that is not stored, so adding to it does
	/// not change the cache.
	/// </summary>
	public Dictionary<int,  CData_PvpRankReward_Element> GetValue_ByPackType(int PackType)
	{
		if(m_Data.ContainsKey(PackType))
		{
			return m_Data[PackType];
		}
		Dictionary<int,  CData_PvpRankReward_Element> element = new Dictionary<int,  CData_PvpRankReward_Element>();
		return element;
	}


    // for serialize
    public override void LoadData(byte[] bytes)
    {
        // Reads elements back to back until Position reaches Size, setting each error flag false
        // before UnSerialize. The _addItem result is ignored, so a repeated pair is logged and
        // skipped while the rest still loads. Clearing is left to Init.
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_PvpRankReward_Element config_element = new CData_PvpRankReward_Element();
			config_element.SetError(false);
			config_element.UnSerialize(sPack);
			_addItem(config_element.m_PackType,config_element.m_PackId,config_element);
        }
    }

    /// <summary>
    /// Writes the rows pack type by pack type with no count in between. LoadData(byte[]) rebuilds
    /// the nesting from each element's own PackType and PackId.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int,Dictionary<int,  CData_PvpRankReward_Element>> pairEle in m_Data)
        {
            foreach (KeyValuePair<int, CData_PvpRankReward_Element> pair in pairEle.Value)
            {
                pair.Value.Serialize(ref sPack);
            }
        }
    }

}
