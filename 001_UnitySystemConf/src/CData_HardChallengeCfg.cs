/*
 * Holds NPC setup records for a challenge mode, one per EctypeID, each with a model name, a size,
 * a forward vector held as a float array, and two state strings. The element class moves its six
 * fields between a Packet and memory. The table class fills a dictionary either from the text
 * table (header rows 1 and 2, data from row 3, one column per field) or from a server packet. In
 * both cases it goes through _addItem, which refuses duplicate IDs. Init empties the table and
 * requests HardChallengeCfg.unity3d with the singleton's LoadData as the callback.
 */
using UnityEngine;
using System.Collections.Generic;

/********************************************************
 * 炼狱挑战模式NPC配置表 data
 **********************************************************/
public class CData_HardChallengeCfg_Element
{
    //----------------------------------------------------
    public int m_EctypeID;
    public string m_Model;
    public float m_Size;
    public float[] m_Forward;
    public string m_NoPassState;
    public string m_PassState;
    //----------------------------------------------------
    public bool m_bError = true;
    //----------------------------------------------------
    public bool GetError()
    {
        // A new element starts with m_bError true, and both loaders call SetError(false). A true
        // flag therefore marks the placeholder that GetValue_ByEctypeID returns for an unknown ID.
        return m_bError;
    }
    //--------------------------------
    public void SetError(bool bError)
    {
        m_bError = bError;
    }
    //----------------------------------------------------
    public void UnSerialize(Packet sPack)
    {
        // Reads fields in exactly the order Serialize writes them: int, string, float, float
        // array, string, string. Changing one side without the other misaligns every later field
        // and every following record.
        m_EctypeID = sPack.GetInt();
        m_Model = sPack.GetString();
        m_Size = sPack.GetFloat();
        m_Forward = sPack.GetFloatAry1();
        m_NoPassState = sPack.GetString();
        m_PassState = sPack.GetString();
    }
    //--------------------------------
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_EctypeID);
        sPack.PutStringNoZeroEnd(m_Model);
        sPack.PutFloat(m_Size);
        sPack.PutFloatAry1(m_Forward);
        sPack.PutStringNoZeroEnd(m_NoPassState);
        sPack.PutStringNoZeroEnd(m_PassState);
    }
    //----------------------------------------------------
}
//--------------------------------------------------------
/********************************************************
 * 炼狱挑战模式NPC配置表 data
 **********************************************************/
public class CData_HardChallengeCfg : CData_VirBase
{
	static CData_HardChallengeCfg m_Instance;
	//-----------------------------------------------------
	public static CData_HardChallengeCfg GetInstance()
	{
        if (m_Instance==null )
        {
            m_Instance = new CData_HardChallengeCfg();
        }
        return m_Instance;
	}
	//-----------------------------------------------------
	public void Init()
	{
		m_Data.Clear ();
		// Clears before requesting, so a reload does not treat every existing EctypeID as a
		// duplicate and stop at the first row.
		ConfFact.ReqConf("HardChallengeCfg.unity3d", CData_HardChallengeCfg.GetInstance().LoadData);
	}
	//-----------------------------------------------------
	public override void LoadData( string szText )
	{
		string[][] sArray =	SystemTextManager.GetTableArray  (szText);

		for (int i=3;i<sArray.Length; i++)  
		{
            if (sArray[i][0].Equals("\n"))
            {
                continue;
            }
            CData_HardChallengeCfg_Element item = new CData_HardChallengeCfg_Element();
            item.SetError(false);
            // The six fields take columns 0 to 5 when the header has no spacer columns.
            int itemb = 0;

            try {

                ////////////////////////////////////////////////////////////////////////////////////////////
                //EctypeID
                ////////////////////////////////////////////////////////////////////////////////////////////
                string code = sArray[1][itemb];
                string desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strEctypeID = sArray[i][itemb];
                // Only the key cell has newlines stripped before conversion. An empty or
                // non-numeric ID throws FormatException and ends the load.
                strEctypeID = strEctypeID.Replace("\n", "");
                item.m_EctypeID = System.Convert.ToInt32(strEctypeID);

                itemb++;

                ////////////////////////////////////////////////////////////////////////////////////////////
                //Model
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strModel = sArray[i][itemb];
                // Model, NoPassState and PassState keep the raw cell text, with no trimming or
                // check, so an empty cell gives an empty string rather than an error.
                item.m_Model = strModel;

                itemb++;

                ////////////////////////////////////////////////////////////////////////////////////////////
                //Size
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strSize = sArray[i][itemb];
                // float.Parse uses the invariant culture's number format. A cell it cannot read
                // throws FormatException and ends the load.
                item.m_Size = float.Parse(strSize, System.Globalization.CultureInfo.InvariantCulture);

                itemb++;

                ////////////////////////////////////////////////////////////////////////////////////////////
                //Forward
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strForward = sArray[i][itemb];
                // The cell is split with ';' as the separator and the pieces are converted to
                // floats. Nothing here checks how many values the resulting array holds.
                item.m_Forward = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(strForward, ';'));

                itemb++;

                ////////////////////////////////////////////////////////////////////////////////////////////
                //NoPassState
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strNoPassState = sArray[i][itemb];
                item.m_NoPassState = strNoPassState;

                itemb++;

                ////////////////////////////////////////////////////////////////////////////////////////////
                //PassState
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strPassState = sArray[i][itemb];
                item.m_PassState = strPassState;

                itemb++;

				// A duplicate EctypeID stops the load; rows added before it are kept.
				if( !_addItem( item.m_EctypeID,item ) )
				{
					break;
				}

            }
            catch (System.FormatException err)
            {
                // Reports the column the cursor is on when parsing fails. With no spacers, a bad
                // Size cell points at column 2, because itemb advances only after a successful
                // parse.
                string error = "error:table[HardChallengeCfg]row[" + sArray[1][itemb] + "] line[" + i + "] data[" + sArray[i][itemb] + "] change[" + sArray[2][itemb] + "]error!";
                Debug.LogError(error);
                error = err.Message;
				break;
            }
            if (m_Data.Count == 0)
            {
                string error = "error:table[HardChallengeCfg size =0 error!";
                Debug.LogError(error);
                break;
            }
		}
	}
	//-----------------------------------------------------
	bool _addItem(int EctypeID , CData_HardChallengeCfg_Element element )
	{
		if( m_Data.ContainsKey(EctypeID) )
		{
            string error = "error:table[HardChallengeCfg]EctypeID[" + EctypeID + "] repeat error!";
            Debug.LogError(error);
			return false;
		}
		m_Data[EctypeID] = element ;
		return true;
	}
	//-----------------------------------------------------
	public Dictionary<int , CData_HardChallengeCfg_Element> GetAll()
	{
		return m_Data;
	}
	//-----------------------------------------------------
	public CData_HardChallengeCfg_Element GetValue_ByEctypeID( int EctypeID)
	{
		// An unknown ID returns a fresh element whose m_bError is still true and whose string and
		// array fields are null. Callers can test GetError() on it instead of checking for null.
		if(m_Data.ContainsKey(EctypeID))
		{
			return m_Data[EctypeID] ;
		}
		CData_HardChallengeCfg_Element element = new CData_HardChallengeCfg_Element ();
		return element;
	}
	//-----------------------------------------------------
	override public void LoadData(byte[] bytes)//服务端数据
	{
		Packet sPack = new Packet( bytes );
		while (sPack.Position<sPack.Size)
		{
            CData_HardChallengeCfg_Element element = new CData_HardChallengeCfg_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            // The return value is ignored, so duplicates are logged and skipped while reading
            // continues.
            _addItem(element.m_EctypeID, element);
		}
	}
	//-----------------------------------------------------
	override public void Serialize(ref Packet sPack ) 
	{
		// Writes the six fields of each element in the dictionary's enumeration order, the record
		// layout LoadData(byte[]) reads back until Position reaches Size.
		foreach(KeyValuePair<int, CData_HardChallengeCfg_Element> kvPair in m_Data)
		{
			kvPair.Value.Serialize ( ref sPack);
		}
	}
	//-----------------------------------------------------
	Dictionary<int, CData_HardChallengeCfg_Element> m_Data = new Dictionary<int, CData_HardChallengeCfg_Element>();
	//-----------------------------------------------------
}
