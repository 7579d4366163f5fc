/*
 * Loads the hero quality table into a two-level dictionary keyed first by ID and then by
 * QualityLv, and answers lookups against it. Init clears the table and asks ConfFact for the
 * HeroQuality.unity3d asset, with LoadData as the callback. The text overload walks the sheet row
 * by row and column by column. The byte overload reads packed elements until the packet runs out.
 * Both loaders store rows through _addItem, which rejects a repeated ID/QualityLv pair. Serialize
 * writes the stored elements back to back. All state lives in the one shared instance that
 * GetInstance returns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 英雄品质表
/// </summary>
public class CData_HeroQuality : CData_VirBase
{
	/// <summary>
	/// The outer key is the row's ID and the inner key is its QualityLv, with one element per pair.
	/// Example: rows (1001,1), (1001,2) and (1002,1) give two outer entries, and the entry for 1001
	/// holds inner keys 1 and 2.
	/// </summary>
	private Dictionary<int /*ID*/, Dictionary<int /*卡片阶级*/, CData_HeroQuality_Element>> m_Data = new Dictionary<int /*ID*/, Dictionary<int /*卡片阶级*/, CData_HeroQuality_Element>>();
	/// <summary>
	/// Created lazily by GetInstance; every caller shares this one object and its m_Data.
	/// </summary>
	private static CData_HeroQuality m_Instance = null;
	
	/// <summary>
	/// Builds the instance on the first call and returns that same object afterwards, so data
	/// loaded through one reference is visible through all of them.
	/// </summary>
	public static CData_HeroQuality GetInstance()
	{ 
		if (m_Instance == null) 
		{ 
			m_Instance = new CData_HeroQuality(); 
		} 
		
		return m_Instance; 
	} 
	
	public void Init()
	{
		// Clearing first makes a second Init replace the table rather than merge into it. Without
		// the clear, the text loader's duplicate check would stop at the first row that is already
		// present.
		m_Data.Clear();

		// Loading is handed to ConfFact with LoadData as the callback, so m_Data holds rows only
		// after that callback has run. Which LoadData overload is bound depends on the delegate
		// type ReqConf accepts.
		ConfFact.ReqConf("HeroQuality.unity3d", GetInstance().LoadData);
		
	}
	
	/// <summary>
	/// Splits the sheet text into rows of cells through SystemTextManager and fills m_Data. Columns
	/// are read strictly in the order of the blocks below, so the sheet's column order must match
	/// them. The header rows only decide whether a blank column is skipped. The loop stops early on
	/// an unparseable number or a duplicate key, and the rows stored before that point are kept.
	/// </summary>
	public override void LoadData(string szText)
	{
		string[][] ContentArray = SystemTextManager.GetTableArray(szText);

		// Rows 0 to 2 are headers. Rows 1 and 2 are checked for each column below and also appear
		// in error messages, so data begins at row 3.
		for (int i = 3; i < ContentArray.Length; i++)
		{
			// A row whose first cell is exactly a newline counts as blank and is skipped without
			// touching m_Data.
			if (ContentArray[i][0].Equals("\n"))
			{
				continue;
			}

			// A fresh element is built for each row. It reaches m_Data only after every column
			// below has been read, so a row abandoned part way through leaves nothing behind.
			CData_HeroQuality_Element element = new CData_HeroQuality_Element();
			// Marks the element as valid. The lookup fallbacks further down create elements
			// without this call.
			element.SetError(false);
			// Column cursor for this row; each block reads the cell under it and then moves it one
			// step right.
			int indexOfData = 0;

			string str_Describe;
			string str_Type;
			string str_Proc;
			string str_temp;
			string str_str;
			string str_Data;

			// Only FormatException is handled below. Other exceptions propagate out of LoadData,
			// such as the OverflowException that Convert.ToInt32 throws for a number outside the
			// int range.
			try
			{
				//添加ID数据
				str_Describe = ContentArray[1][indexOfData];
				// If this column's header cells in both row 1 and row 2 are empty, the column is
				// treated as a spacer and the cursor moves one step right. Only one blank column
				// is skipped per field. With two adjacent blank columns, the field would read the
				// second blank as its data.
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				// Bounds guard: once the cursor passes the end of the header row or of this data
				// row, continue moves to the next row and drops this element. Example: with a
				// 45-cell header row and a 10-cell data row, the whole row is skipped when the
				// cursor reaches 10.
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				// Only the ID cell has newlines removed before conversion; every other cell is
				// converted exactly as read.
				str_Data = str_Data.Replace("\n", "");
				// Convert.ToInt32 throws FormatException for an empty or non-numeric cell. The
				// catch below logs it and stops the load.
				element.m_ID = System.Convert.ToInt32(str_Data);
				indexOfData++;
			
				//添加QualityLv数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				// QualityLv becomes the inner key in _addItem, so the pair of ID and QualityLv
				// must be unique across the sheet.
				element.m_QualityLv = System.Convert.ToInt32(str_Data);
				indexOfData++;
			
				//添加QualityPicture数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				// Stored as the raw cell text with no conversion, so this column never raises
				// FormatException.
				element.m_QualityPicture = str_Data;
				indexOfData++;
			
				//添加CostItemID数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				// The cost, material, money and skill columns go only into their fields. Unlike
				// the stat columns from Hp onward, they are not passed to AddEnumAttr.
				element.m_CostItemID = System.Convert.ToInt32(str_Data);
				indexOfData++;
			
				//添加CostItemNum数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_CostItemNum = System.Convert.ToInt32(str_Data);
				indexOfData++;
			
				//添加MaterialItemID数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_MaterialItemID = System.Convert.ToInt32(str_Data);
				indexOfData++;
			
				//添加MaterialItemNum数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_MaterialItemNum = System.Convert.ToInt32(str_Data);
				indexOfData++;
			
				//添加MaterialItemID1数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_MaterialItemID1 = System.Convert.ToInt32(str_Data);
				indexOfData++;
			
				//添加MaterialItemNum1数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_MaterialItemNum1 = System.Convert.ToInt32(str_Data);
				indexOfData++;
			
				//添加MoneyID数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				// Read like any other int column, so an empty cell here ends the load through
				// FormatException. A row without this value still needs a number such as 0 in the
				// cell.
				element.m_MoneyID = System.Convert.ToInt32(str_Data);
				indexOfData++;
			
				//添加Money数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_Money = System.Convert.ToInt32(str_Data);
				indexOfData++;
			
				//添加UnlockPowerSkillRate数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_UnlockPowerSkillRate = System.Convert.ToInt32(str_Data);
				indexOfData++;
			
				//添加PowerSkillId数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_PowerSkillId = System.Convert.ToInt32(str_Data);
				indexOfData++;
			
				//添加Ability数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_Ability = System.Convert.ToInt32(str_Data);
				// Ability is the last column read without an AddEnumAttr call.
				indexOfData++;
			
				//添加Hp数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_Hp = System.Convert.ToInt32(str_Data);
				indexOfData++;
				// From Hp onward, each stat is also handed to AddEnumAttr with its matching enum_
				// constant, right after the field is set. The field and the registered value
				// therefore come from the same parsed number.
				element.AddEnumAttr(CData_HeroQuality_Element.enum_Hp, element.m_Hp);

				//添加Att数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_Att = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_Att, element.m_Att);

				//添加LightDef数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_LightDef = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_LightDef, element.m_LightDef);

				//添加DarkDef数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_DarkDef = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_DarkDef, element.m_DarkDef);

				//添加LightThrough数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_LightThrough = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_LightThrough, element.m_LightThrough);

				//添加DarkThrough数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_DarkThrough = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_DarkThrough, element.m_DarkThrough);

				//添加HitOdds数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_HitOdds = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_HitOdds, element.m_HitOdds);

				//添加Dodge数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				// A continue at any stat column discards the element, even though earlier stats
				// were already registered on it through AddEnumAttr. Nothing from such a row
				// reaches m_Data.
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_Dodge = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_Dodge, element.m_Dodge);

				//添加Sorb数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_Sorb = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_Sorb, element.m_Sorb);

				//添加Crit数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_Crit = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_Crit, element.m_Crit);

				//添加CritSub数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_CritSub = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_CritSub, element.m_CritSub);

				//添加CritMultAdd数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_CritMultAdd = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_CritMultAdd, element.m_CritMultAdd);

				//添加CritMultSub数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_CritMultSub = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_CritMultSub, element.m_CritMultSub);

				//添加TreatAdd数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_TreatAdd = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_TreatAdd, element.m_TreatAdd);

				//添加BeTreatAdd数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_BeTreatAdd = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_BeTreatAdd, element.m_BeTreatAdd);

				//添加HpPer数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_HpPer = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_HpPer, element.m_HpPer);

				//添加AttPer数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_AttPer = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_AttPer, element.m_AttPer);

				//添加LightDefPer数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_LightDefPer = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_LightDefPer, element.m_LightDefPer);

				//添加DarkDefPer数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_DarkDefPer = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_DarkDefPer, element.m_DarkDefPer);

				//添加LightHurtAdd数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_LightHurtAdd = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_LightHurtAdd, element.m_LightHurtAdd);

				//添加DarkHurtAdd数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_DarkHurtAdd = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_DarkHurtAdd, element.m_DarkHurtAdd);

				//添加LightHurtSub数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_LightHurtSub = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_LightHurtSub, element.m_LightHurtSub);

				//添加DarkHurtSub数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_DarkHurtSub = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_DarkHurtSub, element.m_DarkHurtSub);

				//添加FloatRes数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_FloatRes = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_FloatRes, element.m_FloatRes);

				//添加SilenceRes数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_SilenceRes = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_SilenceRes, element.m_SilenceRes);

				//添加DizzyRes数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_DizzyRes = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_DizzyRes, element.m_DizzyRes);

				//添加PushRes数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_PushRes = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_PushRes, element.m_PushRes);

				//添加Block数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_Block = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_Block, element.m_Block);

				//添加RealDamage数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_RealDamage = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_RealDamage, element.m_RealDamage);

				//添加BaseMp数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_BaseMp = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_BaseMp, element.m_BaseMp);

				//添加HpPassGrowth数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_HpPassGrowth = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_HpPassGrowth, element.m_HpPassGrowth);

				//添加MpPassGrowth数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_MpPassGrowth = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_MpPassGrowth, element.m_MpPassGrowth);

				//添加HumanHurtAdd数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_HumanHurtAdd = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_HumanHurtAdd, element.m_HumanHurtAdd);

				//添加BloodHurtAdd数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_BloodHurtAdd = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_BloodHurtAdd, element.m_BloodHurtAdd);

				//添加WolfHurtAdd数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_WolfHurtAdd = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_WolfHurtAdd, element.m_WolfHurtAdd);

				//添加DevilHurtAdd数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_DevilHurtAdd = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_DevilHurtAdd, element.m_DevilHurtAdd);

				//添加HumanHurtSub数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_HumanHurtSub = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_HumanHurtSub, element.m_HumanHurtSub);

				//添加BloodHurtSub数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_BloodHurtSub = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_BloodHurtSub, element.m_BloodHurtSub);

				//添加WolfHurtSub数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_WolfHurtSub = System.Convert.ToInt32(str_Data);
				indexOfData++;
				element.AddEnumAttr(CData_HeroQuality_Element.enum_WolfHurtSub, element.m_WolfHurtSub);

				//添加DevilHurtSub数据
				str_Describe = ContentArray[1][indexOfData];
				str_Type = ContentArray[2][indexOfData];
				if (str_Describe == "" && str_Type == "")
					indexOfData++;
				if (indexOfData >= ContentArray[1].Length || indexOfData >= ContentArray[i].Length)
				{
					continue;
				}
				str_Data = ContentArray[i][indexOfData];
				element.m_DevilHurtSub = System.Convert.ToInt32(str_Data);
				indexOfData++;
				// DevilHurtSub is the last column read; any cells to its right are ignored.
				element.AddEnumAttr(CData_HeroQuality_Element.enum_DevilHurtSub, element.m_DevilHurtSub);
			}
			catch (FormatException e)
			{
				// Reached when a conversion fails. indexOfData still points at the failing column,
				// because the cursor advances only after a successful conversion.
				str_Describe = ContentArray[i][indexOfData];
				str_Type = ContentArray[1][indexOfData];
				str_Proc = ContentArray[2][indexOfData];
				// The message labels row 1's header cell as row[...], the sheet row index as
				// line[...], the offending cell as data[...] and row 2's header cell as
				// change[...]. Example: text "abc" in column 3 of row 5 logs line[5] and
				// data[abc], together with that column's two header cells.
				str_temp = "error:" + "table[HeroQuality]" + "row[" + str_Type + "]"
					+ " line[" + i + "]" + " data[" + str_Describe + "]" + " change[" + str_Proc + "]" +  "error!";
				UnityEngine.Debug.LogError(str_temp);
				str_str = e.Message;
				// One bad cell ends the whole load: rows stored before it stay in m_Data, and rows
				// after it are never read.
				break;
			}

			// A repeated ID/QualityLv pair also ends the load at this row, keeping only the rows
			// that came before it.
			if (_addItem(element.m_ID, element.m_QualityLv, element) == false)
			{
				break;
			}

			if (m_Data.Count == 0)
			{
				str_Data = "error:" + "table[HeroQuality" + " size =0 error!";
				UnityEngine.Debug.LogError(str_Data);
				break;
			}
		}
	}

	/// <summary>
	/// Inserts element under m_Data[ID][QualityLv], creating the inner dictionary for a new ID.
	/// When the pair already exists, it logs, returns false and changes nothing, so the first row
	/// with a given pair wins.
	/// </summary>
	private bool _addItem(int ID, int QualityLv, CData_HeroQuality_Element element)
	{
		int key0 = QualityLv; 
		  
		if (m_Data.ContainsKey(ID)) 
		{
			Dictionary<int, CData_HeroQuality_Element> listdic = m_Data[ID];
			// Counts as a duplicate only when both keys match; the same ID with a different
			// QualityLv becomes a new inner entry.
			if(listdic.ContainsKey(key0))
			{
				string str = "error:" + "table[HeroQuality]" + "ID[" + ID + "]" + "QualityLv[" + QualityLv + "]" + " repeat error!";
				UnityEngine.Debug.LogError(str);
				return false;
			}
		}
		else
		{
			// First row for this ID: creates its inner dictionary before the store below.
			m_Data[ID] = new Dictionary<int/*卡片阶级*/, CData_HeroQuality_Element>();
		}
		// Reached both for a new ID and for a known ID with a new QualityLv.
		m_Data[ID][key0] = element;
		return true;
	}

	/// <summary>
	/// 获取整张表
	/// </summary>
	/// <returns>Dictionary 整张表</returns>
	public Dictionary<int/*ID*/, Dictionary<int /*卡片阶级*/, CData_HeroQuality_Element>> GetAll()
	{
		// Returns the live dictionary, not a copy, so changes made by the caller alter the loaded
		// table itself.
		return m_Data;
	}
	
	/// <summary>
	/// 按ID，QualityLv进行查询
	/// </summary>
	/// <returns>CData_HeroQuality_Element 整对象</returns>
	/// <param name="ID">唯一ID</param>
	///  <param name="QualityLv">卡片阶级</param>
	public CData_HeroQuality_Element GetValue_ByIDAndQualityLv(int ID, int QualityLv)
	{  
		//查找ID major key的部分
		if (m_Data.ContainsKey(ID))
		{
			Dictionary<int/*卡片阶级*/, CData_HeroQuality_Element> listdic = m_Data[ID];
			if ( listdic.ContainsKey(QualityLv) )
			{
				// Hit: returns the stored element itself, so edits to it change the table.
				return listdic[QualityLv];
			}
		}        
			
		// Miss: returns a new element on every call instead of null. It is not added to m_Data,
		// and unlike loaded elements it has not had SetError(false) called on it.
		CData_HeroQuality_Element backValue = new CData_HeroQuality_Element();
			
		return backValue;
	}
	/// <summary>
	/// 按ID进行查询
	/// </summary>
	/// <returns>Dictionary[卡片阶级] CData_HeroQuality_Element 整列表</returns>
	/// <param name="ID">唯一ID</param>
	public Dictionary<int /*卡片阶级*/, CData_HeroQuality_Element> GetValue_ByID(int ID)
	{
		//查找ID major key的部分
		if (m_Data.ContainsKey(ID))
		{
			// Hit: the live inner dictionary keyed by QualityLv.
			return m_Data[ID];
		}
		
		// Miss: a new empty dictionary that is never null and never stored, so adding to it does
		// not change the table.
		Dictionary<int /*卡片阶级*/, CData_HeroQuality_Element> backValueHash = new Dictionary<int /*卡片阶级*/, CData_HeroQuality_Element>();
		return backValueHash;
	}
	public override void LoadData(byte[] bytes)
	{
		// Byte overload: reads packed elements one after another until the packet's Position
		// reaches its Size.
		Packet sPack = new Packet(bytes);

		while(sPack.Position < sPack.Size)
		{
			CData_HeroQuality_Element element = new CData_HeroQuality_Element();
			element.SetError(false);
			element.UnSerialize(sPack);
			// The result of _addItem is ignored here, so a duplicate pair is logged and skipped
			// while reading continues. The text loader, by contrast, stops at the first duplicate.
			// This overload does not clear m_Data; Init does that before requesting the asset.
			_addItem(element.m_ID, element.m_QualityLv, element);
		}
	}

	public override void Serialize(ref Packet sPack)
	{
		// Walks IDs in dictionary enumeration order, then each ID's quality levels. Nothing but
		// the elements themselves is written here, with no count or separator between them.
		foreach (KeyValuePair<int, Dictionary<int, CData_HeroQuality_Element>> m_Map in m_Data)
		{
			foreach (KeyValuePair<int, CData_HeroQuality_Element> m_Element in m_Map.Value)
			{
				// Each element writes its own fields, and the byte loader reads them back one by
				// one through UnSerialize.
				m_Element.Value.Serialize(ref sPack);
			}
		}
	}
}
