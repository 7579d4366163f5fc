/*
 * Keeps one element per m_MainLv, holding m_BattleHeroNum and m_FixIntegral, in a shared
 * dictionary. Init clears it and requests the table with the singleton's LoadData as the callback.
 * The text overload parses three integer columns per row from row 3, and the byte overload reads
 * records until the buffer ends. Both store through _addItem, which refuses a repeated level. The
 * text loader handles only FormatException, so a row or header shorter than the three fields makes
 * IndexOutOfRangeException leave LoadData.
 */
using System;
using System.Collections.Generic;

public class CData_UnionMatchNum_Element
{
	public int m_MainLv;
	public int m_BattleHeroNum;
	public int m_FixIntegral;

	/// <summary>
	/// Stays true until a loader calls SetError(false); GetValue_ByMainLv returns an element still
	/// at true on a miss.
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
		// Reads three ints in the order Serialize writes them. Records have no length, so both
		// methods must change together.
		m_MainLv = sPack.GetInt();
		m_BattleHeroNum = sPack.GetInt();
		m_FixIntegral = sPack.GetInt();
	}

	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_MainLv);
		sPack.PutInt(m_BattleHeroNum);
		sPack.PutInt(m_FixIntegral);
	}
}

public class CData_UnionMatchNum : CData_VirBase
{
	static CData_UnionMatchNum m_Instance;

	// 模拟单件.
	public static CData_UnionMatchNum GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_UnionMatchNum();
		}

		return m_Instance;
	}

	// 初始化.

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("UnionMatchNum.unity3d" , GetInstance().LoadData);
    }
	
	// 得到数据.
    public override void LoadData(string szText)
    {
        string[][] tables = SystemTextManager.GetTableArray(szText);
        for (int nRow = 3; nRow < tables.Length; nRow++)
        {
            if (tables[nRow][0].Equals("\n"))
            {
                continue;
            }

            CData_UnionMatchNum_Element element = new CData_UnionMatchNum_Element();
            element.SetError(false);

            // Worked case: with headers of length 3 and column 2 blank in both header rows, the
            // cursor moves from 2 to 3 before m_FixIntegral. Then 3 >= 3 holds, and the row is
            // skipped with no entry.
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
                // An index at or past the header length skips the row.
                if (ncolms >= tables[1].Length)
                {
                    continue;
                }

                data = tables[nRow][ncolms];
                // The blank-row test above looks for a newline in the first cell, so newlines are
                // stripped from this key cell before Convert.ToInt32 runs.
                data = data.Replace("\n", "");
                element.m_MainLv = Convert.ToInt32(data);
                ncolms ++;
                col1 = tables[1][ncolms];
                col2 = tables[2][ncolms];
                if( col1 == "" && col2 == "" )
                {
                    ncolms ++;
                }
                if (ncolms >= tables[1].Length)
                {
                    continue;
                }

                data = tables[nRow][ncolms];
                element.m_BattleHeroNum = Convert.ToInt32(data);
                ncolms ++;
                col1 = tables[1][ncolms];
                col2 = tables[2][ncolms];
                if( col1 == "" && col2 == "" )
                {
                    ncolms ++;
                }
                if (ncolms >= tables[1].Length)
                {
                    continue;
                }

                data = tables[nRow][ncolms];
                // Convert.ToInt32 throws FormatException on empty or non-numeric text, which ends
                // the load below. It throws OverflowException outside the int range, which is not
                // caught here.
                element.m_FixIntegral = Convert.ToInt32(data);
                ncolms ++;
                // m_MainLv is the key. A repeat stops the text load and keeps the rows stored
                // before it.
                bool bInsert = _addItem(element.m_MainLv , element);
                if (bInsert == false)
                {
                    break;
                }
            }
            catch (FormatException e)
            {
                // The message uses the header text at the failing column, the row index and the
                // raw cell. The break then drops every row after it.
                string chErrData = tables[nRow][ncolms];
                string chCol1 = tables[1][ncolms];
                string chCol2 = tables[2][ncolms];
                string chError = "error:table[UnionMatchNum]row[" + chCol1 + "] line[" + nRow + "] data[" + chErrData + "] change[" + chCol2 + "]error!";
                UnityEngine.Debug.LogError(chError);
                chError = e.Message;
                break;
            }

            // 读取数据数量不能为0 , 否则认为出错.
            if (0 == m_Data.Count)
            {
                string chError = "error:table[UnionMatchNum size =0 error!";
                UnityEngine.Debug.LogError(chError);
                break;
            }
        }
    }
	
	// 添加数据.
    bool _addItem(int MainLv, CData_UnionMatchNum_Element element)
	{
        if (m_Data.ContainsKey(MainLv))
        {
            string chError = "error:table[UnionMatchNum]MainLv[" + MainLv + "] repeat error!";
            UnityEngine.Debug.LogError(chError);
            return false;
        }
        
        m_Data[MainLv] = element;
        return true;
	}
	
	// 得到全部.
    public Dictionary<int, CData_UnionMatchNum_Element> GetAll()
	{
	    return m_Data;
	}
	
	// 得到数据.
    public CData_UnionMatchNum_Element GetValue_ByMainLv(int MainLv)
	{
	    if (m_Data.ContainsKey(MainLv))
	    {
	        return m_Data[MainLv];
	    }
	
	    CData_UnionMatchNum_Element element = new CData_UnionMatchNum_Element();
	    return element;
	}

    //加载数据
    public override void LoadData(byte[] bytes)
    {
		Packet sPack = new Packet(bytes);
		// No count is stored, so the loop relies on each UnSerialize advancing Position by one
		// record until it reaches Size.
		while (sPack.Position < sPack.Size)
		{
            CData_UnionMatchNum_Element element = new CData_UnionMatchNum_Element();
			element.SetError(false);

			element.UnSerialize(sPack);

            // The result is ignored, so a repeated level is logged and skipped while reading
            // continues.
            _addItem(element.m_MainLv, element);
		}
    }

    public override void Serialize(ref Packet sPack)
    {
        // Writes elements without keys, in enumeration order; the byte loader takes each key from
        // m_MainLv.
        foreach( KeyValuePair<int ,CData_UnionMatchNum_Element> kp in m_Data)
		{
			kp.Value.Serialize(ref sPack);
		}
    }
	

	// 数据.
    Dictionary<int, CData_UnionMatchNum_Element> m_Data = new Dictionary<int, CData_UnionMatchNum_Element>();
};
