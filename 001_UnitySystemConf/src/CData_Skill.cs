/*
 * Loads skill configuration rows into a dictionary keyed by skill ID and makes them available
 * through one lazily created shared instance. Init empties the table and passes "Skill.unity3d" to
 * ConfFact.ReqConf with LoadData as the callback. LoadData turns the text into a grid of cells,
 * walks each data row column by column, converts each cell into the matching field of a
 * CData_Skill_Element and hands the finished element to _addItem, which turns away repeated IDs. A
 * second LoadData overload and Serialize move the same table to and from a binary Packet, one
 * element after another, and callers read results through GetAll or GetValue_BySkillID. A separate
 * element type at the end holds skill camera settings with its own Packet read and write pair,
 * whose field orders match.
 */
#region

using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

#endregion

/// <summary>
/// Holds the whole skill table in m_Data, keyed by m_SkillID, and fills it either from a text grid
/// or from a Packet; the two LoadData overrides and Serialize come from CData_VirBase.
/// </summary>
public class CData_Skill: CData_VirBase
{
    /// <summary>
    /// Shared instance, created on the first GetInstance call and kept for the life of the program.
    /// </summary>
    private static CData_Skill m_Instance;

    /// <summary>
    /// Creates the instance on first use and returns the same object on every later call, so Init
    /// and the lookups all work on one m_Data.
    /// </summary>
    public static CData_Skill GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_Skill();
        }
        return m_Instance;
    }

    /// <summary>
    /// Starts a load of the skill table; rows from an earlier load are dropped first.
    /// </summary>
    public void Init()
    {
        // Clearing first matters because _addItem treats an ID already in m_Data as a repeat:
        // without it, reloading would log a repeat for the first row and stop.
        m_Data.Clear();
        // The callback is LoadData on the shared instance, so the rows land in the same dictionary
        // that GetInstance hands out.
        ConfFact.ReqConf("Skill.unity3d", GetInstance().LoadData);
    }

    /// <summary>
    /// Parses the text table row by row into elements. A row is dropped when a column check fails,
    /// and the whole load stops at the first cell that throws FormatException or at the first
    /// repeated skill ID, so only the rows before it stay in m_Data.
    /// </summary>
    public override void LoadData(string szText)
    {
        // Row 1 of the grid gives each column's field name and row 2 its field type. The parser
        // uses both to spot spacer columns and to build error messages, and data rows are indexed
        // the same way as these header rows.
        string[][] table = SystemTextManager.GetTableArray(szText);
        // Data starts at row 3 because rows 0 to 2 are header rows. A grid with three rows or
        // fewer adds nothing.
        for(int i = 3;i<table.Length;i++) 
        {
            // Only a first cell that is exactly "\n" marks a row to skip; a row whose first cell
            // is empty or holds other whitespace is parsed and will fail on the ID.
            if ( table[i][0].Equals("\n") )
                 continue;
            // The element is marked as not in error before any field is read. A row that fails
            // part way is never passed to _addItem, so no half-filled element reaches m_Data.
            CData_Skill_Element element = new CData_Skill_Element();
            element.SetError(false);
            // Cursor into the current row. Every field block reads the cell at column and then
            // moves it on by one, so fields must appear in the file in exactly the order of the
            // blocks below.
            int column = 0;

			try
			{
// Looks up the header name and type of the column about to be read, so a spacer column can be
// stepped over before the cell is read.
string szErrorFielName =  table[1][column];
string szErrorFielType =  table[2][column];

 // A column whose name and type are both empty in the header rows is a spacer. It is skipped once
 // by moving column on one place before reading the cell.
 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
// When the cursor has run past the header width, continue leaves the try block and goes on to the
// next row without adding this element.
if( column > table[1].Length )
continue;
string srect = table[i][column];
// Line breaks are stripped from the ID cell only. The other cells are passed on as they are.
srect = srect.Replace("\n","");
// Convert.ToInt32 throws FormatException for text that is not an integer, including an empty cell,
// and the catch below turns that into one log line and ends the load. Values outside the int range
// throw OverflowException instead, which the catch does not handle.
element.m_SkillID = System.Convert.ToInt32( srect );
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
// The cell is a key passed to CLanguage.getLanStr, and the field stores the string that call
// returns rather than the raw cell.
element.m_SkillName = CLanguage.getLanStr( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SkillIcon = ( srect );
column++;

 // This header check has no cell read after it. The same column is checked again just below, so up
 // to two spacer columns in a row can sit before the level column.
 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
 // If the first check above stepped over a spacer, this reads the headers of the next column.
 // Example: names ["", "", "Lv"] at columns 3, 4 and 5 move the cursor from 3 to 4 and then to 5
 // before the level is read.
 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
// The level is read only after both spacer checks, so it comes from the first column after the
// icon column whose headers are not both empty.
element.m_SkillLV = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SkillSE1 = ( srect );
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SkillSE2 = ( srect );
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SkillSEBindTarget = ( srect );
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_AddPower = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_PowerSkillBG = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_NeedGold = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_NeedGoldLv = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_NeedEquipLv = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_MaxLvLimit = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_NeedItem = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_NeedItemNum = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SpellEffType = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_UseLua = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
// The cell is split on ';' into a string array with no numeric conversion.
element.m_LuaCon = SystemTextManager.OnGetStringArray( srect,';');
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SkillActiveCon = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
// The cell is split on ';' and each part is converted to int by SystemOperation.StringToIntArr;
// the same pattern fills every int-array field of the element.
element.m_SkillActive =  SystemOperation.StringToIntArr( SystemTextManager.OnGetStringArray( srect,';') );
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_HoldTarget = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_DisablePowerSkill = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_Target = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_HaloSkillArea =  SystemOperation.StringToIntArr( SystemTextManager.OnGetStringArray( srect,';') );
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SkillStart = ( srect );
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
// float.Parse uses the invariant culture, so a cell like "1.5" reads with '.' as the decimal
// separator.
element.m_SkillStartSpeed = float.Parse( srect, CultureInfo.InvariantCulture) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SkillLoop = ( srect );
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SkillLoopSpeed = float.Parse( srect, CultureInfo.InvariantCulture) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SkillAttack = ( srect );
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SkillAttackSpeed = float.Parse( srect, CultureInfo.InvariantCulture) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SkillLoopAttack = ( srect );
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SkillLoopAttackSpeed = float.Parse( srect, CultureInfo.InvariantCulture) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
// Effect cells are handed to SystemOperation.OnGetStringArray with two separators, ';' and '/',
// unlike the plain ';' split used for the string and int-array fields.
element.m_SkillStartEffect = SystemOperation.OnGetStringArray( srect,';','/');
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SkillLoopEffect = SystemOperation.OnGetStringArray( srect,';','/');
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SkillAttackEffect = SystemOperation.OnGetStringArray( srect,';','/');
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_AttackEffectLoop = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SkillLoopAttackEffect = SystemOperation.OnGetStringArray( srect,';','/');
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_StartBindTargetEffect = SystemOperation.OnGetStringArray( srect,';','/');
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_BindTargetEffect = SystemOperation.OnGetStringArray( srect,';','/');
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_BindTargetEffectLoop = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SkillLock = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SkillCD = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SingTime = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SingBrackType =  SystemOperation.StringToIntArr( SystemTextManager.OnGetStringArray( srect,';') );
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_ChanTime = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_TotalChanTime = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_ChanCount = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_ChanBrackType =  SystemOperation.StringToIntArr( SystemTextManager.OnGetStringArray( srect,';') );
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_FlySpeed = float.Parse( srect, CultureInfo.InvariantCulture) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_Bullet = SystemOperation.OnGetStringArray( srect,';','/');
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_BulletType = float.Parse( srect, CultureInfo.InvariantCulture) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_FireBulletPos = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
// The ';'-split parts are passed to SystemOperation.StringToVector3, so the cell is written as
// components separated by ';'.
element.m_FireBulletHight =  SystemOperation.StringToVector3( SystemTextManager.OnGetStringArray( srect,';') );
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_BulletHitTargetPos = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_Shake = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_NeedHp = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SummonSkill = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SummonPos =  SystemOperation.StringToVector3( SystemTextManager.OnGetStringArray( srect,';') );
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SummonBornType = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SummonLifeTime = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SummonPosEffect = SystemOperation.OnGetStringArray( srect,';','/');
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_CreateAtt = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_FireRange = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SaveTaget = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_TagSelType = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_Value0 = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_Value1 = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_Value2 = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_Value3 = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
// Unlike the integer Value fields around it, m_Value4 keeps the cell as raw text.
element.m_Value4 = ( srect );
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_Value5 = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_EffectID1 = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_Probability1 = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_EffectID2 = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_Probability2 = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_EffectID3 = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_Probability3 = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SkillTipText = CLanguage.getLanStr( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SkillTipValue = CLanguage.getLanStr( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SkillHitRateTip = CLanguage.getLanStr( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SkillLingYuTip = CLanguage.getLanStr( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SkillTriggerTipText = CLanguage.getLanStr( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SkillCameraEffectID = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_CloseCamera =  SystemOperation.StringToVector3( SystemTextManager.OnGetStringArray( srect,';') );
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_SlowCamera =  SystemOperation.StringToIntArr( SystemTextManager.OnGetStringArray( srect,';') );
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_Afterimage = System.Convert.ToInt32( srect ) ;
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
// Parts split on ';' are converted to floats by SystemOperation.StringToFloatArr; the colour field
// below is read the same way.
element.m_AfterimageInfo =  SystemOperation.StringToFloatArr( SystemTextManager.OnGetStringArray( srect,';') );
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_AfterimageColor =  SystemOperation.StringToFloatArr( SystemTextManager.OnGetStringArray( srect,';') );
column++;

 szErrorFielName =  table[1][column];
 szErrorFielType =  table[2][column];

 if(  szErrorFielName == "" && szErrorFielType == ""  ) { column++ ;}
if( column > table[1].Length )
continue;
srect = table[i][column];
element.m_ShowSkillName = System.Convert.ToInt32( srect ) ;
// The last field read from the row. Any columns after it are ignored, so extra trailing columns in
// the file do no harm.
column++;

			}catch(FormatException oFormatException)
			{
				// At this point column still indexes the column that failed to parse, so the same
				// index picks the row-1 name and row-2 type of that column for the log.
				string szText1 =  table[i][column];
 				string szErrorFielName1 =  table[1][column];
 				string szErrorFielType1 = table[2][column];

				// Example log: a cell "abc" in a column named SkillCD of type int on row 7 gives
				// error:table[Skill]row[SkillCD] line[7] data[abc] change[int]error!
				Debug.LogError( "error:table[Skill]row["+szErrorFielName1+"] line["+i+"] data["+szText1+"] change["+szErrorFielType1+"]error!");

				// break leaves the row loop, so no later row is read. m_Data keeps only the rows
				// added before the failing one.
				break;
			}

			// A repeated skill ID also ends the whole text load. This differs from the binary
			// load, which logs the repeat and keeps going.
			if(! _addItem( element.m_SkillID, element ) )
                break;
                
			if(m_Data.Count == 0)
			{
				string szErrorMsg = "error:table[Skill size =0 error!";

				Debug.LogError( szErrorMsg );

				break;
			}	
		
        }
    }
    
    /// <summary>
    /// Adds an element under its skill ID. It returns false and logs the ID when the ID is already
    /// present, so the first row with a given ID is the one kept.
    /// </summary>
    private bool _addItem( int SkillID, CData_Skill_Element element )
    {
        if( m_Data.ContainsKey(SkillID))
        {
            string szTrace = "error:table[Skill]SkillID["+SkillID+"] repeat error!";
					
			Debug.LogError( szTrace );

            return false;
        }
          
        // Only reached for a new key, so this indexer write always inserts and never replaces an
        // element.
        m_Data[SkillID] = element;

        return true;
    }

    // ------------获取数据--------------
    public Dictionary<int, CData_Skill_Element> GetAll()
    {
        // Returns the dictionary itself, not a copy, so any change a caller makes to it changes
        // the table every other caller sees.
        return m_Data;
    }

    /// <summary>
    /// Looks up a skill by ID and never returns null.
    /// </summary>
    public CData_Skill_Element GetValue_BySkillID(int SkillID)
    {
        if (m_Data.ContainsKey(SkillID))
        {
            return m_Data[SkillID];
        }
        // Fallback for an unknown ID: a newly constructed element that is not stored in m_Data.
        // SetError(false) is not called on it, unlike on loaded elements.
        CData_Skill_Element element = new CData_Skill_Element();
        return element;
    }

    /// <summary>
    /// Binary counterpart of the text loader. It reads elements one after another until the packet
    /// is used up, in the field order defined by the element's UnSerialize.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        // The loop relies on UnSerialize moving Position forward. A packet whose data ends part
        // way through an element is left to Packet's own read behaviour.
        while (sPack.Position< sPack.Size)
        {
            CData_Skill_Element element = new CData_Skill_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            // The result of _addItem is ignored here, so a repeated ID is logged and skipped while
            // the remaining elements still load.
            _addItem(element.m_SkillID, element);
        }
    }

	/// <summary>
	/// Writes every stored element into the packet one after another. The output is meant to be
	/// read back by LoadData(byte[]), and elements are written in dictionary enumeration order.
	/// </summary>
	public override void Serialize( ref Packet sPack)
	{

		foreach( KeyValuePair<int ,CData_Skill_Element >pair in m_Data)
		{
			// Order in the packet does not affect lookups after a reload, because each element is
			// stored again under its own m_SkillID.
			pair.Value.Serialize( ref sPack );
		}
	}

    // Attributes
    private Dictionary<int, CData_Skill_Element> m_Data = new Dictionary<int, CData_Skill_Element>();

}



/// <summary>
/// Record for one skill camera setup. Its fields are read and written in the same fixed order so
/// that one packet layout serves both directions.
/// </summary>
public class CData_SkillCameraEffect_Element
{
    /// <summary>
    /// Reports the error flag, which starts true and stays true until SetError(false) is called.
    /// </summary>
    public bool GetError()
    {
        return m_bError;
    }

    /// <summary>
    /// Reads the fields in exactly the order Serialize writes them. Adding, removing or reordering
    /// a field here without the same change in Serialize shifts every later value in the packet.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_SkillCameraID = sPack.GetInt();
        m_SkillCameraType = sPack.GetInt();
        m_SkillCameraAngle = sPack.GetFloat();
        m_SkillCameraDistance = sPack.GetFloat();
        m_SkillCameraHight = sPack.GetFloat();
        m_SkillCameraKeepTime = sPack.GetInt();
        // The colour is stored as an int array read in one call; its length comes from the packet,
        // not from a fixed count.
        m_SkillCameraClr = sPack.GetIntAry1();
        m_SkillCameraFollow = sPack.GetInt();
        m_RotCameraSpeed = sPack.GetFloat();
        m_RotCameraAngle = sPack.GetFloat();
        m_RotCameraDistance = sPack.GetInt();
        m_RotCameraKeepTime = sPack.GetInt();
    }

    /// <summary>
    /// Mirror of UnSerialize: the same twelve fields of the same types, in the same order.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_SkillCameraID);
        sPack.PutInt(m_SkillCameraType);
        sPack.PutFloat(m_SkillCameraAngle);
        sPack.PutFloat(m_SkillCameraDistance);
        sPack.PutFloat(m_SkillCameraHight);
        sPack.PutInt(m_SkillCameraKeepTime);
        sPack.PutIntAry1(m_SkillCameraClr);
        sPack.PutInt(m_SkillCameraFollow);
        sPack.PutFloat(m_RotCameraSpeed);
        sPack.PutFloat(m_RotCameraAngle);
        sPack.PutInt(m_RotCameraDistance);
        sPack.PutInt(m_RotCameraKeepTime);
    }

    /// <summary>
    /// Load code calls this with false once an element is built. New instances keep the default
    /// true until then.
    /// </summary>
    public void SetError(bool bError) { m_bError = bError;}

    // Attributes
    public bool m_bError = true;
    // 技能特写镜头ID
    public int m_SkillCameraID;
    // 镜头类型
    public int m_SkillCameraType;
    // 镜头水平角度
    public float m_SkillCameraAngle;
    // 镜头距离技能释放者的距离
    public float m_SkillCameraDistance;
    // 镜头距离技能释放者的高度
    public float m_SkillCameraHight;
    // 镜头保持时间
    public int m_SkillCameraKeepTime;
    // 镜头颜色
    public int[] m_SkillCameraClr;
    // 是否时刻跟随
    public int m_SkillCameraFollow;
    // 镜头水平转动速度
    public float m_RotCameraSpeed;
    // 镜头旋转角度
    public float m_RotCameraAngle;
    // 镜头旋转距离
    public int m_RotCameraDistance;
    // 镜头旋转时间
    public int m_RotCameraKeepTime;
};
