/*
 * Maps an integer m_Index to an element holding an int m_AtlasName and a string m_FileName, kept
 * in one shared dictionary. Init clears the dictionary and requests the table with the singleton's
 * LoadData as the callback. The text overload parses three fields per row from row 3 on, and the
 * byte overload reads records until the buffer ends. Both add through _addItem, which rejects a
 * repeated index. A bad number ends the text load, while a short row or header costs only that
 * row.
 */
using System;
using System.Text;
using System.Collections.Generic;

public class CData_UnionLogoCfg_Element
{
	public int m_Index;
	public int m_AtlasName;
	public string m_FileName;

	/// <summary>
	/// Starts true, and the loaders set it to false. A lookup miss, which returns an element built
	/// here, therefore reports true.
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
		// Read order matches Serialize: two ints, then the file name.
		m_Index = sPack.GetInt();
		m_AtlasName = sPack.GetInt();
		m_FileName = sPack.GetString();
	}

	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_Index);
		sPack.PutInt(m_AtlasName);
		sPack.PutStringNoZeroEnd(m_FileName);
	}
}

public class CData_UnionLogoCfg : CData_VirBase
{
	static CData_UnionLogoCfg m_Instance;

	// 模拟单件.
	public static CData_UnionLogoCfg GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_UnionLogoCfg();
		}

		return m_Instance;
	}

	// 初始化.

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("UnionLogoCfg.unity3d" , GetInstance().LoadData);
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

            CData_UnionLogoCfg_Element element = new CData_UnionLogoCfg_Element();
            element.SetError(false);

            // Worked case for the skip test below: with a header length of 3 and column 2 blank in
            // both header rows, the cursor goes from 2 to 3 before m_FileName is read. Then 3 >= 3
            // holds, and the row is dropped without an entry.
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
                // Skips the row when the column index reaches the header length.
                if (ncolms >= tables[1].Length)
                {
                    continue;
                }

                data = tables[nRow][ncolms];
                // The blank-row test above looks for a newline in the first cell, so newlines are
                // stripped from this key cell before parsing.
                data = data.Replace("\n", "");
                element.m_Index = Convert.ToInt32(data);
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
                // m_AtlasName is parsed as an integer, so a non-numeric cell ends the load through
                // the FormatException handler.
                element.m_AtlasName = Convert.ToInt32(data);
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
                element.m_FileName = data;
                ncolms ++;
                // m_Index is the key. A repeat stops the load and leaves earlier rows stored.
                bool bInsert = _addItem(element.m_Index , element);
                if (bInsert == false)
                {
                    break;
                }
            }
            catch (FormatException e)
            {
                string chErrData = tables[nRow][ncolms];
                string chCol1 = tables[1][ncolms];
                string chCol2 = tables[2][ncolms];
                string chError = "error:table[UnionLogoCfg]row[" + chCol1 + "] line[" + nRow + "] data[" + chErrData + "] change[" + chCol2 + "]error!";
                UnityEngine.Debug.LogError(chError);
                chError = e.Message;
                break;
            }
            catch (IndexOutOfRangeException)
            {
                // A row or header too short for the needed columns is skipped.
                continue;
            }

            // 读取数据数量不能为0 , 否则认为出错.
            if (0 == m_Data.Count)
            {
                string chError = "error:table[UnionLogoCfg size =0 error!";
                UnityEngine.Debug.LogError(chError);
                break;
            }
        }
    }
	
	// 添加数据.
    bool _addItem(int Index, CData_UnionLogoCfg_Element element)
	{
        if (m_Data.ContainsKey(Index))
        {
            string chError = "error:table[UnionLogoCfg]Index[" + Index + "] repeat error!";
            UnityEngine.Debug.LogError(chError);
            return false;
        }
        
        m_Data[Index] = element;
        return true;
	}
	
	// 得到全部.
    public Dictionary<int, CData_UnionLogoCfg_Element> GetAll()
	{
	    return m_Data;
	}
	
	// 得到数据.
    public CData_UnionLogoCfg_Element GetValue_ByIndex(int Index)
	{
	    if (m_Data.ContainsKey(Index))
	    {
	        return m_Data[Index];
	    }
	
	    // A miss yields a fresh, unstored element with m_bError true rather than null.
	    CData_UnionLogoCfg_Element element = new CData_UnionLogoCfg_Element();
	    return element;
	}

    //加载数据
    public override void LoadData(byte[] bytes)
    {
		Packet sPack = new Packet(bytes);
		// No record count is stored, and loading stops when Position reaches Size, so each
		// UnSerialize must consume exactly one record.
		while (sPack.Position < sPack.Size)
		{
            CData_UnionLogoCfg_Element element = new CData_UnionLogoCfg_Element();
			element.SetError(false);

			element.UnSerialize(sPack);

            // The result is ignored, so a repeated index is logged and skipped without stopping
            // the load.
            _addItem(element.m_Index, element);
		}
    }

    public override void Serialize(ref Packet sPack)
    {
        foreach( KeyValuePair<int ,CData_UnionLogoCfg_Element> kp in m_Data)
		{
			kp.Value.Serialize(ref sPack);
		}
    }
	

	// 数据.
    Dictionary<int, CData_UnionLogoCfg_Element> m_Data = new Dictionary<int, CData_UnionLogoCfg_Element>();
};
