/*
 * Defines a shop slot record keyed by ShopType and Position and the singleton table that holds
 * these records. Sheet text is parsed column by column in LoadData(string), and packet bytes are
 * decoded by UnSerialize in LoadData(byte[]). Both paths add records through _addItem into a
 * dictionary of per-shop-type dictionaries keyed by Position. Serialize writes every record in the
 * field order UnSerialize expects, so its output can be fed back to the byte loader.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CData_ShopActiveItem_Element
{
	public int m_ShopType;

	public int m_Position;

	public int m_ItemID;

	public int m_ItemNum;

	public int m_MoneyID;

	public int m_MoneyNum;

	public int m_Discount;

	public int m_BuyLimite;

	public int m_BuyLimteAllServer;

	/// <summary>
	/// The flag defaults to true and is cleared by both loaders. Records created by lookup misses
	/// keep it true, and GetError() tells them apart from loaded rows.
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
	/// The nine ints are read in a fixed order that must match Serialize field for field; this
	/// record has no strings and no arrays.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		this.m_ShopType = sPack.GetInt();
		this.m_Position = sPack.GetInt();
		this.m_ItemID = sPack.GetInt();
		this.m_ItemNum = sPack.GetInt();
		this.m_MoneyID = sPack.GetInt();
		this.m_MoneyNum = sPack.GetInt();
		this.m_Discount = sPack.GetInt();
		this.m_BuyLimite = sPack.GetInt();
		this.m_BuyLimteAllServer = sPack.GetInt();
	}

	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(this.m_ShopType);
		sPack.PutInt(this.m_Position);
		sPack.PutInt(this.m_ItemID);
		sPack.PutInt(this.m_ItemNum);
		sPack.PutInt(this.m_MoneyID);
		sPack.PutInt(this.m_MoneyNum);
		sPack.PutInt(this.m_Discount);
		sPack.PutInt(this.m_BuyLimite);
		sPack.PutInt(this.m_BuyLimteAllServer);
	}
}
public class CData_ShopActiveItem : CData_VirBase
{
	private static CData_ShopActiveItem m_Instance;

	/// <summary>
	/// The outer key is m_ShopType and the inner key is m_Position, so each shop type owns its own
	/// table of positions.
	/// </summary>
	private Dictionary<int, Dictionary<int, CData_ShopActiveItem_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_ShopActiveItem_Element>>();

	public void Init()
	{
		// This clears the table of this object, but the data is delivered to GetInstance(), which
		// is the same object only when Init is called on the singleton.
		this.m_Data.Clear();
		ConfFact.ReqConf("ShopActiveItem.unity3d", new ResMgr.Resource.OnReqBytesCallback(CData_ShopActiveItem.GetInstance().LoadData));
	}

	public static CData_ShopActiveItem GetInstance()
	{
		if (CData_ShopActiveItem.m_Instance == null)
		{
			CData_ShopActiveItem.m_Instance = new CData_ShopActiveItem();
		}
		return CData_ShopActiveItem.m_Instance;
	}

	public override void LoadData(string szText)
	{
		string[][] tableArray = SystemTextManager.GetTableArray(szText);
		// Data rows start at index 3 because rows 1 and 2 carry the two header lines consulted for
		// blank columns.
		for (int i = 3; i < tableArray.Length; i++)
		{
			if (!tableArray[i][0].Equals("\n"))
			{
				CData_ShopActiveItem_Element cData_ShopActiveItem_Element = new CData_ShopActiveItem_Element();
				cData_ShopActiveItem_Element.SetError(false);
				int col = 0;
				try
				{
					string header1 = tableArray[1][col];
					string header2 = tableArray[2][col];
					// When both header cells of the current column are empty, that single column
					// is passed over. For example, a blank column 2 makes m_ItemID come from
					// column 3 and m_BuyLimteAllServer from column 9.
					if (header1 == "" && header2 == "")
					{
						col++;
					}
					if (col > tableArray[1].Length)
					{
						continue;
					}
					string cell = tableArray[i][col];
					cell = cell.Replace("\n", "");
					// This first cell has its newlines removed before conversion; the remaining
					// cells do not.
					cData_ShopActiveItem_Element.m_ShopType = Convert.ToInt32(cell);
					col++;
					header1 = tableArray[1][col];
					header2 = tableArray[2][col];
					if (header1 == "" && header2 == "")
					{
						col++;
					}
					if (col > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][col];
					cData_ShopActiveItem_Element.m_Position = Convert.ToInt32(cell);
					col++;
					header1 = tableArray[1][col];
					header2 = tableArray[2][col];
					if (header1 == "" && header2 == "")
					{
						col++;
					}
					if (col > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][col];
					cData_ShopActiveItem_Element.m_ItemID = Convert.ToInt32(cell);
					col++;
					header1 = tableArray[1][col];
					header2 = tableArray[2][col];
					if (header1 == "" && header2 == "")
					{
						col++;
					}
					if (col > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][col];
					cData_ShopActiveItem_Element.m_ItemNum = Convert.ToInt32(cell);
					col++;
					header1 = tableArray[1][col];
					header2 = tableArray[2][col];
					if (header1 == "" && header2 == "")
					{
						col++;
					}
					if (col > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][col];
					cData_ShopActiveItem_Element.m_MoneyID = Convert.ToInt32(cell);
					col++;
					header1 = tableArray[1][col];
					header2 = tableArray[2][col];
					if (header1 == "" && header2 == "")
					{
						col++;
					}
					if (col > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][col];
					cData_ShopActiveItem_Element.m_MoneyNum = Convert.ToInt32(cell);
					col++;
					header1 = tableArray[1][col];
					header2 = tableArray[2][col];
					if (header1 == "" && header2 == "")
					{
						col++;
					}
					if (col > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][col];
					cData_ShopActiveItem_Element.m_Discount = Convert.ToInt32(cell);
					col++;
					header1 = tableArray[1][col];
					header2 = tableArray[2][col];
					if (header1 == "" && header2 == "")
					{
						col++;
					}
					if (col > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][col];
					cData_ShopActiveItem_Element.m_BuyLimite = Convert.ToInt32(cell);
					col++;
					header1 = tableArray[1][col];
					header2 = tableArray[2][col];
					if (header1 == "" && header2 == "")
					{
						col++;
					}
					if (col > tableArray[1].Length)
					{
						continue;
					}
					cell = tableArray[i][col];
					cData_ShopActiveItem_Element.m_BuyLimteAllServer = Convert.ToInt32(cell);
					col++;
					// A repeated ShopType and Position pair aborts the rest of the load, and the
					// rows read so far are kept.
					if (!this._addItem(cData_ShopActiveItem_Element.m_ShopType, cData_ShopActiveItem_Element.m_Position, cData_ShopActiveItem_Element))
					{
						return;
					}
				}
				catch (FormatException ex)
				{
					// col is unchanged since the failed conversion, so the log shows that column's
					// headers together with row i and its text. The load then stops entirely.
					string cell = tableArray[i][col];
					string header1 = tableArray[1][col];
					string header2 = tableArray[2][col];
					string errorText = string.Concat(new object[]
					{
						"error:table[ShopActiveItem]row[",
						header1,
						"] line[",
						i,
						"] data[",
						cell,
						"] change[",
						header2,
						"]error!"
					});
					Debug.LogError(errorText);
					errorText = ex.Message;
					return;
				}
				if (this.m_Data.Count == 0)
				{
					string errorText = "error:table[ShopActiveItem size =0 error!";
					Debug.LogError(errorText);
					return;
				}
			}
		}
	}

	/// <summary>
	/// The first record for a shop type creates its position dictionary. For example, ShopType 2
	/// with positions 1 and 3 gives one inner dictionary of two entries. Another (2,3) is logged
	/// and refused with false.
	/// </summary>
	private bool _addItem(int ShopType, int Position, CData_ShopActiveItem_Element element)
	{
		int key = ShopType;
		int key2 = Position;
		if (this.m_Data.ContainsKey(key))
		{
			Dictionary<int, CData_ShopActiveItem_Element> positions = this.m_Data[key];
			if (positions.ContainsKey(key2))
			{
				string errorText = string.Concat(new object[]
				{
					"error:table[ShopActiveItem]ShopType[",
					ShopType,
					"]Position[",
					Position,
					"] repeat error!"
				});
				Debug.LogError(errorText);
				return false;
			}
		}
		else
		{
			this.m_Data[key] = new Dictionary<int, CData_ShopActiveItem_Element>();
		}
		this.m_Data[key][key2] = element;
		return true;
	}

	public Dictionary<int, Dictionary<int, CData_ShopActiveItem_Element>> GetAll()
	{
		return this.m_Data;
	}

	/// <summary>
	/// Both keys must be present. Otherwise the caller gets a new record that is not stored and
	/// whose GetError() is true.
	/// </summary>
	public CData_ShopActiveItem_Element GetValue_ByShopTypeAndPosition(int ShopType, int Position)
	{
		int shopTypeKey = ShopType;
		int positionKey = Position;
		if (this.m_Data.ContainsKey(shopTypeKey))
		{
			Dictionary<int, CData_ShopActiveItem_Element> positions = this.m_Data[shopTypeKey];
			if (positions.ContainsKey(positionKey))
			{
				return positions[positionKey];
			}
		}
		CData_ShopActiveItem_Element result = new CData_ShopActiveItem_Element();
		return result;
	}

	/// <summary>
	/// A known shop type returns the stored position dictionary itself. An unknown one returns a
	/// new empty dictionary that m_Data never holds.
	/// </summary>
	public Dictionary<int, CData_ShopActiveItem_Element> GetValue_ByShopType(int ShopType)
	{
		if (this.m_Data.ContainsKey(ShopType))
		{
			return this.m_Data[ShopType];
		}
		Dictionary<int, CData_ShopActiveItem_Element> result = new Dictionary<int, CData_ShopActiveItem_Element>();
		return result;
	}

	public override void LoadData(byte[] bytes)
	{
		Packet sPack = new Packet(bytes);
		// The packet is consumed record by record until its position reaches its size, so every
		// UnSerialize must read exactly nine ints.
		while (sPack.Position < sPack.Size)
		{
			CData_ShopActiveItem_Element cData_ShopActiveItem_Element = new CData_ShopActiveItem_Element();
			cData_ShopActiveItem_Element.SetError(false);
			cData_ShopActiveItem_Element.UnSerialize(sPack);
			// The result of _addItem is ignored here, so duplicates are logged and skipped without
			// stopping the decode.
			this._addItem(cData_ShopActiveItem_Element.m_ShopType, cData_ShopActiveItem_Element.m_Position, cData_ShopActiveItem_Element);
		}
	}

	public override void Serialize(ref Packet sPack)
	{
		// The output is the concatenation of every record, grouped by shop type in enumeration
		// order, with nothing marking where a group ends.
		foreach (KeyValuePair<int, Dictionary<int, CData_ShopActiveItem_Element>> current in this.m_Data)
		{
			foreach (KeyValuePair<int, CData_ShopActiveItem_Element> current2 in current.Value)
			{
				current2.Value.Serialize(ref sPack);
			}
		}
	}
}
