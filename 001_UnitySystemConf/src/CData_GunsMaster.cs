/*
 * Builds a table of CData_GunsMaster_Element records keyed by MasterLv, filled either from a text
 * table that GetTableArray splits into rows of cells or from a server byte packet. Init empties
 * the table and asks ConfFact for GunsMaster.unity3d, handing over the singleton's LoadData as the
 * callback, so the load always lands on that one shared instance. The text loader walks data rows
 * from index 3 and reads 43 integer columns per row in a fixed order. It passes all but the first
 * three of them to AddEnumAttr and files each finished element through _addItem, which refuses a
 * level already present. GetValue_ByMasterLv and GetAll read that same dictionary, and Serialize
 * writes it back out element by element for the byte loader to read.
 */
using UnityEngine;
using System.Collections.Generic;

/********************************************************
 * 枪械大师等级表 data
 **********************************************************/
public class CData_GunsMaster : CData_VirBase
{
	/// <summary>
	/// Shared instance created on demand by GetInstance. Init's callback targets it, so data loaded
	/// through Init goes into this object and not into any other CData_GunsMaster made with new.
	/// </summary>
	static CData_GunsMaster m_Instance;
	//-----------------------------------------------------
	public static CData_GunsMaster GetInstance()
	{
        // The first call creates the instance and later calls return the same object, so every
        // caller reads and fills one m_Data.
        if (m_Instance==null )
        {
            m_Instance = new CData_GunsMaster();
        }
        return m_Instance;
	}
	//-----------------------------------------------------
	public void Init()
	{
		// Emptying first makes a reload start from nothing. Without it, every MasterLv from the
		// previous load would count as a duplicate, and the text loader would stop at its very
		// first data row.
		m_Data.Clear ();
		// The callback is the singleton's LoadData, not this object's, so the parsed rows are
		// stored on the shared instance whichever object Init was called on.
		ConfFact.ReqConf("GunsMaster.unity3d", CData_GunsMaster.GetInstance().LoadData);
	}
	//-----------------------------------------------------
	public override void LoadData( string szText )
	{
		// GetTableArray yields a jagged array of rows of cells. In the indexing below, row 1 holds
		// each column's code, row 2 its description, and data begins at row 3; row 0 is never read
		// here.
		string[][] sArray =	SystemTextManager.GetTableArray  (szText);

		// Starting at 3 skips the header rows. Rows 1 and 2 are still read inside every field
		// block to locate that field's column.
		for (int i=3;i<sArray.Length; i++)  
		{
            // A row whose first cell is only a newline counts as a blank line and is passed over
            // without creating an entry.
            if (sArray[i][0].Equals("\n"))
            {
                continue;
            }
            // One new element per row. It is kept only if all 43 fields convert and _addItem
            // accepts it; otherwise it is dropped.
            CData_GunsMaster_Element item = new CData_GunsMaster_Element();
            // Clears the element's error flag before any field is parsed, the same step the byte
            // loader takes.
            item.SetError(false);
            // itemb is the column cursor shared by all 43 field blocks. Each block moves it on one
            // column, plus one more when the block meets a column whose header code and
            // description are both empty.
            int itemb = 0;

            // Only FormatException is caught below. An OverflowException from Convert.ToInt32, or
            // an index error from a data row with fewer cells than the header, leaves LoadData
            // instead.
            try {

                ////////////////////////////////////////////////////////////////////////////////////////////
                //MasterLv
                ////////////////////////////////////////////////////////////////////////////////////////////
                string code = sArray[1][itemb];
                // code and desc come from header rows 1 and 2 at the current column, never from
                // the data row itself.
                string desc = sArray[2][itemb];
                // Both empty marks a spacer column, so itemb advances once and the field is read
                // from the next column. Only one column is skipped per field, so with two spacers
                // side by side the field reads the second spacer's cell.
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                // A cursor past the header width abandons this row through continue. The partly
                // filled element is discarded and the loop moves on to row i+1.
                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                // MasterLv is the first field, column 0 when there is no leading spacer, and it
                // becomes the dictionary key.
                string strMasterLv = sArray[i][itemb];
                // Newlines are removed from this cell only; every later integer cell is passed to
                // Convert.ToInt32 as it stands.
                strMasterLv = strMasterLv.Replace("\n", "");
                // Convert.ToInt32 throws FormatException for an empty or non-numeric cell. The
                // catch below turns that into a logged error and ends the whole load.
                item.m_MasterLv = System.Convert.ToInt32(strMasterLv);

                // Every block ends by stepping past its own column, so with no spacers MasterLv
                // uses column 0 and NeedTatalLv column 1.
                itemb++;

                ////////////////////////////////////////////////////////////////////////////////////////////
                //NeedTatalLv
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                // A spacer check comes before every field, so a spacer may sit in front of any
                // column. For example, with one spacer at column 1, NeedTatalLv reads column 2 and
                // every later field shifts right by one, putting Hp at column 4.
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strNeedTatalLv = sArray[i][itemb];
                // NeedTatalLv is stored on the element only and is never passed to AddEnumAttr.
                item.m_NeedTatalLv = System.Convert.ToInt32(strNeedTatalLv);

                itemb++;

                ////////////////////////////////////////////////////////////////////////////////////////////
                //Ability
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                // Ability, column 2 without spacers, is the last field kept only as a plain
                // member. MasterLv, NeedTatalLv and Ability are the three fields that never reach
                // AddEnumAttr.
                string strAbility = sArray[i][itemb];
                item.m_Ability = System.Convert.ToInt32(strAbility);

                itemb++;

                ////////////////////////////////////////////////////////////////////////////////////////////
                //Hp
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strHp = sArray[i][itemb];
                // Hp at column 3 opens the run of 40 fields, through DevilHurtSub, that are also
                // passed to AddEnumAttr, each one right after its column is consumed.
                item.m_Hp = System.Convert.ToInt32(strHp);

                itemb++;
                //增加 到 属性 集合 GunsMaster_Hp
                item.AddEnumAttr(Attr.GunsMaster_Hp, item.m_Hp);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //Att
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strAtt = sArray[i][itemb];
                item.m_Att = System.Convert.ToInt32(strAtt);

                itemb++;
                //增加 到 属性 集合 GunsMaster_Att
                item.AddEnumAttr(Attr.GunsMaster_Att, item.m_Att);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //LightDef
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strLightDef = sArray[i][itemb];
                // Without spacers LightDef is column 5. A non-numeric LightDef cell throws here,
                // before itemb advances, so the error log reports column 5's code and description.
                item.m_LightDef = System.Convert.ToInt32(strLightDef);

                itemb++;
                //增加 到 属性 集合 GunsMaster_LightDef
                item.AddEnumAttr(Attr.GunsMaster_LightDef, item.m_LightDef);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //DarkDef
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strDarkDef = sArray[i][itemb];
                // If this DarkDef conversion fails, the AddEnumAttr calls already made for Hp
                // through LightDef went only to this element, which is then never added to m_Data.
                item.m_DarkDef = System.Convert.ToInt32(strDarkDef);

                itemb++;
                //增加 到 属性 集合 GunsMaster_DarkDef
                item.AddEnumAttr(Attr.GunsMaster_DarkDef, item.m_DarkDef);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //LightThrough
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strLightThrough = sArray[i][itemb];
                // LightThrough and DarkThrough follow at columns 7 and 8 when there are no
                // spacers.
                item.m_LightThrough = System.Convert.ToInt32(strLightThrough);

                itemb++;
                //增加 到 属性 集合 GunsMaster_LightThrough
                item.AddEnumAttr(Attr.GunsMaster_LightThrough, item.m_LightThrough);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //DarkThrough
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strDarkThrough = sArray[i][itemb];
                item.m_DarkThrough = System.Convert.ToInt32(strDarkThrough);

                itemb++;
                //增加 到 属性 集合 GunsMaster_DarkThrough
                item.AddEnumAttr(Attr.GunsMaster_DarkThrough, item.m_DarkThrough);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //HitOdds
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strHitOdds = sArray[i][itemb];
                // HitOdds, column 9, is read as a whole number like every field here. A decimal
                // cell such as "0.5" makes Convert.ToInt32 throw FormatException and stops the
                // load.
                item.m_HitOdds = System.Convert.ToInt32(strHitOdds);

                itemb++;
                //增加 到 属性 集合 GunsMaster_HitOdds
                item.AddEnumAttr(Attr.GunsMaster_HitOdds, item.m_HitOdds);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //Dodge
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strDodge = sArray[i][itemb];
                // Dodge sits at column 10 without spacers, right after HitOdds.
                item.m_Dodge = System.Convert.ToInt32(strDodge);

                itemb++;
                //增加 到 属性 集合 GunsMaster_Dodge
                item.AddEnumAttr(Attr.GunsMaster_Dodge, item.m_Dodge);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //Sorb
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strSorb = sArray[i][itemb];
                // Negative values are accepted, because Convert.ToInt32 allows a leading minus
                // sign, so "-20" stores -20. No range check is applied to this or any other field.
                item.m_Sorb = System.Convert.ToInt32(strSorb);

                itemb++;
                //增加 到 属性 集合 GunsMaster_Sorb
                item.AddEnumAttr(Attr.GunsMaster_Sorb, item.m_Sorb);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //Crit
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strCrit = sArray[i][itemb];
                // Crit is column 12, with CritSub at 13, CritMultAdd at 14 and CritMultSub at 15
                // when there are no spacers.
                item.m_Crit = System.Convert.ToInt32(strCrit);

                itemb++;
                //增加 到 属性 集合 GunsMaster_Crit
                item.AddEnumAttr(Attr.GunsMaster_Crit, item.m_Crit);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //CritSub
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strCritSub = sArray[i][itemb];
                item.m_CritSub = System.Convert.ToInt32(strCritSub);

                itemb++;
                //增加 到 属性 集合 GunsMaster_CritSub
                item.AddEnumAttr(Attr.GunsMaster_CritSub, item.m_CritSub);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //CritMultAdd
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strCritMultAdd = sArray[i][itemb];
                // A value outside the int range, such as "3000000000", raises OverflowException.
                // The FormatException handler below does not catch it, so it propagates out of
                // LoadData.
                item.m_CritMultAdd = System.Convert.ToInt32(strCritMultAdd);

                itemb++;
                //增加 到 属性 集合 GunsMaster_CritMultAdd
                item.AddEnumAttr(Attr.GunsMaster_CritMultAdd, item.m_CritMultAdd);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //CritMultSub
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strCritMultSub = sArray[i][itemb];
                item.m_CritMultSub = System.Convert.ToInt32(strCritMultSub);

                itemb++;
                //增加 到 属性 集合 GunsMaster_CritMultSub
                item.AddEnumAttr(Attr.GunsMaster_CritMultSub, item.m_CritMultSub);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //TreatAdd
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strTreatAdd = sArray[i][itemb];
                // TreatAdd and BeTreatAdd take columns 16 and 17 without spacers.
                item.m_TreatAdd = System.Convert.ToInt32(strTreatAdd);

                itemb++;
                //增加 到 属性 集合 GunsMaster_TreatAdd
                item.AddEnumAttr(Attr.GunsMaster_TreatAdd, item.m_TreatAdd);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //BeTreatAdd
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strBeTreatAdd = sArray[i][itemb];
                item.m_BeTreatAdd = System.Convert.ToInt32(strBeTreatAdd);

                itemb++;
                //增加 到 属性 集合 GunsMaster_BeTreatAdd
                item.AddEnumAttr(Attr.GunsMaster_BeTreatAdd, item.m_BeTreatAdd);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //HpPer
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strHpPer = sArray[i][itemb];
                // The percentage-named fields, HpPer at column 18 through DarkDefPer at column 21,
                // are stored as plain integers; this loader applies no scaling to them.
                item.m_HpPer = System.Convert.ToInt32(strHpPer);

                itemb++;
                //增加 到 属性 集合 GunsMaster_HpPer
                item.AddEnumAttr(Attr.GunsMaster_HpPer, item.m_HpPer);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //AttPer
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strAttPer = sArray[i][itemb];
                item.m_AttPer = System.Convert.ToInt32(strAttPer);

                itemb++;
                //增加 到 属性 集合 GunsMaster_AttPer
                item.AddEnumAttr(Attr.GunsMaster_AttPer, item.m_AttPer);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //LightDefPer
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strLightDefPer = sArray[i][itemb];
                // LightDefPer is column 20 and DarkDefPer column 21 when the header has no
                // spacers.
                item.m_LightDefPer = System.Convert.ToInt32(strLightDefPer);

                itemb++;
                //增加 到 属性 集合 GunsMaster_LightDefPer
                item.AddEnumAttr(Attr.GunsMaster_LightDefPer, item.m_LightDefPer);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //DarkDefPer
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strDarkDefPer = sArray[i][itemb];
                item.m_DarkDefPer = System.Convert.ToInt32(strDarkDefPer);

                itemb++;
                //增加 到 属性 集合 GunsMaster_DarkDefPer
                item.AddEnumAttr(Attr.GunsMaster_DarkDefPer, item.m_DarkDefPer);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //LightHurtAdd
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strLightHurtAdd = sArray[i][itemb];
                // The four light and dark hurt fields take columns 22 to 25, in the order
                // LightHurtAdd, DarkHurtAdd, LightHurtSub, DarkHurtSub.
                item.m_LightHurtAdd = System.Convert.ToInt32(strLightHurtAdd);

                itemb++;
                //增加 到 属性 集合 GunsMaster_LightHurtAdd
                item.AddEnumAttr(Attr.GunsMaster_LightHurtAdd, item.m_LightHurtAdd);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //DarkHurtAdd
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strDarkHurtAdd = sArray[i][itemb];
                item.m_DarkHurtAdd = System.Convert.ToInt32(strDarkHurtAdd);

                itemb++;
                //增加 到 属性 集合 GunsMaster_DarkHurtAdd
                item.AddEnumAttr(Attr.GunsMaster_DarkHurtAdd, item.m_DarkHurtAdd);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //LightHurtSub
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strLightHurtSub = sArray[i][itemb];
                item.m_LightHurtSub = System.Convert.ToInt32(strLightHurtSub);

                itemb++;
                //增加 到 属性 集合 GunsMaster_LightHurtSub
                item.AddEnumAttr(Attr.GunsMaster_LightHurtSub, item.m_LightHurtSub);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //DarkHurtSub
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strDarkHurtSub = sArray[i][itemb];
                item.m_DarkHurtSub = System.Convert.ToInt32(strDarkHurtSub);

                itemb++;
                //增加 到 属性 集合 GunsMaster_DarkHurtSub
                item.AddEnumAttr(Attr.GunsMaster_DarkHurtSub, item.m_DarkHurtSub);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //FloatRes
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strFloatRes = sArray[i][itemb];
                // FloatRes, SilenceRes, DizzyRes and PushRes fill columns 26 to 29 without
                // spacers.
                item.m_FloatRes = System.Convert.ToInt32(strFloatRes);

                itemb++;
                //增加 到 属性 集合 GunsMaster_FloatRes
                item.AddEnumAttr(Attr.GunsMaster_FloatRes, item.m_FloatRes);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //SilenceRes
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strSilenceRes = sArray[i][itemb];
                item.m_SilenceRes = System.Convert.ToInt32(strSilenceRes);

                itemb++;
                //增加 到 属性 集合 GunsMaster_SilenceRes
                item.AddEnumAttr(Attr.GunsMaster_SilenceRes, item.m_SilenceRes);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //DizzyRes
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strDizzyRes = sArray[i][itemb];
                item.m_DizzyRes = System.Convert.ToInt32(strDizzyRes);

                itemb++;
                //增加 到 属性 集合 GunsMaster_DizzyRes
                item.AddEnumAttr(Attr.GunsMaster_DizzyRes, item.m_DizzyRes);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //PushRes
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strPushRes = sArray[i][itemb];
                item.m_PushRes = System.Convert.ToInt32(strPushRes);

                itemb++;
                //增加 到 属性 集合 GunsMaster_PushRes
                item.AddEnumAttr(Attr.GunsMaster_PushRes, item.m_PushRes);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //Block
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strBlock = sArray[i][itemb];
                // Block is column 30 and RealDamage column 31 when there are no spacers.
                item.m_Block = System.Convert.ToInt32(strBlock);

                itemb++;
                //增加 到 属性 集合 GunsMaster_Block
                item.AddEnumAttr(Attr.GunsMaster_Block, item.m_Block);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //RealDamage
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strRealDamage = sArray[i][itemb];
                item.m_RealDamage = System.Convert.ToInt32(strRealDamage);

                itemb++;
                //增加 到 属性 集合 GunsMaster_RealDamage
                item.AddEnumAttr(Attr.GunsMaster_RealDamage, item.m_RealDamage);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //BaseMp
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strBaseMp = sArray[i][itemb];
                // BaseMp is column 32, followed by HpPassGrowth at 33 and MpPassGrowth at 34.
                item.m_BaseMp = System.Convert.ToInt32(strBaseMp);

                itemb++;
                //增加 到 属性 集合 GunsMaster_BaseMp
                item.AddEnumAttr(Attr.GunsMaster_BaseMp, item.m_BaseMp);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //HpPassGrowth
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strHpPassGrowth = sArray[i][itemb];
                // HpPassGrowth and MpPassGrowth are the last fields passed with
                // GunsMaster_-prefixed Attr tags.
                item.m_HpPassGrowth = System.Convert.ToInt32(strHpPassGrowth);

                itemb++;
                //增加 到 属性 集合 GunsMaster_HpPassGrowth
                item.AddEnumAttr(Attr.GunsMaster_HpPassGrowth, item.m_HpPassGrowth);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //MpPassGrowth
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strMpPassGrowth = sArray[i][itemb];
                item.m_MpPassGrowth = System.Convert.ToInt32(strMpPassGrowth);

                itemb++;
                //增加 到 属性 集合 GunsMaster_MpPassGrowth
                item.AddEnumAttr(Attr.GunsMaster_MpPassGrowth, item.m_MpPassGrowth);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //HumanHurtAdd
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strHumanHurtAdd = sArray[i][itemb];
                // From HumanHurtAdd, column 35 without spacers, onward, the Attr tags passed have
                // no GunsMaster_ prefix, unlike every tag from Hp through MpPassGrowth.
                item.m_HumanHurtAdd = System.Convert.ToInt32(strHumanHurtAdd);

                itemb++;
                //增加 到 属性 集合 HumanHurtAdd
                item.AddEnumAttr(Attr.HumanHurtAdd, item.m_HumanHurtAdd);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //BloodHurtAdd
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strBloodHurtAdd = sArray[i][itemb];
                item.m_BloodHurtAdd = System.Convert.ToInt32(strBloodHurtAdd);

                itemb++;
                //增加 到 属性 集合 BloodHurtAdd
                item.AddEnumAttr(Attr.BloodHurtAdd, item.m_BloodHurtAdd);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //WolfHurtAdd
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strWolfHurtAdd = sArray[i][itemb];
                // WolfHurtAdd is column 37 and DevilHurtAdd column 38 without spacers.
                item.m_WolfHurtAdd = System.Convert.ToInt32(strWolfHurtAdd);

                itemb++;
                //增加 到 属性 集合 WolfHurtAdd
                item.AddEnumAttr(Attr.WolfHurtAdd, item.m_WolfHurtAdd);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //DevilHurtAdd
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strDevilHurtAdd = sArray[i][itemb];
                item.m_DevilHurtAdd = System.Convert.ToInt32(strDevilHurtAdd);

                itemb++;
                //增加 到 属性 集合 DevilHurtAdd
                item.AddEnumAttr(Attr.DevilHurtAdd, item.m_DevilHurtAdd);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //HumanHurtSub
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strHumanHurtSub = sArray[i][itemb];
                // The four Sub fields repeat the Human, Blood, Wolf, Devil order of the four Add
                // fields and take columns 39 to 42.
                item.m_HumanHurtSub = System.Convert.ToInt32(strHumanHurtSub);

                itemb++;
                //增加 到 属性 集合 HumanHurtSub
                item.AddEnumAttr(Attr.HumanHurtSub, item.m_HumanHurtSub);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //BloodHurtSub
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strBloodHurtSub = sArray[i][itemb];
                item.m_BloodHurtSub = System.Convert.ToInt32(strBloodHurtSub);

                itemb++;
                //增加 到 属性 集合 BloodHurtSub
                item.AddEnumAttr(Attr.BloodHurtSub, item.m_BloodHurtSub);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //WolfHurtSub
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strWolfHurtSub = sArray[i][itemb];
                item.m_WolfHurtSub = System.Convert.ToInt32(strWolfHurtSub);

                itemb++;
                //增加 到 属性 集合 WolfHurtSub
                item.AddEnumAttr(Attr.WolfHurtSub, item.m_WolfHurtSub);

                ////////////////////////////////////////////////////////////////////////////////////////////
                //DevilHurtSub
                ////////////////////////////////////////////////////////////////////////////////////////////
                code = sArray[1][itemb];
                desc = sArray[2][itemb];
                if (code == "" && desc == "")
                {
                    itemb++;
                }

                if (itemb > sArray[1].Length)
                {
                    continue;
                }

                string strDevilHurtSub = sArray[i][itemb];
                // DevilHurtSub is the final field, column 42 without spacers. After it itemb is
                // 43, and any further cells in the row are never read.
                item.m_DevilHurtSub = System.Convert.ToInt32(strDevilHurtSub);

                itemb++;
                //增加 到 属性 集合 DevilHurtSub
                item.AddEnumAttr(Attr.DevilHurtSub, item.m_DevilHurtSub);

				// The element is added only after all 43 fields have parsed. A duplicate MasterLv
				// is logged inside _addItem, and break then ends the whole load, keeping rows
				// already added and never reading later ones.
				if( !_addItem( item.m_MasterLv,item ) )
				{
					break;
				}

            }
            catch (System.FormatException err)
            {
                // itemb still points at the failing column, because each block advances only after
                // its conversion succeeds. For example, a bad Hp cell with no spacers reports
                // column 3's code, the row index i, the cell text and column 3's description.
                string error = "error:table[GunsMaster]row[" + sArray[1][itemb] + "] line[" + i + "] data[" + sArray[i][itemb] + "] change[" + sArray[2][itemb] + "]error!";
                Debug.LogError(error);
                error = err.Message;
				// One malformed cell stops the load. Rows before it stay in m_Data, and rows after
				// it are never read.
				break;
            }
            if (m_Data.Count == 0)
            {
                string error = "error:table[GunsMaster size =0 error!";
                Debug.LogError(error);
                break;
            }
		}
	}
	//-----------------------------------------------------
	bool _addItem(int MasterLv , CData_GunsMaster_Element element )
	{
		// Duplicate keys are rejected rather than overwritten, so the first row with a given level
		// wins. After a rejection the text loader stops, while the byte loader keeps reading.
		if( m_Data.ContainsKey(MasterLv) )
		{
            string error = "error:table[GunsMaster]MasterLv[" + MasterLv + "] repeat error!";
            Debug.LogError(error);
			return false;
		}
		// The ContainsKey check above means this assignment only ever inserts a new key.
		m_Data[MasterLv] = element ;
		return true;
	}
	//-----------------------------------------------------
	public Dictionary<int , CData_GunsMaster_Element> GetAll()
	{
		// Returns the live dictionary itself, not a copy, so a change a caller makes is seen by
		// every other reader and by Serialize.
		return m_Data;
	}
	//-----------------------------------------------------
	public CData_GunsMaster_Element GetValue_ByMasterLv( int MasterLv)
	{
		// A missing level returns a new default element instead of null. That element is not
		// stored, so changes made to it are lost.
		if(m_Data.ContainsKey(MasterLv))
		{
			return m_Data[MasterLv] ;
		}
		CData_GunsMaster_Element element = new CData_GunsMaster_Element ();
		return element;
	}
	//-----------------------------------------------------
	override public void LoadData(byte[] bytes)//服务端数据
	{
		// The packet wraps the whole buffer. The loop depends on each UnSerialize call moving
		// Position forward, and it ends once Position reaches Size.
		Packet sPack = new Packet( bytes );
		while (sPack.Position<sPack.Size)
		{
            CData_GunsMaster_Element element = new CData_GunsMaster_Element();
            // Clears the error flag as the text loader does, before the fields are read from the
            // packet.
            element.SetError(false);
            element.UnSerialize(sPack);
            // The return value is ignored, so a duplicate level is logged and skipped and reading
            // goes on. m_Data is not cleared here, so entries already present stay and any repeats
            // of them are refused.
            _addItem(element.m_MasterLv, element);
		}
	}
	//-----------------------------------------------------
	override public void Serialize(ref Packet sPack ) 
	{
		// Writes each element back to back in the dictionary's enumeration order, adding no count
		// or separator of its own. LoadData(byte[]) reads such records until the packet ends.
		foreach(KeyValuePair<int, CData_GunsMaster_Element> kvPair in m_Data)
		{
			kvPair.Value.Serialize ( ref sPack);
		}
	}
	//-----------------------------------------------------
	Dictionary<int, CData_GunsMaster_Element> m_Data = new Dictionary<int, CData_GunsMaster_Element>();
	//-----------------------------------------------------
}
