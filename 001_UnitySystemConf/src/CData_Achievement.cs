/*
 * Holds the achievement table in memory as a map from type to a map from index to element. The
 * table can be filled from a text table or from a binary packet. Init clears the map and asks
 * ConfFact for "Achievement.unity3d", passing LoadData as the callback. The text LoadData parses
 * columns described by header rows, row by row, while the byte[] LoadData reads packed elements
 * until the buffer ends. Both paths store elements through _addItem, which refuses a repeated
 * type/index pair. Serialize writes the elements back in the packed form the byte[] LoadData
 * reads, and lookups return a fresh element with its error flag set when a key is missing.
 * CData_VirBase provides the overridable load and serialize methods and a factory that builds a
 * table object from a type name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//成就表
public class CData_Achievement_Element
{
	/// <summary>
	/// Reports whether this element is a placeholder rather than loaded data. m_bError starts true,
	/// and the loaders clear it with SetError(false). The lookups in CData_Achievement return a new
	/// element when a key is missing, so callers test this before using the fields.
	/// </summary>
	public bool GetError()
	{
		return m_bError;
	}

	public void SetError( bool bError )
	{
		m_bError = bError;
	}
	/// <summary>
	/// m_Type and m_Index together form the two-level key under which CData_Achievement stores this
	/// element, and a pair may appear only once.
	/// </summary>
	public int m_Type;  // 类型名
    public int m_Index;  // 索引
    public int m_Value;  // 量值
    public string m_Name;  // 成就名
    public string m_Describe;  // 成就描述
    public int m_StartTime;  // 开始时间
    public int m_EndTime;  // 结束时间
    public int m_RewardDiamond;  // 奖励钻石
    public int m_RewardItem;  // 奖励物品
    public int m_RewardItemNum;  // 物品数量
    public int m_RewardItem2;  // 奖励物品2
    public int m_RewardItemNum2;  // 物品数量2
    public int m_RewardItem3;  // 奖励物品3
    public int m_RewardItemNum3;  // 物品数量3
    public int m_RewardItem4;  // 奖励物品4
    public int m_RewardItemNum4;  // 物品数量4
    public int m_AchievePic; //达成图片id
    /// <summary>
    /// Reads 17 fields in a fixed order: three ints, two strings, then twelve ints. Serialize
    /// writes the same sequence, so a field added to one method must be added at the same position
    /// in the other, or every later field is read from the wrong bytes.
    /// </summary>
    public void UnSerialize( Packet sPack)
	{
		m_Type	 	 	= sPack.GetInt();
		m_Index	 	 	= sPack.GetInt();
		m_Value	 	 	= sPack.GetInt();
		m_Name	 	 	= sPack.GetString();
         // The name and the description are run through CLanguage.getLanStr as soon as they are
         // read, so the fields hold the looked-up text rather than the raw packet string.
         m_Name = CLanguage.getLanStr(m_Name);
		m_Describe	 	= sPack.GetString();
         m_Describe = CLanguage.getLanStr(m_Describe);
		m_StartTime	 	= sPack.GetInt();
		m_EndTime	 	= sPack.GetInt();
		m_RewardDiamond	= sPack.GetInt();
		m_RewardItem = sPack.GetInt();
		m_RewardItemNum	= sPack.GetInt();
		m_RewardItem2 = sPack.GetInt();
		m_RewardItemNum2 = sPack.GetInt();
        m_RewardItem3 = sPack.GetInt();
        m_RewardItemNum3 = sPack.GetInt();
        m_RewardItem4 = sPack.GetInt();
        m_RewardItemNum4 = sPack.GetInt();
        m_AchievePic = sPack.GetInt();
	}
		
	/// <summary>
	/// Writes the fields in the same order UnSerialize reads them. The two strings are written as
	/// they are stored, which after loading means the text already returned by getLanStr.
	/// </summary>
	public void Serialize( ref Packet sPack )
	{
		sPack.PutInt( m_Type );
		sPack.PutInt( m_Index );
		sPack.PutInt( m_Value );
		sPack.PutStringNoZeroEnd( m_Name );
		sPack.PutStringNoZeroEnd( m_Describe );
		sPack.PutInt( m_StartTime );
		sPack.PutInt( m_EndTime );
		sPack.PutInt( m_RewardDiamond );
		sPack.PutInt( m_RewardItem );
		sPack.PutInt( m_RewardItemNum );
		sPack.PutInt( m_RewardItem2 );
		sPack.PutInt( m_RewardItemNum2 );
        sPack.PutInt(m_RewardItem3);
        sPack.PutInt(m_RewardItemNum3);
        sPack.PutInt(m_RewardItem4);
        sPack.PutInt(m_RewardItemNum4);
        sPack.PutInt(m_AchievePic);
		
	}
	
	/// <summary>
	/// Defaults to true, so an element created with new counts as an error until a loader calls
	/// SetError(false). The lookups use this to mark a missing key.
	/// </summary>
	public bool m_bError				= true;

}

// virtual class
public class CData_VirBase
{
	/// <summary>
	/// These base versions do nothing. A table class overrides the ones it supports, and calls on
	/// CData_VirBase itself have no effect.
	/// </summary>
	public virtual void Serialize( ref Packet sPack ){}
	public virtual void LoadData( string szText ){}
	public virtual void LoadData( byte[] bytes ){}
	/// <summary>
	/// Builds a table object from its type name in three checked steps: resolve the type, create an
	/// instance, then cast it to CData_VirBase. Each failed step logs an error and returns null, so
	/// callers must check for null.
	/// </summary>
	public static  CData_VirBase CreateInsByName(string callN )
	{
		// Type.GetType with a name that is not assembly-qualified searches only the calling
		// assembly and mscorlib, so the name must resolve there.
		Type t = Type.GetType( callN );
		if( null == t )
		{
			Debug.LogError( callN + " not exist");
			return null;
		}
		// CreateInstance needs a public parameterless constructor. The object it returns is a new
		// instance, separate from the one a class's GetInstance hands out.
		object oj = t.Assembly.CreateInstance( callN );
		if( null == oj ){
			
			Debug.LogError( "CreateInstance" + callN + " error");
			return null;
		}
		
		CData_VirBase virBase = oj as CData_VirBase;
		if( null == virBase ){
			
			Debug.LogError( "canot cast to CData_VirBase");
			return null;
		}
		
		return virBase;
	}
}


///////////////////////////////////////////////////////////
//成就表
public class CData_Achievement : CData_VirBase
{
	/// <summary>
	/// The shared instance, created on the first GetInstance call and reused after that.
	/// </summary>
	private static CData_Achievement m_Instance;

    /// <summary>
    /// The outer key is m_Type and the inner key is m_Index. An inner dictionary is created only
    /// when the first element of its type is added.
    /// </summary>
    private Dictionary<int, Dictionary<int, CData_Achievement_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_Achievement_Element>>();
	public static CData_Achievement GetInstance()
	{
        if (null == m_Instance)
        {
            m_Instance = new CData_Achievement();
        }
		return m_Instance;
	}
	
	/// <summary>
	/// Clearing first matters because _addItem refuses keys that already exist. Without it, a
	/// second Init would reject every row it reloads.
	/// </summary>
	public void Init(){
		m_Data.Clear();
        ConfFact.ReqConf("Achievement.unity3d", GetInstance().LoadData);
	}
	
	/// <summary>
	/// Rows 1 and 2 of the table hold a description of each column and are used to detect blank
	/// columns and in error messages. Data starts at row 3. A FormatException or a repeated key
	/// stops the whole load, and the rows already added stay in m_Data.
	/// </summary>
	public override void LoadData( string szText )
	{
		//先得到行数(去掉前面三行)
		string[][]	tableArray = SystemTextManager.GetTableArray(szText);
        for (int i = 3; i < tableArray.Length; ++i)
		{
			// A row whose first cell is exactly a newline is treated as blank and skipped.
			if( tableArray[i][0].Equals( "\n" ) ){
				
                continue;
			}
			
            // The element is marked valid before parsing, so it is never stored with its error
            // flag still set.
            CData_Achievement_Element element = new CData_Achievement_Element();
            element.SetError( false );

			int j = 0;

			try
			{
                // Before each field, a column whose descriptions are empty in both row 1 and row 2
                // is skipped. For example, if column 0 is blank in both rows, j moves to 1, m_Type
                // is read from column 1, and every later field shifts one column along. Only one
                // column is skipped per field.
                string desci = tableArray[1][j];
                string descf = tableArray[2][j];
                if (desci == "" && descf == "")
                {
                    j++;
                }
                if (j > tableArray[1].Length)
                {
                    // continue leaves this row without storing the element and moves on to the
                    // next row.
                    continue;
                }
                string strTmp = tableArray[i][j];
                // Only the first field has newlines removed before conversion. Convert.ToInt32
                // would throw a FormatException on a leftover line break.
                strTmp = strTmp.Replace("\n", "");
                element.m_Type	= System.Convert.ToInt32( strTmp );
                j++;
                desci = tableArray[1][j];
                descf = tableArray[2][j];
                if (desci == "" && descf == "")
                {
                    j++;
                }
                if (j > tableArray[1].Length)
                {
                    continue;
                }
                strTmp = tableArray[i][j];
                element.m_Index	= System.Convert.ToInt32( strTmp );
                j++;
                desci = tableArray[1][j];
                descf = tableArray[2][j];
                if (desci == "" && descf == "")
                {
                    j++;
                }
                if (j > tableArray[1].Length)
                {
                    continue;
                }
                strTmp = tableArray[i][j];
                element.m_Value	= System.Convert.ToInt32( strTmp );
                j++;
                desci = tableArray[1][j];
                descf = tableArray[2][j];
                if (desci == "" && descf == "")
                {
                    j++;
                }
                if (j > tableArray[1].Length)
                {
                    continue;
                }
                strTmp = tableArray[i][j];
                // Name and description cells are keys passed to CLanguage.getLanStr, which
                // supplies the stored text.
                element.m_Name	= CLanguage.getLanStr(strTmp);
                j++;
                desci = tableArray[1][j];
                descf = tableArray[2][j];
                if (desci == "" && descf == "")
                {
                    j++;
                }
                if (j > tableArray[1].Length)
                {
                    continue;
                }
                strTmp = tableArray[i][j];
                element.m_Describe	= CLanguage.getLanStr(strTmp);
                j++;
                desci = tableArray[1][j];
                descf = tableArray[2][j];
                if (desci == "" && descf == "")
                {
                    j++;
                }
                if (j > tableArray[1].Length)
                {
                    continue;
                }
                strTmp = tableArray[i][j];
                element.m_StartTime	= System.Convert.ToInt32( strTmp );
                j++;
                desci = tableArray[1][j];
                descf = tableArray[2][j];
                if (desci == "" && descf == "")
                {
                    j++;
                }
                if (j > tableArray[1].Length)
                {
                    continue;
                }
                strTmp = tableArray[i][j];
                element.m_EndTime	= System.Convert.ToInt32( strTmp );
                j++;
                desci = tableArray[1][j];
                descf = tableArray[2][j];
                if (desci == "" && descf == "")
                {
                    j++;
                }
                if (j > tableArray[1].Length)
                {
                    continue;
                }
                strTmp = tableArray[i][j];
                element.m_RewardDiamond	= System.Convert.ToInt32( strTmp );
                j++;
                desci = tableArray[1][j];
                descf = tableArray[2][j];
                if (desci == "" && descf == "")
                {
                    j++;
                }
                if (j > tableArray[1].Length)
                {
                    continue;
                }
                strTmp = tableArray[i][j];
                element.m_RewardItem	= System.Convert.ToInt32( strTmp );
                j++;
                desci = tableArray[1][j];
                descf = tableArray[2][j];
                if (desci == "" && descf == "")
                {
                    j++;
                }
                if (j > tableArray[1].Length)
                {
                    continue;
                }
                strTmp = tableArray[i][j];
                element.m_RewardItemNum	= System.Convert.ToInt32( strTmp );
                j++;
                desci = tableArray[1][j];
                descf = tableArray[2][j];
                if (desci == "" && descf == "")
                {
                    j++;
                }
                if (j > tableArray[1].Length)
                {
                    continue;
                }
                strTmp = tableArray[i][j];
                element.m_RewardItem2	= System.Convert.ToInt32( strTmp );
                j++;
                desci = tableArray[1][j];
                descf = tableArray[2][j];
                if (desci == "" && descf == "")
                {
                    j++;
                }
                if (j > tableArray[1].Length)
                {
                    continue;
                }
                strTmp = tableArray[i][j];
                element.m_RewardItemNum2	= System.Convert.ToInt32( strTmp );
                j++;
                desci = tableArray[1][j];
                descf = tableArray[2][j];
                if (desci == "" && descf == "")
                {
                    j++;
                }
                if (j > tableArray[1].Length)
                {
                    continue;
                }
                strTmp = tableArray[i][j];
                element.m_RewardItem3	= System.Convert.ToInt32( strTmp );
                j++;
                desci = tableArray[1][j];
                descf = tableArray[2][j];
                if (desci == "" && descf == "")
                {
                    j++;
                }
                if (j > tableArray[1].Length)
                {
                    continue;
                }
                strTmp = tableArray[i][j];
                element.m_RewardItemNum3	= System.Convert.ToInt32( strTmp );
                j++;
                desci = tableArray[1][j];
                descf = tableArray[2][j];
                if (desci == "" && descf == "")
                {
                    j++;
                }
                if (j > tableArray[1].Length)
                {
                    continue;
                }
                strTmp = tableArray[i][j];
                element.m_RewardItem4	= System.Convert.ToInt32( strTmp );
                j++;
                desci = tableArray[1][j];
                descf = tableArray[2][j];
                if (desci == "" && descf == "")
                {
                    j++;
                }
                if (j > tableArray[1].Length)
                {
                    continue;
                }
                strTmp = tableArray[i][j];
                element.m_RewardItemNum4	= System.Convert.ToInt32( strTmp );
                j++;
                desci = tableArray[1][j];
                descf = tableArray[2][j];
                if (desci == "" && descf == "")
                {
                    j++;
                }
                if (j > tableArray[1].Length)
                {
                    continue;
                }
                strTmp = tableArray[i][j];
                element.m_AchievePic	= System.Convert.ToInt32( strTmp );
                j++;

                // A repeated type/index pair ends the load at this row. Earlier rows remain, and
                // later rows are never read.
                if (!_addItem(element.m_Type, element.m_Index, element))
                {

                    Debug.LogError("error:table[Achievement]Type[" + element.m_Type + "]Index[" + element.m_Index + "] repeat error!");
                    break;
                }
			}
			catch(System.FormatException ex)
			{
				// The message gives row 1's description of the failing column, the row number i,
				// the raw cell and row 2's description, which locates the bad cell. Loading then
				// stops.
				Debug.LogError("error:table[Achievement]row["+ tableArray[1][j] +"] line[" + i + "] data[" + tableArray[i][j] + "] change["+ tableArray[2][j] +"]error!");
                string log = ex.Message;
                break;
			}
			
            if (m_Data.Count == 0)
            {

                Debug.LogError("error:table[Achievement size =0 error!");
                break;
            }
		}
	}

    /// <summary>
    /// Stores an element under type and then index, creating the inner dictionary on the first use
    /// of a type. For example, rows (1,1), (1,2) and (2,1) give {1: {1, 2}, 2: {1}}, and a second
    /// (1,2) is logged and refused with false.
    /// </summary>
    private bool _addItem(int Type, int Index, CData_Achievement_Element element)
	{
        int _index  = Index;
        if (m_Data.ContainsKey(Type) == true)
        {
            Dictionary<int, CData_Achievement_Element> dicValue = m_Data[Type];
            if (dicValue.ContainsKey(_index) == true)
            {
                Debug.LogError("error:table[Achievement]Type[" + Type + "]Index[" + Index + "] repeat error!");
                return false;
            }
        }
        else
        {
            // This is the first element of this type, so its inner dictionary is created here. The
            // assignment below then always has an inner dictionary to write into.
            m_Data[Type] = new Dictionary<int, CData_Achievement_Element>();
        }
			m_Data[Type][_index] = element;

		return true;
	}
	
    /// <summary>
    /// Returns the live dictionary rather than a copy, so any change a caller makes alters the
    /// table itself.
    /// </summary>
    public Dictionary<int, Dictionary<int, CData_Achievement_Element>> GetAll()
	{
		return m_Data;
	}

	/// <summary>
	/// Returns the stored element when both keys exist. Otherwise it returns a new element whose
	/// GetError() is true and which is not added to the table.
	/// </summary>
	public CData_Achievement_Element GetValue_ByTypeAndIndex(int Type, int Index)
    {
        if (m_Data.ContainsKey(Type) == true)
        {
            Dictionary<int, CData_Achievement_Element> dicValue = m_Data[Type];
            int _index = Index;
            if (dicValue.ContainsKey(_index) == true)
            {
                return dicValue[_index];
            }
        }
        CData_Achievement_Element o = new CData_Achievement_Element();
			return o;
	}

    /// <summary>
    /// A missing type gives a new empty dictionary that is not stored, so adding entries to it
    /// leaves the table unchanged.
    /// </summary>
    public Dictionary<int, CData_Achievement_Element> GetValue_ByType(int Type)
    {

        if (m_Data.ContainsKey(Type) == true)
        {
            return m_Data[Type];
        }

        Dictionary<int, CData_Achievement_Element> o = new Dictionary<int, CData_Achievement_Element>();
			return o;
	}


    /// <summary>
    /// Reads elements back to back until the packet position reaches its size. The format has no
    /// count, so the buffer must hold whole elements only, as Serialize writes them.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_Achievement_Element obj = new CData_Achievement_Element();

            obj.SetError(false);
            obj.UnSerialize(sPack);

            // The result of _addItem is ignored here. A repeated pair is logged, the later element
            // is dropped and reading continues, unlike the text path, which stops.
            _addItem(obj.m_Type, obj.m_Index, obj);
        }
    }

    /// <summary>
    /// Writes every element, one type group after another, with no count or separator between them.
    /// The order follows Dictionary enumeration, which .NET does not guarantee to match insertion
    /// order.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, Dictionary<int, CData_Achievement_Element>> pair in m_Data)
        {
            foreach (KeyValuePair<int, CData_Achievement_Element> pair2 in pair.Value)
            {
                CData_Achievement_Element obj = (CData_Achievement_Element)pair2.Value;
                obj.Serialize(ref sPack);
            }
        }
    }

}
/////////////////////////////
