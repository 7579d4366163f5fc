/*
 * Holds the rows of a text table, keyed by the integer m_RewardID, in one shared dictionary and
 * answers lookups from it. The dictionary is filled either by parsing the text table or by reading
 * serialized records from a Packet. Neither LoadData overload clears the dictionary, so Init
 * clears it before passing the singleton's LoadData to ConfFact.ReqConf. The text path builds one
 * element per data row, using a column cursor that steps over columns left blank in the headers;
 * the binary path reads records back to back until the buffer ends. Both paths store through
 * _addItem, which refuses a repeated ID.
 */
using System;
using System.Collections.Generic;

public class CData_UnionBattlePointReward : CData_VirBase
{
	static CData_UnionBattlePointReward m_Instance;

	// 模拟单件.
	public static CData_UnionBattlePointReward GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_UnionBattlePointReward();
		}

		return m_Instance;
	}

	// 初始化.

    public void Init()
    {
        // Clearing comes first because loading only adds entries: an ID left over from an earlier
        // load would make _addItem report a repeat.
        m_Data.Clear();
        ConfFact.ReqConf("UnionBattlePointReward.unity3d" , GetInstance().LoadData);
    }
	
	// 得到数据.
    public override void LoadData(string szText)
    {
        string[][] tables = SystemTextManager.GetTableArray(szText);
        // Data starts at row 3, and row 0 is not read here. Rows 1 and 2 are checked at each
        // column to decide whether to skip it, and they supply the text for error messages.
        for (int nRow = 3; nRow < tables.Length; nRow++)
        {
            if (tables[nRow][0].Equals("\n"))
            {
                continue;
            }

            CData_UnionBattlePointReward_Element element = new CData_UnionBattlePointReward_Element();
            element.SetError(false);

            // Column cursor shared by every field. It moves one step per field, plus one more when
            // the column is blank in both header rows. So with column 0 blank, the ID comes from
            // column 1, the next field from column 2, and so on.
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
                // Because the test is greater-than, an index equal to the header length passes and
                // the next read throws IndexOutOfRangeException, which the handler below catches by
                // skipping the row.
                if (ncolms > tables[1].Length)
                {
                    continue;
                }

                data = tables[nRow][ncolms];
                data = data.Replace("\n", "");
                // Convert.ToInt32 throws FormatException on empty or non-numeric text, which the
                // handler below answers by ending the load. It throws OverflowException on values
                // outside the int range, which no handler here catches.
                element.m_RewardID = Convert.ToInt32(data);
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
                element.m_NeedUnionBattlePoint = Convert.ToInt32(data);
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
                element.m_RewardItem1 = SystemOperation.StringToIntArr (SystemTextManager.OnGetStringArray(data, ';'));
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
                element.m_RewardItem2 = SystemOperation.StringToIntArr (SystemTextManager.OnGetStringArray(data, ';'));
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
                element.m_RewardItem3 = SystemOperation.StringToIntArr (SystemTextManager.OnGetStringArray(data, ';'));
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
                element.m_RewardItem4 = SystemOperation.StringToIntArr (SystemTextManager.OnGetStringArray(data, ';'));
                ncolms ++;
                // A repeated ID makes _addItem return false and ends the loop. Rows stored before
                // it stay, and no later row is read.
                bool bInsert = _addItem(element.m_RewardID , element);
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
                string chError = "error:table[UnionBattlePointReward]row[" + chCol1 + "] line[" + nRow + "] data[" + chErrData + "] change[" + chCol2 + "]error!";
                UnityEngine.Debug.LogError(chError);
                chError = e.Message;
                break;
            }
            catch (IndexOutOfRangeException)
            {
                // Unlike a bad number, a column-count problem costs only this row, and the loop
                // goes on with the next one.
                UnityEngine.Debug.LogError("error:table[UnionBattlePointReward] line[" + nRow + "] column count error!");
                continue;
            }

            // 读取数据数量不能为0 , 否则认为出错.
            if (0 == m_Data.Count)
            {
                string chError = "error:table[UnionBattlePointReward size =0 error!";
                UnityEngine.Debug.LogError(chError);
                break;
            }
        }
    }
	
	// 添加数据.
    bool _addItem(int RewardID, CData_UnionBattlePointReward_Element element)
	{
        if (m_Data.ContainsKey(RewardID))
        {
            string chError = "error:table[UnionBattlePointReward]RewardID[" + RewardID + "] repeat error!";
            UnityEngine.Debug.LogError(chError);
            return false;
        }
        
        m_Data[RewardID] = element;
        return true;
	}
	
	// 得到全部.
    public Dictionary<int, CData_UnionBattlePointReward_Element> GetAll()
	{
	    return m_Data;
	}
	
	// 得到数据.
    public CData_UnionBattlePointReward_Element GetValue_ByRewardID(int RewardID)
	{
	    if (m_Data.ContainsKey(RewardID))
	    {
	        return m_Data[RewardID];
	    }
	
	    // A miss returns a new default element that is not added to the dictionary, so unknown IDs
	    // neither yield null nor grow the store.
	    CData_UnionBattlePointReward_Element element = new CData_UnionBattlePointReward_Element();
	    return element;
	}

    //加载数据
    public override void LoadData(byte[] bytes)
    {
		Packet sPack = new Packet(bytes);
		// No record count is stored, and the loop ends only when Position reaches Size, so each
		// UnSerialize must consume exactly its own record's bytes.
		while (sPack.Position < sPack.Size)
		{
            CData_UnionBattlePointReward_Element element = new CData_UnionBattlePointReward_Element();
			element.SetError(false);

			element.UnSerialize(sPack);

            // The result of _addItem is ignored here, so a repeated ID is logged and dropped while
            // later records are still read. The text path, by contrast, stops at the first repeat.
            _addItem(element.m_RewardID, element);
		}
    }

    public override void Serialize(ref Packet sPack)
    {
        foreach( KeyValuePair<int ,CData_UnionBattlePointReward_Element> kp in m_Data)
		{
			kp.Value.Serialize(ref sPack);
		}
    }
	

	// 数据.
    Dictionary<int, CData_UnionBattlePointReward_Element> m_Data = new Dictionary<int, CData_UnionBattlePointReward_Element>();
};
