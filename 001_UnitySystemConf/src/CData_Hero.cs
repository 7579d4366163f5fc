/*
 * Holds the hero configuration table as one shared cache keyed by hero ID, filled either from a
 * text table or from a binary packet. Init empties the cache and asks ConfFact for "Hero.unity3d",
 * passing LoadData of the shared instance as the callback. The text LoadData reads data rows from
 * index 3 on. It walks the columns left to right into a new CData_Hero_Element, using header rows
 * 1 and 2 to step over spacer columns, and stores each finished element through _addItem, which
 * rejects repeated IDs. The byte LoadData and Serialize move the same elements to and from a
 * Packet, and GetAll and GetValue_ByID serve lookups afterwards.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class CData_Hero : CData_VirBase
{
	/// <summary>
	/// Created on the first call to GetInstance and kept from then on; nothing in this class resets
	/// it to null.
	/// </summary>
	private static CData_Hero m_Instance;
	/// <summary>
	/// Cache of loaded rows keyed by m_ID. Init empties it, but neither LoadData overload does.
	/// Loading twice without Init adds to the existing entries, and any ID already present is
	/// rejected as a repeat.
	/// </summary>
	private Dictionary<int, CData_Hero_Element> m_Data = new Dictionary<int, CData_Hero_Element> ();

	/// <summary>
	/// Creates the instance lazily on the first call and returns that same object on every later
	/// call, so all callers share one m_Data.
	/// </summary>
	public static CData_Hero GetInstance ()
	{
		if (m_Instance == null) {
			m_Instance = new CData_Hero ();
		}
		return m_Instance;
	}
    /// <summary>
    /// 请求初始化
    /// </summary>
    public void Init()
    {
        // Emptying first makes a reload start from nothing. Without it, every ID from the previous
        // load would hit the repeat check in _addItem, and the text load would stop at its first
        // data row.
        m_Data.Clear();
        // The callback is LoadData bound to GetInstance(), not to this, so loaded rows always land
        // in the shared instance's dictionary. Which LoadData overload the method group binds to
        // is decided by the delegate type that ReqConf expects.
        ConfFact.ReqConf("Hero.unity3d", GetInstance().LoadData);
    }

	/// <summary>
	/// Parses the text form of the table. Rows 0 to 2 are headers. For each column, the cells of
	/// rows 1 and 2 are checked as a pair, and a column where both are empty strings is a spacer
	/// the parser steps over. Each data row is read strictly left to right with idx2 as the column
	/// cursor, so the order of the assignments below must match the column order of the sheet. A
	/// FormatException ends the whole load, and rows stored before it stay in m_Data.
	/// </summary>
	public override void LoadData (string szText)
	{
		// data[r][c] is row r, column c of the split table. The header rows 1 and 2 are indexed
		// with the same column cursor as the data row being parsed.
		string[][] data = SystemTextManager.GetTableArray (szText);
		// Column cursor, declared outside the try so the catch block can use it to report which
		// column failed.
		int idx2 = 0;

		// Starts at 3 because rows 0 to 2 hold headers, so a table with three or fewer rows stores
		// nothing and logs nothing.
		for (int idx = 3; idx < data.Length; idx++) {
			// Only a row whose first cell is exactly a newline is treated as blank and skipped. A
			// row whose first cell is an empty string goes on to parse, and its empty ID cell then
			// raises FormatException, which ends the load.
			if (data [idx] [0].Equals ("\n"))
				continue;
			// Each row restarts at column 0, so spacer skipping is worked out again for every row
			// against the same two header rows.
			idx2 = 0;

			// A fresh element per row. It reaches m_Data only if every column converts and
			// _addItem accepts its ID.
			CData_Hero_Element tempData = new CData_Hero_Element ();
			// The try covers one row. Its catch handles only FormatException, which both
			// Convert.ToInt32 and float.Parse raise for malformed text; other exceptions leave
			// LoadData.
			try {
				// Clears the flag that makes CData_Hero_Element.Serialize write nothing, so rows
				// loaded here are included when the table is serialised.
				tempData.SetError(false);
				string converse;
				string loaderCollum;
				string iconvName;

				// Spacer check, repeated before every column: if both header cells are empty the
				// cursor moves one column right. Only one spacer is stepped over per check, so a
				// second adjacent spacer would have its cell read as data. Example: ID headers at
				// column 0, a spacer at 1 and Name headers at 2. After the ID the cursor is 1, the
				// check moves it to 2, and m_Name is read from column 2.
				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				// Once the cursor has passed the length of header row 1, the row is left unstored
				// with no log entry, and the loop moves on to the next row.
				if (idx2 > data[1].Length)
					continue;

				// The cell is read only after the spacer check, so idx2 now points at a data
				// column. The cursor is advanced only after the conversion succeeds, which keeps
				// idx2 on the failing cell when the catch block runs.
				converse = data[idx][idx2];
				// Newlines are removed from the ID cell only; every other cell is converted
				// exactly as read.
				converse = converse.Replace("\n","");
				// Convert.ToInt32 throws FormatException for an empty or non-numeric cell, which
				// aborts the load. For a number outside the int range it throws OverflowException,
				// which the catch below does not handle, so it propagates out of LoadData.
				tempData.m_ID = System.Convert.ToInt32(converse);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				// m_Name holds what CLanguage.getLanStr returns for the cell text, not the cell
				// itself. m_PowerSkillTypeText and m_HeroStory below are filled the same way.
				tempData.m_Name = CLanguage.getLanStr(converse);
				idx2++;

				// Two spacer checks run back to back here with no cell read between them, so up to
				// two adjacent spacers are stepped over before m_StarHeroLogo, and no column is
				// consumed unconditionally. Example: the cursor is 2 after m_Name, columns 2 and 3
				// are spacers and column 4 is real. The first check moves to 3, the second to 4,
				// and m_StarHeroLogo is read from column 4. If column 2 is real, neither check
				// moves the cursor and column 2 is read.
				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				// From here on, every column follows the same four steps: spacer check, bounds
				// check, read and convert, advance. A new column is added by inserting one such
				// block at the place that matches its position in the sheet.
				converse = data[idx][idx2];
				tempData.m_StarHeroLogo = System.Convert.ToInt32(converse);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				// Text columns such as this one are stored as the raw cell with no trimming or
				// conversion, so they cannot raise FormatException.
				tempData.m_GetHeroBG = converse;
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_HeroSing = System.Convert.ToInt32(converse);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_CampType = System.Convert.ToInt32(converse);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_HeroMainUIBG = converse;
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_PowerSkillTypePic = converse;
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_PowerSkillTypeText = CLanguage.getLanStr(converse);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				// List columns pass the cell to SystemTextManager.OnGetStringArray with ';' as the
				// separator, then pass the result to SystemOperation.StringToIntArr. m_AbilityMap,
				// m_NormalSkill, m_BornSkill, m_Skill, m_RelationShip and m_chatwords are read the
				// same way, giving seven array fields in all.
				tempData.m_PowerSkillTypeColar = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(converse, ';'));
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_Sex = System.Convert.ToInt32(converse);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_Pose = System.Convert.ToInt32(converse);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_AbilityMap = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(converse, ';'));
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_HeroSoul = System.Convert.ToInt32(converse);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_Nation = System.Convert.ToInt32(converse);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_Family = System.Convert.ToInt32(converse);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_Element = System.Convert.ToInt32(converse);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_Weapon = System.Convert.ToInt32(converse);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_Sort = System.Convert.ToInt32(converse);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_HeadPic = converse;
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_MaxQuality = System.Convert.ToInt32(converse);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_UseSkill = System.Convert.ToInt32(converse);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_NormalSkill = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(converse, ';'));
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_BornSkill = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(converse, ';'));
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_Skill = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(converse, ';'));
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_RelationShip = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(converse, ';'));
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_chatwords = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(converse, ';'));
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_UnitName = converse;
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_HeroStory = CLanguage.getLanStr(converse);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				// float.Parse uses the invariant culture, so a cell such as 1.5 parses the same
				// whatever the decimal separator of the machine running the load, and a failure
				// raises FormatException.
				tempData.m_HeroScale = float.Parse(converse, CultureInfo.InvariantCulture);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_CraneProfeb = converse;
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_CraneScale = float.Parse(converse, CultureInfo.InvariantCulture);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_Modelcicun = float.Parse(converse, CultureInfo.InvariantCulture);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_Model360 = float.Parse(converse, CultureInfo.InvariantCulture);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_GetHeroModelcicun = float.Parse(converse, CultureInfo.InvariantCulture);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_GetHeroModel360 = float.Parse(converse, CultureInfo.InvariantCulture);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_CloseCameraPX = float.Parse(converse, CultureInfo.InvariantCulture);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_CloseCameraPY = float.Parse(converse, CultureInfo.InvariantCulture);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_CloseCameraPZ = float.Parse(converse, CultureInfo.InvariantCulture);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_CloseCameraRX = float.Parse(converse, CultureInfo.InvariantCulture);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_CloseCameraRY = float.Parse(converse, CultureInfo.InvariantCulture);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_CloseCameraRZ = float.Parse(converse, CultureInfo.InvariantCulture);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				// m_CloseCameraBG is an int column sitting among the float camera columns. A
				// decimal value such as 1.5 here fails in Convert.ToInt32 with FormatException
				// instead of parsing.
				tempData.m_CloseCameraBG = System.Convert.ToInt32(converse);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_BeatGameBuffAdd = System.Convert.ToInt32(converse);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_HelperBaseMp = System.Convert.ToInt32(converse);
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_HpGrowth = System.Convert.ToInt32(converse);
				idx2++;
				// Each attribute column from m_HpGrowth through m_ElementSub6 is also passed to
				// AddEnumAttr with a literal index that rises by one per column. m_HpGrowth is 0,
				// m_Hp is 9, m_Att is 10 and m_ElementSub6 is 65. The indices are not derived from
				// idx2, so spacer columns do not change them; a new attribute needs its own
				// literal here.
				tempData.AddEnumAttr(0, tempData.m_HpGrowth);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_AttGrowth = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(1, tempData.m_AttGrowth);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_LightDefGrowth = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(2, tempData.m_LightDefGrowth);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_DarkDefGrowth = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(3, tempData.m_DarkDefGrowth);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_AttSpeed = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(4, tempData.m_AttSpeed);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_Mp = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(5, tempData.m_Mp);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_MpTimeGrowth = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(6, tempData.m_MpTimeGrowth);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_MpTimeGrowthPer = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(7, tempData.m_MpTimeGrowthPer);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_Ability = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(8, tempData.m_Ability);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_Hp = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(9, tempData.m_Hp);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_Att = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(10, tempData.m_Att);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_LightDef = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(11, tempData.m_LightDef);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_DarkDef = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(12, tempData.m_DarkDef);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_LightThrough = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(13, tempData.m_LightThrough);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_DarkThrough = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(14, tempData.m_DarkThrough);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_HitOdds = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(15, tempData.m_HitOdds);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_Dodge = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(16, tempData.m_Dodge);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_Sorb = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(17, tempData.m_Sorb);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_Crit = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(18, tempData.m_Crit);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_CritSub = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(19, tempData.m_CritSub);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_CritMultAdd = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(20, tempData.m_CritMultAdd);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_CritMultSub = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(21, tempData.m_CritMultSub);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_TreatAdd = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(22, tempData.m_TreatAdd);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_BeTreatAdd = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(23, tempData.m_BeTreatAdd);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_HpPer = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(24, tempData.m_HpPer);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_AttPer = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(25, tempData.m_AttPer);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_LightDefPer = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(26, tempData.m_LightDefPer);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_DarkDefPer = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(27, tempData.m_DarkDefPer);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_LightHurtAdd = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(28, tempData.m_LightHurtAdd);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_DarkHurtAdd = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(29, tempData.m_DarkHurtAdd);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_LightHurtSub = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(30, tempData.m_LightHurtSub);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_DarkHurtSub = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(31, tempData.m_DarkHurtSub);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_FloatRes = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(32, tempData.m_FloatRes);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_SilenceRes = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(33, tempData.m_SilenceRes);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_DizzyRes = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(34, tempData.m_DizzyRes);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_PushRes = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(35, tempData.m_PushRes);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_Block = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(36, tempData.m_Block);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_RealDamage = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(37, tempData.m_RealDamage);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_BaseMp = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(38, tempData.m_BaseMp);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_HpPassGrowth = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(39, tempData.m_HpPassGrowth);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_MpPassGrowth = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(40, tempData.m_MpPassGrowth);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_HumanHurtAdd = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(41, tempData.m_HumanHurtAdd);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_BloodHurtAdd = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(42, tempData.m_BloodHurtAdd);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_WolfHurtAdd = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(43, tempData.m_WolfHurtAdd);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_DevilHurtAdd = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(44, tempData.m_DevilHurtAdd);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_HumanHurtSub = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(45, tempData.m_HumanHurtSub);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_BloodHurtSub = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(46, tempData.m_BloodHurtSub);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_WolfHurtSub = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(47, tempData.m_WolfHurtSub);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_DevilHurtSub = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(48, tempData.m_DevilHurtSub);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_KickOffRes = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(49, tempData.m_KickOffRes);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_BitOffRes = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(50, tempData.m_BitOffRes);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_ComboSuss = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(51, tempData.m_ComboSuss);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_ComboRes = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(52, tempData.m_ComboRes);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_TotalHurtSub = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(53, tempData.m_TotalHurtSub);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_ElementAdd1 = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(54, tempData.m_ElementAdd1);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_ElementAdd2 = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(55, tempData.m_ElementAdd2);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_ElementAdd3 = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(56, tempData.m_ElementAdd3);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_ElementAdd4 = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(57, tempData.m_ElementAdd4);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_ElementAdd5 = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(58, tempData.m_ElementAdd5);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_ElementAdd6 = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(59, tempData.m_ElementAdd6);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_ElementSub1 = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(60, tempData.m_ElementSub1);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_ElementSub2 = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(61, tempData.m_ElementSub2);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_ElementSub3 = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(62, tempData.m_ElementSub3);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_ElementSub4 = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(63, tempData.m_ElementSub4);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_ElementSub5 = System.Convert.ToInt32(converse);
				idx2++;
				tempData.AddEnumAttr(64, tempData.m_ElementSub5);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_ElementSub6 = System.Convert.ToInt32(converse);
				idx2++;
				// 65 is the last index passed to AddEnumAttr, so each of the 66 indices 0 to 65
				// appears exactly once per row.
				tempData.AddEnumAttr(65, tempData.m_ElementSub6);

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				// The remaining five columns, through m_BigMapSound, are stored as raw text, and
				// none of them goes through AddEnumAttr.
				tempData.m_HeroSound = converse;
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_HeroUISound = converse;
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_HeroGetSound = converse;
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				tempData.m_MingqiangSound = converse;
				idx2++;

				loaderCollum = data [1] [idx2];
				iconvName = data [2] [idx2];
				if (loaderCollum == "" && iconvName == "")
				{
					idx2++;
				}

				if (idx2 > data[1].Length)
					continue;

				converse = data[idx][idx2];
				// m_BigMapSound is the last column read, so any columns to its right in the sheet
				// are ignored.
				tempData.m_BigMapSound = converse;
				idx2++;

				// A repeated ID stops the whole load with return rather than continue. The first
				// row with that ID stays stored, while the repeat and every row after it are left
				// out.
				if (_addItem (tempData.m_ID, tempData) == false) {
					return;
				}

			} catch (System.FormatException ex) {
				// idx2 still indexes the cell whose conversion failed, because the cursor advances
				// only after a successful assignment. For example, an empty m_Sex cell leaves idx2
				// on the m_Sex column, so the message shows that column's two header cells and the
				// data row number idx.
				string collumSource = data[idx][idx2];
				string loaderCollum = data[1][idx2];
				string iconvName = data[2][idx2];
				// The message labels the row-1 header as row, the data row index as line and the
				// row-2 header as change.
				string errorString = "error:table[Hero]row[" + loaderCollum + "] line[" + idx + "] data[" + collumSource + "] change[" + iconvName + "]error!";
				Debug.LogError(errorString);
				string exceptionErrorString = ex.Message;
				// Returning here ends the load at the first bad cell. Rows parsed before it remain
				// in m_Data, and no later row is attempted.
				return;
			}

			if (m_Data.Count == 0) {
				string errorString = "error:table[Hero size =0 error!";
				Debug.LogError(errorString);
				return;
			}

		}
	}

	/// <summary>
	/// Shared insert used by both LoadData overloads. When the ID is already present it logs and
	/// returns false, leaving the stored element unchanged, so the first element seen for an ID is
	/// the one kept. The text loader stops on false, while the byte loader ignores it.
	/// </summary>
	private bool _addItem (int ID, CData_Hero_Element element)
	{
		// 不允许重复
		if (m_Data.ContainsKey (ID)) {
			string errorString = "error:table[Hero]ID[" + ID + "] repeat error!";
			Debug.LogError (errorString);
			return false;
		}

        // The key is known to be absent at this point, so the indexer assignment adds a new entry.
        m_Data[ID] = element;
		return true;
	}

	/// <summary>
	/// Returns the live dictionary, not a copy. A caller that adds or removes entries changes what
	/// GetValue_ByID and Serialize see.
	/// </summary>
	public Dictionary<int, CData_Hero_Element> GetAll ()
	{
		return m_Data;
	}

	/// <summary>
	/// Never returns null. A missing ID yields a newly constructed element that is not stored, so
	/// each miss returns a different object and changes to it are not kept in the cache.
	/// </summary>
	public CData_Hero_Element GetValue_ByID (int ID)
	{
		if (m_Data.ContainsKey (ID)) {
			return m_Data [ID];
		}

		// A null check cannot detect a missing hero; ContainsKey on the dictionary from GetAll
		// gives that answer.
		CData_Hero_Element element = new CData_Hero_Element ();

		return element;
	}

	/// <summary>
	/// Binary counterpart of the text loader. The packet holds element records back to back with no
	/// leading count, each in the layout CData_Hero_Element.Serialize writes. Records are read
	/// until the read position reaches the packet size, so an empty byte array stores nothing.
	/// </summary>
	public override void LoadData (byte[] bytes)
	{
		Packet pack = new Packet (bytes);
		while (pack.Position < pack.Size) {
			CData_Hero_Element temp = new CData_Hero_Element ();
			// Cleared so that this element is written again if the table is serialised later.
			temp.SetError (false);
			// UnSerialize reads fields in the exact order Serialize wrote them. If the two orders
			// ever differ, this record and every later one are read from the wrong offsets.
			temp.UnSerialize (pack);
			// The result is ignored, so a repeated ID is logged and dropped while reading
			// continues, unlike the text loader, which stops.
			_addItem (temp.m_ID, temp);
		}
	}

	/// <summary>
	/// Appends every cached element to sPack in dictionary enumeration order, with no count or
	/// separator, which is the layout the byte LoadData reads back.
	/// </summary>
	public override void Serialize (ref Packet sPack)
	{
		foreach (var it in m_Data) {
			// Each element checks its own error flag and writes nothing when it is set. With no
			// count in the stream, skipped elements leave the byte loader reading the remaining
			// records correctly.
			it.Value.Serialize (ref sPack);
		}
	}
}
