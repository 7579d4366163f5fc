/*
 * Loads the EctypeNoManLandAddValueCfg table into a singleton dictionary keyed by AddValueID.
 * LoadData(string) parses a text grid and LoadData(byte[]) reads packed elements; Serialize writes
 * the cache back in that packed form. Each row carries two texts passed through
 * CLanguage.getLanStr, a percent, a score change and twenty stat values. Each stat is kept both in
 * a named field and in the element's m_EnumAttr slot. Init clears the cache and asks ConfFact to
 * call LoadData with the file, and both loaders add through _addItem, which refuses repeated IDs.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// When no unnamed columns are present, the text loader reads twenty-five columns per line: the ID,
/// two texts, percent, score change, then the twenty stats in emAttr order.
/// </summary>
public class CData_EctypeNoManLandAddValueCfg : CData_VirBase
{
    /// <summary>
    /// Keyed by m_AddValueID; only _addItem writes to it and only Init empties it, so loaders
    /// append to whatever is already there.
    /// </summary>
    Dictionary<int, CData_EctypeNoManLandAddValueCfg_Element> m_Data = new Dictionary<int, CData_EctypeNoManLandAddValueCfg_Element>();

    private static CData_EctypeNoManLandAddValueCfg m_Instance;
    
    /// <summary>
    /// Lazily builds the one shared instance. Init and the callback it passes both use that object,
    /// so data loaded through it is what every caller of GetInstance sees.
    /// </summary>
    public static CData_EctypeNoManLandAddValueCfg GetInstance()
    {
        if (m_Instance == null )
        {
            m_Instance = new CData_EctypeNoManLandAddValueCfg();
        }
        return m_Instance;
    }

    /// <summary>
    /// Clearing before the request keeps a reload from tripping the duplicate-ID check on IDs
    /// loaded earlier.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        // The table arrives when ConfFact calls the passed LoadData, so lookups made after Init
        // but before that see an empty cache.
        ConfFact.ReqConf("EctypeNoManLandAddValueCfg.unity3d",GetInstance().LoadData);
    }

    /// <summary>
    /// Walks the grid from row 3, moving the column cursor n_row one step per field plus one extra
    /// step whenever both header rows are empty at the cursor. A FormatException or a repeated ID
    /// ends the whole load with earlier rows kept; the length test drops only the current line.
    /// </summary>
    public override void LoadData(string szText)
    {
        string [][] szTextArray = SystemTextManager.GetTableArray(szText);
        // Grid rows 1 and 2 are the header pair read by the unnamed-column test and by the error
        // message, so they are never parsed as data.
        for (int line = 3; line < szTextArray.Length; line++)
        {
            string s1 = szTextArray[line][0];
            // A first cell holding only a newline marks a blank line, which is skipped without
            // creating an element.
            if (s1.Equals("\n"))
            {
                continue;
            }
            else
            {
                CData_EctypeNoManLandAddValueCfg_Element element = new CData_EctypeNoManLandAddValueCfg_Element();
                // New elements start with m_bError true; clearing it marks this one as loaded,
                // unlike the placeholder GetValue_ByAddValueID returns.
                element.SetError(false);
                int n_row = 0;
                string check = "" ;
                string check1 = "" ;
                try
                {
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    // When both headers are empty, the column is treated as unnamed and the cursor
                    // steps past it. For example, empty headers at column 0 move the ID read to
                    // column 1 and every later field one column right.
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    // A continue inside the try moves to the next grid line, so the half-filled
                    // element is discarded and never added.
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string s2 = szTextArray[line][n_row];
                    // Only the ID cell has newline characters removed before Convert.ToInt32.
                    s2 = s2.Replace("\n", "");
                    element.m_AddValueID = System.Convert.ToInt32(s2);
                    n_row++;
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string s3 = szTextArray[line][n_row];
                    // The raw cell is not kept: m_AddValueText holds whatever CLanguage.getLanStr
                    // returns for it, and Serialize later writes that result.
                    element.m_AddValueText = CLanguage.getLanStr(s3);
                    n_row++;
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string s4 = szTextArray[line][n_row];
                    // The second text goes through the same CLanguage.getLanStr call and is stored
                    // only as its result.
                    element.m_AddValueText1 = CLanguage.getLanStr(s4);
                    n_row++;
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string s5 = szTextArray[line][n_row];
                    // Percent and score change are plain ints with no m_EnumAttr slot; an empty
                    // cell throws FormatException and stops the load.
                    element.m_Percent = System.Convert.ToInt32(s5);
                    n_row++;
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string s6 = szTextArray[line][n_row];
                    element.m_ChangeScore = System.Convert.ToInt32(s6);
                    n_row++;
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string s7 = szTextArray[line][n_row];
                    element.m_Hp = System.Convert.ToInt32(s7);
                    n_row++;
                    // From here each stat is stored twice, in its field and in m_EnumAttr at the
                    // matching emAttr value; Hp takes slot 0.
                    element.AddEnumAttr((int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_Hp, element.m_Hp);
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string s8 = szTextArray[line][n_row];
                    element.m_Att = System.Convert.ToInt32(s8);
                    n_row++;
                    // The slot comes from the enum cast, not from the column position. An unnamed
                    // column shifts which column Att is read from but leaves it in slot 1.
                    element.AddEnumAttr((int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_Att, element.m_Att);
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string s9 = szTextArray[line][n_row];
                    // With no unnamed columns, LightDef is read from column 7: ID 0, texts 1 and
                    // 2, percent 3, score 4, Hp 5, Att 6.
                    element.m_LightDef = System.Convert.ToInt32(s9);
                    n_row++;
                    element.AddEnumAttr((int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_LightDef, element.m_LightDef);
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string s10 = szTextArray[line][n_row];
                    element.m_DarkDef = System.Convert.ToInt32(s10);
                    n_row++;
                    // DarkDef fills slot 3, read from column 8 under the same no-gap count.
                    element.AddEnumAttr((int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_DarkDef, element.m_DarkDef);
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string s11 = szTextArray[line][n_row];
                    element.m_LightThrough = System.Convert.ToInt32(s11);
                    n_row++;
                    element.AddEnumAttr((int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_LightThrough, element.m_LightThrough);
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string s12 = szTextArray[line][n_row];
                    element.m_DarkThrough = System.Convert.ToInt32(s12);
                    n_row++;
                    element.AddEnumAttr((int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_DarkThrough, element.m_DarkThrough);
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string s13 = szTextArray[line][n_row];
                    element.m_HitOdds = System.Convert.ToInt32(s13);
                    n_row++;
                    // HitOdds is slot 6. Every stat block repeats the same header test, bound
                    // test, conversion and mirroring, so a new column needs a whole new block,
                    // kept in step with the element's emAttr, UnSerialize and Serialize order.
                    element.AddEnumAttr((int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_HitOdds, element.m_HitOdds);
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string s14 = szTextArray[line][n_row];
                    element.m_Dodge = System.Convert.ToInt32(s14);
                    n_row++;
                    element.AddEnumAttr((int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_Dodge, element.m_Dodge);
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string s15 = szTextArray[line][n_row];
                    // A value outside the int range makes Convert.ToInt32 throw OverflowException,
                    // which the FormatException catch below does not handle, so it leaves
                    // LoadData.
                    element.m_Crit = System.Convert.ToInt32(s15);
                    n_row++;
                    // Crit and CritSub take slots 8 and 9.
                    element.AddEnumAttr((int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_Crit, element.m_Crit);
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string s16 = szTextArray[line][n_row];
                    element.m_CritSub = System.Convert.ToInt32(s16);
                    n_row++;
                    element.AddEnumAttr((int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_CritSub, element.m_CritSub);
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string s17 = szTextArray[line][n_row];
                    element.m_RealDamage = System.Convert.ToInt32(s17);
                    n_row++;
                    element.AddEnumAttr((int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_RealDamage, element.m_RealDamage);
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string s18 = szTextArray[line][n_row];
                    element.m_Sorb = System.Convert.ToInt32(s18);
                    n_row++;
                    element.AddEnumAttr((int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_Sorb, element.m_Sorb);
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string s19 = szTextArray[line][n_row];
                    element.m_CritMultAdd = System.Convert.ToInt32(s19);
                    n_row++;
                    // The stat slots run 0 to 19 in column order, so with no unnamed columns a
                    // stat's column is its emAttr value plus 5; CritMultAdd, slot 12, sits at
                    // column 17.
                    element.AddEnumAttr((int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_CritMultAdd, element.m_CritMultAdd);
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string s20 = szTextArray[line][n_row];
                    element.m_CritMultSub = System.Convert.ToInt32(s20);
                    n_row++;
                    element.AddEnumAttr((int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_CritMultSub, element.m_CritMultSub);
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string s21 = szTextArray[line][n_row];
                    element.m_TreatAdd = System.Convert.ToInt32(s21);
                    n_row++;
                    element.AddEnumAttr((int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_TreatAdd, element.m_TreatAdd);
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string s22 = szTextArray[line][n_row];
                    element.m_BeTreatAdd = System.Convert.ToInt32(s22);
                    n_row++;
                    element.AddEnumAttr((int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_BeTreatAdd, element.m_BeTreatAdd);
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string s23 = szTextArray[line][n_row];
                    element.m_LightDefPer = System.Convert.ToInt32(s23);
                    n_row++;
                    // LightDefPer is slot 16, read from column 21 when no unnamed columns exist.
                    element.AddEnumAttr((int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_LightDefPer, element.m_LightDefPer);
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string s24 = szTextArray[line][n_row];
                    element.m_DarkDefPer = System.Convert.ToInt32(s24);
                    n_row++;
                    element.AddEnumAttr((int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_DarkDefPer, element.m_DarkDefPer);
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string s25 = szTextArray[line][n_row];
                    element.m_LightHurtSub = System.Convert.ToInt32(s25);
                    n_row++;
                    element.AddEnumAttr((int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_LightHurtSub, element.m_LightHurtSub);
                    check = szTextArray[1][n_row];
                    check1 = szTextArray[2][n_row];
                    if (check == "" && check1 == "")  //动态列名检测
                    {
                        n_row++;
                    }
                    if (n_row > szTextArray[1].Length)	//数组长度超过了当前现有的数组
                    {
                        continue;
                    }
					string s26 = szTextArray[line][n_row];
                    element.m_DarkHurtSub = System.Convert.ToInt32(s26);
                    n_row++;
                    // DarkHurtSub is the last field read, slot 19 at column 24; any columns after
                    // it are not read.
                    element.AddEnumAttr((int)CData_EctypeNoManLandAddValueCfg_Element.emAttr.EA_DarkHurtSub, element.m_DarkHurtSub);
                    // A repeated ID is logged by _addItem and breaks the loop, so no later line is
                    // loaded.
                    if (!_addItem(element.m_AddValueID, element))
                    {
                        break;
                    }
                }
                catch (System.FormatException e)
                {
                    // n_row still indexes the failing column, so the log pairs that column's two
                    // header cells with the grid line and the bad cell; break then ends the load.
                    string cell = szTextArray[line][n_row];
                    string columnName = szTextArray[1][n_row];
                    string typeHint = szTextArray[2][n_row];
                    string error1 = "error:table[EctypeNoManLandAddValueCfg]row[" + columnName + "] line[" + line + "] data[" + cell + "] change[" + typeHint + "]error!";
                    Debug.LogError(error1);
                    string temp = e.Message;
                    break;
                }
                if (m_Data.Count == 0)
                {
                    string error = "error:table[EctypeNoManLandAddValueCfg size =0 error!";
                    Debug.LogError(error);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Keeps the first element for an ID: a repeat is logged and returns false with the stored
    /// element untouched. The text loader stops on false; the packet loader ignores it and keeps
    /// reading.
    /// </summary>
    private bool _addItem(int AddValueID, CData_EctypeNoManLandAddValueCfg_Element element)
    {
        if (m_Data.ContainsKey(AddValueID))
        {
            string error = "error:table[EctypeNoManLandAddValueCfg]AddValueID[" + AddValueID + "] repeat error!";
            Debug.LogError(error);
            return false;
        }
        else
        {
             m_Data[AddValueID] = element;
        }
        return true;
    }

    /// <summary>
    /// Hands out the cache object itself, so removing or replacing entries through it changes what
    /// GetValue_ByAddValueID returns.
    /// </summary>
    public Dictionary<int, CData_EctypeNoManLandAddValueCfg_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// Unknown IDs get a new, unstored element with m_bError true, zero stats and null texts, so
    /// test GetError instead of testing for null.
    /// </summary>
    public CData_EctypeNoManLandAddValueCfg_Element GetValue_ByAddValueID(int AddValueID)
    {
        if (m_Data.ContainsKey(AddValueID))
        {
            return m_Data[AddValueID];
        }
        else 
        {
            CData_EctypeNoManLandAddValueCfg_Element error_data = new CData_EctypeNoManLandAddValueCfg_Element();
            return error_data;
        }
    }

    /// <summary>
    /// Reads elements one after another until Position reaches Size. The buffer has no element
    /// count, so a single element read out of step misaligns every element after it.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPacket = new Packet(bytes);
        while (sPacket.Position < sPacket.Size)
        {
            CData_EctypeNoManLandAddValueCfg_Element element = new CData_EctypeNoManLandAddValueCfg_Element();
            element.SetError(false);
            element.UnSerialize(sPacket);
            // Duplicate IDs are logged here but do not stop the loop, unlike the text path.
            _addItem(element.m_AddValueID, element);
        }
    }

    /// <summary>
    /// Writes elements in dictionary enumeration order with nothing between or around them, the
    /// layout LoadData(byte[]) reads to the end.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (var element in m_Data)
        {
            element.Value.Serialize(ref sPack);
        }
    }

}
