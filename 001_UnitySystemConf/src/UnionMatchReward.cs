using System;
using LitJson;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using ResMgr;
using UnityEngine;

//公会冠军赛排名奖励
public class CData_UnionMatchReward_Element
{
	public CData_UnionMatchReward_Element()
	{

	}
    public bool GetError()
    {
        return m_bError;
    }
    public void SetError(bool bError)
    {
        m_bError = bError;
    }
    /// <summary>
    /// Defaults to true and both loaders set it false, so true marks the fallback element returned
    /// for an unknown key.
    /// </summary>
    public bool m_bError = true;     //记录数据合法性

	public int	m_MatchType;
	public int	m_Rank;	//名次
	public int	m_RewardDiamond;	//钻石奖励
	public int	m_RewardMoney51;	//金币奖励
	/// <summary>
	/// The three item arrays come from ';'-separated cells in the text table and travel as int
	/// arrays in the packet form.
	/// </summary>
	public int[]	m_RewardItem1;	//道具1
	public int[]	m_RewardItem2;	//道具2
	public int[]	m_RewardItem3;	//道具3
	public string	m_EmailTitle;	//邮件标题
	public string	m_EmailDoc;	//邮件正文
	public int	m_Time;	//邮件发放时间

    /// <summary>
    /// Field order here must match Serialize exactly, because the packet holds only values, with no
    /// names or element count.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
		m_MatchType = sPack.GetInt();
		m_Rank = sPack.GetInt();
		m_RewardDiamond = sPack.GetInt();
		m_RewardMoney51 = sPack.GetInt();
		m_RewardItem1 = sPack.GetIntAry1();
		m_RewardItem2 = sPack.GetIntAry1();
		m_RewardItem3 = sPack.GetIntAry1();
		m_EmailTitle = sPack.GetString();
		m_EmailDoc = sPack.GetString();
		m_Time = sPack.GetInt();
    }

    public void Serialize(ref Packet sPack)
    {
		sPack.PutInt(m_MatchType);
		sPack.PutInt(m_Rank);
		sPack.PutInt(m_RewardDiamond);
		sPack.PutInt(m_RewardMoney51);
		sPack.PutIntAry1(m_RewardItem1);
		sPack.PutIntAry1(m_RewardItem2);
		sPack.PutIntAry1(m_RewardItem3);
		sPack.PutStringNoZeroEnd(m_EmailTitle);
		sPack.PutStringNoZeroEnd(m_EmailDoc);
		sPack.PutInt(m_Time);
    }

}

public class CData_UnionMatchReward : CData_VirBase
{
    public CData_UnionMatchReward( )
    {
    }

    private static CData_UnionMatchReward m_Instance = null;
    /// <summary>
    /// Creates the instance on the first call and returns that same object afterwards; Init is what
    /// fills it.
    /// </summary>
    public static CData_UnionMatchReward GetInstance()
    {
        if (null == m_Instance)
            m_Instance = new CData_UnionMatchReward();

        return m_Instance;
    }
	/// <summary>
	/// Outer key m_MatchType, inner key m_Rank; for example rows (1,1), (1,2) and (2,1) give two
	/// outer entries holding two and one elements.
	/// </summary>
	private Dictionary<int,Dictionary<int,CData_UnionMatchReward_Element>> m_Data = new Dictionary<int,Dictionary<int,CData_UnionMatchReward_Element>>();

    /// <summary>
    /// LoadData adds without clearing, so without this a reload would meet its own keys as
    /// duplicates and stop at the first one.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();

        ConfFact.ReqConf("UnionMatchReward.unity3d", CData_UnionMatchReward.GetInstance().LoadData);
    }

    public override void LoadData(string szText)
    {
        string[][] tableArray = SystemTextManager.GetTableArray(szText);

        for (int line = 3; line < tableArray.Length; line++)
        {
            if (tableArray[line][0].Equals("\n"))
                continue;

            CData_UnionMatchReward_Element pEle = new CData_UnionMatchReward_Element();
            pEle.SetError(false);
            // Despite its name, row is the column index within the current line; each block below
            // reads one column and advances it by one on success.
            int row = 0;

            {
                try
                {
                    string strValueAttr = tableArray[1][row];
                    string strValueType = tableArray[2][row];
                    // Only one blank column is stepped over per field; a second adjacent blank
                    // column would be read as this field's value.
                    if (strValueAttr == "" && strValueType == "")
                    {
                        row++;
                    }

                    // Past this bound, continue moves the loop to the next table line, so the
                    // half-built element is dropped without being stored.
                    if (row > tableArray[1].Length)
                        continue;

                    string strValue = tableArray[line][row];
                    // Only this first column has '\n' removed before conversion; later cells are
                    // converted as read.
                    strValue = strValue.Replace("\n", "");

					pEle.m_MatchType = Convert.ToInt32(strValue);
					row++;
                }
				catch (FormatException fe)
				{
					// A non-numeric cell makes Convert.ToInt32 throw FormatException; the log
					// names the column header, line, cell text and column type, and break then
					// ends the whole line loop, so later lines stay unloaded while rows already
					// stored remain.
					string strValue = tableArray[line][row];
					string _strValueAttr = tableArray[1][row];
					string _strValueType = tableArray[2][row];
					string strText = "error:table[UnionMatchReward]row[" + _strValueAttr + "] line[" + line + "] data[" + strValue + "] change[" + _strValueType + "]error!";
					Debug.LogError(strText);
					strText = fe.Message;
					break;
				}
            }

            {
                try
                {
                    string strValueAttr = tableArray[1][row];
                    string strValueType = tableArray[2][row];
                    if (strValueAttr == "" && strValueType == "")
                    {
                        row++;
                    }

                    if (row > tableArray[1].Length)
                        continue;

                    string strValue = tableArray[line][row];

					// Only FormatException is caught; a number outside the int range raises
					// OverflowException, and a line shorter than the headers raises
					// IndexOutOfRangeException, and either leaves LoadData uncaught.
					pEle.m_Rank = Convert.ToInt32(strValue);
					row++;
                }
				catch (FormatException fe)
				{
					string strValue = tableArray[line][row];
					string _strValueAttr = tableArray[1][row];
					string _strValueType = tableArray[2][row];
					string strText = "error:table[UnionMatchReward]row[" + _strValueAttr + "] line[" + line + "] data[" + strValue + "] change[" + _strValueType + "]error!";
					Debug.LogError(strText);
					strText = fe.Message;
					break;
				}
            }

            {
                try
                {
                    string strValueAttr = tableArray[1][row];
                    string strValueType = tableArray[2][row];
                    // With no blank header columns the fields sit in columns 0 to 9; if column 2
                    // had an empty name and type, this block would skip it and read
                    // m_RewardDiamond from column 3, shifting every later field right by one.
                    if (strValueAttr == "" && strValueType == "")
                    {
                        row++;
                    }

                    if (row > tableArray[1].Length)
                        continue;

                    string strValue = tableArray[line][row];

					pEle.m_RewardDiamond = Convert.ToInt32(strValue);
					row++;
                }
				catch (FormatException fe)
				{
					string strValue = tableArray[line][row];
					string _strValueAttr = tableArray[1][row];
					string _strValueType = tableArray[2][row];
					string strText = "error:table[UnionMatchReward]row[" + _strValueAttr + "] line[" + line + "] data[" + strValue + "] change[" + _strValueType + "]error!";
					Debug.LogError(strText);
					strText = fe.Message;
					break;
				}
            }

            {
                try
                {
                    string strValueAttr = tableArray[1][row];
                    string strValueType = tableArray[2][row];
                    if (strValueAttr == "" && strValueType == "")
                    {
                        row++;
                    }

                    if (row > tableArray[1].Length)
                        continue;

                    string strValue = tableArray[line][row];

					pEle.m_RewardMoney51 = Convert.ToInt32(strValue);
					row++;
                }
				catch (FormatException fe)
				{
					string strValue = tableArray[line][row];
					string _strValueAttr = tableArray[1][row];
					string _strValueType = tableArray[2][row];
					string strText = "error:table[UnionMatchReward]row[" + _strValueAttr + "] line[" + line + "] data[" + strValue + "] change[" + _strValueType + "]error!";
					Debug.LogError(strText);
					strText = fe.Message;
					break;
				}
            }

            {
                try
                {
                    string strValueAttr = tableArray[1][row];
                    string strValueType = tableArray[2][row];
                    if (strValueAttr == "" && strValueType == "")
                    {
                        row++;
                    }

                    if (row > tableArray[1].Length)
                        continue;

                    string strValue = tableArray[line][row];

					// The cell is split on ';' and turned into an int array by the
					// SystemTextManager and SystemOperation helpers.
					pEle.m_RewardItem1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strValue, ';'));
					row++;
                }
				catch (FormatException fe)
				{
					string strValue = tableArray[line][row];
					string _strValueAttr = tableArray[1][row];
					string _strValueType = tableArray[2][row];
					string strText = "error:table[UnionMatchReward]row[" + _strValueAttr + "] line[" + line + "] data[" + strValue + "] change[" + _strValueType + "]error!";
					Debug.LogError(strText);
					strText = fe.Message;
					break;
				}
            }

            {
                try
                {
                    string strValueAttr = tableArray[1][row];
                    string strValueType = tableArray[2][row];
                    if (strValueAttr == "" && strValueType == "")
                    {
                        row++;
                    }

                    if (row > tableArray[1].Length)
                        continue;

                    string strValue = tableArray[line][row];

					pEle.m_RewardItem2 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strValue, ';'));
					row++;
                }
				catch (FormatException fe)
				{
					string strValue = tableArray[line][row];
					string _strValueAttr = tableArray[1][row];
					string _strValueType = tableArray[2][row];
					string strText = "error:table[UnionMatchReward]row[" + _strValueAttr + "] line[" + line + "] data[" + strValue + "] change[" + _strValueType + "]error!";
					Debug.LogError(strText);
					strText = fe.Message;
					break;
				}
            }

            {
                try
                {
                    string strValueAttr = tableArray[1][row];
                    string strValueType = tableArray[2][row];
                    if (strValueAttr == "" && strValueType == "")
                    {
                        row++;
                    }

                    if (row > tableArray[1].Length)
                        continue;

                    string strValue = tableArray[line][row];

					pEle.m_RewardItem3 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strValue, ';'));
					row++;
                }
				catch (FormatException fe)
				{
					string strValue = tableArray[line][row];
					string _strValueAttr = tableArray[1][row];
					string _strValueType = tableArray[2][row];
					string strText = "error:table[UnionMatchReward]row[" + _strValueAttr + "] line[" + line + "] data[" + strValue + "] change[" + _strValueType + "]error!";
					Debug.LogError(strText);
					strText = fe.Message;
					break;
				}
            }

            {
                try
                {
                    string strValueAttr = tableArray[1][row];
                    string strValueType = tableArray[2][row];
                    if (strValueAttr == "" && strValueType == "")
                    {
                        row++;
                    }

                    if (row > tableArray[1].Length)
                        continue;

                    string strValue = tableArray[line][row];

					// Title and body are stored as read, with no conversion, so the value itself
					// cannot trigger this block's FormatException handler.
					pEle.m_EmailTitle = strValue;
					row++;
                }
				catch (FormatException fe)
				{
					string strValue = tableArray[line][row];
					string _strValueAttr = tableArray[1][row];
					string _strValueType = tableArray[2][row];
					string strText = "error:table[UnionMatchReward]row[" + _strValueAttr + "] line[" + line + "] data[" + strValue + "] change[" + _strValueType + "]error!";
					Debug.LogError(strText);
					strText = fe.Message;
					break;
				}
            }

            {
                try
                {
                    string strValueAttr = tableArray[1][row];
                    string strValueType = tableArray[2][row];
                    if (strValueAttr == "" && strValueType == "")
                    {
                        row++;
                    }

                    if (row > tableArray[1].Length)
                        continue;

                    string strValue = tableArray[line][row];

					pEle.m_EmailDoc = strValue;
					row++;
                }
				catch (FormatException fe)
				{
					string strValue = tableArray[line][row];
					string _strValueAttr = tableArray[1][row];
					string _strValueType = tableArray[2][row];
					string strText = "error:table[UnionMatchReward]row[" + _strValueAttr + "] line[" + line + "] data[" + strValue + "] change[" + _strValueType + "]error!";
					Debug.LogError(strText);
					strText = fe.Message;
					break;
				}
            }

            {
                try
                {
                    string strValueAttr = tableArray[1][row];
                    string strValueType = tableArray[2][row];
                    if (strValueAttr == "" && strValueType == "")
                    {
                        row++;
                    }

                    if (row > tableArray[1].Length)
                        continue;

                    string strValue = tableArray[line][row];

					// m_Time is the last column read; any further cells on the line are ignored.
					pEle.m_Time = Convert.ToInt32(strValue);
					row++;
                }
				catch (FormatException fe)
				{
					string strValue = tableArray[line][row];
					string _strValueAttr = tableArray[1][row];
					string _strValueType = tableArray[2][row];
					string strText = "error:table[UnionMatchReward]row[" + _strValueAttr + "] line[" + line + "] data[" + strValue + "] change[" + _strValueType + "]error!";
					Debug.LogError(strText);
					strText = fe.Message;
					break;
				}
            }

			// A repeated match type and rank pair ends loading here; rows stored before it stay,
			// and lines after it are not read.
			if (!this._addItem( pEle.m_MatchType,pEle.m_Rank, pEle ) )
				break;
        }//end for

        // Reports an empty store, which also results when the first data line fails or is a
        // duplicate of nothing loaded.
        if (m_Data.Count == 0)
        {
            string strText = "error:table[UnionMatchReward size =0 error!";
            Debug.LogError(strText);
        }
    }

	/// <summary>
	/// Creates the inner dictionary on the first rank seen for a match type; a rank already under
	/// that type is logged and refused, leaving the earlier element in place.
	/// </summary>
	bool _addItem(int MatchType,int Rank, CData_UnionMatchReward_Element element)
	{
		int _valueKey_0 = Rank;
		if (m_Data.ContainsKey(MatchType))
	    {
	        Dictionary<int,CData_UnionMatchReward_Element> Dic = m_Data[MatchType];
	        if (Dic.ContainsKey(_valueKey_0))
	        {
	            string strText = "error:table[UnionMatchReward]MatchType[" + MatchType + "]Rank[" + Rank + "] repeat error!";
				Debug.LogError(strText);
	            return false;
	        }
	    }
		else
		{
			m_Data[MatchType] = new Dictionary<int,CData_UnionMatchReward_Element>();
		}
        
        m_Data[MatchType][_valueKey_0] = element;

        return true;
	}
	/// <summary>
	/// Returns the live store, not a copy, so changes made through it alter the table.
	/// </summary>
	public Dictionary< int,Dictionary<int, CData_UnionMatchReward_Element> > GetAll()
	{
		return m_Data;
	}
	/// <summary>
	/// An unknown match type or rank yields a new element whose m_bError is still true, with
	/// numeric fields 0 and arrays and strings null, so callers should test GetError rather than
	/// null.
	/// </summary>
	public CData_UnionMatchReward_Element GetValue_ByMatchTypeAndRank( int MatchType, int Rank)
	{
		if (m_Data.ContainsKey(MatchType))
	    {
	        Dictionary<int,CData_UnionMatchReward_Element> Dic = m_Data[MatchType];
			int p0 = Rank;
	        if (Dic.ContainsKey(p0))
	        {
	            return Dic[p0];
	        }	    
	    }
        CData_UnionMatchReward_Element tmp = new CData_UnionMatchReward_Element();
        return tmp;
	}
	/// <summary>
	/// Returns the stored inner dictionary itself; an unknown type gives a new empty dictionary
	/// that is not added to the store.
	/// </summary>
	public Dictionary<int,CData_UnionMatchReward_Element> GetValue_ByMatchType( int MatchType)
	{
		if (m_Data.ContainsKey(MatchType))
		{
		    return m_Data[MatchType];
		}
		Dictionary<int,CData_UnionMatchReward_Element> Dict = new Dictionary<int,CData_UnionMatchReward_Element>();
		return Dict;
	}
	/// <summary>
	/// Reads elements back to back until Position reaches Size; here the _addItem result is
	/// ignored, so a duplicate is logged and skipped while reading goes on, and nothing is cleared
	/// first.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		Packet pack = new Packet(bytes);
		while (pack.Position < pack.Size)
        {
            CData_UnionMatchReward_Element pEle = new CData_UnionMatchReward_Element();
            pEle.SetError(false);
            pEle.UnSerialize(pack);
			this._addItem(pEle.m_MatchType,pEle.m_Rank, pEle);
        }
	}
	/// <summary>
	/// Writes every element with no count or separator, match types then ranks in dictionary
	/// enumeration order; LoadData(byte[]) finds the end only by reaching the end of the packet.
	/// </summary>
	public override void Serialize(ref Packet sPack)
    {
		foreach(var d in m_Data)
        {
            foreach (var e in d.Value)
            {
               e.Value.Serialize(ref sPack);
            }
        }
    }
}
