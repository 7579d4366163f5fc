/*
 * Loads a hero skill table into a singleton store keyed first by hero id and then by skill type,
 * either from a text table or from a binary packet, and writes the store back out as a packet.
 * Init clears the store and passes LoadData to ConfFact.ReqConf as the callback for the asset. The
 * text loader turns each data line into one CData_HeroCheats_Element by reading its columns in a
 * fixed order. It mirrors every attribute from m_Hp onward into the element's m_EnumAttr array,
 * and it stops at the first unparsable cell or at a repeated hero and skill type pair. The binary
 * loader reads elements back to back until the packet is used up, and lookups that miss return a
 * fresh default element or an empty dictionary rather than null.
 */
using System;
using System.Collections.Generic;

public class CData_HeroCheats : CData_VirBase
{
    /// <summary>
    /// Created lazily by GetInstance and then shared, so every caller and both loaders fill and
    /// read the same m_Data.
    /// </summary>
    private static CData_HeroCheats m_Instance;
    public static CData_HeroCheats GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_HeroCheats();
        }
        return m_Instance;
    }
    /// <summary>
    /// Clears the store before requesting the asset. Without the clear, a second Init would find
    /// every pair already present, log a repeat at the first data line and stop the text load.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        // The shared instance's LoadData is handed over as the callback, so parsed rows land in
        // the same store that GetInstance returns.
        ConfFact.ReqConf("HeroCheats.unity3d", CData_HeroCheats.GetInstance().LoadData);
    }
    
    public override void LoadData(string szText)
    {
        var ltData = SystemTextManager.GetTableArray(szText);
        for (int i = 3; i < ltData.Length; i++)
        {
            // A line whose first cell is exactly a newline is treated as empty and skipped without
            // touching m_Data.
            if (ltData[i][0].Equals("\n"))
            {
                continue;
            }
            
            // Each line gets a new element with its error flag cleared up front. The element
            // reaches the store only if every column parses; otherwise it is dropped along with
            // the line.
            CData_HeroCheats_Element element = new CData_HeroCheats_Element();
            element.SetError(false);
            // row is the column index within line i, not a line number. It starts at 0 for every
            // line and moves right once per field, plus once more for each blank header column it
            // steps over.
            int row=0;
            try
            {
                // A column whose cells in both header lines are empty is skipped as a spacer. For
                // example, if column 0 is blank in both header lines, the hero id comes from
                // column 1. Only one spacer is skipped per field, so a second adjacent spacer
                // would be read as data. Header text is only tested for emptiness and never
                // matched to a field name, so each column is bound to its field purely by
                // position.
                var rowName = ltData[1][row];
                var changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                // Only this first cell has its newline characters removed before conversion. Later
                // cells go to Convert.ToInt32 exactly as read.
                string szData = ltData[i][row];
                szData = szData.Replace("\n","");
                // Convert.ToInt32 throws FormatException for an empty or non-numeric cell, which
                // the catch below reports. A number outside the int range raises OverflowException
                // instead, which this loader does not catch. The hero id becomes the outer key in
                // m_Data.
                element.m_HeroId = Convert.ToInt32(szData);
                row++;
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                // The skill type becomes the inner key, so each hero id and skill type pair must
                // appear only once in the table.
                element.m_SkillType = Convert.ToInt32(szData);
                row++;
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_HeroType = Convert.ToInt32(szData);
                row++;
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                // The picture column is kept as raw text with no conversion, so an empty cell is
                // accepted and no FormatException can come from this column.
                element.m_SkillPicture = szData;
                row++;
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_ProgressId = Convert.ToInt32(szData);
                row++;
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_SkillLvLimited = Convert.ToInt32(szData);
                row++;
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                // This cell is not passed to Convert. SystemOperation.OnGetIntArrya splits it into
                // a jagged int array, using ';' and '/' as separators, and any FormatException
                // that helper raises is reported by the same catch.
                element.m_HeroLvReq = SystemOperation.OnGetIntArrya(szData, ';', '/');
                row++;
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_BeforeSkill = Convert.ToInt32(szData);
                row++;
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_BeforeSkilllv = Convert.ToInt32(szData);
                row++;
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_CheatsOderLv = Convert.ToInt32(szData);
                row++;
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                // Two item groups follow in the same pattern: id, count and count add for the
                // first item, then the same three for the second. The table's columns must follow
                // this sequence exactly, because nothing checks header names.
                element.m_SkillItemID = Convert.ToInt32(szData);
                row++;
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_SkillItemNum = Convert.ToInt32(szData);
                row++;
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_SkillItemNumAdd = Convert.ToInt32(szData);
                row++;
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_SkillItemID2 = Convert.ToInt32(szData);
                row++;
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_SkillItemNum2 = Convert.ToInt32(szData);
                row++;
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_SkillItemNumAdd2 = Convert.ToInt32(szData);
                row++;
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_Money = Convert.ToInt32(szData);
                row++;
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_MoneyAdd = Convert.ToInt32(szData);
                row++;
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                // m_Ability is the last field kept only in its named member. Every column after it
                // is also mirrored into m_EnumAttr.
                element.m_Ability = Convert.ToInt32(szData);
                row++;
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_Hp = Convert.ToInt32(szData);
                // row is advanced before the mirror call. AddEnumAttr takes the stored field
                // rather than the cell, so swapping these two steps would have no effect.
                row++;
                // From here each attribute is stored twice: in its named field and, through
                // AddEnumAttr, in m_EnumAttr at its F_EnumAttribute index. The attributes are read
                // in the same order as emAttr runs from EA_Hp to EA_DevilHurtSub. m_EnumAttr has
                // emAttr_Max slots, so each F_EnumAttribute value used here must fall in 0 to 39.
                // The binary loader fills the same slots through emAttr, so both enums must give
                // each attribute the same number for the two load paths to agree.
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_HP,element.m_Hp);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_Att = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_Att,element.m_Att);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                // Each remaining block repeats four steps: peek the header cells, skip one spacer,
                // convert the cell, mirror it. Adding an attribute means adding such a block here,
                // plus a field, an emAttr entry and matching lines in the element's UnSerialize
                // and Serialize.
                element.m_LightDef = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_LightDefence,element.m_LightDef);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_DarkDef = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_DarkDefence,element.m_DarkDef);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_LightThrough = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_LightThrough,element.m_LightThrough);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_DarkThrough = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_DarkThrough,element.m_DarkThrough);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_HitOdds = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_HitOdds,element.m_HitOdds);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_Dodge = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_Dodge,element.m_Dodge);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_Sorb = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_Sorb,element.m_Sorb);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_Crit = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_Crit,element.m_Crit);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_CritSub = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_CritSub,element.m_CritSub);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_CritMultAdd = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_CritMultAdd,element.m_CritMultAdd);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_CritMultSub = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_CritMultSub,element.m_CritMultSub);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_TreatAdd = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_TreatAdd,element.m_TreatAdd);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_BeTreatAdd = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_BeTreatAdd,element.m_BeTreatAdd);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                // The ...Per columns are parsed as whole integers like the rest, so a cell such as
                // 12.5 raises FormatException and ends the load at this line.
                element.m_HpPer = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_HpPer,element.m_HpPer);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_AttPer = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_AttPer,element.m_AttPer);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_LightDefPer = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_LightDefPer,element.m_LightDefPer);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_DarkDefPer = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_DarkDefPer,element.m_DarkDefPer);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                // The light and dark hurt columns run Add, Add, Sub, Sub rather than alternating,
                // matching emAttr values 19 to 22.
                element.m_LightHurtAdd = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_LightHurtAdd,element.m_LightHurtAdd);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_DarkHurtAdd = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_DarkHurtAdd,element.m_DarkHurtAdd);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_LightHurtSub = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_LightHurtSub,element.m_LightHurtSub);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_DarkHurtSub = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_DarkHurtSub,element.m_DarkHurtSub);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_FloatRes = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_FloatRes,element.m_FloatRes);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_SilenceRes = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_SilenceRes,element.m_SilenceRes);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_DizzyRes = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_DizzyRes,element.m_DizzyRes);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_PushRes = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_PushRes,element.m_PushRes);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_Block = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_Block,element.m_Block);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_RealDamage = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_RealDamage,element.m_RealDamage);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_BaseMp = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_BaseMp,element.m_BaseMp);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_HpPassGrowth = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_HpPassGrowth,element.m_HpPassGrowth);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_MpPassGrowth = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_MpPassGrowth,element.m_MpPassGrowth);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                // The last eight columns are four ...HurtAdd followed by four ...HurtSub, both in
                // Human, Blood, Wolf, Devil order, matching emAttr values 32 to 39.
                element.m_HumanHurtAdd = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_HumanHurtAdd,element.m_HumanHurtAdd);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_BloodHurtAdd = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_BloodHurtAdd,element.m_BloodHurtAdd);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_WolfHurtAdd = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_WolfHurtAdd,element.m_WolfHurtAdd);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_DevilHurtAdd = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_DevilHurtAdd,element.m_DevilHurtAdd);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_HumanHurtSub = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_HumanHurtSub,element.m_HumanHurtSub);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_BloodHurtSub = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_BloodHurtSub,element.m_BloodHurtSub);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_WolfHurtSub = Convert.ToInt32(szData);
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_WolfHurtSub,element.m_WolfHurtSub);
                rowName = ltData[1][row];
                changeName = ltData[2][row];
                if (rowName == "" && changeName == "")
                {
                    row++;
                }
                if (row > ltData[1].Length)
                {
                    continue;
                }
                szData = ltData[i][row];
                element.m_DevilHurtSub = Convert.ToInt32(szData);
                // This is the last column read. Unlike the HeroAdd loader, no header cell past it
                // is peeked, so DevilHurtSub may sit in the last header column.
                row++;
                element.AddEnumAttr((int)F_EnumAttribute.EnumAtt_DevilHurtSub,element.m_DevilHurtSub);
                // The element is keyed by its hero id and skill type. A pair already present logs
                // a repeat and breaks out of the line loop, so later lines are not loaded while
                // earlier ones stay stored.
                if (!_addItem(element.m_HeroId,element.m_SkillType,element))
                {
                    break;
                }
            }
            catch (FormatException e1)
            {
                // 解析错误
                string szData = ltData[i][row];
                var rowName = ltData[1][row];
                var changeName = ltData[2][row];
                string szError = "error:table[HeroCheats]row[" + rowName + "] line[" + i + "] data[" + szData + "] change[" + changeName + "]error!";
                UnityEngine.Debug.LogError(szError);
                szError = e1.Message;
                // Breaking ends the whole load at the first bad cell. Rows added before line i
                // remain in m_Data, and the size check below still runs.
                break;
            }   
        }
        // Runs once after the loop and logs only when nothing was stored. For example, the table
        // has only header lines, every data line is blank, or the first data line fails to parse.
        if (m_Data.Count==0)
        { // 读配置表失败
            string szError = "error:table[HeroCheats size =0 error!";
            UnityEngine.Debug.LogError(szError);
            return ;
        }
    }
        
    //把一个元素数据 添加到字典中
    private bool _addItem( int HeroId, int SkillType, CData_HeroCheats_Element element)
    {
        // Two-level insert: the inner dictionary for a hero is created the first time that hero is
        // seen. A second row with the same hero and skill type is rejected with a log, and the
        // first one stays stored. For example, (101, 1) and then (101, 2) both land under
        // m_Data[101], while a later (101, 1) returns false.
        int temSkillType=SkillType;
        if (m_Data.ContainsKey(HeroId))
        {
            Dictionary<int, CData_HeroCheats_Element> dic = m_Data[HeroId];
            if (dic.ContainsKey(temSkillType))
            {
                string szError = "error:table[HeroCheats]HeroId[" + HeroId+ "]SkillType[" + SkillType+ "] repeat error!"; 
                UnityEngine.Debug.LogError(szError);
                return false;
            }
        }
        else
        {
            m_Data[HeroId]=new Dictionary<int, CData_HeroCheats_Element>();
        }
        // Reached only for a new pair, so this assignment never replaces an existing element.
        m_Data[HeroId][temSkillType] = element;
        return true;
    }
    //--------------------------------------------------------------------------------------------
    //得到所有的数据
    private Dictionary<int, Dictionary<int, CData_HeroCheats_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_HeroCheats_Element>>();
    /// <summary>
    /// Returns the live nested dictionary, so any change a caller makes alters what later lookups
    /// and Serialize see.
    /// </summary>
    public Dictionary<int, Dictionary<int, CData_HeroCheats_Element>> GetAll()
    {
        return m_Data;
    }   
    //--------------------------------------------------------------------------------------------
    public CData_HeroCheats_Element GetValue_ByHeroIdAndSkillType(int HeroId,int SkillType)
    {
        // Both keys must match. A known hero with an unknown skill type falls through to the same
        // fallback as an unknown hero.
        if (m_Data.ContainsKey(HeroId))
        {
            Dictionary<int, CData_HeroCheats_Element> dic = m_Data[HeroId];
            int temSkillType=SkillType;
            if (dic.ContainsKey(temSkillType))
            {
                return dic[temSkillType];
            }
            
        }
        // The fallback is built fresh on each miss and never stored. Its m_bError is still true
        // and its fields are 0 or null, so callers test GetError() rather than null.
        CData_HeroCheats_Element valueError = new CData_HeroCheats_Element();
        return valueError;
    }
    public Dictionary<int,CData_HeroCheats_Element> GetValue_ByHeroId(int HeroId)
    {
        // Returns the live inner dictionary that holds all skill types stored for this hero.
        if (m_Data.ContainsKey(HeroId))
        {
            return m_Data[HeroId];
        }
        // On a miss an empty dictionary is created and not stored, so adding to it registers
        // nothing in m_Data.
        Dictionary<int, CData_HeroCheats_Element> valueError = new Dictionary<int, CData_HeroCheats_Element>();
        return valueError;

    }    
    
    
    //--------------------------------------------------------------------------------------------
    public override void LoadData(byte[] bytes)
    {
        // Reads one element per pass until Position reaches Size, so the bytes must hold whole
        // elements in the layout Serialize writes. m_Data is not cleared here, and the result of
        // _addItem is ignored. A repeated pair is therefore logged and skipped while loading
        // continues, whereas the text loader stops.
        Packet rPacket = new Packet(bytes);
        while (rPacket.Position < rPacket.Size)
        {                
            CData_HeroCheats_Element element = new CData_HeroCheats_Element();
            element.SetError(false);
            element.UnSerialize(rPacket);
            _addItem(element.m_HeroId,element.m_SkillType,element);
        }
    }       
    //把数据序列化
    public override void Serialize(  ref Packet sPack)
    {
        // Writes every element back to back, grouped hero by hero in dictionary enumeration order.
        // The binary loader rebuilds the nesting from each element's own m_HeroId and m_SkillType,
        // so the grouping order does not affect lookups after a reload.
        foreach (KeyValuePair<int, Dictionary<int, CData_HeroCheats_Element>> pair in m_Data)
        {
            foreach (KeyValuePair<int, CData_HeroCheats_Element> pair1 in pair.Value)
            {
                pair1.Value.Serialize(ref sPack);
            }
            
        }

    }   
}
