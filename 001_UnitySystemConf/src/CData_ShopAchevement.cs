/*
 * Defines a shop record keyed by Type and GoodsID and the singleton that loads and indexes these
 * records. Records are filled either from sheet text, cell by cell, in LoadData(string), or from a
 * Packet by UnSerialize. Both routes insert through _addItem into a two-level dictionary whose
 * outer key is Type and inner key is GoodsID. Serialize walks both levels and writes each record
 * in the same field order that UnSerialize reads, which lets LoadData(byte[]) rebuild the table.
 * Lookups return the stored record, or on a miss a new record or an empty dictionary that is not
 * kept.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CData_ShopAchevement_Element
{
	public int m_Type;

	public int m_GoodsID;

	public int m_Value;

	public string m_GoodsName;

	public string m_UnlockDescribe;

	public int m_NeedDiamond;

	public int m_NeedCoin1;

	public int m_NeedCoinNum1;

	public int m_NeedCoin2;

	public int m_NeedCoinNum2;

	public int m_RewardDiamond;

	public int m_RewardItem;

	public int m_RewardItemNum;

	public int m_PresentCondition;

	/// <summary>
	/// This starts as true, so a record created with new and never loaded reports GetError() as
	/// true. Both load paths call SetError(false) before filling a record, which separates real
	/// rows from lookup misses.
	/// </summary>
	public bool m_bError = true;

	public bool GetError()
	{
		return this.m_bError;
	}

	public void SetError(bool bError)
	{
		this.m_bError = bError;
	}

	/// <summary>
	/// The read order must stay identical to the write order in Serialize. Each of the two strings
	/// is replaced by its CLanguage.getLanStr result right after it is read.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		this.m_Type = sPack.GetInt();
		this.m_GoodsID = sPack.GetInt();
		this.m_Value = sPack.GetInt();
		this.m_GoodsName = sPack.GetString();
		this.m_GoodsName = CLanguage.getLanStr(this.m_GoodsName);
		this.m_UnlockDescribe = sPack.GetString();
		this.m_UnlockDescribe = CLanguage.getLanStr(this.m_UnlockDescribe);
		this.m_NeedDiamond = sPack.GetInt();
		this.m_NeedCoin1 = sPack.GetInt();
		this.m_NeedCoinNum1 = sPack.GetInt();
		this.m_NeedCoin2 = sPack.GetInt();
		this.m_NeedCoinNum2 = sPack.GetInt();
		this.m_RewardDiamond = sPack.GetInt();
		this.m_RewardItem = sPack.GetInt();
		this.m_RewardItemNum = sPack.GetInt();
		this.m_PresentCondition = sPack.GetInt();
	}

	/// <summary>
	/// The strings are written as they currently stand. After either load path, that is the
	/// getLanStr output rather than the raw value that was read.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(this.m_Type);
		sPack.PutInt(this.m_GoodsID);
		sPack.PutInt(this.m_Value);
		sPack.PutStringNoZeroEnd(this.m_GoodsName);
		sPack.PutStringNoZeroEnd(this.m_UnlockDescribe);
		sPack.PutInt(this.m_NeedDiamond);
		sPack.PutInt(this.m_NeedCoin1);
		sPack.PutInt(this.m_NeedCoinNum1);
		sPack.PutInt(this.m_NeedCoin2);
		sPack.PutInt(this.m_NeedCoinNum2);
		sPack.PutInt(this.m_RewardDiamond);
		sPack.PutInt(this.m_RewardItem);
		sPack.PutInt(this.m_RewardItemNum);
		sPack.PutInt(this.m_PresentCondition);
	}
}
public class CData_ShopAchevement : CData_VirBase
{
	private static CData_ShopAchevement m_Instance;

	/// <summary>
	/// The outer key is m_Type and the inner key is m_GoodsID. An inner dictionary exists only for
	/// a type that has at least one record.
	/// </summary>
	private Dictionary<int, Dictionary<int, CData_ShopAchevement_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_ShopAchevement_Element>>();

	public void Init()
	{
		// This clears the table of this object, while the load callback is bound to GetInstance().
		// The two match only when Init runs on the singleton.
		this.m_Data.Clear();
		ConfFact.ReqConf("ShopAchevement.unity3d", new ResMgr.Resource.OnReqBytesCallback(CData_ShopAchevement.GetInstance().LoadData));
	}

	public static CData_ShopAchevement GetInstance()
	{
		if (CData_ShopAchevement.m_Instance == null)
		{
			CData_ShopAchevement.m_Instance = new CData_ShopAchevement();
		}
		return CData_ShopAchevement.m_Instance;
	}

	public override void LoadData(string szText)
	{
		string[][] tableArray = SystemTextManager.GetTableArray(szText);
		// Rows 1 and 2 are header lines used to detect blank columns; records begin at row 3, and
		// row 0 is ignored.
		for (int i = 3; i < tableArray.Length; i++)
		{
			if (!tableArray[i][0].Equals("\n"))
			{
				CData_ShopAchevement_Element cData_ShopAchevement_Element = new CData_ShopAchevement_Element();
				cData_ShopAchevement_Element.SetError(false);
				int column = 0;
				try
				{
					string columnName = tableArray[1][column];
					string typeHint = tableArray[2][column];
					// A column blank in both header rows is skipped once, and every later field
					// shifts right by one. For example, if column 3 is blank, m_GoodsName is read
					// from column 4 and m_UnlockDescribe from column 5.
					if (columnName == "" && typeHint == "")
					{
						column++;
					}
					if (column > tableArray[1].Length)
					{
						// continue drops only this row and moves on to row i + 1.
						continue;
					}
					string cell = tableArray[i][column];
					cell = cell.Replace("\n", "");
					// Non-numeric text raises FormatException, which is handled below. An
					// overflowing number raises OverflowException, which is not caught here.
					cData_ShopAchevement_Element.m_Type = Convert.ToInt32(cell);
					column++;
					columnName = tableArray[1][column];
					typeHint = tableArray[2][column];
					if (columnName == "" && typeHint == "")
					{
						column++;
					}
					if (column > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][column];
					cData_ShopAchevement_Element.m_GoodsID = Convert.ToInt32(cell);
					column++;
					columnName = tableArray[1][column];
					typeHint = tableArray[2][column];
					if (columnName == "" && typeHint == "")
					{
						column++;
					}
					if (column > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][column];
					cData_ShopAchevement_Element.m_Value = Convert.ToInt32(cell);
					column++;
					columnName = tableArray[1][column];
					typeHint = tableArray[2][column];
					if (columnName == "" && typeHint == "")
					{
						column++;
					}
					if (column > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][column];
					// Names and descriptions are stored as the translated text from
					// CLanguage.getLanStr; every other field of this record is a plain int.
					cData_ShopAchevement_Element.m_GoodsName = CLanguage.getLanStr(cell);
					column++;
					columnName = tableArray[1][column];
					typeHint = tableArray[2][column];
					if (columnName == "" && typeHint == "")
					{
						column++;
					}
					if (column > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][column];
					cData_ShopAchevement_Element.m_UnlockDescribe = CLanguage.getLanStr(cell);
					column++;
					columnName = tableArray[1][column];
					typeHint = tableArray[2][column];
					if (columnName == "" && typeHint == "")
					{
						column++;
					}
					if (column > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][column];
					cData_ShopAchevement_Element.m_NeedDiamond = Convert.ToInt32(cell);
					column++;
					columnName = tableArray[1][column];
					typeHint = tableArray[2][column];
					if (columnName == "" && typeHint == "")
					{
						column++;
					}
					if (column > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][column];
					cData_ShopAchevement_Element.m_NeedCoin1 = Convert.ToInt32(cell);
					column++;
					columnName = tableArray[1][column];
					typeHint = tableArray[2][column];
					if (columnName == "" && typeHint == "")
					{
						column++;
					}
					if (column > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][column];
					cData_ShopAchevement_Element.m_NeedCoinNum1 = Convert.ToInt32(cell);
					column++;
					columnName = tableArray[1][column];
					typeHint = tableArray[2][column];
					if (columnName == "" && typeHint == "")
					{
						column++;
					}
					if (column > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][column];
					cData_ShopAchevement_Element.m_NeedCoin2 = Convert.ToInt32(cell);
					column++;
					columnName = tableArray[1][column];
					typeHint = tableArray[2][column];
					if (columnName == "" && typeHint == "")
					{
						column++;
					}
					if (column > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][column];
					cData_ShopAchevement_Element.m_NeedCoinNum2 = Convert.ToInt32(cell);
					column++;
					columnName = tableArray[1][column];
					typeHint = tableArray[2][column];
					if (columnName == "" && typeHint == "")
					{
						column++;
					}
					if (column > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][column];
					cData_ShopAchevement_Element.m_RewardDiamond = Convert.ToInt32(cell);
					column++;
					columnName = tableArray[1][column];
					typeHint = tableArray[2][column];
					if (columnName == "" && typeHint == "")
					{
						column++;
					}
					if (column > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][column];
					cData_ShopAchevement_Element.m_RewardItem = Convert.ToInt32(cell);
					column++;
					columnName = tableArray[1][column];
					typeHint = tableArray[2][column];
					if (columnName == "" && typeHint == "")
					{
						column++;
					}
					if (column > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][column];
					cData_ShopAchevement_Element.m_RewardItemNum = Convert.ToInt32(cell);
					column++;
					columnName = tableArray[1][column];
					typeHint = tableArray[2][column];
					if (columnName == "" && typeHint == "")
					{
						column++;
					}
					if (column > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][column];
					cData_ShopAchevement_Element.m_PresentCondition = Convert.ToInt32(cell);
					column++;
					// A repeated Type and GoodsID pair stops the whole load. Records added before
					// it remain in m_Data.
					if (!this._addItem(cData_ShopAchevement_Element.m_Type, cData_ShopAchevement_Element.m_GoodsID, cData_ShopAchevement_Element))
					{
						return;
					}
				}
				catch (FormatException ex)
				{
					// column still holds the index of the failing cell, so the log names its
					// header cells, the row i and the bad text. The return then abandons every row
					// after it.
					string cell = tableArray[i][column];
					string columnName = tableArray[1][column];
					string typeHint = tableArray[2][column];
					string errorMsg = string.Concat(new object[]
					{
						"error:table[ShopAchevement]row[",
						columnName,
						"] line[",
						i,
						"] data[",
						cell,
						"] change[",
						typeHint,
						"]error!"
					});
					Debug.LogError(errorMsg);
					errorMsg = ex.Message;
					return;
				}
				if (this.m_Data.Count == 0)
				{
					string errorMsg = "error:table[ShopAchevement size =0 error!";
					Debug.LogError(errorMsg);
					return;
				}
			}
		}
	}

	/// <summary>
	/// The inner dictionary is created the first time a Type appears. For example, (1,5) and then
	/// (1,6) share one inner dictionary under key 1. A second (1,5) is logged and refused with
	/// false, and the first one stays.
	/// </summary>
	private bool _addItem(int Type, int GoodsID, CData_ShopAchevement_Element element)
	{
		int key = Type;
		int key2 = GoodsID;
		if (this.m_Data.ContainsKey(key))
		{
			Dictionary<int, CData_ShopAchevement_Element> dictionary = this.m_Data[key];
			if (dictionary.ContainsKey(key2))
			{
				string errorMsg = string.Concat(new object[]
				{
					"error:table[ShopAchevement]Type[",
					Type,
					"]GoodsID[",
					GoodsID,
					"] repeat error!"
				});
				Debug.LogError(errorMsg);
				return false;
			}
		}
		else
		{
			this.m_Data[key] = new Dictionary<int, CData_ShopAchevement_Element>();
		}
		this.m_Data[key][key2] = element;
		return true;
	}

	/// <summary>
	/// The nested dictionaries are returned by reference, not copied.
	/// </summary>
	public Dictionary<int, Dictionary<int, CData_ShopAchevement_Element>> GetAll()
	{
		return this.m_Data;
	}

	/// <summary>
	/// A miss at either level returns a new record that is not added to m_Data. Its GetError() is
	/// true because SetError(false) is never called on it.
	/// </summary>
	public CData_ShopAchevement_Element GetValue_ByTypeAndGoodsID(int Type, int GoodsID)
	{
		int typeKey = Type;
		int goodsKey = GoodsID;
		if (this.m_Data.ContainsKey(typeKey))
		{
			Dictionary<int, CData_ShopAchevement_Element> dictionary = this.m_Data[typeKey];
			if (dictionary.ContainsKey(goodsKey))
			{
				return dictionary[goodsKey];
			}
		}
		CData_ShopAchevement_Element result = new CData_ShopAchevement_Element();
		return result;
	}

	/// <summary>
	/// For a known type this returns the stored inner dictionary itself. For an unknown type it
	/// returns a new empty one that is not kept, so adding to it leaves m_Data unchanged.
	/// </summary>
	public Dictionary<int, CData_ShopAchevement_Element> GetValue_ByType(int Type)
	{
		if (this.m_Data.ContainsKey(Type))
		{
			return this.m_Data[Type];
		}
		Dictionary<int, CData_ShopAchevement_Element> result = new Dictionary<int, CData_ShopAchevement_Element>();
		return result;
	}

	public override void LoadData(byte[] bytes)
	{
		Packet sPack = new Packet(bytes);
		// Records are decoded one after another until Position reaches Size. Each UnSerialize must
		// consume exactly one record, or the following reads go out of step.
		while (sPack.Position < sPack.Size)
		{
			CData_ShopAchevement_Element cData_ShopAchevement_Element = new CData_ShopAchevement_Element();
			cData_ShopAchevement_Element.SetError(false);
			cData_ShopAchevement_Element.UnSerialize(sPack);
			// The result of _addItem is discarded here, so a repeated pair is logged and the later
			// record dropped while loading continues.
			this._addItem(cData_ShopAchevement_Element.m_Type, cData_ShopAchevement_Element.m_GoodsID, cData_ShopAchevement_Element);
		}
	}

	public override void Serialize(ref Packet sPack)
	{
		// All records of one type are written before the next type, in dictionary enumeration
		// order, with no count or separator. The byte reader relies only on the packet end.
		foreach (KeyValuePair<int, Dictionary<int, CData_ShopAchevement_Element>> current in this.m_Data)
		{
			foreach (KeyValuePair<int, CData_ShopAchevement_Element> current2 in current.Value)
			{
				current2.Value.Serialize(ref sPack);
			}
		}
	}
}
