/*
 * Keeps one element per m_AreaType in a shared dictionary. Each element holds three ints, two sets
 * of a language-resolved name and two picture strings, three item ID and count pairs, a float
 * m_DiamondReward and an int m_CoinReward. Init clears the dictionary and requests the table with
 * the singleton's LoadData as the callback. The text overload walks rows from row 3 with one
 * column cursor across all seventeen fields, passing names through CLanguage.getLanStr as they are
 * read. The byte overload reads records in the order the element's Serialize writes them and
 * resolves the names the same way; both overloads add through _addItem, which turns away an area
 * type that is already stored.
 */
using System;
using System.Text;
using System.Collections.Generic;

public class CData_UnionFinalMatchMain_Element
{
	public int m_AreaType;
	public int m_PointValue;
	public int m_PointNum;
	public string m_AreaName1;
	public string m_AreaButtonPic1;
	public string m_AreaPic1;
	public string m_AreaName2;
	public string m_AreaButtonPic2;
	public string m_AreaPic2;
	public int m_ItemID1;
	public int m_ItemNums1;
	public int m_ItemID2;
	public int m_ItemNums2;
	public int m_ItemID3;
	public int m_ItemNums3;
	public float m_DiamondReward;
	public int m_CoinReward;

	/// <summary>
	/// Defaults to true, and both loaders set it to false before filling. An element reporting true
	/// through GetError therefore came from a lookup miss or was built outside the loaders.
	/// </summary>
	public bool m_bError = true;
	// 判断数据是否是正常的.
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
		// Read order mirrors Serialize field for field, including the float between the third item
		// count and m_CoinReward. Records have no lengths, so the two methods must change
		// together.
		m_AreaType = sPack.GetInt();
		m_PointValue = sPack.GetInt();
		m_PointNum = sPack.GetInt();
		m_AreaName1 = sPack.GetString();
		// Each name string goes through CLanguage.getLanStr right after it is read, so the element
		// holds the returned text rather than the packet's raw string.
		m_AreaName1 = CLanguage.getLanStr(m_AreaName1);
		m_AreaButtonPic1 = sPack.GetString();
		m_AreaPic1 = sPack.GetString();
		m_AreaName2 = sPack.GetString();
		m_AreaName2 = CLanguage.getLanStr(m_AreaName2);
		m_AreaButtonPic2 = sPack.GetString();
		m_AreaPic2 = sPack.GetString();
		m_ItemID1 = sPack.GetInt();
		m_ItemNums1 = sPack.GetInt();
		m_ItemID2 = sPack.GetInt();
		m_ItemNums2 = sPack.GetInt();
		m_ItemID3 = sPack.GetInt();
		m_ItemNums3 = sPack.GetInt();
		m_DiamondReward = sPack.GetFloat();
		m_CoinReward = sPack.GetInt();
	}

	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_AreaType);
		sPack.PutInt(m_PointValue);
		sPack.PutInt(m_PointNum);
		// Names are written as held in memory, which after either load path is the text
		// CLanguage.getLanStr returned, not the raw table cell.
		sPack.PutStringNoZeroEnd(m_AreaName1);
		sPack.PutStringNoZeroEnd(m_AreaButtonPic1);
		sPack.PutStringNoZeroEnd(m_AreaPic1);
		sPack.PutStringNoZeroEnd(m_AreaName2);
		sPack.PutStringNoZeroEnd(m_AreaButtonPic2);
		sPack.PutStringNoZeroEnd(m_AreaPic2);
		sPack.PutInt(m_ItemID1);
		sPack.PutInt(m_ItemNums1);
		sPack.PutInt(m_ItemID2);
		sPack.PutInt(m_ItemNums2);
		sPack.PutInt(m_ItemID3);
		sPack.PutInt(m_ItemNums3);
		sPack.PutFloat(m_DiamondReward);
		sPack.PutInt(m_CoinReward);
	}
}

public class CData_UnionFinalMatchMain : CData_VirBase
{
	static CData_UnionFinalMatchMain m_Instance;

	// 模拟单件.
	public static CData_UnionFinalMatchMain GetInstance()
	{
		// Built on the first call and reused after, so every GetInstance caller shares one
		// dictionary.
		if (m_Instance == null)
		{
			m_Instance = new CData_UnionFinalMatchMain();
		}

		return m_Instance;
	}

	// 初始化.

    public void Init()
    {
        // Clearing first matters because neither loader removes old entries, and a key left from a
        // previous load would count as a repeat.
        m_Data.Clear();
        ConfFact.ReqConf("UnionFinalMatchMain.unity3d" , GetInstance().LoadData);
    }
	
	// 得到数据.
    public override void LoadData(string szText)
    {
        string[][] tables = SystemTextManager.GetTableArray(szText);
        // Data begins at row 3, and row 0 is not read. Rows 1 and 2 are read at every column for
        // the blank-column test and for error text.
        for (int nRow = 3; nRow < tables.Length; nRow++)
        {
            // A row whose first cell is exactly a newline is treated as blank and skipped.
            if (tables[nRow][0].Equals("\n"))
            {
                continue;
            }

            CData_UnionFinalMatchMain_Element element = new CData_UnionFinalMatchMain_Element();
            element.SetError(false);

            // One cursor serves all seventeen fields, which come from columns 0 to 16 when no
            // header column is blank. A blank column met just before a field pushes that field,
            // and all after it, one column right.
            int ncolms = 0;

            string col1;
            string col2;
            string data;

            try
            {
                col1 = tables[1][ncolms];
                col2 = tables[2][ncolms];
                if( col1 == "" && col2 == "" )
                {
                    ncolms ++;
                }
                // This loader catches only FormatException. An IndexOutOfRangeException from a row
                // or header shorter than the fields therefore propagates out of LoadData, and so
                // does an index equal to the header length, which passes this greater-than test.
                if (ncolms > tables[1].Length)
                {
                    continue;
                }

                data = tables[nRow][ncolms];
                // The blank-row test above looks for a newline in the first cell, so newlines are
                // stripped from this key cell before Convert.ToInt32 sees it.
                data = data.Replace("\n", "");
                element.m_AreaType = Convert.ToInt32(data);
                ncolms ++;
                col1 = tables[1][ncolms];
                col2 = tables[2][ncolms];
                if( col1 == "" && col2 == "" )
                {
                    ncolms ++;
                }
                if (ncolms > tables[1].Length)
                {
                    continue;
                }

                data = tables[nRow][ncolms];
                element.m_PointValue = Convert.ToInt32(data);
                ncolms ++;
                col1 = tables[1][ncolms];
                col2 = tables[2][ncolms];
                if( col1 == "" && col2 == "" )
                {
                    ncolms ++;
                }
                if (ncolms > tables[1].Length)
                {
                    continue;
                }

                data = tables[nRow][ncolms];
                element.m_PointNum = Convert.ToInt32(data);
                ncolms ++;
                col1 = tables[1][ncolms];
                col2 = tables[2][ncolms];
                if( col1 == "" && col2 == "" )
                {
                    ncolms ++;
                }
                if (ncolms > tables[1].Length)
                {
                    continue;
                }

                data = tables[nRow][ncolms];
                // The name cell goes through CLanguage.getLanStr at parse time, matching what
                // UnSerialize does on the binary path.
                element.m_AreaName1 = CLanguage.getLanStr(data);
                ncolms ++;
                col1 = tables[1][ncolms];
                col2 = tables[2][ncolms];
                if( col1 == "" && col2 == "" )
                {
                    ncolms ++;
                }
                if (ncolms > tables[1].Length)
                {
                    continue;
                }

                data = tables[nRow][ncolms];
                // Picture names are stored exactly as the cell reads, with no conversion.
                element.m_AreaButtonPic1 = data;
                ncolms ++;
                col1 = tables[1][ncolms];
                col2 = tables[2][ncolms];
                if( col1 == "" && col2 == "" )
                {
                    ncolms ++;
                }
                if (ncolms > tables[1].Length)
                {
                    continue;
                }

                data = tables[nRow][ncolms];
                element.m_AreaPic1 = data;
                ncolms ++;
                col1 = tables[1][ncolms];
                col2 = tables[2][ncolms];
                if( col1 == "" && col2 == "" )
                {
                    ncolms ++;
                }
                if (ncolms > tables[1].Length)
                {
                    continue;
                }

                data = tables[nRow][ncolms];
                element.m_AreaName2 = CLanguage.getLanStr(data);
                ncolms ++;
                col1 = tables[1][ncolms];
                col2 = tables[2][ncolms];
                if( col1 == "" && col2 == "" )
                {
                    ncolms ++;
                }
                if (ncolms > tables[1].Length)
                {
                    continue;
                }

                data = tables[nRow][ncolms];
                element.m_AreaButtonPic2 = data;
                ncolms ++;
                col1 = tables[1][ncolms];
                col2 = tables[2][ncolms];
                if( col1 == "" && col2 == "" )
                {
                    ncolms ++;
                }
                if (ncolms > tables[1].Length)
                {
                    continue;
                }

                data = tables[nRow][ncolms];
                element.m_AreaPic2 = data;
                ncolms ++;
                col1 = tables[1][ncolms];
                col2 = tables[2][ncolms];
                if( col1 == "" && col2 == "" )
                {
                    ncolms ++;
                }
                if (ncolms > tables[1].Length)
                {
                    continue;
                }

                data = tables[nRow][ncolms];
                // Each of the three item ID and count pairs is parsed with Convert.ToInt32. An
                // empty or non-numeric cell in any of them ends the load through the
                // FormatException handler.
                element.m_ItemID1 = Convert.ToInt32(data);
                ncolms ++;
                col1 = tables[1][ncolms];
                col2 = tables[2][ncolms];
                if( col1 == "" && col2 == "" )
                {
                    ncolms ++;
                }
                if (ncolms > tables[1].Length)
                {
                    continue;
                }

                data = tables[nRow][ncolms];
                element.m_ItemNums1 = Convert.ToInt32(data);
                ncolms ++;
                col1 = tables[1][ncolms];
                col2 = tables[2][ncolms];
                if( col1 == "" && col2 == "" )
                {
                    ncolms ++;
                }
                if (ncolms > tables[1].Length)
                {
                    continue;
                }

                data = tables[nRow][ncolms];
                element.m_ItemID2 = Convert.ToInt32(data);
                ncolms ++;
                col1 = tables[1][ncolms];
                col2 = tables[2][ncolms];
                if( col1 == "" && col2 == "" )
                {
                    ncolms ++;
                }
                if (ncolms > tables[1].Length)
                {
                    continue;
                }

                data = tables[nRow][ncolms];
                element.m_ItemNums2 = Convert.ToInt32(data);
                ncolms ++;
                col1 = tables[1][ncolms];
                col2 = tables[2][ncolms];
                if( col1 == "" && col2 == "" )
                {
                    ncolms ++;
                }
                if (ncolms > tables[1].Length)
                {
                    continue;
                }

                data = tables[nRow][ncolms];
                element.m_ItemID3 = Convert.ToInt32(data);
                ncolms ++;
                col1 = tables[1][ncolms];
                col2 = tables[2][ncolms];
                if( col1 == "" && col2 == "" )
                {
                    ncolms ++;
                }
                if (ncolms > tables[1].Length)
                {
                    continue;
                }

                data = tables[nRow][ncolms];
                element.m_ItemNums3 = Convert.ToInt32(data);
                ncolms ++;
                col1 = tables[1][ncolms];
                col2 = tables[2][ncolms];
                if( col1 == "" && col2 == "" )
                {
                    ncolms ++;
                }
                if (ncolms > tables[1].Length)
                {
                    continue;
                }

                // float.Parse throws FormatException for empty or malformed text, which the
                // handler below treats like a bad integer.
                data = tables[nRow][ncolms];
                // float.Parse uses the invariant culture, so a decimal point is read the same
                // on systems whose decimal separator is a comma.
                element.m_DiamondReward = float.Parse(data, System.Globalization.CultureInfo.InvariantCulture);
                ncolms ++;
                col1 = tables[1][ncolms];
                col2 = tables[2][ncolms];
                if( col1 == "" && col2 == "" )
                {
                    ncolms ++;
                }
                if (ncolms > tables[1].Length)
                {
                    continue;
                }

                data = tables[nRow][ncolms];
                // Convert.ToInt32 throws OverflowException for values outside the int range; no
                // handler here catches it, so it leaves LoadData.
                element.m_CoinReward = Convert.ToInt32(data);
                ncolms ++;
                // A repeated m_AreaType ends the text load after logging, keeping the areas stored
                // so far.
                bool bInsert = _addItem(element.m_AreaType , element);
                if (bInsert == false)
                {
                    break;
                }
            }
            catch (FormatException e)
            {
                // The message is built from the cell and the header cells at the failing column.
                // The break then ends the load, so no row after a bad value is read.
                string chErrData = tables[nRow][ncolms];
                string chCol1 = tables[1][ncolms];
                string chCol2 = tables[2][ncolms];
                string chError = "error:table[UnionFinalMatchMain]row[" + chCol1 + "] line[" + nRow + "] data[" + chErrData + "] change[" + chCol2 + "]error!";
                UnityEngine.Debug.LogError(chError);
                chError = e.Message;
                break;
            }

            // 读取数据数量不能为0 , 否则认为出错.
            if (0 == m_Data.Count)
            {
                string chError = "error:table[UnionFinalMatchMain size =0 error!";
                UnityEngine.Debug.LogError(chError);
                break;
            }
        }
    }
	
	// 添加数据.
    bool _addItem(int AreaType, CData_UnionFinalMatchMain_Element element)
	{
        // The first element stored for a key is kept. A repeat only logs and returns false,
        // leaving it to the caller whether to stop.
        if (m_Data.ContainsKey(AreaType))
        {
            string chError = "error:table[UnionFinalMatchMain]AreaType[" + AreaType + "] repeat error!";
            UnityEngine.Debug.LogError(chError);
            return false;
        }
        
        m_Data[AreaType] = element;
        return true;
	}
	
	// 得到全部.
    public Dictionary<int, CData_UnionFinalMatchMain_Element> GetAll()
	{
	    // Returns the dictionary itself, so changes made through it affect all later lookups.
	    return m_Data;
	}
	
	// 得到数据.
    public CData_UnionFinalMatchMain_Element GetValue_ByAreaType(int AreaType)
	{
	    if (m_Data.ContainsKey(AreaType))
	    {
	        return m_Data[AreaType];
	    }
	
	    // A miss returns a new, unstored element whose m_bError is still true, so a caller can
	    // test GetError instead of checking for null.
	    CData_UnionFinalMatchMain_Element element = new CData_UnionFinalMatchMain_Element();
	    return element;
	}

    //加载数据
    public override void LoadData(byte[] bytes)
    {
		Packet sPack = new Packet(bytes);
		// With no record count, the loop stops only when Position reaches Size, so each
		// UnSerialize must use up exactly one record.
		while (sPack.Position < sPack.Size)
		{
            CData_UnionFinalMatchMain_Element element = new CData_UnionFinalMatchMain_Element();
			element.SetError(false);

			element.UnSerialize(sPack);

            // Repeats are logged and dropped here without stopping, unlike the text path.
            _addItem(element.m_AreaType, element);
		}
    }

    public override void Serialize(ref Packet sPack)
    {
        // Elements are written without keys, in dictionary enumeration order; the byte loader
        // takes each key from m_AreaType.
        foreach( KeyValuePair<int ,CData_UnionFinalMatchMain_Element> kp in m_Data)
		{
			kp.Value.Serialize(ref sPack);
		}
    }
	

	// 数据.
    Dictionary<int, CData_UnionFinalMatchMain_Element> m_Data = new Dictionary<int, CData_UnionFinalMatchMain_Element>();
};
