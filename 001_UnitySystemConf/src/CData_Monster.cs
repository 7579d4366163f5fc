/*
 * Builds an in-memory table of monster rows keyed by integer ID and serves it through one lazily
 * created shared instance. Init empties the table and asks ConfFact for the "Monster.unity3d"
 * resource, handing it LoadData as the callback. LoadData either parses a text table, split into
 * rows and cells by SystemTextManager.GetTableArray, field by field, or reads packed elements back
 * from bytes. Both loaders insert through _addItem, which keeps the first element for an ID and
 * refuses repeats. Serialize writes the stored elements in the packed form the byte loader reads,
 * and GetAll and GetValue_ByID give read access after loading.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

//怪物表
public class CData_Monster : CData_VirBase
{
	/// <summary>
	/// The one shared table, set on the first GetInstance call and not replaced afterwards.
	/// </summary>
	private static CData_Monster m_Instance = null;
	/// <summary>
	/// Rows keyed by m_ID. Only Init clears it, so a second load without Init meets every ID
	/// already present.
	/// </summary>
	private Dictionary<int, CData_Monster_Element> m_Data = new Dictionary<int, CData_Monster_Element>();
	
	/// <summary>
	/// Returns the shared instance, creating it on the first call; later calls return that same
	/// object.
	/// </summary>
	public static CData_Monster GetInstance()
	{
		if( m_Instance == null )
		{
			m_Instance = new CData_Monster();
			
		}
		return m_Instance;
	}
	
	/// <summary>
	/// Call before each load: it empties m_Data, then requests the resource. Without this step the
	/// text loader stops at the first ID already stored, and the byte loader skips every repeat.
	/// </summary>
	public void Init()
	{
		m_Data.Clear();
		
		// GetInstance().LoadData is passed as a method group, so the delegate type of
		// ConfFact.ReqConf decides whether the string overload or the byte[] overload is bound.
		ConfFact.ReqConf("Monster.unity3d",GetInstance().LoadData);
	}
	
	/// <summary>
	/// Parses the text form. Row 1 holds column names and row 2 type labels. One cursor, column,
	/// walks each data row left to right: before every field the header cells at the cursor are
	/// checked, a fully blank header column is stepped over, the cell is converted into the element
	/// field, and the cursor moves on. A completed row is stored through _addItem.
	/// </summary>
	public override void LoadData(string szText)
	{
		string[][] tableArray = SystemTextManager.GetTableArray(szText);
		
		// Rows 0 to 2 are header rows, so data begins at index 3; a table with three or fewer rows
		// adds nothing.
		for(int row = 3; row < tableArray.Length; row++)
		{
			// Rows whose first cell is only a line break count as empty and are skipped before any
			// field is read.
			if(tableArray[row][0].Equals("\n"))
				continue;
			
			CData_Monster_Element element = new CData_Monster_Element();
			// Marks the element as a loaded one; the fallback element from GetValue_ByID never
			// gets this call.
			element.SetError(false);
			
			// Shared cursor for this row: every header check and field read indexes tableArray
			// with it, so each field's position depends on how many columns were consumed before
			// it.
			int column = 0;
			
			string rowCont;
			string valueType;
			string valueTag;
			
			try
			{
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				// Steps over one column when both header cells at the cursor are empty. Example:
				// if column 0 has empty name and type cells, column becomes 1 and the ID is read
				// from column 1 of the data row; a second blank column right after it would not be
				// skipped by this check.
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					// Leaves the row without storing the element; the next row starts from a fresh
					// element and column 0.
					continue;
				}
				valueTag = tableArray[row][column];
				// Removes any line break inside the ID cell so it is not carried into the text
				// being converted.
				valueTag = valueTag.Replace("\n","");
				// Convert.ToInt32 throws FormatException on text that is not an integer, an empty
				// cell included, which lands in the catch below and ends the whole load.
				element.m_ID = Convert.ToInt32(valueTag);
				column ++;
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				// The name cell is not stored as-is: its text goes through CLanguage.getLanStr and
				// the returned string is kept.
				element.m_Name = CLanguage.getLanStr(valueTag);
				column ++;
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_Level = Convert.ToInt32(valueTag);
				column ++;
				
				// The four checks from here to the MonsterType read read no data and advance the
				// cursor only over blank header columns. Example: with Level read from column 2,
				// the cursor is 3; if columns 3 and 4 are blank in both header rows, the first two
				// checks move it to 5, the last two find column 5 non-blank and leave it, and
				// MonsterType comes from column 5. A non-blank column is never passed over here.
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_MonsterType = Convert.ToInt32(valueTag);
				column ++;
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_BeHurtType = Convert.ToInt32(valueTag);
				column ++;
				
				// Seven checks in a row before MonsterQuality, again without reads: up to seven
				// consecutive blank header columns may lie between BeHurtType and MonsterQuality,
				// and the first non-blank column there is read as MonsterQuality.
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_MonsterQuality = Convert.ToInt32(valueTag);
				column ++;
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_MonsterSelected = Convert.ToInt32(valueTag);
				column ++;
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_Control = Convert.ToInt32(valueTag);
				column ++;
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_Disposable = Convert.ToInt32(valueTag);
				column ++;
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				// BirthPos comes from one cell split on ';' by SystemTextManager.OnGetStringArray,
				// with the pieces converted by SystemOperation.StringToFloatArr.
				element.m_BirthPos = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(valueTag,';'));
				column ++;
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_ModleID = Convert.ToInt32(valueTag);
				column ++;
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				// m_MurgalizedID is read as a plain integer; nothing here looks it up in
				// CData_MonstermMurgalized.
				element.m_MurgalizedID = Convert.ToInt32(valueTag);
				column ++;
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_NormalSkill = Convert.ToInt32(valueTag);
				column ++;
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				// BornSkill and Skill use the same ';' split as BirthPos, but convert the pieces
				// with StringToIntArr.
				element.m_BornSkill = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(valueTag,';'));
				column ++;
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_Skill = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(valueTag,';'));
				column ++;
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_AttSpeed = Convert.ToInt32(valueTag);
				column ++;
								
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_Hp = Convert.ToInt32(valueTag);
				column ++;
				// From Hp on, each attribute field is also registered with AddEnumAttr under a
				// fixed index in column order: Hp 0, Att 1, and so on up to TotalHurtSub 29. Each
				// call has its index written by hand, so adding or moving a column means
				// renumbering the calls after it.
				element.AddEnumAttr(0,element.m_Hp);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_Att = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(1,element.m_Att);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_LightDef = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(2,element.m_LightDef);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_DarkDef = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(3,element.m_DarkDef);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_LightThrough = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(4,element.m_LightThrough);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_DarkThrough = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(5,element.m_DarkThrough);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_HitOdds = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(6,element.m_HitOdds);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_Dodge = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(7,element.m_Dodge);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_Crit = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(8,element.m_Crit);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_CritSub = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(9,element.m_CritSub);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_RealDamage = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(10,element.m_RealDamage);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_Sorb = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(11,element.m_Sorb);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_CritMultAdd = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(12,element.m_CritMultAdd);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_CritMultSub = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(13,element.m_CritMultSub);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_TreatAdd = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(14,element.m_TreatAdd);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_BeTreatAdd = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(15,element.m_BeTreatAdd);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_LightDefPer = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(16,element.m_LightDefPer);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_DarkDefPer = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(17,element.m_DarkDefPer);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_LightHurtSub = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(18,element.m_LightHurtSub);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_DarkHurtSub = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(19,element.m_DarkHurtSub);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_FloatRes = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(20,element.m_FloatRes);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_SilenceRes = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(21,element.m_SilenceRes);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_DizzyRes = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(22,element.m_DizzyRes);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_PushRes = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(23,element.m_PushRes);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_KickOffRes = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(24,element.m_KickOffRes);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_BitOffRes = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(25,element.m_BitOffRes);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_Block = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(26,element.m_Block);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_ComboSuss = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(27,element.m_ComboSuss);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_ComboRes = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(28,element.m_ComboRes);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_TotalHurtSub = Convert.ToInt32(valueTag);
				column ++;
				element.AddEnumAttr(29,element.m_TotalHurtSub);
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				// The four race and element columns after TotalHurtSub are ';'-separated integer
				// lists and are kept only in their own fields, not passed to AddEnumAttr.
				element.m_RaceHurtAdd = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(valueTag,';'));
				column ++;
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_RaceHurtSub = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(valueTag,';'));
				column ++;
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_ElementAdd = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(valueTag,';'));
				column ++;
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				element.m_ElementSub = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(valueTag,';'));
				column ++;
				
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				if( rowCont == "" && valueType == "" )//备注栏里面不知道为什么会多一行空白行
				{
					column++;
				}
				if (column > tableArray[1].Length)
				{
					continue;
				}
				valueTag = tableArray[row][column];
				// BodyRetain is the last field read; columns to the right of it are ignored, and
				// the row is stored right after.
				element.m_BodyRetain = Convert.ToInt32(valueTag);
				column ++;
				
				// A repeated ID ends the whole load with break: rows above stay stored, while this
				// row and every later one are dropped.
				if(!  _addItem(element.m_ID,element) )
				{
					break;
				}
			}
			catch(System.FormatException e)
			{
				// Only FormatException is handled here. Other exceptions, such as
				// OverflowException from Convert.ToInt32 or an index past the end of a row, are
				// not caught and leave LoadData. The log re-reads the header and data cells at the
				// cursor where conversion failed, giving the column name, data row index, cell
				// text and type label.
				valueTag = tableArray[row][column];
				rowCont = tableArray[1][column];
				valueType = tableArray[2][column];
				string strLog = "error:table[Monster]row[" + rowCont + "] line[" + row +"] data["+valueTag+"] change[" + valueType+"]error!";
				Debug.LogError(strLog);
				strLog = e.Message;
				// The failure stops parsing; elements stored from earlier rows are kept.
				break;
			}
			
			if( m_Data.Count == 0)
			{
				string strLog = "error:table[Monster size =0 error!";
				Debug.LogError(strLog);
				break;
			}
			
		}
	}
	/// <summary>
	/// Stores element under ID unless the key exists. If it does, it logs the repeat and returns
	/// false, leaving the first element in place. The text loader stops on false; the byte loader
	/// ignores the result.
	/// </summary>
	bool _addItem(int ID,CData_Monster_Element element)
	{
		if (m_Data.ContainsKey(ID)) 
		{
			string strLog = "error:table[Monster]ID[" + ID + "] repeat error!";
			Debug.LogError(strLog);
			return false;
		}
		
		m_Data[ID] = element;
		return true;
	}

	/// <summary>
	/// Returns the live dictionary, not a copy; changes made through it change the table every
	/// caller sees.
	/// </summary>
	public Dictionary<int,CData_Monster_Element> GetAll()
	{
		return m_Data;
	}
	
	
	/// <summary>
	/// Returns the stored element for ID. On a miss it returns a new element that is not added to
	/// m_Data and never gets SetError(false), so its error flag keeps the element type's default.
	/// </summary>
	public CData_Monster_Element GetValue_ByID( int ID )
	{
		if(m_Data.ContainsKey(ID))
		{
			
			return m_Data[ID];
		}

		CData_Monster_Element element = new CData_Monster_Element();
		return element;
		
	}

	public override void LoadData(byte[] bytes)
	{
		// Reads the packed form. Elements lie back to back with no count, so the loop runs until
		// the packet position reaches its size, with each UnSerialize call taking one element's
		// fields.
		Packet	sPack = new Packet(bytes);
		while(sPack.Position < sPack.Size)
		{
			CData_Monster_Element element = new CData_Monster_Element();	
			element.SetError(false);
			element.UnSerialize(sPack);
			
			// The result is ignored here: a repeated ID is logged and skipped while loading goes
			// on, unlike in the text loader.
			_addItem(element.m_ID,element);
		}
	}
	
	/// <summary>
	/// Appends every stored element in dictionary enumeration order with no count or separator, the
	/// layout the byte[] LoadData reads back. This relies on the element's Serialize and
	/// UnSerialize using the same field order.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach(KeyValuePair<int,CData_Monster_Element>pair in m_Data)
		{
			pair.Value.Serialize(ref sPack);
		}
	}
}
