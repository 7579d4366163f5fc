using System;
using LitJson;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using ResMgr;
using UnityEngine;

//公会奉纳
public class CData_UnionSacred_Element
{
	public CData_UnionSacred_Element()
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
    /// Starts true and both loaders set it false, so true marks the fallback element from
    /// GetValue_Bylv.
    /// </summary>
    public bool m_bError = true;     //记录数据合法性

	public int	m_lv;	//资源需要等级
	public int	m_exp;	//奉纳增加的经验
	public int	m_ItemId;	//消耗资源物品类型id
	public int	m_OneTimeUseItemNum;	//今日已使用该道具的数量
	/// <summary>
	/// The rate, gift and contribute fields form four triples, one each for 1, 2, 3 and 10, and are
	/// read and written in that order.
	/// </summary>
	public int	m_1rate;	//1次概率
	public int	m_1gift;	//1次额外增加礼盒量
	public int	m_1contribute;	//1次贡献度
	public int	m_2rate;	//2次概率
	public int	m_2gift;	//2次额外增加礼盒量
	public int	m_2contribute;	//2次贡献度
	public int	m_3rate;	//3次概率
	public int	m_3gift;	//3次额外增加礼盒量
	public int	m_3contribute;	//3次贡献度
	public int	m_10rate;	//10次概率
	public int	m_10gift;	//10次额外增加礼盒量
	public int	m_10contribute;	//10次贡献度

    /// <summary>
    /// Reads the sixteen ints in declaration order; Serialize must write them in exactly this order
    /// because the packet carries only the values.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
		m_lv = sPack.GetInt();
		m_exp = sPack.GetInt();
		m_ItemId = sPack.GetInt();
		m_OneTimeUseItemNum = sPack.GetInt();
		m_1rate = sPack.GetInt();
		m_1gift = sPack.GetInt();
		m_1contribute = sPack.GetInt();
		m_2rate = sPack.GetInt();
		m_2gift = sPack.GetInt();
		m_2contribute = sPack.GetInt();
		m_3rate = sPack.GetInt();
		m_3gift = sPack.GetInt();
		m_3contribute = sPack.GetInt();
		m_10rate = sPack.GetInt();
		m_10gift = sPack.GetInt();
		m_10contribute = sPack.GetInt();
    }

    /// <summary>
    /// Mirrors UnSerialize field for field; m_bError is not written.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
		sPack.PutInt(m_lv);
		sPack.PutInt(m_exp);
		sPack.PutInt(m_ItemId);
		sPack.PutInt(m_OneTimeUseItemNum);
		sPack.PutInt(m_1rate);
		sPack.PutInt(m_1gift);
		sPack.PutInt(m_1contribute);
		sPack.PutInt(m_2rate);
		sPack.PutInt(m_2gift);
		sPack.PutInt(m_2contribute);
		sPack.PutInt(m_3rate);
		sPack.PutInt(m_3gift);
		sPack.PutInt(m_3contribute);
		sPack.PutInt(m_10rate);
		sPack.PutInt(m_10gift);
		sPack.PutInt(m_10contribute);
    }

}

public class CData_UnionSacred : CData_VirBase
{
    public CData_UnionSacred( )
    {
    }

    private static CData_UnionSacred m_Instance = null;
    /// <summary>
    /// Creates the shared instance on first call; Init and a load must run on it before lookups
    /// return table rows.
    /// </summary>
    public static CData_UnionSacred GetInstance()
    {
        if (null == m_Instance)
            m_Instance = new CData_UnionSacred();

        return m_Instance;
    }
	/// <summary>
	/// Keyed by m_lv, so each level may appear only once.
	/// </summary>
	private Dictionary<int,CData_UnionSacred_Element> m_Data = new Dictionary<int,CData_UnionSacred_Element>();

    /// <summary>
    /// LoadData adds without clearing, so without this a reloaded level would count as a duplicate
    /// and stop the text load.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();

        ConfFact.ReqConf("UnionSacred.unity3d", CData_UnionSacred.GetInstance().LoadData);
    }

    public override void LoadData(string szText)
    {
        string[][] tableArray = SystemTextManager.GetTableArray(szText);

        for (int line = 3; line < tableArray.Length; line++)
        {
            // Lines whose first cell is only a newline are skipped as empty.
            if (tableArray[line][0].Equals("\n"))
                continue;

            // One element per line, marked valid up front; it reaches m_Data only if every block
            // below completes and _addItem accepts it.
            CData_UnionSacred_Element pEle = new CData_UnionSacred_Element();
            pEle.SetError(false);
            // row counts columns, not lines; with no blank header columns m_lv is column 0, m_exp
            // 1, m_ItemId 2 and so on up to m_10contribute at column 15.
            int row = 0;

            {
                try
                {
                    string strValueAttr = tableArray[1][row];
                    string strValueType = tableArray[2][row];
                    // When both header cells of the current column are empty, exactly one column
                    // is skipped; with two adjacent blank columns the second is read as the value,
                    // and an empty cell there fails Convert.ToInt32 with FormatException.
                    if (strValueAttr == "" && strValueType == "")
                    {
                        row++;
                    }

                    // Past this bound, continue abandons the current line, so pEle is not stored
                    // and the next line starts.
                    if (row > tableArray[1].Length)
                        continue;

                    string strValue = tableArray[line][row];
                    // Only this first field strips '\n' from its cell before conversion.
                    strValue = strValue.Replace("\n", "");

					pEle.m_lv = Convert.ToInt32(strValue);
					row++;
                }
				catch (FormatException fe)
				{
					// On FormatException the log names the column header, line index, cell text
					// and column type, and break leaves the line loop, so every remaining line
					// stays unloaded.
					string strValue = tableArray[line][row];
					string _strValueAttr = tableArray[1][row];
					string _strValueType = tableArray[2][row];
					string strText = "error:table[UnionSacred]row[" + _strValueAttr + "] line[" + line + "] data[" + strValue + "] change[" + _strValueType + "]error!";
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

					// Only FormatException is caught; a value beyond the int range throws
					// OverflowException, and a line shorter than the headers throws
					// IndexOutOfRangeException, both out of LoadData.
					pEle.m_exp = Convert.ToInt32(strValue);
					row++;
                }
				catch (FormatException fe)
				{
					string strValue = tableArray[line][row];
					string _strValueAttr = tableArray[1][row];
					string _strValueType = tableArray[2][row];
					string strText = "error:table[UnionSacred]row[" + _strValueAttr + "] line[" + line + "] data[" + strValue + "] change[" + _strValueType + "]error!";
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

                    // If the headers of column 2 were both empty, this block would skip it and
                    // read m_ItemId from column 3, shifting every later field one column right so
                    // m_10contribute comes from column 16.
                    string strValue = tableArray[line][row];

					pEle.m_ItemId = Convert.ToInt32(strValue);
					row++;
                }
				catch (FormatException fe)
				{
					string strValue = tableArray[line][row];
					string _strValueAttr = tableArray[1][row];
					string _strValueType = tableArray[2][row];
					string strText = "error:table[UnionSacred]row[" + _strValueAttr + "] line[" + line + "] data[" + strValue + "] change[" + _strValueType + "]error!";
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

					pEle.m_OneTimeUseItemNum = Convert.ToInt32(strValue);
					// Each block ends with row++ so the next block starts at the following column;
					// without it two fields would read the same cell.
					row++;
                }
				catch (FormatException fe)
				{
					string strValue = tableArray[line][row];
					string _strValueAttr = tableArray[1][row];
					string _strValueType = tableArray[2][row];
					string strText = "error:table[UnionSacred]row[" + _strValueAttr + "] line[" + line + "] data[" + strValue + "] change[" + _strValueType + "]error!";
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

					// First of the four triples, at columns 4 to 6 when no header column is blank.
					pEle.m_1rate = Convert.ToInt32(strValue);
					row++;
                }
				catch (FormatException fe)
				{
					string strValue = tableArray[line][row];
					string _strValueAttr = tableArray[1][row];
					string _strValueType = tableArray[2][row];
					string strText = "error:table[UnionSacred]row[" + _strValueAttr + "] line[" + line + "] data[" + strValue + "] change[" + _strValueType + "]error!";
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

					pEle.m_1gift = Convert.ToInt32(strValue);
					row++;
                }
				catch (FormatException fe)
				{
					string strValue = tableArray[line][row];
					string _strValueAttr = tableArray[1][row];
					string _strValueType = tableArray[2][row];
					string strText = "error:table[UnionSacred]row[" + _strValueAttr + "] line[" + line + "] data[" + strValue + "] change[" + _strValueType + "]error!";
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

					pEle.m_1contribute = Convert.ToInt32(strValue);
					row++;
                }
				catch (FormatException fe)
				{
					string strValue = tableArray[line][row];
					string _strValueAttr = tableArray[1][row];
					string _strValueType = tableArray[2][row];
					string strText = "error:table[UnionSacred]row[" + _strValueAttr + "] line[" + line + "] data[" + strValue + "] change[" + _strValueType + "]error!";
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

					// Second triple, starting at column 7 when no header column is blank.
					pEle.m_2rate = Convert.ToInt32(strValue);
					row++;
                }
				catch (FormatException fe)
				{
					string strValue = tableArray[line][row];
					string _strValueAttr = tableArray[1][row];
					string _strValueType = tableArray[2][row];
					string strText = "error:table[UnionSacred]row[" + _strValueAttr + "] line[" + line + "] data[" + strValue + "] change[" + _strValueType + "]error!";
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

					pEle.m_2gift = Convert.ToInt32(strValue);
					row++;
                }
				catch (FormatException fe)
				{
					string strValue = tableArray[line][row];
					string _strValueAttr = tableArray[1][row];
					string _strValueType = tableArray[2][row];
					string strText = "error:table[UnionSacred]row[" + _strValueAttr + "] line[" + line + "] data[" + strValue + "] change[" + _strValueType + "]error!";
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

					pEle.m_2contribute = Convert.ToInt32(strValue);
					row++;
                }
				catch (FormatException fe)
				{
					string strValue = tableArray[line][row];
					string _strValueAttr = tableArray[1][row];
					string _strValueType = tableArray[2][row];
					string strText = "error:table[UnionSacred]row[" + _strValueAttr + "] line[" + line + "] data[" + strValue + "] change[" + _strValueType + "]error!";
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

					// Third triple, starting at column 10 under the same assumption.
					pEle.m_3rate = Convert.ToInt32(strValue);
					row++;
                }
				catch (FormatException fe)
				{
					string strValue = tableArray[line][row];
					string _strValueAttr = tableArray[1][row];
					string _strValueType = tableArray[2][row];
					string strText = "error:table[UnionSacred]row[" + _strValueAttr + "] line[" + line + "] data[" + strValue + "] change[" + _strValueType + "]error!";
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

					pEle.m_3gift = Convert.ToInt32(strValue);
					row++;
                }
				catch (FormatException fe)
				{
					string strValue = tableArray[line][row];
					string _strValueAttr = tableArray[1][row];
					string _strValueType = tableArray[2][row];
					string strText = "error:table[UnionSacred]row[" + _strValueAttr + "] line[" + line + "] data[" + strValue + "] change[" + _strValueType + "]error!";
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

					pEle.m_3contribute = Convert.ToInt32(strValue);
					row++;
                }
				catch (FormatException fe)
				{
					string strValue = tableArray[line][row];
					string _strValueAttr = tableArray[1][row];
					string _strValueType = tableArray[2][row];
					string strText = "error:table[UnionSacred]row[" + _strValueAttr + "] line[" + line + "] data[" + strValue + "] change[" + _strValueType + "]error!";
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

					// Last triple, at columns 13 to 15.
					pEle.m_10rate = Convert.ToInt32(strValue);
					row++;
                }
				catch (FormatException fe)
				{
					string strValue = tableArray[line][row];
					string _strValueAttr = tableArray[1][row];
					string _strValueType = tableArray[2][row];
					string strText = "error:table[UnionSacred]row[" + _strValueAttr + "] line[" + line + "] data[" + strValue + "] change[" + _strValueType + "]error!";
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

					pEle.m_10gift = Convert.ToInt32(strValue);
					row++;
                }
				catch (FormatException fe)
				{
					string strValue = tableArray[line][row];
					string _strValueAttr = tableArray[1][row];
					string _strValueType = tableArray[2][row];
					string strText = "error:table[UnionSacred]row[" + _strValueAttr + "] line[" + line + "] data[" + strValue + "] change[" + _strValueType + "]error!";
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

					// m_10contribute is the last column read; any further cells on the line are
					// ignored.
					pEle.m_10contribute = Convert.ToInt32(strValue);
					row++;
                }
				catch (FormatException fe)
				{
					// A failure in this last column still discards the whole line and stops the
					// loop, even though every other field parsed.
					string strValue = tableArray[line][row];
					string _strValueAttr = tableArray[1][row];
					string _strValueType = tableArray[2][row];
					string strText = "error:table[UnionSacred]row[" + _strValueAttr + "] line[" + line + "] data[" + strValue + "] change[" + _strValueType + "]error!";
					Debug.LogError(strText);
					strText = fe.Message;
					break;
				}
            }

			// A level seen twice ends the load here, keeping the rows before it and leaving the
			// rest unread.
			if (!this._addItem( pEle.m_lv, pEle ) )
				break;
        }//end for

        // Logs when nothing was stored, which also results when the first data line fails.
        if (m_Data.Count == 0)
        {
            string strText = "error:table[UnionSacred size =0 error!";
            Debug.LogError(strText);
        }
    }

	/// <summary>
	/// Checks only the key; a repeated level is logged and refused, and the first element for that
	/// level stays.
	/// </summary>
	bool _addItem(int lv, CData_UnionSacred_Element element)
	{
		if (m_Data.ContainsKey(lv))
		{
			string strText = "error:table[UnionSacred]lv["+lv+"] repeat error!";
			Debug.LogError(strText);
			return false;
		}

		m_Data[lv] = element;
		return true;
	}
	/// <summary>
	/// Returns the live dictionary, so callers that modify it change the shared table.
	/// </summary>
	public Dictionary<int, CData_UnionSacred_Element> GetAll()
	{
		return m_Data;
	}
	/// <summary>
	/// An unknown level gives a new element with every int 0 and m_bError true, and it is not added
	/// to the store.
	/// </summary>
	public CData_UnionSacred_Element GetValue_Bylv( int lv)
	{
		if (m_Data.ContainsKey(lv ))
        {
            return m_Data[lv];
        }
        CData_UnionSacred_Element tmp = new CData_UnionSacred_Element();
        return tmp;
	}
	/// <summary>
	/// Each pass consumes one element of sixteen ints until Position reaches Size; the _addItem
	/// result is ignored, so a repeated level is logged and reading continues.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		Packet pack = new Packet(bytes);
		while (pack.Position < pack.Size)
        {
            CData_UnionSacred_Element pEle = new CData_UnionSacred_Element();
            pEle.SetError(false);
            pEle.UnSerialize(pack);
			this._addItem(pEle.m_lv, pEle);
        }
	}
	/// <summary>
	/// Writes each element in dictionary enumeration order with nothing between them;
	/// LoadData(byte[]) can split them again because every element is a fixed sixteen ints.
	/// </summary>
	public override void Serialize(ref Packet sPack)
    {
		foreach(var d in m_Data)
        {
            d.Value.Serialize(ref sPack);
        }
    }
}
