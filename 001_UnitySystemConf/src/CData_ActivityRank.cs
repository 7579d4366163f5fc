/*
 * Loads the activity-rank table into a two-level lookup, keyed first by m_Type and then by
 * m_RankFront, and can write it back out in binary. Rows come either from a binary packet or from
 * a text table. In the binary path the element's UnSerialize reads records until the packet is
 * used up; in the text path the table is parsed column by column. Both paths end in _addItem,
 * which keeps the first record for each key pair. One shared instance holds the data, and Init
 * clears it before requesting the file. Lookups that miss return a fresh element or an empty
 * dictionary rather than null.
 */
using UnityEngine;
using System.Collections.Generic;
   /// <summary>
   /// One table row: 21 integers and two strings, whose order in UnSerialize and Serialize defines
   /// the binary record layout.
   /// </summary>
   public class CData_ActivityRank_Element
{
public int m_Type;
public int m_RankFront;
public int m_RankAfter;
public int m_ActivityTimeStart;
public int m_ActivityTimeEnd;
public int m_IntervalTime;
public int m_TimeSlot1;
public int m_RewardDiamond1;
public int m_RewardMoney1;
public int m_RewardItem11;
public int m_RewardItemNum11;
public int m_RewardItem12;
public int m_RewardItemNum12;
public int m_TimeSlot2;
public int m_RewardDiamond2;
public int m_RewardMoney2;
public int m_RewardItem21;
public int m_RewardItemNum21;
public int m_RewardItem22;
public int m_RewardItemNum22;
public string m_EmailTitle;
public string m_EmailDoc;
public int m_Time;
/// <summary>
/// m_bError starts true and both loaders clear it, so an element handed back by a missed lookup
/// still reports true here.
/// </summary>
public bool GetError()
{
 return m_bError;
}
public void SetError(bool bError)
{
 m_bError = bError;
}
/// <summary>
/// Reads 20 ints, the two email strings, then m_Time, in exactly the order Serialize writes them;
/// records sit back to back with no tags, so reordering either method shifts every later field of
/// every later record.
/// </summary>
public void UnSerialize(Packet sPack)
{
 m_Type = sPack.GetInt();
 m_RankFront = sPack.GetInt();
 m_RankAfter = sPack.GetInt();
 m_ActivityTimeStart = sPack.GetInt();
 m_ActivityTimeEnd = sPack.GetInt();
 m_IntervalTime = sPack.GetInt();
 m_TimeSlot1 = sPack.GetInt();
 m_RewardDiamond1 = sPack.GetInt();
 m_RewardMoney1 = sPack.GetInt();
 m_RewardItem11 = sPack.GetInt();
 m_RewardItemNum11 = sPack.GetInt();
 m_RewardItem12 = sPack.GetInt();
 m_RewardItemNum12 = sPack.GetInt();
 m_TimeSlot2 = sPack.GetInt();
 m_RewardDiamond2 = sPack.GetInt();
 m_RewardMoney2 = sPack.GetInt();
 m_RewardItem21 = sPack.GetInt();
 m_RewardItemNum21 = sPack.GetInt();
 m_RewardItem22 = sPack.GetInt();
 m_RewardItemNum22 = sPack.GetInt();
 m_EmailTitle = sPack.GetString();
 m_EmailDoc = sPack.GetString();
 m_Time = sPack.GetInt();
}
/// <summary>
/// Mirrors UnSerialize field for field, so one record written here is consumed by exactly one
/// UnSerialize call.
/// </summary>
public void Serialize(ref Packet sPack)
{
 sPack.PutInt(m_Type);
 sPack.PutInt(m_RankFront);
 sPack.PutInt(m_RankAfter);
 sPack.PutInt(m_ActivityTimeStart);
 sPack.PutInt(m_ActivityTimeEnd);
 sPack.PutInt(m_IntervalTime);
 sPack.PutInt(m_TimeSlot1);
 sPack.PutInt(m_RewardDiamond1);
 sPack.PutInt(m_RewardMoney1);
 sPack.PutInt(m_RewardItem11);
 sPack.PutInt(m_RewardItemNum11);
 sPack.PutInt(m_RewardItem12);
 sPack.PutInt(m_RewardItemNum12);
 sPack.PutInt(m_TimeSlot2);
 sPack.PutInt(m_RewardDiamond2);
 sPack.PutInt(m_RewardMoney2);
 sPack.PutInt(m_RewardItem21);
 sPack.PutInt(m_RewardItemNum21);
 sPack.PutInt(m_RewardItem22);
 sPack.PutInt(m_RewardItemNum22);
 sPack.PutStringNoZeroEnd(m_EmailTitle);
 sPack.PutStringNoZeroEnd(m_EmailDoc);
 sPack.PutInt(m_Time);

}
    /// <summary>
    /// Defaults to true, so a newly built element counts as invalid until a loader calls
    /// SetError(false); the miss path of GetValue_ByTypeAndRankFront relies on this default.
    /// </summary>
    public bool    m_bError = true;
};
public class CData_ActivityRank  : CData_VirBase
{

   /// <summary>
   /// Outer key is m_Type and inner key is m_RankFront; for example, rows (Type 1, RankFront 1),
   /// (1, 11) and (2, 1) give two outer entries, the first holding two elements.
   /// </summary>
   private Dictionary<int, Dictionary<int,CData_ActivityRank_Element> > m_Data = new Dictionary<int, Dictionary<int,CData_ActivityRank_Element> >();
    private static  CData_ActivityRank m_Instance;

    /// <summary>
    /// Creates the shared instance on the first call and returns the same object afterwards, so
    /// every caller sees one m_Data.
    /// </summary>
    public static  CData_ActivityRank GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_ActivityRank();
        }

        return m_Instance;
    }

    //初始化
    public void Init()
    {
    // Clearing first makes a reload replace the table; otherwise every reloaded row would hit the
    // duplicate check in _addItem and be dropped.
    m_Data.Clear();
        //默认加载二进制
        ConfFact.ReqConf("ActivityRank.unity3d", GetInstance().LoadData);
    }

    //加载二级制
    public override void LoadData(byte[] bytes)
    {
        // Records carry no count or separator, so the loop depends on each UnSerialize consuming
        // exactly one record.
        Packet packet = new Packet(bytes);
        while (packet.Position < packet.Size)
        {
            CData_ActivityRank_Element element = new CData_ActivityRank_Element();
            // Marks the element valid before filling it; the binary path has no per-record error
            // check.
            element.SetError(false);
            element.UnSerialize(packet);
            // The bool result is ignored, so a duplicate (Type, RankFront) pair is only logged and
            // the earlier record stays.
            _addItem(element.m_Type, element.m_RankFront, element);
        }
        }
    
    //序列化
    public override void Serialize( ref Packet sPack)
    {
        // Writes records in the dictionaries' enumeration order with nothing between them;
        // LoadData(byte[]) rebuilds the lookup from each record's own keys, so the order does not
        // affect lookups.
        foreach (KeyValuePair<int, Dictionary<int,CData_ActivityRank_Element> > kv in m_Data)
        {

            foreach (KeyValuePair<int, CData_ActivityRank_Element> kv2 in kv.Value)
            {

                kv2.Value.Serialize(ref sPack);
            }
    }
    }
    
    //加载文本
    public override void LoadData(string szText)
    {
        // Rows 0 to 2 are header rows and data starts at row 3; rows 1 and 2 are consulted per
        // column to detect columns whose two header cells are both empty.
        string[][] table = SystemTextManager.GetTableArray(szText);
        int rowIdx;
        	//数据文档
        for ( rowIdx = 3; rowIdx < table.Length; ++rowIdx )
        {
            // A row whose first cell is exactly "\n" is treated as blank and skipped.
            if (table[rowIdx][0].Equals("\n"))
                continue;

            CData_ActivityRank_Element element = new CData_ActivityRank_Element();
            element.SetError(false);

            // tableColIdx walks the columns in step with the fields; each block below may skip one
            // empty-header column, reads one cell, then moves past it.
            int tableColIdx = 0;
            try
            {
            {
				// If rows 1 and 2 are both empty at this column, it is skipped: with column 0
				// empty in both, the index becomes 1, m_Type is read from column 1, and the next
				// block starts at column 2. Only one such column is skipped per field.
				string szSrvType = table[1][tableColIdx] ;
				string szCltType = table[2][tableColIdx] ;
				if (szSrvType== "" && szCltType== "" )
				{
					++tableColIdx;
				}
					   // This continue jumps to the next row of the for loop, so the row is
					   // dropped without being added or logged.
					   if (tableColIdx >table[1].Length)
               {continue;}
					string szCell = table[rowIdx][tableColIdx];
                    // Only this first column has newlines stripped; the other cells go to the
                    // converters as they are.
                    szCell = szCell.Replace("\n","");
                    // Convert.ToInt32 throws FormatException on an empty or non-numeric cell, and
                    // the catch below turns that into a logged, skipped row.
                    element.m_Type = System.Convert.ToInt32(szCell);
                    ++tableColIdx;
            }
            {
				string szSrvType = table[1][tableColIdx] ;
				string szCltType = table[2][tableColIdx] ;
				if (szSrvType== "" && szCltType== "" )
				{
					++tableColIdx;
				}
					   if (tableColIdx >table[1].Length)
               {continue;}
					string szCell = table[rowIdx][tableColIdx];
                    // Second key; together with m_Type it must be unique across the table.
                    element.m_RankFront = System.Convert.ToInt32(szCell);
                    ++tableColIdx;
            }
            {
				string szSrvType = table[1][tableColIdx] ;
				string szCltType = table[2][tableColIdx] ;
				if (szSrvType== "" && szCltType== "" )
				{
					++tableColIdx;
				}
					   if (tableColIdx >table[1].Length)
               {continue;}
					string szCell = table[rowIdx][tableColIdx];
                    element.m_RankAfter = System.Convert.ToInt32(szCell);
                    ++tableColIdx;
            }
            {
				string szSrvType = table[1][tableColIdx] ;
				string szCltType = table[2][tableColIdx] ;
				if (szSrvType== "" && szCltType== "" )
				{
					++tableColIdx;
				}
					   if (tableColIdx >table[1].Length)
               {continue;}
					string szCell = table[rowIdx][tableColIdx];
                    element.m_ActivityTimeStart = System.Convert.ToInt32(szCell);
                    ++tableColIdx;
            }
            {
				string szSrvType = table[1][tableColIdx] ;
				string szCltType = table[2][tableColIdx] ;
				if (szSrvType== "" && szCltType== "" )
				{
					++tableColIdx;
				}
					   if (tableColIdx >table[1].Length)
               {continue;}
					string szCell = table[rowIdx][tableColIdx];
                    element.m_ActivityTimeEnd = System.Convert.ToInt32(szCell);
                    ++tableColIdx;
            }
            {
				string szSrvType = table[1][tableColIdx] ;
				string szCltType = table[2][tableColIdx] ;
				if (szSrvType== "" && szCltType== "" )
				{
					++tableColIdx;
				}
					   if (tableColIdx >table[1].Length)
               {continue;}
					string szCell = table[rowIdx][tableColIdx];
                    element.m_IntervalTime = System.Convert.ToInt32(szCell);
                    ++tableColIdx;
            }
            {
				string szSrvType = table[1][tableColIdx] ;
				string szCltType = table[2][tableColIdx] ;
				if (szSrvType== "" && szCltType== "" )
				{
					++tableColIdx;
				}
					   if (tableColIdx >table[1].Length)
               {continue;}
					string szCell = table[rowIdx][tableColIdx];
                    element.m_TimeSlot1 = System.Convert.ToInt32(szCell);
                    ++tableColIdx;
            }
            {
				string szSrvType = table[1][tableColIdx] ;
				string szCltType = table[2][tableColIdx] ;
				if (szSrvType== "" && szCltType== "" )
				{
					++tableColIdx;
				}
					   if (tableColIdx >table[1].Length)
               {continue;}
					string szCell = table[rowIdx][tableColIdx];
                    // Every int field needs a numeric cell, so an unused reward slot must still
                    // hold a number such as 0; a blank cell fails the conversion and loses the
                    // whole row.
                    element.m_RewardDiamond1 = System.Convert.ToInt32(szCell);
                    ++tableColIdx;
            }
            {
				string szSrvType = table[1][tableColIdx] ;
				string szCltType = table[2][tableColIdx] ;
				if (szSrvType== "" && szCltType== "" )
				{
					++tableColIdx;
				}
					   if (tableColIdx >table[1].Length)
               {continue;}
					string szCell = table[rowIdx][tableColIdx];
                    element.m_RewardMoney1 = System.Convert.ToInt32(szCell);
                    ++tableColIdx;
            }
            {
				string szSrvType = table[1][tableColIdx] ;
				string szCltType = table[2][tableColIdx] ;
				if (szSrvType== "" && szCltType== "" )
				{
					++tableColIdx;
				}
					   if (tableColIdx >table[1].Length)
               {continue;}
					string szCell = table[rowIdx][tableColIdx];
                    element.m_RewardItem11 = System.Convert.ToInt32(szCell);
                    ++tableColIdx;
            }
            {
				string szSrvType = table[1][tableColIdx] ;
				string szCltType = table[2][tableColIdx] ;
				if (szSrvType== "" && szCltType== "" )
				{
					++tableColIdx;
				}
					   if (tableColIdx >table[1].Length)
               {continue;}
					string szCell = table[rowIdx][tableColIdx];
                    element.m_RewardItemNum11 = System.Convert.ToInt32(szCell);
                    ++tableColIdx;
            }
            {
				string szSrvType = table[1][tableColIdx] ;
				string szCltType = table[2][tableColIdx] ;
				if (szSrvType== "" && szCltType== "" )
				{
					++tableColIdx;
				}
					   if (tableColIdx >table[1].Length)
               {continue;}
					string szCell = table[rowIdx][tableColIdx];
                    element.m_RewardItem12 = System.Convert.ToInt32(szCell);
                    ++tableColIdx;
            }
            {
				string szSrvType = table[1][tableColIdx] ;
				string szCltType = table[2][tableColIdx] ;
				if (szSrvType== "" && szCltType== "" )
				{
					++tableColIdx;
				}
					   if (tableColIdx >table[1].Length)
               {continue;}
					string szCell = table[rowIdx][tableColIdx];
                    element.m_RewardItemNum12 = System.Convert.ToInt32(szCell);
                    ++tableColIdx;
            }
            {
				string szSrvType = table[1][tableColIdx] ;
				string szCltType = table[2][tableColIdx] ;
				if (szSrvType== "" && szCltType== "" )
				{
					++tableColIdx;
				}
					   if (tableColIdx >table[1].Length)
               {continue;}
					string szCell = table[rowIdx][tableColIdx];
                    element.m_TimeSlot2 = System.Convert.ToInt32(szCell);
                    ++tableColIdx;
            }
            {
				string szSrvType = table[1][tableColIdx] ;
				string szCltType = table[2][tableColIdx] ;
				if (szSrvType== "" && szCltType== "" )
				{
					++tableColIdx;
				}
					   if (tableColIdx >table[1].Length)
               {continue;}
					string szCell = table[rowIdx][tableColIdx];
                    element.m_RewardDiamond2 = System.Convert.ToInt32(szCell);
                    ++tableColIdx;
            }
            {
				string szSrvType = table[1][tableColIdx] ;
				string szCltType = table[2][tableColIdx] ;
				if (szSrvType== "" && szCltType== "" )
				{
					++tableColIdx;
				}
					   if (tableColIdx >table[1].Length)
               {continue;}
					string szCell = table[rowIdx][tableColIdx];
                    element.m_RewardMoney2 = System.Convert.ToInt32(szCell);
                    ++tableColIdx;
            }
            {
				string szSrvType = table[1][tableColIdx] ;
				string szCltType = table[2][tableColIdx] ;
				if (szSrvType== "" && szCltType== "" )
				{
					++tableColIdx;
				}
					   if (tableColIdx >table[1].Length)
               {continue;}
					string szCell = table[rowIdx][tableColIdx];
                    element.m_RewardItem21 = System.Convert.ToInt32(szCell);
                    ++tableColIdx;
            }
            {
				string szSrvType = table[1][tableColIdx] ;
				string szCltType = table[2][tableColIdx] ;
				if (szSrvType== "" && szCltType== "" )
				{
					++tableColIdx;
				}
					   if (tableColIdx >table[1].Length)
               {continue;}
					string szCell = table[rowIdx][tableColIdx];
                    element.m_RewardItemNum21 = System.Convert.ToInt32(szCell);
                    ++tableColIdx;
            }
            {
				string szSrvType = table[1][tableColIdx] ;
				string szCltType = table[2][tableColIdx] ;
				if (szSrvType== "" && szCltType== "" )
				{
					++tableColIdx;
				}
					   if (tableColIdx >table[1].Length)
               {continue;}
					string szCell = table[rowIdx][tableColIdx];
                    element.m_RewardItem22 = System.Convert.ToInt32(szCell);
                    ++tableColIdx;
            }
            {
				string szSrvType = table[1][tableColIdx] ;
				string szCltType = table[2][tableColIdx] ;
				if (szSrvType== "" && szCltType== "" )
				{
					++tableColIdx;
				}
					   if (tableColIdx >table[1].Length)
               {continue;}
					string szCell = table[rowIdx][tableColIdx];
                    element.m_RewardItemNum22 = System.Convert.ToInt32(szCell);
                    ++tableColIdx;
            }
            {
				string szSrvType = table[1][tableColIdx] ;
				string szCltType = table[2][tableColIdx] ;
				if (szSrvType== "" && szCltType== "" )
				{
					++tableColIdx;
				}
					   if (tableColIdx >table[1].Length)
               {continue;}
					string szCell = table[rowIdx][tableColIdx];
                    // Strings are taken as written, with no conversion, so an empty title cell is
                    // accepted.
                    element.m_EmailTitle = szCell;
                    ++tableColIdx;
            }
            {
				string szSrvType = table[1][tableColIdx] ;
				string szCltType = table[2][tableColIdx] ;
				if (szSrvType== "" && szCltType== "" )
				{
					++tableColIdx;
				}
					   if (tableColIdx >table[1].Length)
               {continue;}
					string szCell = table[rowIdx][tableColIdx];
                    element.m_EmailDoc = szCell;
                    ++tableColIdx;
            }
            {
				string szSrvType = table[1][tableColIdx] ;
				string szCltType = table[2][tableColIdx] ;
				if (szSrvType== "" && szCltType== "" )
				{
					++tableColIdx;
				}
					   if (tableColIdx >table[1].Length)
               {continue;}
					string szCell = table[rowIdx][tableColIdx];
                    // Last field read; the row reaches _addItem only after all 23 fields have been
                    // assigned.
                    element.m_Time = System.Convert.ToInt32(szCell);
                    ++tableColIdx;
            }
            }
            catch (System.FormatException e)
            {
               // tableColIdx still points at the failing column, because each block increments it
               // only after a successful conversion, so the log names that cell and its two header
               // cells. Only FormatException is caught; other exceptions, such as
               // OverflowException from an out-of-range number or an index past the end of a short
               // row, leave LoadData.
               string szCell = table[rowIdx][tableColIdx];
               string szRow = table[1][tableColIdx];
               string szCol = table[2][tableColIdx];
               string szDesc = "error:table[" + "ActivityRank" + "]" + "row[" + szRow + "]" + " line["+ rowIdx + "] data[" + szCell + "]" + " change[" + szCol + "]error!"; 
               
               UnityEngine.Debug.LogError(szDesc);
               
               string szExpDesc = e.Message;
               // Skipping here keeps the partly filled element out of m_Data.
               continue;
            }

            _addItem(element.m_Type, element.m_RankFront, element);

        }

        // Runs once after the loop and counts everything in m_Data, including entries from before
        // this call, so it reports only when the table holds nothing at all.
        if ( m_Data.Count == 0 )
            {
            string szDesc = "error:table[" + "ActivityRank" + " size =0 error!"; 
                UnityEngine.Debug.LogError(szDesc);
        }
    }
    //添加记录
    private bool _addItem(int Type, int RankFront, CData_ActivityRank_Element element)
    {
           // Creates the inner dictionary on the first record of a Type; a repeated (Type,
           // RankFront) pair is logged, returns false and leaves the first record in place.
           int key = RankFront;
        if ( m_Data.ContainsKey( Type) )
        {
            Dictionary<int, CData_ActivityRank_Element> second = m_Data[Type];
            if( second.ContainsKey( key ) )
            {
            string szDesc = "error:table[" + "ActivityRank" + "]"+ "Type[" + Type + "]" + "RankFront["+ RankFront +"] repeat error!"; 

                UnityEngine.Debug.LogError(szDesc);
            
            return false;
            }
            
            
        }else
        {
            m_Data[Type] = new Dictionary<int,CData_ActivityRank_Element>();
        }
        // Reached both for a new Type and for a new RankFront under a known Type.
        m_Data[Type][key] = element;
        
        return true;
    }
    //获取所有
    public Dictionary<int,Dictionary<int, CData_ActivityRank_Element>> GetAll( )
    {
        // Returns the live dictionary, not a copy, so a caller's changes alter the loaded table.
        return m_Data;
    }
    //获取单条记录
    public CData_ActivityRank_Element GetValue_ByTypeAndRankFront(int Type,int RankFront)
    {
           // If either key misses, the method returns a new element whose GetError() is true and
           // whose fields hold defaults (0 or null), so callers detect a miss through GetError
           // rather than null.
           int key = RankFront;
        if (m_Data.ContainsKey(Type) )
        {
            Dictionary<int, CData_ActivityRank_Element> second = m_Data[Type];
            int kkk = key;
            if ( second.ContainsKey(kkk) )
             {
             return  second[kkk];
            }
        }
        {
            CData_ActivityRank_Element null_elemnt = new CData_ActivityRank_Element();
            return null_elemnt;
        }
    }
    public Dictionary<int, CData_ActivityRank_Element> GetValue_ByType(int Type)
    {
         // On a miss it returns a new empty dictionary; adding to that dictionary does not touch
         // m_Data.
         if ( m_Data.ContainsKey(Type))
         {

            return m_Data[Type];
        }
        else
        {
            Dictionary<int, CData_ActivityRank_Element> null_elemnt = new Dictionary<int, CData_ActivityRank_Element>();
            return null_elemnt;
        }

    }

};
