/*
 * Keeps the PVPMoreHeroMain table in one shared instance, keyed by m_MainLv. Init empties the
 * cache and asks ConfFact for PVPMoreHeroMain.unity3d, passing LoadData as the callback. The text
 * overload skips the three header rows and fills fourteen columns per data row. The byte overload
 * rebuilds elements that Serialize wrote into a Packet. Both routes store through _addItem, which
 * refuses a repeated level, and readers go through GetValue_ByMainLv or GetAll.
 */
using UnityEngine;
using System.Collections.Generic;
// MainLv -> Main.csv::MainLv	# 主城等级
// BattleHeroNum -> BattleHero.csv::Convert(BattleHeroNum).uint	#上阵英雄个数
// TotalWinReward1 -> Reward.csv::Convert(TotalWinReward1).uint	#金币
// TotalWinDimonReward1 -> Reward.csv::Convert(TotalWinDimonReward1).uint	#钻石
// TotalWinReward2 -> Reward.csv::Convert(TotalWinReward2).uint	#金币
// TotalWinDimonReward2 -> Reward.csv::Convert(TotalWinDimonReward2).uint	#钻石
// TotalWinReward3 -> Reward.csv::Convert(TotalWinReward3).uint	#金币
// TotalWinDimonReward3 -> Reward.csv::Convert(TotalWinDimonReward3).uint	#钻石
// TotalWinReward4 -> Reward.csv::Convert(TotalWinReward4).uint	#金币
// TotalWinDimonReward4 -> Reward.csv::Convert(TotalWinDimonReward4).uint	#钻石
// TotalWinShowReward1 -> Item.csv::Name(TotalWinShowReward1).String	#显示物品1
// TotalWinShowReward2 -> Item.csv::Name(TotalWinShowReward2).String	#显示物品2
// TotalWinShowReward3 -> Item.csv::Name(TotalWinShowReward3).String	#显示物品1
// TotalWinShowReward4 -> Item.csv::Name(TotalWinShowReward4).String	#显示物品2


public class CData_PVPMoreHeroMain : CData_VirBase
{
	/// <summary>
	/// Created on the first GetInstance call; every later call returns the same object, so all
	/// loaders and readers share one m_Data.
	/// </summary>
	private static CData_PVPMoreHeroMain m_Instance = null;
	static public CData_PVPMoreHeroMain GetInstance()
	{
		if(m_Instance==null)
		{
			m_Instance = new CData_PVPMoreHeroMain();
		}
		return m_Instance;
	}

    /// <summary>
    /// Clears m_Data before the request, so a reload does not trip the repeat check in _addItem on
    /// levels already cached. The rows arrive through LoadData, which ReqConf is given as the
    /// callback.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("PVPMoreHeroMain.unity3d", CData_PVPMoreHeroMain.GetInstance().LoadData);
    }

    /// <summary>
    /// Parses the table text into rows of cells and builds one element per data row. Rows 1 and 2
    /// are header rows checked at each column, and their cells appear in error messages as row and
    /// change. Data starts at row 3. A row ends early and is not stored when the column index runs
    /// past the header or data row.
    /// </summary>
    public override void LoadData(string szText)
	{
		string[][] szTemplateRow = SystemTextManager.GetTableArray(szText);
		for(int row = 3;row<szTemplateRow.Length;row++)
		{
			// A first cell that is exactly a newline marks a blank row, which is passed over
			// without creating an element.
			if(szTemplateRow[row][0].Equals("\n"))
			{
				continue;
			}

			{
				int nIndex;
				string szData,szRow,szChange,szError;
				CData_PVPMoreHeroMain_Element config_element = new CData_PVPMoreHeroMain_Element();
				config_element.SetError(false);
				nIndex=0;
				try{
				szRow = szTemplateRow[1][nIndex];
				szChange = szTemplateRow[2][nIndex];
                // A column whose name cell and change cell are both empty is a spacer, and the
                // index steps over it once. Example: MainLv is read from column 0 and nIndex
                // becomes 1; if column 1 is blank in both header rows, nIndex moves to 2 and
                // BattleHeroNum comes from column 2. Two blank columns side by side are not both
                // skipped.
                if (szRow == "" && szChange == "")
                {
                    nIndex++;
                }
        		// The check covers both the header and the data row, so an index past either one
        		// skips the row before the read below.
        		if(nIndex>=szTemplateRow[1].Length || nIndex>=szTemplateRow[row].Length)
				{
					continue;	
				}

				szData = szTemplateRow[row][nIndex];
                // Only the key cell has newline characters removed before conversion; the later
                // integer cells are converted as they come.
                szData = szData.Replace("\n", "");
				// Convert.ToInt32 throws FormatException on an empty or non-numeric cell, and the
				// catch below then ends the whole load.
				config_element.m_MainLv = System.Convert.ToInt32( szData );
				nIndex++;
				szRow = szTemplateRow[1][nIndex];
				szChange = szTemplateRow[2][nIndex];
                if (szRow == "" && szChange == "")
                {
                    nIndex++;
                }
        		if(nIndex>=szTemplateRow[1].Length || nIndex>=szTemplateRow[row].Length)
				{
					continue;	
				}

				szData = szTemplateRow[row][nIndex];
				config_element.m_BattleHeroNum = System.Convert.ToInt32( szData );
				nIndex++;
				szRow = szTemplateRow[1][nIndex];
				szChange = szTemplateRow[2][nIndex];
                if (szRow == "" && szChange == "")
                {
                    nIndex++;
                }
        		if(nIndex>=szTemplateRow[1].Length || nIndex>=szTemplateRow[row].Length)
				{
					continue;	
				}

				szData = szTemplateRow[row][nIndex];
				config_element.m_TotalWinReward1 = System.Convert.ToInt32( szData );
				nIndex++;
				szRow = szTemplateRow[1][nIndex];
				szChange = szTemplateRow[2][nIndex];
                if (szRow == "" && szChange == "")
                {
                    nIndex++;
                }
        		if(nIndex>=szTemplateRow[1].Length || nIndex>=szTemplateRow[row].Length)
				{
					continue;	
				}

				szData = szTemplateRow[row][nIndex];
				config_element.m_TotalWinDimonReward1 = System.Convert.ToInt32( szData );
				nIndex++;
				szRow = szTemplateRow[1][nIndex];
				szChange = szTemplateRow[2][nIndex];
                if (szRow == "" && szChange == "")
                {
                    nIndex++;
                }
        		if(nIndex>=szTemplateRow[1].Length || nIndex>=szTemplateRow[row].Length)
				{
					continue;	
				}

				szData = szTemplateRow[row][nIndex];
				config_element.m_TotalWinReward2 = System.Convert.ToInt32( szData );
				nIndex++;
				szRow = szTemplateRow[1][nIndex];
				szChange = szTemplateRow[2][nIndex];
                if (szRow == "" && szChange == "")
                {
                    nIndex++;
                }
        		if(nIndex>=szTemplateRow[1].Length || nIndex>=szTemplateRow[row].Length)
				{
					continue;	
				}

				szData = szTemplateRow[row][nIndex];
				config_element.m_TotalWinDimonReward2 = System.Convert.ToInt32( szData );
				nIndex++;
				szRow = szTemplateRow[1][nIndex];
				szChange = szTemplateRow[2][nIndex];
                if (szRow == "" && szChange == "")
                {
                    nIndex++;
                }
        		if(nIndex>=szTemplateRow[1].Length || nIndex>=szTemplateRow[row].Length)
				{
					continue;	
				}

				szData = szTemplateRow[row][nIndex];
				config_element.m_TotalWinReward3 = System.Convert.ToInt32( szData );
				nIndex++;
				szRow = szTemplateRow[1][nIndex];
				szChange = szTemplateRow[2][nIndex];
                if (szRow == "" && szChange == "")
                {
                    nIndex++;
                }
        		if(nIndex>=szTemplateRow[1].Length || nIndex>=szTemplateRow[row].Length)
				{
					continue;	
				}

				szData = szTemplateRow[row][nIndex];
				config_element.m_TotalWinDimonReward3 = System.Convert.ToInt32( szData );
				nIndex++;
				szRow = szTemplateRow[1][nIndex];
				szChange = szTemplateRow[2][nIndex];
                if (szRow == "" && szChange == "")
                {
                    nIndex++;
                }
        		if(nIndex>=szTemplateRow[1].Length || nIndex>=szTemplateRow[row].Length)
				{
					continue;	
				}

				szData = szTemplateRow[row][nIndex];
				config_element.m_TotalWinReward4 = System.Convert.ToInt32( szData );
				nIndex++;
				szRow = szTemplateRow[1][nIndex];
				szChange = szTemplateRow[2][nIndex];
                if (szRow == "" && szChange == "")
                {
                    nIndex++;
                }
        		if(nIndex>=szTemplateRow[1].Length || nIndex>=szTemplateRow[row].Length)
				{
					continue;	
				}

				szData = szTemplateRow[row][nIndex];
				config_element.m_TotalWinDimonReward4 = System.Convert.ToInt32( szData );
				nIndex++;
				szRow = szTemplateRow[1][nIndex];
				szChange = szTemplateRow[2][nIndex];
                if (szRow == "" && szChange == "")
                {
                    nIndex++;
                }
        		if(nIndex>=szTemplateRow[1].Length || nIndex>=szTemplateRow[row].Length)
				{
					continue;	
				}

				szData = szTemplateRow[row][nIndex];
				// The four show-reward cells are kept as raw text with no conversion, so an empty
				// cell is stored as an empty string.
				config_element.m_TotalWinShowReward1 = szData;
				nIndex++;
				szRow = szTemplateRow[1][nIndex];
				szChange = szTemplateRow[2][nIndex];
                if (szRow == "" && szChange == "")
                {
                    nIndex++;
                }
        		if(nIndex>=szTemplateRow[1].Length || nIndex>=szTemplateRow[row].Length)
				{
					continue;	
				}

				szData = szTemplateRow[row][nIndex];
				config_element.m_TotalWinShowReward2 = szData;
				nIndex++;
				szRow = szTemplateRow[1][nIndex];
				szChange = szTemplateRow[2][nIndex];
                if (szRow == "" && szChange == "")
                {
                    nIndex++;
                }
        		if(nIndex>=szTemplateRow[1].Length || nIndex>=szTemplateRow[row].Length)
				{
					continue;	
				}

				szData = szTemplateRow[row][nIndex];
				config_element.m_TotalWinShowReward3 = szData;
				nIndex++;
				szRow = szTemplateRow[1][nIndex];
				szChange = szTemplateRow[2][nIndex];
                if (szRow == "" && szChange == "")
                {
                    nIndex++;
                }
        		if(nIndex>=szTemplateRow[1].Length || nIndex>=szTemplateRow[row].Length)
				{
					continue;	
				}

				szData = szTemplateRow[row][nIndex];
				config_element.m_TotalWinShowReward4 = szData;
				nIndex++;
				// A repeated MainLv makes _addItem return false, and the break then abandons every
				// remaining row, not just this one.
				if (!_addItem(config_element.m_MainLv,config_element))
				{
				break;
				}
				}catch(System.FormatException exc){
				// nIndex is not advanced past a cell whose conversion failed, so these reads name
				// that exact column. Example: a non-numeric BattleHeroNum in data row 5 with no
				// spacer fails at nIndex 1, and the log shows the row 1 cell at column 1, line[5]
				// and the bad text. The break keeps the rows stored so far and drops the rest.
				// Only FormatException is caught; other exceptions leave LoadData.
				szError = szTemplateRow[row][nIndex];
				szRow = szTemplateRow[1][nIndex];
				szChange = szTemplateRow[2][nIndex];

				szError = "error:table[PVPMoreHeroMain"+"]row["+szRow+"] line["+row+"] data["+szError+"] change["+szChange+"]error!";
				Debug.LogError(szError);
                szError = exc.Message;
                break;
                }
				if (m_Data.Count == 0)
				{
				szError = "error:table[PVPMoreHeroMain size =0 error!";
				Debug.LogError(szError);
				break;
				}
			}
		}
		return;
	}


    /// <summary>
    /// Keyed by MainLv. _addItem fills it from either LoadData overload, and only Init empties it.
    /// </summary>
    private Dictionary<int, CData_PVPMoreHeroMain_Element> m_Data = new Dictionary<int, CData_PVPMoreHeroMain_Element>();
	/// <summary>
	/// Logs and returns false instead of replacing when the level is already present, so the first
	/// row for a level is the one kept.
	/// </summary>
	private bool _addItem(int MainLv,CData_PVPMoreHeroMain_Element element)
    {
		int nKeyMainLv = MainLv;
        if (m_Data.ContainsKey(nKeyMainLv))
        {
            string err = "error:table[PVPMoreHeroMain]" + "MainLv[" + MainLv + "] repeat error!";
            Debug.LogError(err);
            return false;
        }
        m_Data[nKeyMainLv] = element;
        return true;
    }

	/// <summary>
	/// Returns the cache itself, not a copy, so any change a caller makes shows up for every other
	/// reader.
	/// </summary>
	public Dictionary<int, CData_PVPMoreHeroMain_Element> GetAll()
    {
        return m_Data;
    }

	/// <summary>
	/// Never returns null. An unknown level yields a newly built element that is not stored, so
	/// changes made to it are lost.
	/// </summary>
	public CData_PVPMoreHeroMain_Element GetValue_ByMainLv(int MainLv)
	{
		if( m_Data.ContainsKey(MainLv))
		{
			return m_Data[MainLv];
		}
		CData_PVPMoreHeroMain_Element element = new CData_PVPMoreHeroMain_Element();
		return element;
	}


    // for serialize
    public override void LoadData(byte[] bytes)
    {
        // Reads packed elements back to back until the Packet position reaches its size. The
        // _addItem result is ignored here, so a repeated level is logged and skipped while loading
        // carries on. m_Data is not cleared here; Init does that.
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_PVPMoreHeroMain_Element config_element = new CData_PVPMoreHeroMain_Element();
			config_element.SetError(false);
			config_element.UnSerialize(sPack);
			_addItem(config_element.m_MainLv,config_element);
        }
    }

    /// <summary>
    /// Appends each cached element in turn and adds no count of its own, so the byte loader relies
    /// on the Packet size to know where to stop.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_PVPMoreHeroMain_Element> pair in m_Data)
        {
            pair.Value.Serialize(ref sPack);
        }
    }

}
