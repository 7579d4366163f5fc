/*
 * Holds the effect configuration table in memory as CData_effect_Element records keyed by
 * m_EffectID. Records arrive either as text rows, split into cells by
 * SystemTextManager.GetTableArray, or as a binary Packet. Init empties the store and asks ConfFact
 * for "effect.unity3d" with LoadData as the callback. The text loader walks each data row column
 * by column against two header rows, and the binary loader calls UnSerialize until the packet is
 * used up. Both loaders store records through _addItem, which turns away repeated IDs, and
 * Serialize writes every stored record back in the layout UnSerialize reads.
 */
using System.Collections.Generic;

/// <summary>
/// One row of the effect table. Fields are declared in the order UnSerialize reads them, Serialize
/// writes them and the text loader takes them from spreadsheet columns. A new field must go in at
/// the same position in all three places, or every field after it shifts.
/// </summary>
public class CData_effect_Element
{
	public int m_EffectID;					// 效果ID
	public int m_Element;					// 元素
	public int m_HurtType;					// 伤害类型
	public int m_EffectLV;					// 效果等级
	public int m_OperEnum;					// 操作枚举
	public float m_Value0;					// 效果参数
	public float m_Value1;					// 效果参数
	public float m_Value2;					// 效果参数
	public float m_Value3;					// 效果参数
	public int m_ChanTatolTime;
	public int m_ChanIntTime;
	public int m_IsControlEff;
	public int m_IsHover;					// 是否击飞
	public int m_KoAddTime;					// 击飞增加时间
	public int m_CraneAddTime;					// 击飞增加时间
	public int m_IsPosition;				// 是否位移
	public int m_IsStopSkill;					//是否打断施法
	public int m_EffType;					//是否物攻
	/// <summary>
	/// In the text table this comes from one cell split at ';' and converted to ints. In the binary
	/// form it is read with GetIntAry1.
	/// </summary>
	public int[] m_InterType;				//交互中断
	public int[] m_InterIDList;
	public int m_OverMax;					// 叠加次数
	/// <summary>
	/// A two-level array. The text cell is split with both ';' and '/', and the binary form uses
	/// GetStringAry2 and PutStringAry2.
	/// </summary>
	public string[][] m_HitEff;				// hit特效列表
	public string[][] m_KeepEff;				// 保持效果特效列表
	public int m_LayerEff;					// 层级附加效果
	public int m_BaseHit;					// 基础概率
	public int m_IsHit;						// 是否概率属性
	public string m_Layer1AttrID1;			// 一层效果关联ID1
	public int m_Layer1AttrValue1;			// 一层效果关联属性1
	public string m_Layer1AttrID2;			// 一层效果关联ID2
	public int m_Layer1AttrValue2;			// 一层效果关联属性2
	public string m_Layer1AttrID3;			// 一层效果关联ID3
	public int m_Layer1AttrValue3;			// 一层效果关联属性3
	public string m_Layer2AttrID1;			// 二层效果关联ID1
	public int m_Layer2AttrValue1;			// 二层效果关联属性1
	public string m_Layer2AttrID2;			// 二层效果关联ID2
	public int m_Layer2AttrValue2;			// 二层效果关联属性2
	public string m_Layer2AttrID3;			// 二层效果关联ID3
	public int m_Layer2AttrValue3;			// 二层效果关联属性3
	public string m_Layer3AttrID1;			// 三层效果关联ID1
	public int m_Layer3AttrValue1;			// 三层效果关联属性1
	public string m_Layer3AttrID2;			// 三层效果关联ID2
	public int m_Layer3AttrValue2;			// 三层效果关联属性2
	public string m_Layer3AttrID3;			// 三层效果关联ID3
	public int m_Layer3AttrValue3;			// 三层效果关联属性3
	public int m_OperType;					//效果运算方式
	public string m_OperAttrID;			//效果运算属性
	public int m_AttType;					// 加成类型
	public int m_BaseNum;					// 属性基础值
	public float m_LvupNum;					// 属性系数
	public float m_Layer1Para1;				// 层级参数1
	public float m_Layer1Para2;				// 层级参数2
	public float m_Layer1Para3;				// 层级参数3
	public float m_Layer2Para1;				// 层级参数1
	public float m_Layer2Para2;				// 层级参数2
	public float m_Layer2Para3;				// 层级参数3
	public float m_Layer3Para1;				// 层级参数1
	public float m_Layer3Para2;				// 层级参数2
	public float m_Layer3Para3;				// 层级参数3
	public int m_Shake;						// 震动幅度
	public string m_HitSound;					// 音效
	/// <summary>
	/// After either load path this holds the result of CLanguage.getLanStr, not the raw cell or
	/// packet string.
	/// </summary>
	public string m_EffectText;				// 效果表现
	public int m_MoveAfterimage;						// 移动残影特效
	public float m_AfterimageInfo;						// 移动残影参数
	/// <summary>
	/// Parsed from a ';'-split cell into floats in the text path, and read with GetFloatAry1 in the
	/// binary path.
	/// </summary>
	public float[] m_AfterimageColor;						// 移动残影参数

	/// <summary>
	/// Starts true, so an element built with new counts as an error. Both loaders set it false
	/// before filling the element. GetValue_ByEffectID hands back a fresh element with it still
	/// true when an ID is missing, so callers test GetError instead of checking for null.
	/// </summary>
	public bool m_bError = true;

	public bool GetError()
	{
		return m_bError;
	}

	public void SetError(bool bError)
	{
		m_bError = bError;
	}

	//-----------------------------------------------
	public void UnSerialize(Packet sPack)
	{
		// Reads strictly by position from the packet's current offset, and each Get call advances
		// the packet. That is why LoadData(byte[]) can read records back to back. The sequence and
		// the type of every call must match Serialize exactly, because nothing here tells one
		// field from another.
		m_EffectID = sPack.GetInt();
		m_Element = sPack.GetInt();
		m_HurtType = sPack.GetInt();
		m_EffectLV = sPack.GetInt();
		m_OperEnum = sPack.GetInt();
		m_Value0 = sPack.GetFloat();
		m_Value1 = sPack.GetFloat();
		m_Value2 = sPack.GetFloat();
		m_Value3 = sPack.GetFloat();
		m_ChanTatolTime = sPack.GetInt();
		m_ChanIntTime = sPack.GetInt();
		m_IsControlEff = sPack.GetInt();
		m_IsHover = sPack.GetInt();
		m_KoAddTime = sPack.GetInt();
		m_CraneAddTime = sPack.GetInt();
		m_IsPosition = sPack.GetInt();
		m_IsStopSkill = sPack.GetInt();
		m_EffType = sPack.GetInt();
		// The two int arrays are read back to back. Their element counts are encoded by the
		// packet's array helpers, not by this class.
		m_InterType = sPack.GetIntAry1();
		m_InterIDList = sPack.GetIntAry1();
		m_OverMax = sPack.GetInt();
		m_HitEff = sPack.GetStringAry2();
		m_KeepEff = sPack.GetStringAry2();
		m_LayerEff = sPack.GetInt();
		m_BaseHit = sPack.GetInt();
		m_IsHit = sPack.GetInt();
		// Each string read here with GetString is written by Serialize with PutStringNoZeroEnd. A
		// new string field needs the same pair of calls on both sides.
		m_Layer1AttrID1 = sPack.GetString();
		m_Layer1AttrValue1 = sPack.GetInt();
		m_Layer1AttrID2 = sPack.GetString();
		m_Layer1AttrValue2 = sPack.GetInt();
		m_Layer1AttrID3 = sPack.GetString();
		m_Layer1AttrValue3 = sPack.GetInt();
		m_Layer2AttrID1 = sPack.GetString();
		m_Layer2AttrValue1 = sPack.GetInt();
		m_Layer2AttrID2 = sPack.GetString();
		m_Layer2AttrValue2 = sPack.GetInt();
		m_Layer2AttrID3 = sPack.GetString();
		m_Layer2AttrValue3 = sPack.GetInt();
		m_Layer3AttrID1 = sPack.GetString();
		m_Layer3AttrValue1 = sPack.GetInt();
		m_Layer3AttrID2 = sPack.GetString();
		m_Layer3AttrValue2 = sPack.GetInt();
		m_Layer3AttrID3 = sPack.GetString();
		m_Layer3AttrValue3 = sPack.GetInt();
		m_OperType = sPack.GetInt();
		m_OperAttrID = sPack.GetString();
		m_AttType = sPack.GetInt();
		m_BaseNum = sPack.GetInt();
		m_LvupNum = sPack.GetFloat();
		m_Layer1Para1 = sPack.GetFloat();
		m_Layer1Para2 = sPack.GetFloat();
		m_Layer1Para3 = sPack.GetFloat();
		m_Layer2Para1 = sPack.GetFloat();
		m_Layer2Para2 = sPack.GetFloat();
		m_Layer2Para3 = sPack.GetFloat();
		m_Layer3Para1 = sPack.GetFloat();
		m_Layer3Para2 = sPack.GetFloat();
		m_Layer3Para3 = sPack.GetFloat();
		m_Shake = sPack.GetInt();
		m_HitSound = sPack.GetString();
		m_EffectText = sPack.GetString();
		//【国际化处理】
		m_EffectText = CLanguage.getLanStr(m_EffectText);
		m_MoveAfterimage = sPack.GetInt();
		m_AfterimageInfo = sPack.GetFloat();
		m_AfterimageColor = sPack.GetFloatAry1();

	}

	//-----------------------------------------------
	public void Serialize(ref Packet sPack)
	{
		// Writes every field in the order UnSerialize reads it. m_EffectText is written as it
		// stands, which is the string CLanguage.getLanStr returned when the record was loaded.
		sPack.PutInt(m_EffectID);
		sPack.PutInt(m_Element);
		sPack.PutInt(m_HurtType);
		sPack.PutInt(m_EffectLV);
		sPack.PutInt(m_OperEnum);
		sPack.PutFloat(m_Value0);
		sPack.PutFloat(m_Value1);
		sPack.PutFloat(m_Value2);
		sPack.PutFloat(m_Value3);
		sPack.PutInt(m_ChanTatolTime);
		sPack.PutInt(m_ChanIntTime);
		sPack.PutInt(m_IsControlEff);
		sPack.PutInt(m_IsHover);
		sPack.PutInt(m_KoAddTime);
		sPack.PutInt(m_CraneAddTime);
		sPack.PutInt(m_IsPosition);
		sPack.PutInt(m_IsStopSkill);
		sPack.PutInt(m_EffType);
		sPack.PutIntAry1(m_InterType);
		sPack.PutIntAry1(m_InterIDList);
		sPack.PutInt(m_OverMax);
		sPack.PutStringAry2(m_HitEff);
		sPack.PutStringAry2(m_KeepEff);
		sPack.PutInt(m_LayerEff);
		sPack.PutInt(m_BaseHit);
		sPack.PutInt(m_IsHit);
		// String fields go out with PutStringNoZeroEnd, and the ints and floats around them keep
		// the same alternation as the reads.
		sPack.PutStringNoZeroEnd(m_Layer1AttrID1);
		sPack.PutInt(m_Layer1AttrValue1);
		sPack.PutStringNoZeroEnd(m_Layer1AttrID2);
		sPack.PutInt(m_Layer1AttrValue2);
		sPack.PutStringNoZeroEnd(m_Layer1AttrID3);
		sPack.PutInt(m_Layer1AttrValue3);
		sPack.PutStringNoZeroEnd(m_Layer2AttrID1);
		sPack.PutInt(m_Layer2AttrValue1);
		sPack.PutStringNoZeroEnd(m_Layer2AttrID2);
		sPack.PutInt(m_Layer2AttrValue2);
		sPack.PutStringNoZeroEnd(m_Layer2AttrID3);
		sPack.PutInt(m_Layer2AttrValue3);
		sPack.PutStringNoZeroEnd(m_Layer3AttrID1);
		sPack.PutInt(m_Layer3AttrValue1);
		sPack.PutStringNoZeroEnd(m_Layer3AttrID2);
		sPack.PutInt(m_Layer3AttrValue2);
		sPack.PutStringNoZeroEnd(m_Layer3AttrID3);
		sPack.PutInt(m_Layer3AttrValue3);
		sPack.PutInt(m_OperType);
		sPack.PutStringNoZeroEnd(m_OperAttrID);
		sPack.PutInt(m_AttType);
		sPack.PutInt(m_BaseNum);
		sPack.PutFloat(m_LvupNum);
		sPack.PutFloat(m_Layer1Para1);
		sPack.PutFloat(m_Layer1Para2);
		sPack.PutFloat(m_Layer1Para3);
		sPack.PutFloat(m_Layer2Para1);
		sPack.PutFloat(m_Layer2Para2);
		sPack.PutFloat(m_Layer2Para3);
		sPack.PutFloat(m_Layer3Para1);
		sPack.PutFloat(m_Layer3Para2);
		sPack.PutFloat(m_Layer3Para3);
		sPack.PutInt(m_Shake);
		sPack.PutStringNoZeroEnd(m_HitSound);
		sPack.PutStringNoZeroEnd(m_EffectText);
		sPack.PutInt(m_MoveAfterimage);
		sPack.PutFloat(m_AfterimageInfo);
		// Last field of a record. The next record written by CData_effect.Serialize starts right
		// after this array.
		sPack.PutFloatAry1(m_AfterimageColor);
	}
}

/// <summary>
/// The effect table as a whole, reached through GetInstance. It overrides CData_VirBase's text and
/// binary LoadData and Serialize.
/// </summary>
public class CData_effect : CData_VirBase
{
	//单例模式
	static CData_effect m_Instance;
	/// <summary>
	/// Creates the instance on the first call and returns that same object on every later call.
	/// Init, both loaders and all lookups work on this one dictionary.
	/// </summary>
	public static CData_effect GetInstance()
	{
		if(m_Instance == null)
		{
			m_Instance = new CData_effect();
		}
		return m_Instance;
	}
	//初始化
	public void Init()
	{
		// Clearing here makes a reload replace the table. Neither LoadData clears m_Data itself,
		// so calling one without Init adds to the existing entries, and IDs already present are
		// rejected as repeats.
		m_Data.Clear();
		// The LoadData method group of the singleton is passed as the callback. Which overload it
		// binds to is decided by the delegate type ReqConf takes.
		ConfFact.ReqConf("effect.unity3d", GetInstance().LoadData);
	}

	/// <summary>
	///载入配表数据_Text方式
	/// </summary>
	/// 效果ID效果元素伤害类型效果等级操作枚举效果参数0效果参数1效果参数2止续时间耐受时间是否控制效果是否击飞是否位移是否打断施法效果类型叠加最大数HIT特效持续效果层级关联效果基础概率是否概率关联ID1关联属性1关联ID2关联属性2关联ID3关联属性3关联ID1关联属性1关联ID2关联属性2关联ID3关联属性3关联ID1关联属性1关联ID2关联属性2关联ID3关联属性3属性运算方式属性关联ID加成类型属性基础值属性系数层级参数1层级参数2层级参数3层级参数1层级参数2层级参数3层级参数1层级参数2层级参数3
	/// <param name="szText">Sz text.</param>
	public override void LoadData(string szText)
	{
		// Row 1 of the result is read as the per-column format and row 2 as the per-column type,
		// and data rows start at index 3. Each data row becomes one element, field by field. col
		// is the column cursor shared by all the field blocks of that row.
		string[][] tableArray = SystemTextManager.GetTableArray (szText);
		// Starting at 3 skips the header rows. A table with three rows or fewer adds nothing and
		// ends in the size-zero log after the loop.
		for(int i=3; i<tableArray.Length; i++)
		{
			//判断本行是否为空行
			if( tableArray[i][0].Equals("\n") )
			{
				continue;
			}
			
			CData_effect_Element element = new CData_effect_Element();
			// Cleared before parsing, so a row that runs through every field block is stored as
			// valid. An element left behind by a continue or break is simply dropped.
			element.SetError(false);
			
			// Each field block reads the header at col, may step past one blank column, reads the
			// cell at col, then moves col on by one.
			int col=0;
			string szFormatValue;
			string szType;
			string szName;
			string szContent;
			string szRow;
			string szLine;
			
			try
			{
				// This pattern repeats for every field below. If both header cells at col are
				// empty, the column counts as a spacer and col moves one step, so a spacer shifts
				// every later field one column right. Only one spacer is stepped over per field,
				// and the header values are not read again after the step.
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					// This continue targets the for loop, so it drops the whole row, not just this
					// field. A cursor that reaches the header length throws
					// IndexOutOfRangeException at the next header lookup instead, and the catch at
					// the end of the loop handles it.
					continue;
				}
				
				szContent = tableArray[i][col];

				//replace回车符
				szContent = szContent.Replace("\n","");
				// Only the ID cell has newlines removed before conversion. Convert.ToInt32 throws
				// FormatException on an empty or non-numeric cell such as "12a", which ends the
				// whole load through the catch below. A value beyond int range throws
				// OverflowException, which none of these catches handle.
				element.m_EffectID = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Element = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_HurtType = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				// This block checks the header at col but reads no cell, and it moves col only
				// past a spacer. The next block then checks the header at the resulting column
				// before EffectLV is read. Together they can step past up to two spacer columns in
				// a row in front of EffectLV.
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				// EffectLV is read from whichever column the two checks above leave col on. With
				// no spacers that is the column right after HurtType.
				element.m_EffectLV = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_OperEnum = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				// Float cells are parsed with InvariantCulture, so "0.5" reads as 0.5 whatever the
				// device locale. A comma counts as a group separator, so "0,5" gives 5, not one
				// half.
				element.m_Value0 = float.Parse( szContent, System.Globalization.CultureInfo.InvariantCulture ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Value1 = float.Parse( szContent, System.Globalization.CultureInfo.InvariantCulture ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Value2 = float.Parse( szContent, System.Globalization.CultureInfo.InvariantCulture ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Value3 = float.Parse( szContent, System.Globalization.CultureInfo.InvariantCulture ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				// Integer cells other than the ID go to Convert.ToInt32 untouched, with the same
				// FormatException and OverflowException behaviour as the ID cell.
				element.m_ChanTatolTime = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_ChanIntTime = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_IsControlEff = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_IsHover = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_KoAddTime = System.Convert.ToInt32( szContent ); 
				col++;

				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_CraneAddTime = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_IsPosition = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_IsStopSkill = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_EffType = System.Convert.ToInt32( szContent ); 
				col++;
			
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				// The cell is split at ';' by SystemTextManager.OnGetStringArray and the pieces
				// are converted by SystemOperation.StringToIntArr.
				element.m_InterType = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szContent, ';'));
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				// Parsed the same way as m_InterType, from the column right after it unless a
				// spacer sits between them.
				element.m_InterIDList = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szContent, ';'));
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				// m_OverMax is a plain integer cell and follows the two list columns.
				element.m_OverMax = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				// Uses the SystemOperation.OnGetStringArray overload with the two separators ';'
				// and '/' to build the jagged m_HitEff. m_KeepEff in the next block uses the same
				// scheme.
				element.m_HitEff = SystemOperation.OnGetStringArray(szContent, ';','/');
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_KeepEff = SystemOperation.OnGetStringArray(szContent, ';','/');
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				// m_LayerEff, m_BaseHit and m_IsHit are three plain integer columns in a row.
				element.m_LayerEff = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_BaseHit = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_IsHit = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				// Attribute-ID cells are stored as raw strings with no trimming or conversion, and
				// the cell after each one is converted to int. This ID/value pair repeats three
				// times for each of the three layers, eighteen columns in all.
				element.m_Layer1AttrID1 = szContent;
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Layer1AttrValue1 = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Layer1AttrID2 = szContent;
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Layer1AttrValue2 = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Layer1AttrID3 = szContent;
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Layer1AttrValue3 = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Layer2AttrID1 = szContent;
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Layer2AttrValue1 = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Layer2AttrID2 = szContent;
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Layer2AttrValue2 = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Layer2AttrID3 = szContent;
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Layer2AttrValue3 = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Layer3AttrID1 = szContent;
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Layer3AttrValue1 = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Layer3AttrID2 = szContent;
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Layer3AttrValue2 = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Layer3AttrID3 = szContent;
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Layer3AttrValue3 = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				// After the layer attribute pairs come the operation and bonus columns: an int, a
				// raw string ID, two ints and then the m_LvupNum float.
				element.m_OperType = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				// Kept as a raw string like the layer attribute IDs. An empty cell stays an empty
				// string here, with no exception.
				element.m_OperAttrID = szContent;
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_AttType = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_BaseNum = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_LvupNum = float.Parse( szContent, System.Globalization.CultureInfo.InvariantCulture ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				// Nine float columns follow, three per layer, all parsed with InvariantCulture. A
				// blank cell among them throws FormatException and stops the load.
				element.m_Layer1Para1 = float.Parse( szContent, System.Globalization.CultureInfo.InvariantCulture ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Layer1Para2 = float.Parse( szContent, System.Globalization.CultureInfo.InvariantCulture ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Layer1Para3 = float.Parse( szContent, System.Globalization.CultureInfo.InvariantCulture ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Layer2Para1 = float.Parse( szContent, System.Globalization.CultureInfo.InvariantCulture ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Layer2Para2 = float.Parse( szContent, System.Globalization.CultureInfo.InvariantCulture ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Layer2Para3 = float.Parse( szContent, System.Globalization.CultureInfo.InvariantCulture ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Layer3Para1 = float.Parse( szContent, System.Globalization.CultureInfo.InvariantCulture ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Layer3Para2 = float.Parse( szContent, System.Globalization.CultureInfo.InvariantCulture ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Layer3Para3 = float.Parse( szContent, System.Globalization.CultureInfo.InvariantCulture ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_Shake = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				// m_HitSound is stored exactly as it appears in the cell.
				element.m_HitSound = szContent;
				col++;
				
				//【国际化处理】
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				// Localized through CLanguage.getLanStr the same way UnSerialize does it, so both
				// load paths leave translated text in m_EffectText.
				element.m_EffectText = CLanguage.getLanStr(szContent);
				col++;
				
			
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_MoveAfterimage = System.Convert.ToInt32( szContent ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				element.m_AfterimageInfo = float.Parse( szContent, System.Globalization.CultureInfo.InvariantCulture ); 
				col++;
				
				
				szFormatValue = tableArray[1][col];
				szType = tableArray[2][col];
				//如果格式化为空判断类型是否为string，是的话为空行跳过
				if(szFormatValue == "" && szType == "")
				{
					col++;
				}
				//判断是否最后一列,跳过非格式化表数据
				if(col > tableArray[1].Length)
				{
					continue;
				}
				
				szContent = tableArray[i][col];

				// Last column read for a row. Any further cells in the row are ignored, and the
				// element then goes to _addItem below.
				element.m_AfterimageColor = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(szContent, ';'));
				col++;
				
			}
			catch( System.FormatException e )
			{
				// Only conversion failures reach this catch, after the lookups at col have already
				// succeeded, so re-reading the data cell and both header cells stays in range. The
				// log reports the row-1 header value as row, the row-2 header value as change and
				// the table row index i as line.
				szContent = tableArray[i][col];
				szRow = tableArray[1][col];
				szLine = tableArray[2][col];
				szName = "error:table[effect]row[" + szRow + "] line[" + i + "] data[" + szContent + "] change["+ szLine +"]error!";
				
				UnityEngine.Debug.LogError( szName );
				szName = e.Message;
				// break ends the whole for loop. Rows after the bad cell are never loaded, rows
				// before it stay in m_Data, and the size check below still runs.
				break;
			}
			catch( System.IndexOutOfRangeException )
			{
				// Raised when a data row has fewer cells than the fields need, or the header rows
				// end before col does. The row is logged with its cursor, skipped, and loading
				// goes on with the next row.
				szName = "error:table[effect]line[" + i + "] col[" + col + "] missing!";
				UnityEngine.Debug.LogError( szName );
				continue;
			}
			
			// Only rows that got through every field block reach this point. For a repeated ID,
			// _addItem keeps the earlier row and logs this one.
			if ( false == _addItem( element.m_EffectID,element)) 
			{
				continue;
			}
			
			//--- finish add one data ---//
		}
		
		// This method never clears m_Data, so the count includes entries from earlier loads. An
		// empty table is only logged, and callers get no other signal.
		if ( 0 == m_Data.Count )
		{
			string szMsg = "error:table[effect size =0 error!";
			
			UnityEngine.Debug.LogError( szMsg );
			
			return;
		}
	}
	
	/// <summary>
	/// Returns true only when the element was stored. For a repeated ID the existing record stays,
	/// the new one is dropped and the repeat is logged. For example, two rows with EffectID 1001
	/// leave the first in m_Data.
	/// </summary>
	private bool _addItem( int EffectID,CData_effect_Element element)
	{
		if ( m_Data.ContainsKey( EffectID ) )
		{
			string szMsg = "error:table[effect]EffectID[" + EffectID + "] repeat error!";
			
			UnityEngine.Debug.LogError( szMsg );
			
			return false;
		}
		
		m_Data[EffectID] = element;
		return true;
	}

	//获取所有数据
	public Dictionary<int,CData_effect_Element> GetAll()
	{
		// Returns the live dictionary itself, not a copy, so changes a caller makes alter what
		// every later lookup sees.
		return m_Data;
	}
	//配置表主键作为key取Value
	public CData_effect_Element GetValue_ByEffectID( int EffectID)
	{
		// A missing ID never returns null. It returns a new element with m_bError still true and
		// every field at its default of 0, 0f or null, and that element is not added to m_Data.
		if (m_Data.ContainsKey(EffectID))
		{
			return m_Data[EffectID];
		}
		CData_effect_Element element = new CData_effect_Element();
		return element;
	}



	//载入配表数据_二进制方式
	public override void LoadData(byte[] bytes)
	{
		// Records sit back to back with no count in front. The loop unserializes until Position
		// reaches Size and relies on UnSerialize to use up exactly one record per pass.
		Packet pack = new Packet(bytes);
		
		while( pack.Position < pack.Size )
		{
			CData_effect_Element element = new CData_effect_Element();
			// Marked valid before filling, as the text loader does, so any record read here counts
			// as good for GetError.
			element.SetError( false );
			
			element.UnSerialize( pack );

		
			// The result of _addItem is ignored. A repeated ID is logged and dropped, and reading
			// goes on with the next record. This path has no size-zero check.
			_addItem(element.m_EffectID,element);
		}
	}

	// 序列化
	public override void Serialize(ref Packet sPack)
	{
		// Writes each record straight after the previous one with nothing between them, which is
		// the layout LoadData(byte[]) reads. Records come out in Dictionary enumeration order,
		// which the collection does not promise to be sorted by EffectID.
		Dictionary <int,CData_effect_Element>.Enumerator  it = m_Data.GetEnumerator();
		while( it.MoveNext() )
		{
			it.Current.Value.Serialize(ref sPack);
		}
	}
	
	/// <summary>
	/// Keyed by m_EffectID. In this class it is filled only through _addItem and emptied only by
	/// Init.
	/// </summary>
	private Dictionary<int,CData_effect_Element> m_Data = new Dictionary<int,CData_effect_Element>();
}
