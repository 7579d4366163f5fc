/// <summary>
/// The stats of the guns-master table, the same as CData_GunsMaster_Element.emAttr: indexes of
/// CData_GunsMaster_Element.m_EnumAttr.
/// </summary>
public static class Attr
{
    /// <summary>
    /// Each constant is the emAttr member's value cast to int, so the numbers follow the enum's
    /// values and order. If emAttr members are added, removed or reordered, these indexes shift
    /// with them. Because they are const, any code that reads them takes the value fixed when it
    /// was compiled.
    /// </summary>
    public const int GunsMaster_Hp = (int)CData_GunsMaster_Element.emAttr.EA_Hp;
    public const int GunsMaster_Att = (int)CData_GunsMaster_Element.emAttr.EA_Att;
    public const int GunsMaster_LightDef = (int)CData_GunsMaster_Element.emAttr.EA_LightDef;
    public const int GunsMaster_DarkDef = (int)CData_GunsMaster_Element.emAttr.EA_DarkDef;
    public const int GunsMaster_LightThrough = (int)CData_GunsMaster_Element.emAttr.EA_LightThrough;
    public const int GunsMaster_DarkThrough = (int)CData_GunsMaster_Element.emAttr.EA_DarkThrough;
    public const int GunsMaster_HitOdds = (int)CData_GunsMaster_Element.emAttr.EA_HitOdds;
    public const int GunsMaster_Dodge = (int)CData_GunsMaster_Element.emAttr.EA_Dodge;
    public const int GunsMaster_Sorb = (int)CData_GunsMaster_Element.emAttr.EA_Sorb;
    public const int GunsMaster_Crit = (int)CData_GunsMaster_Element.emAttr.EA_Crit;
    public const int GunsMaster_CritSub = (int)CData_GunsMaster_Element.emAttr.EA_CritSub;
    public const int GunsMaster_CritMultAdd = (int)CData_GunsMaster_Element.emAttr.EA_CritMultAdd;
    public const int GunsMaster_CritMultSub = (int)CData_GunsMaster_Element.emAttr.EA_CritMultSub;
    public const int GunsMaster_TreatAdd = (int)CData_GunsMaster_Element.emAttr.EA_TreatAdd;
    public const int GunsMaster_BeTreatAdd = (int)CData_GunsMaster_Element.emAttr.EA_BeTreatAdd;
    /// <summary>
    /// From here the names carry a Per ending and then the light and dark hurt add and sub pairs.
    /// Each is still only an int index into m_EnumAttr, like every constant in this class.
    /// </summary>
    public const int GunsMaster_HpPer = (int)CData_GunsMaster_Element.emAttr.EA_HpPer;
    public const int GunsMaster_AttPer = (int)CData_GunsMaster_Element.emAttr.EA_AttPer;
    public const int GunsMaster_LightDefPer = (int)CData_GunsMaster_Element.emAttr.EA_LightDefPer;
    public const int GunsMaster_DarkDefPer = (int)CData_GunsMaster_Element.emAttr.EA_DarkDefPer;
    public const int GunsMaster_LightHurtAdd = (int)CData_GunsMaster_Element.emAttr.EA_LightHurtAdd;
    public const int GunsMaster_DarkHurtAdd = (int)CData_GunsMaster_Element.emAttr.EA_DarkHurtAdd;
    public const int GunsMaster_LightHurtSub = (int)CData_GunsMaster_Element.emAttr.EA_LightHurtSub;
    public const int GunsMaster_DarkHurtSub = (int)CData_GunsMaster_Element.emAttr.EA_DarkHurtSub;
    /// <summary>
    /// The resistance members, Block and RealDamage keep the emAttr names after the prefix, so
    /// EA_FloatRes and GunsMaster_FloatRes lead to the same index.
    /// </summary>
    public const int GunsMaster_FloatRes = (int)CData_GunsMaster_Element.emAttr.EA_FloatRes;
    public const int GunsMaster_SilenceRes = (int)CData_GunsMaster_Element.emAttr.EA_SilenceRes;
    public const int GunsMaster_DizzyRes = (int)CData_GunsMaster_Element.emAttr.EA_DizzyRes;
    public const int GunsMaster_PushRes = (int)CData_GunsMaster_Element.emAttr.EA_PushRes;
    public const int GunsMaster_Block = (int)CData_GunsMaster_Element.emAttr.EA_Block;
    public const int GunsMaster_RealDamage = (int)CData_GunsMaster_Element.emAttr.EA_RealDamage;
    /// <summary>
    /// BaseMp and the two PassGrowth members close the block of GunsMaster_ names. The lines below
    /// read the same enum.
    /// </summary>
    public const int GunsMaster_BaseMp = (int)CData_GunsMaster_Element.emAttr.EA_BaseMp;
    public const int GunsMaster_HpPassGrowth = (int)CData_GunsMaster_Element.emAttr.EA_HpPassGrowth;
    public const int GunsMaster_MpPassGrowth = (int)CData_GunsMaster_Element.emAttr.EA_MpPassGrowth;
    /// <summary>
    /// These eight have no GunsMaster_ prefix, yet they are cast from the same
    /// CData_GunsMaster_Element.emAttr. They therefore index the same m_EnumAttr array and belong
    /// with the guns-master attributes, not another table's.
    /// </summary>
    public const int HumanHurtAdd = (int)CData_GunsMaster_Element.emAttr.EA_HumanHurtAdd;
    public const int BloodHurtAdd = (int)CData_GunsMaster_Element.emAttr.EA_BloodHurtAdd;
    public const int WolfHurtAdd = (int)CData_GunsMaster_Element.emAttr.EA_WolfHurtAdd;
    public const int DevilHurtAdd = (int)CData_GunsMaster_Element.emAttr.EA_DevilHurtAdd;
    /// <summary>
    /// The Sub members mirror the four Add members above, one each for Human, Blood, Wolf and
    /// Devil. Nothing links an Add to its Sub but the name.
    /// </summary>
    public const int HumanHurtSub = (int)CData_GunsMaster_Element.emAttr.EA_HumanHurtSub;
    public const int BloodHurtSub = (int)CData_GunsMaster_Element.emAttr.EA_BloodHurtSub;
    public const int WolfHurtSub = (int)CData_GunsMaster_Element.emAttr.EA_WolfHurtSub;
    public const int DevilHurtSub = (int)CData_GunsMaster_Element.emAttr.EA_DevilHurtSub;
}
