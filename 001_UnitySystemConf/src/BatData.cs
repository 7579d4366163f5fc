/*
 * Loads the union-skill, VIP and war-entry configuration tables into singleton holders, and
 * defines the packet layout of a world-camera record. Each holder's Init clears its dictionary and
 * asks ConfFact for the table asset, passing a LoadData overload as the callback. The text
 * overload walks data rows from index 3 and parses one field per column, skipping a column whose
 * two header cells are both empty, then stores the element through _addItem, which refuses
 * duplicate keys. The byte overload reads records back to back with the element's UnSerialize, and
 * Serialize writes them in the same per-record layout. Lookups on an absent key return a new empty
 * element or dictionary instead of null.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds union-skill rows in a two-level dictionary: the outer key is m_type and the inner key is
/// m_lv, so a row is found by both values together.
/// </summary>
public class CData_UnionSkill : CData_VirBase
{
	/// <summary>
	/// Created on the first GetInstance call and reused after that; every loader and lookup in this
	/// class works on the same m_Data.
	/// </summary>
	static CData_UnionSkill m_Instance = null;
 
	public static CData_UnionSkill GetInstance()
	{
		if(m_Instance == null)
		{
			m_Instance = new CData_UnionSkill();
		}
		return m_Instance;
	}
	
	/// <summary>
	/// Clears first, so that a repeated Init starts from an empty table and reloaded rows do not
	/// fail the duplicate check in _addItem.
	/// </summary>
	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf("UnionSkill.unity3d",CData_UnionSkill.GetInstance().LoadData);
	}

	/// <summary>
	/// Parses the text table one data row at a time. For each field it checks header rows 1 and 2
	/// at the current column; if both are empty, that column is skipped once before the cell is
	/// read. For example, with an empty header at column 0 and m_type under column 1, m_type is
	/// read from column 1 and m_lv from the column checked next. Each check skips at most one
	/// column, so two empty header columns in a row shift every later field.
	/// </summary>
	public override void LoadData(string szText)
	{
		string[][] Table =  SystemTextManager.GetTableArray(szText);
       
		// Rows 0 to 2 are header rows. Rows 1 and 2 are also read for column skipping and for the
		// error message.
		for(int i = 3;i < Table.Length; ++i)
		{
			// A row whose first cell is exactly a newline is treated as blank and produces no
			// element.
			if( Table[i][0].Equals ("\n") )
				continue;  
			
			CData_UnionSkill_Element Element = new CData_UnionSkill_Element();	
			Element.SetError(false);
			int iColumn = 0;
			
			try
			{
				string s1 = Table[1][iColumn];
				string s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				// A continue here leaves the try block and moves to the next row, dropping the
				// half-filled element without adding it.
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				string str = Table[i][iColumn];
				// The newline is stripped only from the first cell of the row, because that cell
				// may still carry the line break that the blank-row test above looks for.
				str = str.Replace("\n", "");
				Element.m_type = System.Convert.ToInt32 ( str );
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_lv = System.Convert.ToInt32 ( str );
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				// The picture and description cells are stored as read; only the name is passed
				// through CLanguage.getLanStr.
				Element.m_pic = str;
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];

				Element.m_name = CLanguage.getLanStr(str);
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_des = str;
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_sacred_lv = System.Convert.ToInt32 ( str );
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_item1_id = System.Convert.ToInt32 ( str );
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_item1_count = System.Convert.ToInt32 ( str );
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_item2_id = System.Convert.ToInt32 ( str );
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_item2_count = System.Convert.ToInt32 ( str );
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_ability = System.Convert.ToInt32 ( str );
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_Hp = System.Convert.ToInt32 ( str );
				iColumn ++;
				// Each stat after m_Hp is both stored in its named field and passed to AddEnumAttr
				// with its enum tag, so the same value can be reached either way.
				Element.AddEnumAttr( CData_UnionSkill_Element.enAttType.ATT_Hp ,Element.m_Hp);
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_Att = System.Convert.ToInt32 ( str );
				iColumn ++;
				Element.AddEnumAttr( CData_UnionSkill_Element.enAttType.ATT_Att ,Element.m_Att);
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_LightDef = System.Convert.ToInt32 ( str );
				iColumn ++;
				Element.AddEnumAttr( CData_UnionSkill_Element.enAttType.ATT_LightDef ,Element.m_LightDef);
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_DarkDef = System.Convert.ToInt32 ( str );
				iColumn ++;
				Element.AddEnumAttr( CData_UnionSkill_Element.enAttType.ATT_DarkDef ,Element.m_DarkDef);
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_LightThrough = System.Convert.ToInt32 ( str );
				iColumn ++;
				Element.AddEnumAttr( CData_UnionSkill_Element.enAttType.ATT_LightThrough ,Element.m_LightThrough);
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_DarkThrough = System.Convert.ToInt32 ( str );
				iColumn ++;
				Element.AddEnumAttr( CData_UnionSkill_Element.enAttType.ATT_DarkThrough ,Element.m_DarkThrough);
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_HitOdds = System.Convert.ToInt32 ( str );
				iColumn ++;
				Element.AddEnumAttr( CData_UnionSkill_Element.enAttType.ATT_HitOdds ,Element.m_HitOdds);
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_Dodge = System.Convert.ToInt32 ( str );
				iColumn ++;
				Element.AddEnumAttr( CData_UnionSkill_Element.enAttType.ATT_Dodge ,Element.m_Dodge);
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_Crit = System.Convert.ToInt32 ( str );
				iColumn ++;
				Element.AddEnumAttr( CData_UnionSkill_Element.enAttType.ATT_Crit ,Element.m_Crit);
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_CritSub = System.Convert.ToInt32 ( str );
				iColumn ++;
				Element.AddEnumAttr( CData_UnionSkill_Element.enAttType.ATT_CritSub ,Element.m_CritSub);

				// A false result here means the type/lv pair was already present. Returning at
				// that point ends the whole load, so rows after the duplicate are not read, while
				// rows already added stay in m_Data.
				if(!_addItem(Element.m_type ,Element.m_lv,Element ))return;
        
			}
			catch(System.FormatException e)              
			{
				// iColumn still points at the column whose cell failed to convert, so the log
				// shows that cell together with its two header cells. Only FormatException is
				// caught here; any other exception leaves LoadData.
				string str = Table[i][iColumn];
				string s1 = Table[1][iColumn];
				string s2 = Table[2][iColumn];
				string szPrint = 	"error:table["+"UnionSkill" +"]"+"row["+s1 +"] " + "line[" + i + "] " + "data[" + str +"] " +"change[" + s2+ "]" + "error!";	
				Debug.LogError(szPrint);
				szPrint = e.Message; 
				// The load stops at the first bad cell, and rows added before it are kept.
				return;
			}
		
			// This runs after each row that reaches it. When a row was added, the count is at
			// least 1, so the log appears only if nothing has been stored yet.
			if(m_Data.Count == 0)
			{
				string szPrint = 	"error:table["+"UnionSkill"+" size =0 error!";	
				Debug.LogError(szPrint);
				return;
			}
		}
	}

	/// <summary>
	/// Inserts an element under type, then lv. When the type is new, an inner dictionary is created
	/// for it first. When the type exists and already holds this lv, the error is logged, the
	/// existing entry is left unchanged and false is returned. For example, type 2 lv 1 followed by
	/// type 2 lv 2 both succeed, but a second type 2 lv 1 is rejected.
	/// </summary>
	bool _addItem(int type,int lv, CData_UnionSkill_Element element)
	{	
		//查找是否存在	
		
		int key = lv;

		if(m_Data.ContainsKey(type))
		{            
			Dictionary<int,CData_UnionSkill_Element> dic = m_Data[type];
      	      
			if(dic.ContainsKey(key))
			{
				string szPrint = "error:table["+"UnionSkill"+"]"+"type[" + type + "]"+ "lv[" +lv +"]"+" repeat error!";
				Debug.LogError(szPrint);
				return false;
			}
		}
		else
		{
			m_Data[type] = new Dictionary<int, CData_UnionSkill_Element>();
		}
		m_Data[type][key] = element;
		return true; 
	}
 
	/// <summary>
	/// Returns the dictionary itself, not a copy, so any change a caller makes alters the loaded
	/// table.
	/// </summary>
	public Dictionary<int,Dictionary<int,CData_UnionSkill_Element>> GetAll()
	{
		return m_Data;
	}
	
	/// <summary>
	/// Never returns null. When either key is missing, the caller gets a freshly constructed
	/// element that is not stored in m_Data.
	/// </summary>
	public CData_UnionSkill_Element GetValue_BytypeAndlv( int type ,int lv)
	{

		if ( m_Data.ContainsKey( type  )  ) 
		{
			Dictionary<int,CData_UnionSkill_Element> dic = m_Data[type];
             int key = lv;
   	      
			if(dic.ContainsKey(key))
				return dic[key];
		}
	
		CData_UnionSkill_Element Element = new CData_UnionSkill_Element();	
		return Element;
	}

	/// <summary>
	/// An unknown type yields a new empty dictionary that is not added to m_Data. A known type
	/// yields the stored inner dictionary, which the caller can then modify.
	/// </summary>
	public Dictionary<int,CData_UnionSkill_Element> GetValue_Bytype( int type )
	{
		if ( m_Data.ContainsKey( type ) ) 
		{	
			return m_Data[type];
		}

		Dictionary<int,CData_UnionSkill_Element> dic = new Dictionary<int, CData_UnionSkill_Element>();
		return dic;
	}

	 /// <summary>
	 /// Reads whole elements until the packet position reaches its size. This only works if the
	 /// bytes were produced by a matching Serialize, with no separators or count between records.
	 /// </summary>
	 public override void LoadData(byte[] bytes)
	 {
		  Packet sPack = new Packet(bytes);   
		  while(sPack.Position < sPack.Size)
		  {
			CData_UnionSkill_Element Element = new CData_UnionSkill_Element();	
			Element.SetError(false);
			Element.UnSerialize(sPack);
			// The result of _addItem is ignored here. Unlike the text loader, a duplicate key is
			// logged and dropped, and loading goes on with the next record.
			_addItem(Element.m_type ,Element.m_lv,Element );
		  }
     }

	/// <summary>
	/// Writes every element in dictionary enumeration order with no count or separator between
	/// them; LoadData(byte[]) depends on exactly this back-to-back layout.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach(KeyValuePair<int,Dictionary<int,CData_UnionSkill_Element>>  pair in m_Data)
		{
			Dictionary<int,CData_UnionSkill_Element> dic = pair.Value;

			foreach(KeyValuePair<int,CData_UnionSkill_Element>  pair2 in dic)
			{
				pair2.Value.Serialize(ref sPack);
			}
		}
	}
	
	/// <summary>
	/// Outer key is m_type, inner key is m_lv. The field is filled by the text and byte loaders and
	/// by nothing else in this class.
	/// </summary>
	private Dictionary<int,Dictionary<int,CData_UnionSkill_Element>> m_Data = new Dictionary<int,Dictionary<int,CData_UnionSkill_Element> >();
}
/// <summary>
/// One VIP level's settings. Its field order in UnSerialize and Serialize defines the binary
/// record, so the two methods must stay in step.
/// </summary>
public class CData_Vip_Element
{
	public int		m_VipLv;	/*VIP等级*/
	public int		m_RechargeValue;	/*需充值点数*/
	public int		m_AttributeAdd;	/*属性加成*/
	public int		m_GetGoldTime;	/*可领取金币次数*/
	public int		m_FoodCount;	/*可膜拜次数*/
	public int		m_BlessCount;	/*可祝福次数*/
	public int		m_Retroactive;	/*可补签次数*/
	public int		m_Fatigue;	/*每日恢复疲劳值*/
	public int		m_Vortex;	/*救赎副本可进入次数*/
	public int		m_BuyEctype;	/*可购买副本次数*/
	public int		m_BuyPKFight;	/*可购买pk战斗次数*/
	public int		m_TerritorySpace;	/*领地可以释放技能次数*/
	public int		m_ItemId;	/*礼包对应的itemid*/
	public int    m_Costprice;	/*礼包折扣前原价*/
	public int    m_Agioprice;	/*礼包折扣后原价*/
	public int[]  m_WeeklyOriPrice;	/*周卡折扣前原价*/
	public int[]  m_WeeklySpePrice;	/*周卡折扣后原价*/
	public int    m_IsResetPvpCD;	/*在线的VIP玩家是否可重置pvp冷却时间（0表是可，1表示不可）*/
	public string		m_Description;	/*VIP描述*/

	///////////////////////是否有错误,////////////////////////////////////////////
	public bool m_bError = true; 
	/// <summary>
	/// m_bError starts as true. The loaders set it to false for each parsed element, so an element
	/// returned by a lookup miss still reports true from GetError.
	/// </summary>
	public bool	GetError(){return m_bError;}
	public void	SetError(bool bError){m_bError = bError;}	
	////////////////////////是否有错误ed///////////////////////////////////////////


	public void UnSerialize(Packet sPack)
	{
		// The reads must follow the same order and types as the writes in Serialize; any mismatch
		// shifts every later field and every later record in the packet.
		m_VipLv = sPack.GetInt();
		m_RechargeValue = sPack.GetInt();
		m_AttributeAdd = sPack.GetInt();
		m_GetGoldTime = sPack.GetInt();
		m_FoodCount = sPack.GetInt();
		m_BlessCount = sPack.GetInt();
		m_Retroactive = sPack.GetInt();
		m_Fatigue = sPack.GetInt();
		m_Vortex = sPack.GetInt();
		m_BuyEctype = sPack.GetInt();
		m_BuyPKFight = sPack.GetInt();
		m_TerritorySpace = sPack.GetInt();
		m_ItemId = sPack.GetInt();
		m_Costprice = sPack.GetInt();
		m_Agioprice = sPack.GetInt();
		// Each weekly price array is read as a single packed int array, matching PutIntAry1 in
		// Serialize.
		m_WeeklyOriPrice= sPack.GetIntAry1();
		m_WeeklySpePrice= sPack.GetIntAry1();
		m_IsResetPvpCD = sPack.GetInt();
		m_Description = sPack.GetString();
		// The raw string from the packet is replaced by the result of CLanguage.getLanStr, so the
		// field holds that returned text from then on.
		m_Description = CLanguage.getLanStr(m_Description);
	}

	//序列化:本结构的struct序列化
	public void Serialize(ref Packet sPack)
	{
		// Each string is written with PutStringNoZeroEnd and read back with GetString in
		// UnSerialize, so this pair must keep agreeing on the string encoding.
		sPack.PutInt   (m_VipLv);
		sPack.PutInt   (m_RechargeValue);
		sPack.PutInt   (m_AttributeAdd);
		sPack.PutInt   (m_GetGoldTime);
		sPack.PutInt   (m_FoodCount);
		sPack.PutInt   (m_BlessCount);
		sPack.PutInt   (m_Retroactive);
		sPack.PutInt   (m_Fatigue);
		sPack.PutInt   (m_Vortex);
		sPack.PutInt   (m_BuyEctype);
		sPack.PutInt   (m_BuyPKFight);
		sPack.PutInt   (m_TerritorySpace);
		sPack.PutInt   (m_ItemId);
		sPack.PutInt   (m_Costprice);
		sPack.PutInt   (m_Agioprice);
		sPack.PutIntAry1(m_WeeklyOriPrice);
		sPack.PutIntAry1(m_WeeklySpePrice);
		sPack.PutInt   (m_IsResetPvpCD);
		sPack.PutStringNoZeroEnd   (m_Description);
    }
}
/// <summary>
/// Holds VIP rows in a single dictionary keyed by m_VipLv. Loading, lookup and duplicate handling
/// follow the same pattern as the union-skill holder, but with one key level.
/// </summary>
public class CData_Vip : CData_VirBase
{
	static CData_Vip m_Instance = null;
 
	public static CData_Vip GetInstance()
	{
		if(m_Instance == null)
		{
			m_Instance = new CData_Vip();
		}
		return m_Instance;
	}
	
	public void Init()
	{
		m_Data.Clear();
		// The callback is a LoadData overload on the singleton, so whatever ConfFact delivers
		// fills this same m_Data.
		ConfFact.ReqConf("Vip.unity3d",CData_Vip.GetInstance().LoadData);
	}

	public override void LoadData(string szText)
	{
		string[][] Table =  SystemTextManager.GetTableArray(szText);
       
		// Rows 0 to 2 are headers, so data starts at index 3; an empty table or one made only of
		// headers adds nothing.
		for(int i = 3;i < Table.Length; ++i)
		{
			if( Table[i][0].Equals ("\n") )
				continue;  
			
			CData_Vip_Element Element = new CData_Vip_Element();	
			Element.SetError(false);
			int iColumn = 0;
			
			try
			{
				string s1 = Table[1][iColumn];
				string s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				string str = Table[i][iColumn];
				str = str.Replace("\n", "");
				Element.m_VipLv = System.Convert.ToInt32 ( str );
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_RechargeValue = System.Convert.ToInt32 ( str );
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_AttributeAdd = System.Convert.ToInt32 ( str );
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_GetGoldTime = System.Convert.ToInt32 ( str );
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_FoodCount = System.Convert.ToInt32 ( str );
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_BlessCount = System.Convert.ToInt32 ( str );
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_Retroactive = System.Convert.ToInt32 ( str );
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_Fatigue = System.Convert.ToInt32 ( str );
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_Vortex = System.Convert.ToInt32 ( str );
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_BuyEctype = System.Convert.ToInt32 ( str );
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_BuyPKFight = System.Convert.ToInt32 ( str );
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_TerritorySpace = System.Convert.ToInt32 ( str );
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_ItemId = System.Convert.ToInt32 ( str );
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_Costprice = System.Convert.ToInt32 ( str );
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_Agioprice = System.Convert.ToInt32 ( str );
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				// The cell is passed to OnGetStringArray with ';' as the separator, and the result
				// is converted to an int array, so one cell holds the whole list.
				Element.m_WeeklyOriPrice = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str,';'));
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_WeeklySpePrice = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str,';'));
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_IsResetPvpCD = System.Convert.ToInt32 ( str );
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];

				// The description is the last column read. Nothing after it is checked, so any
				// further cells in the row are ignored.
				Element.m_Description = CLanguage.getLanStr(str);
				iColumn ++;

				// A repeated VIP level stops the text load at this row, and the rows already
				// stored are kept.
				if(!_addItem(Element.m_VipLv ,Element ))return;
        
			}
			catch(System.FormatException e)              
			{
				string str = Table[i][iColumn];
				string s1 = Table[1][iColumn];
				string s2 = Table[2][iColumn];
				string szPrint = 	"error:table["+"Vip" +"]"+"row["+s1 +"] " + "line[" + i + "] " + "data[" + str +"] " +"change[" + s2+ "]" + "error!";	
				Debug.LogError(szPrint);
				szPrint = e.Message; 
				return;
			}
		
			if(m_Data.Count == 0)
			{
				string szPrint = 	"error:table["+"Vip"+" size =0 error!";	
				Debug.LogError(szPrint);
				return;
			}
		}
	}

	/// <summary>
	/// Rejects a level that is already stored, logging the error and leaving the first entry in
	/// place. For example, two rows with level 3 keep the earlier one.
	/// </summary>
	bool _addItem(int VipLv, CData_Vip_Element element)
	{	
		//查找是否存在	
		
		int key = VipLv;

		if(m_Data.ContainsKey(key))
		{
			string szPrint = "error:table["+"Vip"+"]"+"VipLv[" + VipLv + "]"+" repeat error!";
			Debug.LogError(szPrint);
			return false;
		}
		m_Data[key ] = element;
		return true; 
	}
 
	public Dictionary<int,CData_Vip_Element> GetAll()
	{
		return m_Data;
	}
	
	/// <summary>
	/// A missing level yields a new element whose GetError returns true. That element is not
	/// stored, and its numeric fields are zero.
	/// </summary>
	public CData_Vip_Element GetValue_ByVipLv( int VipLv)
	{

		if ( m_Data.ContainsKey( VipLv  )  ) return m_Data[VipLv];
		CData_Vip_Element Element = new CData_Vip_Element();	
		return Element;
	}

	 public override void LoadData(byte[] bytes)
	 {
		  Packet sPack = new Packet(bytes);   
		  while(sPack.Position < sPack.Size)
		  {
			CData_Vip_Element Element = new CData_Vip_Element();	
			Element.SetError(false);
			Element.UnSerialize(sPack);
			// A duplicate level is logged and skipped here, and reading continues with the next
			// record.
			_addItem(Element.m_VipLv ,Element );
		  }
     }

	/// <summary>
	/// Writes the records in dictionary enumeration order; LoadData(byte[]) reads them back one
	/// after another until the packet ends.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach(KeyValuePair<int,CData_Vip_Element>  pair in m_Data)
		{
			pair.Value.Serialize(ref sPack);
		}
	}
	
	private Dictionary<int, CData_Vip_Element> m_Data = new Dictionary<int, CData_Vip_Element>();
}
/// <summary>
/// One war-entry configuration. Its name and reward text are passed through CLanguage.getLanStr on
/// load, while the picture string is kept as read.
/// </summary>
public class CData_WarEnterCfg_Element
{
	public int		m_WarID;	/*一键入侵配置ID*/
	public string		m_WarName;	/*入侵描述*/
	public int[]  m_WarIndex;	/*使用场景ID数组*/
	public string		m_WarPic;	/*入侵选关按钮图标*/
	public string		m_WarRewardInfo;	/*入侵结束领取信息*/

	///////////////////////是否有错误,////////////////////////////////////////////
	public bool m_bError = true; 
	/// <summary>
	/// m_bError defaults to true, so an element returned by a lookup miss can be told apart from a
	/// loaded one, which has it set to false.
	/// </summary>
	public bool	GetError(){return m_bError;}
	public void	SetError(bool bError){m_bError = bError;}	
	////////////////////////是否有错误ed///////////////////////////////////////////


	public void UnSerialize(Packet sPack)
	{
		m_WarID = sPack.GetInt();
		m_WarName = sPack.GetString();
		// The name is read raw and then replaced by its CLanguage.getLanStr result, so Serialize
		// later writes that result.
		m_WarName = CLanguage.getLanStr(m_WarName);
		m_WarIndex= sPack.GetIntAry1();
		m_WarPic = sPack.GetString();
		m_WarRewardInfo = sPack.GetString();
		m_WarRewardInfo = CLanguage.getLanStr(m_WarRewardInfo);
	}

	//序列化:本结构的struct序列化
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt   (m_WarID);
		sPack.PutStringNoZeroEnd   (m_WarName);
		sPack.PutIntAry1(m_WarIndex);
		sPack.PutStringNoZeroEnd   (m_WarPic);
		sPack.PutStringNoZeroEnd   (m_WarRewardInfo);
    }
}
/// <summary>
/// Holds war-entry rows keyed by m_WarID, using the same load, duplicate-check and lookup steps as
/// the VIP holder.
/// </summary>
public class CData_WarEnterCfg : CData_VirBase
{
	static CData_WarEnterCfg m_Instance = null;
 
	public static CData_WarEnterCfg GetInstance()
	{
		if(m_Instance == null)
		{
			m_Instance = new CData_WarEnterCfg();
		}
		return m_Instance;
	}
	
	public void Init()
	{
		m_Data.Clear();
		// Clearing before the request prevents IDs from an earlier load from being reported as
		// repeats.
		ConfFact.ReqConf("WarEnterCfg.unity3d",CData_WarEnterCfg.GetInstance().LoadData);
	}

	public override void LoadData(string szText)
	{
		string[][] Table =  SystemTextManager.GetTableArray(szText);
       
		for(int i = 3;i < Table.Length; ++i)
		{
			if( Table[i][0].Equals ("\n") )
				continue;  
			
			CData_WarEnterCfg_Element Element = new CData_WarEnterCfg_Element();	
			Element.SetError(false);
			int iColumn = 0;
			
			try
			{
				string s1 = Table[1][iColumn];
				string s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				string str = Table[i][iColumn];
				str = str.Replace("\n", "");
				Element.m_WarID = System.Convert.ToInt32 ( str );
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];

				Element.m_WarName = CLanguage.getLanStr(str);
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				// The scene ID list comes from one cell, handed to OnGetStringArray with ';' and
				// then converted to ints.
				Element.m_WarIndex = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str,';'));
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];
				Element.m_WarPic = str;
				iColumn ++;
				s1 = Table[1][iColumn];
				s2 = Table[2][iColumn];
				if(s1 == "" && s2 == "")
				{
					iColumn ++;
				}
				
				if(iColumn > Table[1].Length)
				{
					continue;
				}
				
				 str = Table[i][iColumn];

				Element.m_WarRewardInfo = CLanguage.getLanStr(str);
				iColumn ++;

				// A repeated m_WarID ends the text load here, and earlier rows stay in m_Data.
				if(!_addItem(Element.m_WarID ,Element ))return;
        
			}
			catch(System.FormatException e)              
			{
				string str = Table[i][iColumn];
				string s1 = Table[1][iColumn];
				string s2 = Table[2][iColumn];
				string szPrint = 	"error:table["+"WarEnterCfg" +"]"+"row["+s1 +"] " + "line[" + i + "] " + "data[" + str +"] " +"change[" + s2+ "]" + "error!";	
				Debug.LogError(szPrint);
				szPrint = e.Message; 
				return;
			}
		
			if(m_Data.Count == 0)
			{
				string szPrint = 	"error:table["+"WarEnterCfg"+" size =0 error!";	
				Debug.LogError(szPrint);
				return;
			}
		}
	}

	/// <summary>
	/// Returns false and keeps the first element when the ID is already present; otherwise it
	/// stores the element under that ID.
	/// </summary>
	bool _addItem(int WarID, CData_WarEnterCfg_Element element)
	{	
		//查找是否存在	
		
		int key = WarID;

		if(m_Data.ContainsKey(key))
		{
			string szPrint = "error:table["+"WarEnterCfg"+"]"+"WarID[" + WarID + "]"+" repeat error!";
			Debug.LogError(szPrint);
			return false;
		}
		m_Data[key ] = element;
		return true; 
	}
 
	public Dictionary<int,CData_WarEnterCfg_Element> GetAll()
	{
		return m_Data;
	}
	
	/// <summary>
	/// Never returns null. A missing ID gives an unstored element whose GetError is true.
	/// </summary>
	public CData_WarEnterCfg_Element GetValue_ByWarID( int WarID)
	{

		if ( m_Data.ContainsKey( WarID  )  ) return m_Data[WarID];
		CData_WarEnterCfg_Element Element = new CData_WarEnterCfg_Element();	
		return Element;
	}

	 public override void LoadData(byte[] bytes)
	 {
		  Packet sPack = new Packet(bytes);   
		  while(sPack.Position < sPack.Size)
		  {
			CData_WarEnterCfg_Element Element = new CData_WarEnterCfg_Element();	
			Element.SetError(false);
			Element.UnSerialize(sPack);
			// A duplicate ID is only logged by _addItem, and the byte loader goes on with the next
			// record.
			_addItem(Element.m_WarID ,Element );
		  }
     }

	public override void Serialize(ref Packet sPack)
	{
		foreach(KeyValuePair<int,CData_WarEnterCfg_Element>  pair in m_Data)
		{
			pair.Value.Serialize(ref sPack);
		}
	}
	
	private Dictionary<int, CData_WarEnterCfg_Element> m_Data = new Dictionary<int, CData_WarEnterCfg_Element>();
}
/// <summary>
/// A world record holding map bounds, a centre Y value, an X multiplier, an entry level limit and a
/// hero scale. Its packet layout mixes ints, strings and floats in a fixed order.
/// </summary>
public class CData_WorldCamera_Element
{
	public int		m_ID;	/*编号*/
	public string		m_WorldName;	/*世界名称*/
	public string		m_WorldPic;	/*世界小图标*/
	public float		m_MLeft;	/*游戏最左端*/
	public float		m_MRight;	/*游戏最右端*/
	public float		m_MTop;	/*游戏最顶端*/
	public float		m_Mbottom;	/*游戏最下端*/
	public float		m_PY;	/*地图中心Y*/
	public float		m_RX;	/*X增加倍数*/
	public int		m_EnterLimit;	/*进入条件(领主等级)*/
	public float		m_HeroScale;	/*英雄进入后的大小*/

	///////////////////////是否有错误,////////////////////////////////////////////
	public bool m_bError = true; 
	public bool	GetError(){return m_bError;}
	public void	SetError(bool bError){m_bError = bError;}	
	////////////////////////是否有错误ed///////////////////////////////////////////


	public void UnSerialize(Packet sPack)
	{
		// The float fields are read with GetFloat in the same order PutFloat writes them. Changing
		// the order of either side shifts every later field.
		m_ID = sPack.GetInt();
		m_WorldName = sPack.GetString();
		m_WorldName = CLanguage.getLanStr(m_WorldName);
		m_WorldPic = sPack.GetString();
		m_MLeft = sPack.GetFloat();
		m_MRight = sPack.GetFloat();
		m_MTop = sPack.GetFloat();
		m_Mbottom = sPack.GetFloat();
		m_PY = sPack.GetFloat();
		m_RX = sPack.GetFloat();
		m_EnterLimit = sPack.GetInt();
		m_HeroScale = sPack.GetFloat();
	}

	//序列化:本结构的struct序列化
	public void Serialize(ref Packet sPack)
	{
		// The world name is written after translation by getLanStr in UnSerialize, while the
		// picture string is written exactly as it was read.
		sPack.PutInt   (m_ID);
		sPack.PutStringNoZeroEnd   (m_WorldName);
		sPack.PutStringNoZeroEnd   (m_WorldPic);
		sPack.PutFloat  (m_MLeft);
		sPack.PutFloat  (m_MRight);
		sPack.PutFloat  (m_MTop);
		sPack.PutFloat  (m_Mbottom);
		sPack.PutFloat  (m_PY);
		sPack.PutFloat  (m_RX);
		sPack.PutInt   (m_EnterLimit);
		sPack.PutFloat  (m_HeroScale);
    }
}
