/*
 * Keeps month-card sign-in rewards in a two-level dictionary, first by card type and then by day
 * count, inside one singleton instance. Init clears it and requests "MonthReward.unity3d" with
 * LoadData as the callback. The text loader parses seven integer columns per row and the byte
 * loader reads seven ints per element; both store through _addItem, which creates the inner
 * dictionary for a new type and rejects a repeated type/day pair. GetValue_ByTypeAndDays returns
 * one reward, GetValue_ByType returns all days of one type, and Serialize flattens both levels
 * back into a Packet.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 月卡签到配置表
/// </summary>
public class CData_MonthReward_Element
{
    //读表是否出错
    public bool m_bError = true;
    /// <summary>
    /// The loaders set this flag to false; the fallback element from GetValue_ByTypeAndDays keeps
    /// the default true.
    /// </summary>
    public bool GetError()
    {
        return m_bError;
    }
    public void SetError(bool bError)
    {
        m_bError = bError;
    }
    //月卡类型id
    public int m_Type;
    //月卡签到天数
    public int m_Days;
    //月卡物品ID1精力2体力3钻石
    public int m_ItemID;
    //物品数量
    public int m_ItemNum;
    //钻石返还
    public int m_DiamondReward;
    //VIP必须达到的等级才可领取
    public int m_VipLimit;
    //价值钻石
    public int m_NeedNum;

    /// <summary>
    /// Reads seven ints in the order Serialize writes them, and the byte loader relies on each
    /// element being exactly these seven values.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_Type = sPack.GetInt();
		m_Days = sPack.GetInt();
		m_ItemID = sPack.GetInt();
		m_ItemNum = sPack.GetInt();
		m_DiamondReward = sPack.GetInt();
		m_VipLimit = sPack.GetInt();
		m_NeedNum = sPack.GetInt();
    }
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_Type);
		sPack.PutInt(m_Days);
		sPack.PutInt(m_ItemID);
		sPack.PutInt(m_ItemNum);
		sPack.PutInt(m_DiamondReward);
		sPack.PutInt(m_VipLimit);
		sPack.PutInt(m_NeedNum);
    }
}
public class CData_MonthReward : CData_VirBase
{
    //GetInstance专用
    private static CData_MonthReward m_Instance;
    public static CData_MonthReward GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_MonthReward();
        }
        return m_Instance;
    }
    //读表初始化
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("MonthReward.unity3d", GetInstance().LoadData);
    }
    //读表
    public override void LoadData(System.String szText)
    {
        string[][] table = SystemTextManager.GetTableArray(szText);
        // Rows 1 and 2 act as type and name headers; data starts at row 3.
        for (int line = 3; line < table.Length; line++)
        {
            if (table[line][0].Equals("\n"))
            {
                continue;
            }
            CData_MonthReward_Element info = new CData_MonthReward_Element();
            info.SetError(false);
            int rowIndex = 0;
            try
            {
                //月卡类型id int
                string str_FieldType = table[1][rowIndex];
                string str_FieldName = table[2][rowIndex];
                // When both headers are empty the column counts as blank and is skipped once
                // before the cell is read.
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                string str_Data = table[line][rowIndex];
                // Line breaks are stripped only from this first cell; later cells go to
                // Convert.ToInt32 unchanged, and an empty or non-numeric cell throws
                // FormatException.
                str_Data = str_Data.Replace("\n", "");
                info.m_Type = System.Convert.ToInt32(str_Data);
                rowIndex++;
                //月卡签到天数 int
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                info.m_Days = System.Convert.ToInt32(str_Data);
                rowIndex++;
                //月卡物品ID1精力2体力3钻石 int
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                info.m_ItemID = System.Convert.ToInt32(str_Data);
                rowIndex++;
                //物品数量 int
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                info.m_ItemNum = System.Convert.ToInt32(str_Data);
                rowIndex++;
                //钻石返还 int
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                info.m_DiamondReward = System.Convert.ToInt32(str_Data);
                rowIndex++;
                //VIP必须达到的等级才可领取 int
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                info.m_VipLimit = System.Convert.ToInt32(str_Data);
                rowIndex++;
                //价值钻石 int
                str_FieldType = table[1][rowIndex];
                str_FieldName = table[2][rowIndex];
                if (str_FieldType == "" && str_FieldName == "") rowIndex++;       //客户端处理，直接忽略多余列
                if (rowIndex > table[1].Length) continue;   //默认向下兼容，不再有客户端处理多项处理
                str_Data = table[line][rowIndex];
                info.m_NeedNum = System.Convert.ToInt32(str_Data);
                rowIndex++;

                // The key is the pair (type, days); a repeated pair makes _addItem return false,
                // and this break ends the text load.
                if (!_addItem(info.m_Type, info.m_Days, info))
                {
                    break;
                }
            }
            catch (FormatException)
            {
                // Logs the failing column's cell and headers, which rowIndex still points at, then
                // stops reading further rows.
                string cell = table[line][rowIndex];
                string rowTitle = table[1][rowIndex];
                string sChangeType = table[2][rowIndex];
                string str = "error:table[MonthReward]row[" + rowTitle + "] line[" + line + "] data[" + cell + "] change[" + sChangeType + "]error!";
                Debug.LogError(str);
                break;
            }
            if (m_Data.Count == 0)
            {
                string str = "error:table[MonthReward size =0 error!";
                Debug.LogError(str);
                break;
            }
        }
    }
    /// <summary>
    /// For a new type an empty inner dictionary is created first; for a known type the day is
    /// checked inside it. For example, rows (1,1), (1,2) and (2,1) give {1: {1, 2}, 2: {1}}, and a
    /// later (1,2) is logged and rejected.
    /// </summary>
    private bool _addItem(int Type, int Days, CData_MonthReward_Element element)
    {
		int iKey2 = Days;
        if (m_Data.ContainsKey(Type))
        {
			Dictionary<int, CData_MonthReward_Element> subDic = m_Data[Type];
            if (subDic.ContainsKey(iKey2))
			{
				string str = "error:table[MonthReward]Type[" + Type + "]Days[" + Days + "] repeat error!";
				Debug.LogError(str);
				return false;
			}
        }
		else
        {
            m_Data[Type] = new Dictionary<int , CData_MonthReward_Element>();
        }
		// Reached for a new type or for a new day within a known type; both levels exist at this
		// point.
		m_Data[Type][iKey2] = element;
        return true;
    }
    /// <summary>
    /// Returns the live outer dictionary, so changes made by a caller affect later lookups.
    /// </summary>
    public Dictionary<int , Dictionary<int, CData_MonthReward_Element>> GetAll()
    {
        return m_Data;
    }
    /// <summary>
    /// Both the type and the day must be present; otherwise a new element with m_bError still true
    /// is returned and not stored.
    /// </summary>
    public CData_MonthReward_Element GetValue_ByTypeAndDays(int Type, int Days)
    {
		if (m_Data.ContainsKey(Type))
		{
			Dictionary<int, CData_MonthReward_Element> subDic = m_Data[Type];
			int iKey2 = Days;
			if (subDic.ContainsKey(iKey2))
			{
				return subDic[iKey2];
			}
		}
        CData_MonthReward_Element info = new CData_MonthReward_Element();
        return info;
    }
	/// <summary>
	/// For a known type this returns the stored inner dictionary itself; otherwise it returns a new
	/// empty one that is not added to m_Data.
	/// </summary>
	public Dictionary<int, CData_MonthReward_Element> GetValue_ByType(int Type)
	{
		if (m_Data.ContainsKey(Type))
		{
			return m_Data[Type];
		}
		Dictionary<int, CData_MonthReward_Element> info = new Dictionary<int, CData_MonthReward_Element>();
		return info;
	}

    //数据对象
    private Dictionary<int , Dictionary<int, CData_MonthReward_Element>> m_Data = new Dictionary<int , Dictionary<int, CData_MonthReward_Element>>();

    //二进制存取
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_MonthReward_Element element = new CData_MonthReward_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            // The return value is ignored, so a repeated type/day pair is skipped while reading
            // goes on.
            _addItem(element.m_Type, element.m_Days, element);
        }
    }
    //存入表
    public override void Serialize(ref Packet sPack)
    {
		// Flattens the nested dictionaries in enumeration order without writing any grouping or
		// count; on load, _addItem rebuilds the grouping from each element's m_Type and m_Days.
		foreach (KeyValuePair<int , Dictionary<int, CData_MonthReward_Element>> pair in m_Data)
        {
            Dictionary<int, CData_MonthReward_Element> subDic = pair.Value;
            foreach (KeyValuePair<int, CData_MonthReward_Element> subPair in subDic)
            {
                CData_MonthReward_Element element = subPair.Value;
                element.Serialize(ref sPack);
            }
		}
    }
}
