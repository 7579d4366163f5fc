/*
 * Keeps one element per m_UnionLevel in a shared dictionary; each element holds m_NeedExp,
 * m_MaxNum, m_MaxQifuNum, two int arrays and the string m_LogoFrame. Init clears the dictionary
 * and requests the table through ConfFact.ReqConf, passing the singleton's LoadData as the
 * callback. The text overload parses rows from row 3 on, and the byte overload unpacks records in
 * the order the element's Serialize writes them. Both add through _addItem, which rejects a level
 * that is already present. A lookup by level returns the stored element, or on a miss a fresh one
 * still flagged as an error.
 */
using System;
using System.Text;
using System.Collections.Generic;

public class CData_UnionExp_Element
{
	public int m_UnionLevel;
	public int m_NeedExp;
	public int m_MaxNum;
	public int m_MaxQifuNum;
	public int[] m_AddExpProgress;
	public int[] m_ProgressReward;
	public string m_LogoFrame;

	/// <summary>
	/// Starts true, so an element made by the constructor alone reports an error. Both load paths
	/// set it to false before filling the element, and a lookup miss hands back one still at true,
	/// which lets GetError tell a miss from a hit.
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
		// Fields are read in exactly the order Serialize writes them, and records carry no length.
		// A field added to one method but not the other would shift every later record in the
		// buffer.
		m_UnionLevel = sPack.GetInt();
		m_NeedExp = sPack.GetInt();
		m_MaxNum = sPack.GetInt();
		m_MaxQifuNum = sPack.GetInt();
		m_AddExpProgress = sPack.GetIntAry1();
		m_ProgressReward = sPack.GetIntAry1();
		m_LogoFrame = sPack.GetString();
	}

	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_UnionLevel);
		sPack.PutInt(m_NeedExp);
		sPack.PutInt(m_MaxNum);
		sPack.PutInt(m_MaxQifuNum);
		sPack.PutIntAry1(m_AddExpProgress);
		sPack.PutIntAry1(m_ProgressReward);
		sPack.PutStringNoZeroEnd(m_LogoFrame);
	}
}

public class CData_UnionExp : CData_VirBase
{
	static CData_UnionExp m_Instance;

	// 模拟单件.
	public static CData_UnionExp GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_UnionExp();
		}

		return m_Instance;
	}

	// 初始化.

    public void Init()
    {
        // Loading only adds entries, so clearing first keeps a second Init from tripping the
        // repeat check in _addItem on levels already loaded.
        m_Data.Clear();
        ConfFact.ReqConf("UnionExp.unity3d" , GetInstance().LoadData);
    }
	
	// 得到数据.
    public override void LoadData(string szText)
    {
        string[][] tables = SystemTextManager.GetTableArray(szText);
        // Data starts at row 3. Rows 1 and 2 are checked per column for blank headers and supply
        // the text for error messages.
        for (int nRow = 3; nRow < tables.Length; nRow++)
        {
            if (tables[nRow][0].Equals("\n"))
            {
                continue;
            }

            CData_UnionExp_Element element = new CData_UnionExp_Element();
            element.SetError(false);

            // Column cursor for the seven fields. With no blank header columns the fields come
            // from columns 0 to 6; a blank column 0 shifts them to columns 1 to 7.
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
                // Greater-than lets an index equal to the header length through, and the following
                // read throws an index exception, which the handler below catches by skipping the
                // row.
                if (ncolms > tables[1].Length)
                {
                    continue;
                }

                data = tables[nRow][ncolms];
                // The row test above treats a first cell of exactly a newline as blank. Newlines
                // are therefore removed from this key cell before parsing, while later cells are
                // used as read.
                data = data.Replace("\n", "");
                element.m_UnionLevel = Convert.ToInt32(data);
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
                element.m_NeedExp = Convert.ToInt32(data);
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
                element.m_MaxNum = Convert.ToInt32(data);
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
                element.m_MaxQifuNum = Convert.ToInt32(data);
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
                element.m_AddExpProgress = SystemOperation.StringToIntArr (SystemTextManager.OnGetStringArray(data, ';'));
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
                element.m_ProgressReward = SystemOperation.StringToIntArr (SystemTextManager.OnGetStringArray(data, ';'));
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
                // The last field is kept as raw text, so only a missing cell can fail here,
                // through the index handler below.
                element.m_LogoFrame = data;
                ncolms ++;
                // m_UnionLevel is the key. A repeat stops the whole text load after logging,
                // leaving earlier levels stored.
                bool bInsert = _addItem(element.m_UnionLevel , element);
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
                string chError = "error:table[UnionExp]row[" + chCol1 + "] line[" + nRow + "] data[" + chErrData + "] change[" + chCol2 + "]error!";
                UnityEngine.Debug.LogError(chError);
                chError = e.Message;
                // A bad number ends the load after logging the header text, the row index and the
                // raw cell, so rows after it are never read.
                break;
            }
            catch (IndexOutOfRangeException)
            {
                UnityEngine.Debug.LogError("error:table[UnionExp] line[" + nRow + "] column count error!");
                continue;
            }

            // 读取数据数量不能为0 , 否则认为出错.
            if (0 == m_Data.Count)
            {
                string chError = "error:table[UnionExp size =0 error!";
                UnityEngine.Debug.LogError(chError);
                break;
            }
        }
    }
	
	// 添加数据.
    bool _addItem(int UnionLevel, CData_UnionExp_Element element)
	{
        if (m_Data.ContainsKey(UnionLevel))
        {
            string chError = "error:table[UnionExp]UnionLevel[" + UnionLevel + "] repeat error!";
            UnityEngine.Debug.LogError(chError);
            return false;
        }
        
        m_Data[UnionLevel] = element;
        return true;
	}
	
	// 得到全部.
    public Dictionary<int, CData_UnionExp_Element> GetAll()
	{
	    return m_Data;
	}
	
	// 得到数据.
    public CData_UnionExp_Element GetValue_ByUnionLevel(int UnionLevel)
	{
	    if (m_Data.ContainsKey(UnionLevel))
	    {
	        return m_Data[UnionLevel];
	    }
	
	    CData_UnionExp_Element element = new CData_UnionExp_Element();
	    return element;
	}

    //加载数据
    public override void LoadData(byte[] bytes)
    {
		Packet sPack = new Packet(bytes);
		// No count is stored, so the loop relies on each UnSerialize advancing Position by exactly
		// one record until it reaches Size.
		while (sPack.Position < sPack.Size)
		{
            CData_UnionExp_Element element = new CData_UnionExp_Element();
			element.SetError(false);

			element.UnSerialize(sPack);

            // A repeated level is logged and dropped, but reading continues, unlike the text path.
            _addItem(element.m_UnionLevel, element);
		}
    }

    public override void Serialize(ref Packet sPack)
    {
        // Writes elements without keys, in dictionary enumeration order; reading them back
        // recovers each key from m_UnionLevel.
        foreach( KeyValuePair<int ,CData_UnionExp_Element> kp in m_Data)
		{
			kp.Value.Serialize(ref sPack);
		}
    }
	

	// 数据.
    Dictionary<int, CData_UnionExp_Element> m_Data = new Dictionary<int, CData_UnionExp_Element>();
};
