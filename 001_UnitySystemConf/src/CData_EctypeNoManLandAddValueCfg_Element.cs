/*
 * Holds one EctypeNoManLandAddValueCfg row: an ID, two display texts, a percent, a score change
 * and twenty stat values, with m_EnumAttr mirroring the stats by emAttr slot. UnSerialize reads
 * fields in exactly the order Serialize writes them and rebuilds m_EnumAttr as it goes, since the
 * array itself is never written to the packet.
 */
using UnityEngine;
public class CData_EctypeNoManLandAddValueCfg_Element
{
    /// <summary>
    /// Twenty stat slots, from 0 for Hp to 19 for DarkHurtSub; emAttr_Max equals 20 and sizes
    /// m_EnumAttr, so new stats belong before it.
    /// </summary>
    public enum emAttr
    {
        EA_Hp=0,
        EA_Att,
        EA_LightDef,
        EA_DarkDef,
        EA_LightThrough,
        EA_DarkThrough,
        EA_HitOdds,
        EA_Dodge,
        EA_Crit,
        EA_CritSub,
        EA_RealDamage,
        EA_Sorb,
        EA_CritMultAdd,
        EA_CritMultSub,
        EA_TreatAdd,
        EA_BeTreatAdd,
        EA_LightDefPer,
        EA_DarkDefPer,
        EA_LightHurtSub,
        EA_DarkHurtSub,
        emAttr_Max
    };

    /// <summary>
    /// Defaults to true and only the loaders clear it, so an element built elsewhere, such as the
    /// placeholder for a missing ID, reports an error.
    /// </summary>
    public bool m_bError = true;

    public int m_AddValueID;
    public string m_AddValueText;
    public string m_AddValueText1;
    public int m_Percent;
    public int m_ChangeScore;
    public int m_Hp;
    public int m_Att;
    public int m_LightDef;
    public int m_DarkDef;
    public int m_LightThrough;
    public int m_DarkThrough;
    public int m_HitOdds;
    public int m_Dodge;
    public int m_Crit;
    public int m_CritSub;
    public int m_RealDamage;
    public int m_Sorb;
    public int m_CritMultAdd;
    public int m_CritMultSub;
    public int m_TreatAdd;
    public int m_BeTreatAdd;
    public int m_LightDefPer;
    public int m_DarkDefPer;
    public int m_LightHurtSub;
    public int m_DarkHurtSub;
    /// <summary>
    /// Allocated with emAttr_Max entries, all zero until AddEnumAttr fills them.
    /// </summary>
    public int[] m_EnumAttr = new int[(int)emAttr.emAttr_Max];

    public bool GetError()
    {
        return m_bError;
    }
    public void SetError(bool bError)
    {
        m_bError = bError;
    }

    /// <summary>
    /// No range check of its own: an nType outside 0 to 19 throws IndexOutOfRangeException from the
    /// array access.
    /// </summary>
    public void AddEnumAttr(int nType, int nValue)
    {
        m_EnumAttr[nType] = nValue;
    }

    public int GetEnumAttr(int nType)
    {
        return m_EnumAttr[nType];
    }

	public void UnSerialize(Packet sPack)
	{
		m_AddValueID = sPack.GetInt();
		m_AddValueText = sPack.GetString();
		// Each text read from the packet is passed through CLanguage.getLanStr before being
		// stored, as the text loader does with grid cells.
		m_AddValueText = CLanguage.getLanStr(m_AddValueText);
		m_AddValueText1 = sPack.GetString();
		m_AddValueText1 = CLanguage.getLanStr(m_AddValueText1);
		// Percent and score change have no slot, so they are read without an AddEnumAttr call.
		m_Percent = sPack.GetInt();
		m_ChangeScore = sPack.GetInt();
		m_Hp = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_Hp,m_Hp);
		m_Att = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_Att,m_Att);
		m_LightDef = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_LightDef,m_LightDef);
		m_DarkDef = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_DarkDef,m_DarkDef);
		m_LightThrough = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_LightThrough,m_LightThrough);
		m_DarkThrough = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_DarkThrough,m_DarkThrough);
		m_HitOdds = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_HitOdds,m_HitOdds);
		m_Dodge = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_Dodge,m_Dodge);
		m_Crit = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_Crit,m_Crit);
		m_CritSub = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_CritSub,m_CritSub);
		m_RealDamage = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_RealDamage,m_RealDamage);
		m_Sorb = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_Sorb,m_Sorb);
		m_CritMultAdd = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_CritMultAdd,m_CritMultAdd);
		m_CritMultSub = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_CritMultSub,m_CritMultSub);
		m_TreatAdd = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_TreatAdd,m_TreatAdd);
		m_BeTreatAdd = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_BeTreatAdd,m_BeTreatAdd);
		m_LightDefPer = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_LightDefPer,m_LightDefPer);
		m_DarkDefPer = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_DarkDefPer,m_DarkDefPer);
		m_LightHurtSub = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_LightHurtSub,m_LightHurtSub);
		m_DarkHurtSub = sPack.GetInt();
		AddEnumAttr((int)emAttr.EA_DarkHurtSub,m_DarkHurtSub);
	}

	/// <summary>
	/// The write order must match UnSerialize field for field, since nothing in the stream names
	/// the fields; m_EnumAttr is left out because the reader rebuilds it.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_AddValueID);
		sPack.PutStringNoZeroEnd(m_AddValueText);
		sPack.PutStringNoZeroEnd(m_AddValueText1);
		sPack.PutInt(m_Percent);
		sPack.PutInt(m_ChangeScore);
		sPack.PutInt(m_Hp);
		sPack.PutInt(m_Att);
		sPack.PutInt(m_LightDef);
		sPack.PutInt(m_DarkDef);
		sPack.PutInt(m_LightThrough);
		sPack.PutInt(m_DarkThrough);
		sPack.PutInt(m_HitOdds);
		sPack.PutInt(m_Dodge);
		sPack.PutInt(m_Crit);
		sPack.PutInt(m_CritSub);
		sPack.PutInt(m_RealDamage);
		sPack.PutInt(m_Sorb);
		sPack.PutInt(m_CritMultAdd);
		sPack.PutInt(m_CritMultSub);
		sPack.PutInt(m_TreatAdd);
		sPack.PutInt(m_BeTreatAdd);
		sPack.PutInt(m_LightDefPer);
		sPack.PutInt(m_DarkDefPer);
		sPack.PutInt(m_LightHurtSub);
		sPack.PutInt(m_DarkHurtSub);
	}
}
