/*
 * Loads the pet table into a two-level dictionary keyed first by pet ID and then by m_AttLv, so
 * one pet can hold one row per attribute level. Rows come either from a text sheet, parsed column
 * by column in a fixed order, or from packed binary records read by CData_Pet_Element.UnSerialize.
 * Both routes end in _addItem, which creates the inner dictionary on a pet's first row and refuses
 * a repeated (PetID, AttLv) pair. Each element also copies its six attribute type/value pairs into
 * m_EnumAttr so callers can index them by emAttr. GetAll and the lookups hand out the live
 * dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

//CData_Pet.cs
//客户端资源表

public class CData_Pet_Element
{
	public int m_PetID;
	public int m_AttLv;
	public int m_Lvlimite;
	/// <summary>
	/// Built in the text path by splitting the cell on ';' and converting the parts with
	/// SystemOperation.StringToIntArr; m_Material and m_HaloPosType are built the same way.
	/// </summary>
	public int[] m_NeedHero;
	public int m_HeroQualityValue;
	public int[] m_Material;
	public int m_AddHeroSkill;
	public int m_AddPetSkill;
	public string m_Name;
	public string m_PetHeadPic;
	public string m_NoActiveDis;
	public string m_Dis;
	public string m_SkillIcon;
	public string m_HaloSkillName;
	public string m_BgPicture;
	public float m_ModelScale;
	public float m_ModelAngle;
	/// <summary>
	/// Split on ';' in the text path but kept as strings.
	/// </summary>
	public string[] m_PlayAnim;
	public string m_ModelEffect;
	public int[] m_HaloPosType;
	public int m_AttrType1;
	public int m_Value1;
	public int m_AttrType2;
	public int m_Value2;
	public int m_AttrType3;
	public int m_Value3;
	public int m_AttrType4;
	public int m_Value4;
	public int m_AttrType5;
	public int m_Value5;
	public int m_AttrType6;
	public int m_Value6;

	/// <summary>
	/// Indexes into m_EnumAttr. Each AttrTypeN sits at index 2(N-1) with its ValueN right after it;
	/// for example, EA_AttrType4 is 6 and EA_Value4 is 7. emAttr_Max is 12 and sizes the array.
	/// </summary>
	public enum emAttr
	{
		EA_AttrType1, 
		EA_Value1, 
		EA_AttrType2, 
		EA_Value2, 
		EA_AttrType3, 
		EA_Value3, 
		EA_AttrType4, 
		EA_Value4, 
		EA_AttrType5, 
		EA_Value5, 
		EA_AttrType6, 
		EA_Value6, 
		emAttr_Max, 
	};
	/// <summary>
	/// Defaults to true; both loaders call SetError(false), so an element returned by a failed
	/// lookup still reports true.
	/// </summary>
	public bool m_bError = true;
	/// <summary>
	/// Mirror of the six named pairs, filled by AddEnumAttr in both loading paths. The ints are
	/// copied, so later writes to a named field do not change this array, and writes to the array
	/// do not change the field.
	/// </summary>
	public int[] m_EnumAttr = new int[(int)emAttr.emAttr_Max];
	
	public void AddEnumAttr(int nType, int nValue)
	{
		// No range check is made; an nType outside 0–11 throws IndexOutOfRangeException.
		m_EnumAttr[nType] = nValue;
	}
	public int GetEnumAttr(int nType)
	{
		return m_EnumAttr[nType];
	}
	public bool GetError()
	{ 
		return m_bError; 
	}
	public void SetError(bool bError)
	{ 
		m_bError = bError; 
	}
	public void UnSerialize(Packet sPack)
	{
		// Fields are read in exactly the order Serialize writes them. A change to one method's
		// order must be made in the other as well, or every later field and every following record
		// in the packet is misread.
		m_PetID = sPack.GetInt(); 
		m_AttLv = sPack.GetInt(); 
		m_Lvlimite = sPack.GetInt(); 
		m_NeedHero = sPack.GetIntAry1();
		m_HeroQualityValue = sPack.GetInt(); 
		m_Material = sPack.GetIntAry1();
		m_AddHeroSkill = sPack.GetInt(); 
		m_AddPetSkill = sPack.GetInt(); 
		m_Name = sPack.GetString(); 
		// Four strings (name, both descriptions and halo skill name) are passed through
		// CLanguage.getLanStr right after reading, so the element holds the converted text.
		m_Name = CLanguage.getLanStr(m_Name);
		m_PetHeadPic = sPack.GetString(); 
		m_NoActiveDis = sPack.GetString(); 
		m_NoActiveDis = CLanguage.getLanStr(m_NoActiveDis);
		m_Dis = sPack.GetString(); 
		m_Dis = CLanguage.getLanStr(m_Dis);
		m_SkillIcon = sPack.GetString(); 
		m_HaloSkillName = sPack.GetString(); 
		m_HaloSkillName = CLanguage.getLanStr(m_HaloSkillName);
		m_BgPicture = sPack.GetString(); 
		m_ModelScale = sPack.GetFloat(); 
		m_ModelAngle = sPack.GetFloat(); 
		m_PlayAnim = sPack.GetStringAry1();
		m_ModelEffect = sPack.GetString(); 
		m_HaloPosType = sPack.GetIntAry1();
		m_AttrType1 = sPack.GetInt(); 
		// Each pair is copied into m_EnumAttr as soon as it is read, so the array matches the
		// named fields once UnSerialize returns.
		AddEnumAttr((int)emAttr.EA_AttrType1, m_AttrType1);
		m_Value1 = sPack.GetInt(); 
		AddEnumAttr((int)emAttr.EA_Value1, m_Value1);
		m_AttrType2 = sPack.GetInt(); 
		AddEnumAttr((int)emAttr.EA_AttrType2, m_AttrType2);
		m_Value2 = sPack.GetInt(); 
		AddEnumAttr((int)emAttr.EA_Value2, m_Value2);
		m_AttrType3 = sPack.GetInt(); 
		AddEnumAttr((int)emAttr.EA_AttrType3, m_AttrType3);
		m_Value3 = sPack.GetInt(); 
		AddEnumAttr((int)emAttr.EA_Value3, m_Value3);
		m_AttrType4 = sPack.GetInt(); 
		AddEnumAttr((int)emAttr.EA_AttrType4, m_AttrType4);
		m_Value4 = sPack.GetInt(); 
		AddEnumAttr((int)emAttr.EA_Value4, m_Value4);
		m_AttrType5 = sPack.GetInt(); 
		AddEnumAttr((int)emAttr.EA_AttrType5, m_AttrType5);
		m_Value5 = sPack.GetInt(); 
		AddEnumAttr((int)emAttr.EA_Value5, m_Value5);
		m_AttrType6 = sPack.GetInt(); 
		AddEnumAttr((int)emAttr.EA_AttrType6, m_AttrType6);
		m_Value6 = sPack.GetInt(); 
		AddEnumAttr((int)emAttr.EA_Value6, m_Value6);
	}
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_PetID); 
		sPack.PutInt(m_AttLv); 
		sPack.PutInt(m_Lvlimite); 
		sPack.PutIntAry1(m_NeedHero);
		sPack.PutInt(m_HeroQualityValue); 
		sPack.PutIntAry1(m_Material);
		sPack.PutInt(m_AddHeroSkill); 
		sPack.PutInt(m_AddPetSkill); 
		// Strings are written as currently held, which for the four localized fields is the
		// CLanguage.getLanStr result rather than the text that was read.
		sPack.PutStringNoZeroEnd(m_Name); 
		sPack.PutStringNoZeroEnd(m_PetHeadPic); 
		sPack.PutStringNoZeroEnd(m_NoActiveDis); 
		sPack.PutStringNoZeroEnd(m_Dis); 
		sPack.PutStringNoZeroEnd(m_SkillIcon); 
		sPack.PutStringNoZeroEnd(m_HaloSkillName); 
		sPack.PutStringNoZeroEnd(m_BgPicture); 
		sPack.PutFloat(m_ModelScale); 
		sPack.PutFloat(m_ModelAngle); 
		sPack.PutStringAry1(m_PlayAnim);
		sPack.PutStringNoZeroEnd(m_ModelEffect); 
		sPack.PutIntAry1(m_HaloPosType);
		sPack.PutInt(m_AttrType1); 
		sPack.PutInt(m_Value1); 
		sPack.PutInt(m_AttrType2); 
		sPack.PutInt(m_Value2); 
		sPack.PutInt(m_AttrType3); 
		sPack.PutInt(m_Value3); 
		sPack.PutInt(m_AttrType4); 
		sPack.PutInt(m_Value4); 
		sPack.PutInt(m_AttrType5); 
		sPack.PutInt(m_Value5); 
		sPack.PutInt(m_AttrType6); 
		sPack.PutInt(m_Value6); 
	}
};

public class CData_Pet : CData_VirBase
{
	/// <summary>
	/// Created lazily by GetInstance on first use and shared by every caller.
	/// </summary>
	private static CData_Pet m_Instance = null;

	public static CData_Pet GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_Pet();
		}
		return m_Instance;
	}
	
	public void Init()
	{
		// Cleared first so a reload does not collide with the pairs already stored and stop at the
		// repeat check.
		m_Data.Clear();
		ConfFact.ReqConf("Pet.unity3d", GetInstance().LoadData);
	}
	public override void LoadData(string szText)
	{
		string[][] text = SystemTextManager.GetTableArray(szText);
		
		// Rows 0–2 are headers, so data starts at row 3; a row whose first cell is only a newline
		// is skipped as blank.
		for (int j = 3; j < text.Length; j++)
		{
			if (text[j][0].Equals("\n"))
			{
				continue;
			}
			CData_Pet_Element element = new CData_Pet_Element();
			element.SetError(false);
			int i = 0;
			
			try
			{
				string sinfo = text[1][i];
				string sinfo2 = text[2][i];
				
				// A column blank in both header rows is skipped by moving one column right. For
				// example, if column 0 is blank in both, PetID is read from text[j][1] and m_AttLv
				// from the next column after that. Only one column is skipped per field, and the
				// row is dropped only when i exceeds the header row's length.
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				string sColum = text[j][i];
				// Only the PetID cell has its newline stripped; the other cells are used as they
				// are.
				sColum = sColum.Replace("\n", "");
				// Convert.ToInt32 raises FormatException on empty or non-numeric text, which is
				// handled by the catch below; an out-of-range number raises OverflowException,
				// which that catch does not handle.
				element.m_PetID = Convert.ToInt32(sColum);
				i += 1;
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				element.m_AttLv = Convert.ToInt32(sColum);
				i += 1;
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				element.m_Lvlimite = Convert.ToInt32(sColum);
				i += 1;
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				// If the cell is not a list of numbers, the conversion fails and the row goes to
				// the catch below.
				element.m_NeedHero = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(sColum, ';'));
				i += 1;
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				element.m_HeroQualityValue = Convert.ToInt32(sColum);
				i += 1;
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				element.m_Material = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(sColum, ';'));
				i += 1;
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				element.m_AddHeroSkill = Convert.ToInt32(sColum);
				i += 1;
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				element.m_AddPetSkill = Convert.ToInt32(sColum);
				i += 1;
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				// The cell goes through CLanguage.getLanStr before it is stored, as m_NoActiveDis,
				// m_Dis and m_HaloSkillName do below; the picture, icon and effect columns are
				// kept raw.
				element.m_Name = CLanguage.getLanStr(sColum);
				i += 1;
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				element.m_PetHeadPic = sColum;
				i += 1;
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				element.m_NoActiveDis = CLanguage.getLanStr(sColum);
				i += 1;
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				element.m_Dis = CLanguage.getLanStr(sColum);
				i += 1;
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				element.m_SkillIcon = sColum;
				i += 1;
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				element.m_HaloSkillName = CLanguage.getLanStr(sColum);
				i += 1;
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				element.m_BgPicture = sColum;
				i += 1;
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				// float.Parse uses the invariant culture, so the sheet's decimal separator must
				// be '.'. A bad value raises FormatException.
				element.m_ModelScale = float.Parse(sColum, CultureInfo.InvariantCulture);
				i += 1;
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				// Parsed under the same invariant-culture rule as m_ModelScale.
				element.m_ModelAngle = float.Parse(sColum, CultureInfo.InvariantCulture);
				i += 1;
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				// Split on ';' with each piece kept as a string; no number conversion is done.
				element.m_PlayAnim = SystemTextManager.OnGetStringArray(sColum, ';');
				i += 1;
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				element.m_ModelEffect = sColum;
				i += 1;
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				element.m_HaloPosType = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(sColum, ';'));
				i += 1;
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				// i is advanced on the same line but only after the parse succeeds, so a
				// FormatException leaves i on the failing column for the error log. The value is
				// then copied into m_EnumAttr at its emAttr slot.
				element.m_AttrType1 = Convert.ToInt32(sColum); i += 1;
				element.AddEnumAttr((int)CData_Pet_Element.emAttr.EA_AttrType1, element.m_AttrType1);
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				element.m_Value1 = Convert.ToInt32(sColum); i += 1;
				element.AddEnumAttr((int)CData_Pet_Element.emAttr.EA_Value1, element.m_Value1);
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				element.m_AttrType2 = Convert.ToInt32(sColum); i += 1;
				element.AddEnumAttr((int)CData_Pet_Element.emAttr.EA_AttrType2, element.m_AttrType2);
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				element.m_Value2 = Convert.ToInt32(sColum); i += 1;
				element.AddEnumAttr((int)CData_Pet_Element.emAttr.EA_Value2, element.m_Value2);
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				element.m_AttrType3 = Convert.ToInt32(sColum); i += 1;
				element.AddEnumAttr((int)CData_Pet_Element.emAttr.EA_AttrType3, element.m_AttrType3);
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				element.m_Value3 = Convert.ToInt32(sColum); i += 1;
				element.AddEnumAttr((int)CData_Pet_Element.emAttr.EA_Value3, element.m_Value3);
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				element.m_AttrType4 = Convert.ToInt32(sColum); i += 1;
				element.AddEnumAttr((int)CData_Pet_Element.emAttr.EA_AttrType4, element.m_AttrType4);
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				element.m_Value4 = Convert.ToInt32(sColum); i += 1;
				element.AddEnumAttr((int)CData_Pet_Element.emAttr.EA_Value4, element.m_Value4);
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				element.m_AttrType5 = Convert.ToInt32(sColum); i += 1;
				element.AddEnumAttr((int)CData_Pet_Element.emAttr.EA_AttrType5, element.m_AttrType5);
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				element.m_Value5 = Convert.ToInt32(sColum); i += 1;
				element.AddEnumAttr((int)CData_Pet_Element.emAttr.EA_Value5, element.m_Value5);
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				element.m_AttrType6 = Convert.ToInt32(sColum); i += 1;
				element.AddEnumAttr((int)CData_Pet_Element.emAttr.EA_AttrType6, element.m_AttrType6);
				sinfo = text[1][i];
				sinfo2 = text[2][i];
				
				if (sinfo == "" && sinfo2 == "")
				{
					i += 1;
				}
				if (i > (text[1].Length))
				{
					continue;
				}
				
				sColum = text[j][i];
				element.m_Value6 = Convert.ToInt32(sColum); i += 1;
				element.AddEnumAttr((int)CData_Pet_Element.emAttr.EA_Value6, element.m_Value6);
				// Value6 is the last column, so no header check follows it. A repeated (PetID,
				// AttLv) pair stops the whole load, and later rows are dropped.
				if (!_addItem(element.m_PetID, element.m_AttLv, element))
				{
					break;
				}
			}
			catch (FormatException ex)
			{
				// Logs the failing column's two header cells, the row index j and the raw cell,
				// then breaks, so rows after the bad one are never loaded.
				string sinfo = text[j][i];
				string name = text[1][i];
				string change = text[2][i];
				
				string error = "error:table[Pet]row[" + name + "] line[" + j + "] data[" + sinfo + "] change[" + change + "]error!";
				Debug.LogError(error);
				error = ex.Message;
				break;
			}
		}
		
		// This also fires when the first data row fails, since the loop stops there.
		if (0 == m_Data.Count)
		{
			string error = "error:table[Pet size =0 error!";
			Debug.LogError(error);
		}
	}
	
	private bool _addItem(int PetID, int AttLv, CData_Pet_Element element)
	{
		// Example: rows (5, 1) and (5, 2) share m_Data[5] as keys 1 and 2; a second (5, 1) is
		// logged and refused, and the first one stays.
		int key2 = AttLv;
		if (m_Data.ContainsKey(PetID))
		{
			Dictionary<int, CData_Pet_Element> data2 = m_Data[PetID];
			if (data2.ContainsKey(key2))
			{
				string error = "error:table[Pet]PetID[" + PetID + "]AttLv[" + AttLv + "] repeat error!";
				Debug.LogError(error);
				return false;
			}
		}
		else
		{
			// A pet's first row creates its inner dictionary, so every PetID key present always
			// has at least one level stored.
			m_Data[PetID] = new Dictionary<int, CData_Pet_Element>();
		}
		m_Data[PetID][key2] = element;
		return true;
	}
	public Dictionary<int, Dictionary<int, CData_Pet_Element>> GetAll()
	{
		// Returns the live nested dictionaries; callers' changes alter the table.
		return m_Data;
	}
	public CData_Pet_Element GetValue_ByPetIDAndAttLv(int PetID, int AttLv)
	{
		if (m_Data.ContainsKey( PetID))
		{
			Dictionary<int, CData_Pet_Element> data2 = m_Data[PetID];
			int key2 = AttLv;
			if (data2.ContainsKey( key2))
			{
				return data2[key2];
			}
		}
		// A miss on either key returns a new element with all numbers zero and m_bError true; it
		// is not stored.
		CData_Pet_Element result = new CData_Pet_Element();
		return result;
	}
	
	public Dictionary<int, CData_Pet_Element> GetValue_ByPetID(int PetID)
	{
		if (m_Data.ContainsKey( PetID))
		{
			return m_Data[PetID];
		}
		// A miss returns a new empty dictionary that is not stored, so adding to it does not
		// change the table.
		Dictionary<int, CData_Pet_Element> result = new Dictionary<int, CData_Pet_Element>();
		return result;
	}

	public override void LoadData(byte[] bytes)
	{
		Packet packet = new Packet(bytes);
		// Records are read back to back until the packet is used up. There is no count, so each
		// UnSerialize call must consume exactly one record.
		while (packet.Position < packet.Size)
		{
			CData_Pet_Element element = new CData_Pet_Element();
			element.SetError(false);
			element.UnSerialize(packet);
			// The result is ignored: a repeated pair is logged, the first one is kept, and reading
			// continues.
			_addItem(element.m_PetID, element.m_AttLv, element);
		}
	}
	public override void Serialize(ref Packet sPack)
	{
		// Writes every level of each pet in enumeration order, outer then inner, with no counts,
		// the framing LoadData(byte[]) reads back.
		foreach (KeyValuePair<int, Dictionary<int, CData_Pet_Element>> kv in m_Data)
		{
			foreach (KeyValuePair<int, CData_Pet_Element> sKv in kv.Value)
			{
				sKv.Value.Serialize(ref sPack);
			}
		}
	}
	


	//Member
	private Dictionary<int, Dictionary<int, CData_Pet_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_Pet_Element>>();
}
