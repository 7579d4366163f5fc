/*
 * Holds the Readme table in one shared instance keyed by m_ID. Each row carries a float array for
 * CreatePos, a title, a content text and three integer parameters. Title and content pass through
 * CLanguage.getLanStr whether the row comes from the text table or from a Packet, so the cache
 * holds the returned strings. Init clears the cache and requests Readme.unity3d, and lookups go
 * through GetValue_ByID or GetAll.
 */
using UnityEngine;
using System.Collections.Generic;
// ID -> 
// CreatePos ->
// ReadmeTitle ->
// ReadmeContent ->
// Param1 ->
// Param2 ->
// Param3 ->Excel across table quote error :: doesn't Exist.


public class CData_Readme_Element
{
	public int m_ID;
	/// <summary>
	/// Filled from one cell whose values are separated by ';', and written to a Packet with
	/// PutFloatAry1.
	/// </summary>
	public float[] m_CreatePos;
	public string m_ReadmeTitle;
	public string m_ReadmeContent;
	public int m_Param1;
	public int m_Param2;
	public int m_Param3;


	/// <summary>
	/// Defaults to true, so the element GetValue_ByID returns for an unknown ID reports GetError()
	/// true. Loaded rows are set to false.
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
	/// Reads in the same order Serialize writes. Serialize stores the title and content as held,
	/// which are already getLanStr results, and this method passes the text it reads through
	/// getLanStr again.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
			m_ID = (System.Int32)sPack.GetInt();
			m_CreatePos = (System.Single[])sPack.GetFloatAry1();
			m_ReadmeTitle = (System.String)sPack.GetString();
            m_ReadmeTitle = CLanguage.getLanStr(m_ReadmeTitle);
			m_ReadmeContent = (System.String)sPack.GetString();
            m_ReadmeContent = CLanguage.getLanStr(m_ReadmeContent);
			m_Param1 = (System.Int32)sPack.GetInt();
			m_Param2 = (System.Int32)sPack.GetInt();
			m_Param3 = (System.Int32)sPack.GetInt();
	}
	 
	public void Serialize(ref Packet sPack)
	{
			sPack.PutInt( (System.Int32)m_ID);
			sPack.PutFloatAry1(( System.Single[])m_CreatePos);
			sPack.PutStringNoZeroEnd( (System.String)m_ReadmeTitle);
			sPack.PutStringNoZeroEnd( (System.String)m_ReadmeContent);
			sPack.PutInt( (System.Int32)m_Param1);
			sPack.PutInt( (System.Int32)m_Param2);
			sPack.PutInt( (System.Int32)m_Param3);
	}

}

public class CData_Readme: CData_VirBase
{
	private static CData_Readme m_Instance = null;
	static public CData_Readme GetInstance()
	{
		if(m_Instance==null)
		{
			m_Instance = new CData_Readme();
		}
		return m_Instance;
	}

    /// <summary>
    /// Clears m_Data first, because _addItem rejects an ID already present and the byte loader
    /// never clears.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("Readme.unity3d", CData_Readme.GetInstance().LoadData);
    }

    /// <summary>
    /// Reads seven cells per data row from row 3 on. The ID and the three parameters go through
    /// Convert.ToInt32, which throws FormatException on empty or non-numeric text and stops the
    /// load.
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
				CData_Readme_Element config_element = new CData_Readme_Element();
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
				config_element.m_CreatePos = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(szData, ';'));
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
				// Title and content are stored as the strings CLanguage.getLanStr returns for the
				// cells, not as the raw cell text.
				config_element.m_ReadmeTitle = CLanguage.getLanStr(szData);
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
				config_element.m_ReadmeContent = CLanguage.getLanStr(szData);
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
				config_element.m_Param1 = System.Convert.ToInt32( szData );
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
				config_element.m_Param2 = System.Convert.ToInt32( szData );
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
				config_element.m_Param3 = System.Convert.ToInt32( szData );
				nIndex++;
				// A repeated ID makes _addItem return false, and the break ends the load for all
				// remaining rows.
				if (!_addItem(config_element.m_ID,config_element))
				{
				break;
				}
				}catch(System.FormatException exc){
				// The failing column is still at nIndex, so the log names its header and raw text
				// along with the data row index before loading stops.
				szError = szTemplateRow[row][nIndex];
				szRow = szTemplateRow[1][nIndex];
				szChange = szTemplateRow[2][nIndex];

				szError = "error:table[Readme"+"]row["+szRow+"] line["+row+"] data["+szError+"] change["+szChange+"]error!";
				Debug.LogError(szError);
                szError = exc.Message;
                break;
                }
				if (m_Data.Count == 0)
				{
				szError = "error:table[Readme size =0 error!";
				Debug.LogError(szError);
				break;
				}
			}
		}
		return;
	}


    /// <summary>
    /// Keyed by m_ID; only Init empties it.
    /// </summary>
    private Dictionary<int,  CData_Readme_Element>  m_Data = new Dictionary<int, CData_Readme_Element>();
	private bool _addItem(int ID,CData_Readme_Element element)
    {
		int nKeyID = ID;
        if (m_Data.ContainsKey(nKeyID))
        {
            string err = "error:table[Readme]" + "ID[" + ID + "] repeat error!";
            Debug.LogError(err);
            return false;
        }
        m_Data[nKeyID] = element;
        return true;
    }

	public Dictionary<int,  CData_Readme_Element> GetAll()
    {
        return m_Data;
    }

	/// <summary>
	/// An unknown ID gives a fresh element that is not stored and still has its error flag set.
	/// </summary>
	public CData_Readme_Element GetValue_ByID(int ID)
	{
		if( m_Data.ContainsKey(ID))
		{
			return m_Data[ID];
		}
		CData_Readme_Element element = new CData_Readme_Element();
		return element;
	}


    // for serialize
    public override void LoadData(byte[] bytes)
    {
        // Reads elements until Position reaches Size. A repeated ID is logged by _addItem and
        // skipped, since its result is not checked here.
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_Readme_Element config_element = new CData_Readme_Element();
			config_element.SetError(false);
			config_element.UnSerialize(sPack);
			_addItem(config_element.m_ID,config_element);
        }
    }

    /// <summary>
    /// Writes the cached elements one after another and relies on the byte loader to stop at the
    /// end of the Packet.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_Readme_Element> pair in m_Data)
        {
            pair.Value.Serialize(ref sPack);
        }
    }

}
