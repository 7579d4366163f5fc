/*
 * Describes one item record that is read from and written to a Packet field by field. UnSerialize
 * and Serialize must list the fields in the same order and with the same kinds (int, float,
 * string, int array), or every field after a mismatch is misread.
 */
using UnityEngine;





public class CData_Item_Element
{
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
           m_ItemID = sPack.GetInt();
           m_ItemName = sPack.GetString();
           // Item name, description type, description and source text go through
           // CLanguage.getLanStr after reading. m_Icon is kept as read.
           m_ItemName = CLanguage.getLanStr(m_ItemName);
           m_Type = sPack.GetInt();
           m_ItemLevel = sPack.GetInt();
           m_Quality = sPack.GetInt();
           m_DescriptionType = sPack.GetString();
           m_DescriptionType = CLanguage.getLanStr(m_DescriptionType);
           m_Description = sPack.GetString();
           m_Description = CLanguage.getLanStr(m_Description);
           m_atlas = sPack.GetInt();
           m_Icon = sPack.GetString();
           m_Value = sPack.GetInt();
           m_SellGold = sPack.GetInt();
           // The eight buy prices are floats, read one after another in this fixed order.
           m_BuyMoney50 = sPack.GetFloat();
           m_BuyMoney51 = sPack.GetFloat();
           m_BuyMoney53 = sPack.GetFloat();
           m_BuyMoney54 = sPack.GetFloat();
           m_BuyMoney55 = sPack.GetFloat();
           m_BuyMoney56 = sPack.GetFloat();
           m_BuyMoney58 = sPack.GetFloat();
           m_BuyMoney62 = sPack.GetFloat();
           m_OnlySell = sPack.GetInt();
           m_IsUse = sPack.GetInt();
           m_FromDis = sPack.GetString();
           m_FromDis = CLanguage.getLanStr(m_FromDis);
           m_From = sPack.GetIntAry1();
           m_From2 = sPack.GetIntAry1();
    }

    public void Serialize(ref Packet sPack)
    {
          // Writes the fields as currently held, so localized text is written in its looked-up
          // form.
          sPack.PutInt(m_ItemID);
          sPack.PutStringNoZeroEnd(m_ItemName);
          sPack.PutInt(m_Type);
          sPack.PutInt(m_ItemLevel);
          sPack.PutInt(m_Quality);
          sPack.PutStringNoZeroEnd(m_DescriptionType);
          sPack.PutStringNoZeroEnd(m_Description);
          sPack.PutInt(m_atlas);
          sPack.PutStringNoZeroEnd(m_Icon);
          sPack.PutInt(m_Value);
          sPack.PutInt(m_SellGold);
          sPack.PutFloat(m_BuyMoney50);
          sPack.PutFloat(m_BuyMoney51);
          sPack.PutFloat(m_BuyMoney53);
          sPack.PutFloat(m_BuyMoney54);
          sPack.PutFloat(m_BuyMoney55);
          sPack.PutFloat(m_BuyMoney56);
          sPack.PutFloat(m_BuyMoney58);
          sPack.PutFloat(m_BuyMoney62);
          sPack.PutInt(m_OnlySell);
          sPack.PutInt(m_IsUse);
          sPack.PutStringNoZeroEnd(m_FromDis);
          sPack.PutIntAry1(m_From);
          sPack.PutIntAry1(m_From2);
    }
    public int m_ItemID;
    public string m_ItemName;
    public int m_Type;
    public int m_ItemLevel;
    public int m_Quality;
    public string m_DescriptionType;
    public string m_Description;
    public int m_atlas;
    public string m_Icon;
    public int m_Value;
    public int m_SellGold;
    public float m_BuyMoney50;
    public float m_BuyMoney51;
    public float m_BuyMoney53;
    public float m_BuyMoney54;
    public float m_BuyMoney55;
    public float m_BuyMoney56;
    public float m_BuyMoney58;
    public float m_BuyMoney62;
    public int m_OnlySell;
    public int m_IsUse;
    public string m_FromDis;
    public int[] m_From;
    public int[] m_From2;
    /// <summary>
    /// Stays true until a loader calls SetError(false), so a newly built record counts as in error.
    /// </summary>
    public bool m_bError = true;
}
