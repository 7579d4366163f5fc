/*
 * Holds one row of guild skill data: type and level, three text fields, two item id and count
 * pairs, a power value and ten combat stats. UnSerialize reads these from a Packet in a fixed
 * order and Serialize writes them back in the same order, so the two must change together. Each
 * stat is kept twice, once in its named field and once in m_EnumAttr under its emAttr index, and
 * UnSerialize fills both.
 */
using LitJson;
using ICSharpCode.SharpZipLib.Zip;
using ResMgr;

//公会技能
public class CData_UnionSkill_Element
{
	public CData_UnionSkill_Element()
	{

	}
    public bool GetError()
    {
        return m_bError;
    }
    public void SetError(bool bError)
    {
        m_bError = bError;
    }


    
	/// <summary>
	/// Indexes 0 to 9 into m_EnumAttr; emAttr_Max is 10 and sizes that array, so a new stat must go
	/// before it.
	/// </summary>
	public enum emAttr
	{
		EA_Hp,
		EA_Att,
		EA_LightDef,
		EA_DarkDef,
		EA_LightThrough,
		EA_DarkThrough,
		EA_HitOdds,
		EA_Dodge,
		EA_Crit,
		EA_CritSub,
		emAttr_Max,
	}
	/// <summary>
	/// The stat types as ints, for AddEnumAttr.
	/// </summary>
	public static class enAttType
	{
		public const int ATT_Hp = (int)emAttr.EA_Hp;
		public const int ATT_Att = (int)emAttr.EA_Att;
		public const int ATT_LightDef = (int)emAttr.EA_LightDef;
		public const int ATT_DarkDef = (int)emAttr.EA_DarkDef;
		public const int ATT_LightThrough = (int)emAttr.EA_LightThrough;
		public const int ATT_DarkThrough = (int)emAttr.EA_DarkThrough;
		public const int ATT_HitOdds = (int)emAttr.EA_HitOdds;
		public const int ATT_Dodge = (int)emAttr.EA_Dodge;
		public const int ATT_Crit = (int)emAttr.EA_Crit;
		public const int ATT_CritSub = (int)emAttr.EA_CritSub;
	}
	/// <summary>
	/// Serialize never writes this array, and setting a named field such as m_Hp does not update
	/// it; after UnSerialize, m_EnumAttr[1] equals m_Att.
	/// </summary>
	public int [] m_EnumAttr = new int [(int)emAttr.emAttr_Max];
	/// <summary>
	/// Overwrites rather than adds; an nType outside 0 to 9 throws IndexOutOfRangeException, and
	/// GetEnumAttr has the same bound.
	/// </summary>
	public void AddEnumAttr(int nType, int nValue)
	{
		m_EnumAttr[nType] = nValue;
	}
	
	public int GetEnumAttr(int nType)
	{
		return m_EnumAttr[nType];
	}
    /// <summary>
    /// Starts true, so a freshly built element counts as invalid until SetError(false) is called.
    /// </summary>
    public bool m_bError = true;     //记录数据合法性

	public int	m_type;	//技能类型
	public int	m_lv;	//技能级别
	public string	m_pic;	//图片
	public string	m_name;	//技能名称
	public string	m_des;	//技能描述
	public int	m_sacred_lv;	//奉纳等级
	public int	m_item1_id;	//道具1
	public int	m_item1_count;	//数量
	public int	m_item2_id;	//道具2
	public int	m_item2_count;	//数量
	public int	m_ability;	//个人战力
	public int	m_Hp;	//生命值
	public int	m_Att;	//攻击
	public int	m_LightDef;	//光防御
	public int	m_DarkDef;	//暗防御
	public int	m_LightThrough;	//光攻击破
	public int	m_DarkThrough;	//暗攻击破
	public int	m_HitOdds;	//命中
	public int	m_Dodge;	//闪避
	public int	m_Crit;	//发起暴击
	public int	m_CritSub;	//抗暴击

    /// <summary>
    /// Reads twenty-one values in declaration order: two ints, three strings, six ints, then the
    /// ten stats, each copied into m_EnumAttr right after it is read.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
		m_type = sPack.GetInt();
		m_lv = sPack.GetInt();
		m_pic = sPack.GetString();
		m_name = sPack.GetString();
		// The string read from the packet is replaced by the result of CLanguage.getLanStr, so
		// Serialize later writes that result, not the string that was read.
		m_name = CLanguage.getLanStr(m_name);
		m_des = sPack.GetString();
		m_sacred_lv = sPack.GetInt();
		m_item1_id = sPack.GetInt();
		m_item1_count = sPack.GetInt();
		m_item2_id = sPack.GetInt();
		m_item2_count = sPack.GetInt();
		m_ability = sPack.GetInt();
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
    }

    /// <summary>
    /// Writes the same twenty-one values in the order UnSerialize reads them; m_EnumAttr and
    /// m_bError are not written.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
		sPack.PutInt(m_type);
		sPack.PutInt(m_lv);
		sPack.PutStringNoZeroEnd(m_pic);
		sPack.PutStringNoZeroEnd(m_name);
		sPack.PutStringNoZeroEnd(m_des);
		sPack.PutInt(m_sacred_lv);
		sPack.PutInt(m_item1_id);
		sPack.PutInt(m_item1_count);
		sPack.PutInt(m_item2_id);
		sPack.PutInt(m_item2_count);
		sPack.PutInt(m_ability);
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
    }

}
