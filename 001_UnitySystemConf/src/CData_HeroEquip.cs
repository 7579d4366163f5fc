/*
 * Loads the hero equipment table into memory and answers lookups by ID and level. Init empties the
 * store and asks ConfFact for the HeroEquip.unity3d resource, passing LoadData as the callback.
 * Text tables are parsed column by column into CData_HeroEquip_Element objects. Byte payloads are
 * instead unpacked one element at a time from a Packet. Both loaders pass each element through
 * _addItem, which files it in a two-level dictionary keyed by ID and then by level and rejects a
 * repeated pair; Serialize writes the stored elements back in the same back-to-back form the byte
 * loader reads.
 */
using System.Collections.Generic;
using System;//异常
using UnityEngine;
using ResMgr;
using Resource = ResMgr.Resource;

/// <summary>
/// Holds one shared store behind GetInstance. The loaders add to m_Data but never clear it, so Init
/// must run before a reload; otherwise earlier rows stay, and reloading them is rejected as a
/// repeated (ID, Level) pair.
/// </summary>
public class CData_HeroEquip : CData_VirBase
{
	/// <summary>
	/// Created on the first GetInstance call; nothing in this class sets it back to null.
	/// </summary>
	private static CData_HeroEquip m_Instance;

	/// <summary>
	/// Creates the instance lazily on the first call, and later calls return that same object, so
	/// every caller shares one m_Data.
	/// </summary>
	public static CData_HeroEquip GetInstance()
	{
		if(m_Instance==null)
		{
			m_Instance = new CData_HeroEquip();
		}
		return m_Instance;
	}

	/// <summary>
	/// Empties the store first and then requests the config asset. Until ConfFact invokes the
	/// callback, m_Data stays empty and lookups return the empty defaults.
	/// </summary>
	public void Init()
	{
		m_Data.Clear();
		// The callback is bound to the singleton's LoadData. Of the two overloads, C# picks the
		// one whose parameter type matches the OnReqBytesCallback delegate's signature.
		ConfFact.ReqConf("HeroEquip.unity3d", new Resource.OnReqBytesCallback(CData_HeroEquip.GetInstance().LoadData));
	}

	/// <summary>
	/// Parses a text table whose rows 1 and 2 are header rows and whose data starts at row 3. Each
	/// data row becomes one element, read from 52 fields in a fixed order: ID, Level, LevelPic,
	/// MoneyID, Money, six EquipIDs, then 41 attributes. A column whose two header cells are both
	/// empty counts as a spacer and is stepped over, so CurCol can run ahead of the field count.
	/// </summary>
	public override void LoadData(string szText)
	{
		// Each inner array is one row of cells. With three or fewer rows the loop body never runs
		// and nothing is loaded.
		string[][] table = SystemTextManager.GetTableArray(szText);
		// Starting at 3 keeps header rows 0 to 2 from being parsed as data; row 0 is never read at
		// all.
		for (int j = 3; j < table.Length; j++)
		{
			// Only a first cell that is exactly "\n" marks a blank row. An empty ID cell instead
			// reaches Convert.ToInt32, throws FormatException and ends the whole load.
			if (table[j][0].Equals("\n"))
			{
				continue;
			}

			// A fresh element per row. It is stored only if every field parses; otherwise it is
			// dropped along with the row.
			CData_HeroEquip_Element element = new CData_HeroEquip_Element();
			element.SetError(false);

			// CurCol is the table column being read. It moves one step per field plus one extra
			// step for each spacer, and the catch blocks use it to report where parsing stopped.
			int CurCol = 0;
			// szData and szChange hold the current column's two header cells, szTemp holds the
			// cell being converted, and szLang is used only for the failing cell in the error log.
			string szData, szLang, szChange, szTemp;
			try
			{
				// Every field starts by checking the header cells at the current column. If row 1
				// and row 2 are both empty there, the field is read from the next column. Only one
				// spacer is stepped over per field, so a second empty column in a row would be
				// read as data. Example: headers "" and "" at column 0 put ID at column 1 and
				// Level at column 2.
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				// Header cells are checked at the advanced column, but this compares with ">"
				// instead of ">=", so a column index equal to the header length still reaches the
				// reads below and throws IndexOutOfRangeException, which the handler below
				// catches by skipping the row.
				if (CurCol > table[1].Length)
				{
					continue;
				}
				// Only the ID cell has its newline characters removed before conversion.
				szTemp = table[j][CurCol];
				szTemp = szTemp.Replace("\n","");
				// Convert.ToInt32 throws FormatException for text that is not an integer,
				// including an empty cell. Control then jumps to the FormatException handler,
				// which stops loading the remaining rows.
				element.m_ID = (System.Convert.ToInt32(szTemp));
				++CurCol;
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				// Level becomes the inner key under ID in m_Data, so each (ID, Level) pair must
				// appear only once in the table.
				element.m_Level = (System.Convert.ToInt32(szTemp));
				++CurCol;
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				// LevelPic is kept as raw text with no conversion, so this column cannot raise
				// FormatException, and an empty cell is stored as an empty string.
				element.m_LevelPic = (szTemp);
				++CurCol;
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				// MoneyID and Money are plain integers stored only on their named members.
				element.m_MoneyID = (System.Convert.ToInt32(szTemp));
				++CurCol;
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_Money = (System.Convert.ToInt32(szTemp));
				++CurCol;
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				// EquipID1 through EquipID6 occupy six consecutive columns. Like the fields before
				// them, they are not registered through AddEnumAttr.
				element.m_EquipID1 = (System.Convert.ToInt32(szTemp));
				++CurCol;
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_EquipID2 = (System.Convert.ToInt32(szTemp));
				++CurCol;
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_EquipID3 = (System.Convert.ToInt32(szTemp));
				++CurCol;
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_EquipID4 = (System.Convert.ToInt32(szTemp));
				++CurCol;
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_EquipID5 = (System.Convert.ToInt32(szTemp));
				++CurCol;
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_EquipID6 = (System.Convert.ToInt32(szTemp));
				++CurCol;
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				// From Ability onward, each field is also registered with AddEnumAttr under an
				// index that counts up from 0 in column order. Inserting or reordering a column
				// here shifts every later index.
				element.m_Ability = (System.Convert.ToInt32(szTemp));
				++CurCol;
				// AddEnumAttr is called after CurCol advances, but it uses only the parsed value,
				// so swapping these two lines would change nothing.
				element.AddEnumAttr(0,element.m_Ability);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				// Index 1; each following attribute takes the next index, and the indices match
				// the order in which the columns are read.
				element.m_Hp = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(1,element.m_Hp);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_Att = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(2,element.m_Att);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_LightDef = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(3,element.m_LightDef);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_DarkDef = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(4,element.m_DarkDef);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_LightThrough = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(5,element.m_LightThrough);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_DarkThrough = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(6,element.m_DarkThrough);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_HitOdds = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(7,element.m_HitOdds);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_Dodge = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(8,element.m_Dodge);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_Sorb = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(9,element.m_Sorb);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_Crit = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(10,element.m_Crit);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_CritSub = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(11,element.m_CritSub);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_CritMultAdd = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(12,element.m_CritMultAdd);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_CritMultSub = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(13,element.m_CritMultSub);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_TreatAdd = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(14,element.m_TreatAdd);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_BeTreatAdd = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(15,element.m_BeTreatAdd);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_HpPer = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(16,element.m_HpPer);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_AttPer = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(17,element.m_AttPer);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_LightDefPer = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(18,element.m_LightDefPer);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_DarkDefPer = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(19,element.m_DarkDefPer);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_LightHurtAdd = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(20,element.m_LightHurtAdd);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_DarkHurtAdd = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(21,element.m_DarkHurtAdd);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_LightHurtSub = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(22,element.m_LightHurtSub);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_DarkHurtSub = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(23,element.m_DarkHurtSub);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_FloatRes = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(24,element.m_FloatRes);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_SilenceRes = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(25,element.m_SilenceRes);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_DizzyRes = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(26,element.m_DizzyRes);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_PushRes = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(27,element.m_PushRes);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_Block = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(28,element.m_Block);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_RealDamage = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(29,element.m_RealDamage);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				// BaseMp takes index 30 and is read like every other attribute, with no newline
				// stripping.
				element.m_BaseMp = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(30,element.m_BaseMp);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_HpPassGrowth = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(31,element.m_HpPassGrowth);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_MpPassGrowth = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(32,element.m_MpPassGrowth);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_HumanHurtAdd = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(33,element.m_HumanHurtAdd);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_BloodHurtAdd = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(34,element.m_BloodHurtAdd);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_WolfHurtAdd = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(35,element.m_WolfHurtAdd);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_DevilHurtAdd = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(36,element.m_DevilHurtAdd);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_HumanHurtSub = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(37,element.m_HumanHurtSub);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_BloodHurtSub = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(38,element.m_BloodHurtSub);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_WolfHurtSub = (System.Convert.ToInt32(szTemp));
				++CurCol;
				element.AddEnumAttr(39,element.m_WolfHurtSub);
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				if (szData=="" && szChange=="")
				{
					++CurCol;
				}
				if (CurCol > table[1].Length)
				{
					continue;
				}
				szTemp = table[j][CurCol];
				element.m_DevilHurtSub = (System.Convert.ToInt32(szTemp));
				++CurCol;
				// Index 40 is the last attribute, so any table columns after this one are never
				// read.
				element.AddEnumAttr(40,element.m_DevilHurtSub);

				// Stores the parsed row. A false return means the (ID, Level) pair was already
				// loaded, and break then ends the row loop, so no rows after a duplicate are
				// loaded.
				if (!_addItem(element.m_ID, element.m_Level, element))
					break;
			}
			catch (System.FormatException ex)
			{
				// Re-reads the failing cell for the message. CurCol still points at it, because
				// the increment after a conversion runs only once that conversion succeeds.
				szLang = table[j][CurCol];
				szData = table[1][CurCol];
				szChange = table[2][CurCol];
				szTemp = "error:table[HeroEquip]row["+szData+"] line["+j+"] data["+szLang+"] change["+szChange+"]error!";
				// The log names the field header from row 1, the row index j, the bad cell and the
				// row 2 header of that column.
				Debug.LogError(szTemp);

				szTemp = ex.Message;
				// Leaves the row loop, so one malformed cell keeps only the rows before it in
				// m_Data.
				break;
			}
			catch (System.IndexOutOfRangeException)
			{
				// A row with too few cells is logged and skipped. The half-filled element is
				// discarded and parsing continues with the next row.
				Debug.LogError("error:table[HeroEquip] line["+j+"] column count error!");
				continue;
			}

			if(0 == m_Data.Count)
			{
				string szError = "error:table[HeroEquip size =0 error!";
				Debug.LogError(szError);
				break;
			}
		}
    }

	/// <summary>
    /// 添加
	/// </summary>
	private bool _addItem(int ID, int Level, CData_HeroEquip_Element element)
	{
		// Level alone is the inner key, so rows sharing an ID but with different levels go into
		// one inner dictionary.
		int hashKey = Level;
		if(m_Data.ContainsKey(ID))
		{
			Dictionary<int, CData_HeroEquip_Element> tempDict = m_Data[ID];
			// Only the inner level key is tested for duplicates; an existing ID by itself is the
			// normal case for a new level.
			if(tempDict.ContainsKey(hashKey))
			{
				string szTemp = "error:table[HeroEquip]ID["+ID+"]Level["+Level+"] repeat error!";
				Debug.LogError(szTemp);
				// Returns without replacing the stored element, so the first row with a given pair
				// wins.
				return false;
			}
		}
		else
			m_Data[ID] = new Dictionary<int, CData_HeroEquip_Element>();

		// Reached for a new ID or a new level under an existing ID; the indexer adds the level
		// entry to the inner dictionary.
		m_Data[ID][hashKey] = element;

		return true;
	}

	/// <summary>
	/// Returns the live store, not a copy, so any change a caller makes is seen by every later
	/// lookup.
	/// </summary>
	public Dictionary<int, Dictionary<int, CData_HeroEquip_Element>> GetAll()
	{
		return m_Data;
	}

	/// <summary>
	/// Looks up by ID, then by level. If either key is missing, it returns a newly built element
	/// rather than null; that element is not added to m_Data and SetError was not called on it, so
	/// callers must tell a miss from a hit by its contents.
	/// </summary>
	public CData_HeroEquip_Element GetValue_ByIDAndLevel(int ID , int Level)
	{
		if(m_Data.ContainsKey(ID))
		{
			Dictionary<int, CData_HeroEquip_Element> tempKeyValues = m_Data[ID];
			int tempHash = Level;
			if(tempKeyValues.ContainsKey(tempHash))
			{
				return tempKeyValues[tempHash];
			}
		}

		CData_HeroEquip_Element res = new CData_HeroEquip_Element();
		return res;
	}
	
	/// <summary>
	/// Returns the stored inner dictionary for the ID, keyed by level, so edits to it reach m_Data.
	/// A missing ID yields a new, unstored empty dictionary rather than null.
	/// </summary>
	public Dictionary<int, CData_HeroEquip_Element> GetValue_ByID(int ID)
	{
		if(m_Data.ContainsKey(ID))
		{
			return m_Data[ID];
		}
		
		Dictionary<int, CData_HeroEquip_Element> res = new Dictionary<int, CData_HeroEquip_Element>();
		return res;
	}

	/// <summary>
	/// Rebuilds elements from binary data, with each element reading its own fields from the
	/// packet. There is no count prefix, so the packet must hold whole elements back to back.
	/// m_Data is not cleared here.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		Packet p = new Packet(bytes);
		// The loop ends only because each UnSerialize call moves Position forward.
		while (p.Position < p.Size)
		{
			CData_HeroEquip_Element element = new CData_HeroEquip_Element();
			element.SetError(false);
			element.UnSerialize(p);

			// Unlike the text loader, this ignores _addItem's result. A repeated (ID, Level) pair
			// is logged and skipped, and loading continues with the next element.
			_addItem(element.m_ID, element.m_Level, element);
		}
	}

	/// <summary>
	/// Appends every stored element in turn, by ID in the outer loop and by level in the inner
	/// loop, with no count or separator; LoadData(byte[]) reads this layout back until the packet
	/// ends. Element order follows dictionary enumeration, which does not change the rebuilt map
	/// because _addItem re-keys each element by its own ID and level.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach(KeyValuePair<int, Dictionary<int, CData_HeroEquip_Element>> pair in m_Data)
		{
			foreach(KeyValuePair<int, CData_HeroEquip_Element> pair2 in pair.Value)
			{
				pair2.Value.Serialize(ref sPack);
			}
		}
	}

	/// <summary>
	/// The outer key is the element ID and the inner key is the level. _addItem keeps each (ID,
	/// Level) pair mapped to at most one element.
	/// </summary>
	private Dictionary<int, Dictionary<int, CData_HeroEquip_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_HeroEquip_Element>>();
}
