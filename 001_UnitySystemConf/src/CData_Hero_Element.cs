/// <summary>
/// Holds one hero record read from a binary packet and can write it back out in the same field
/// order. UnSerialize reads each value off the packet in a fixed sequence and passes the name,
/// power-skill text and story through CLanguage.getLanStr. It also copies each of the 66 numeric
/// stats both into its named field and into the m_EnumAttr slot at the matching emAttr index.
/// Serialize writes the named fields back in that same sequence, so both methods and whatever
/// produced the packet must agree on order and type, field for field. GetEnumAttr lets callers read
/// a stat by emAttr index instead of by field name, but the array only holds what UnSerialize or
/// AddEnumAttr put there.
/// </summary>
public class CData_Hero_Element
{
    /// <summary>
    /// Indexes into m_EnumAttr. The members are declared in exactly the order UnSerialize reads the
    /// stat fields, so adding, removing or reordering a member here without matching the read
    /// sequence puts values in the wrong slot.
    /// </summary>
    public enum emAttr
    {
        /// <summary>
        /// Explicitly 0, so every later member is its position in the list: the first eight are 0
        /// to 7.
        /// </summary>
        EA_HpGrowth = 0,
        EA_AttGrowth,
        EA_LightDefGrowth,
        EA_DarkDefGrowth,
        EA_AttSpeed,
        EA_Mp,
        EA_MpTimeGrowth,
        EA_MpTimeGrowthPer,

        /// <summary>
        /// Continues the numbering at 8; the blank line above does not change the values.
        /// </summary>
        EA_Ability,
        EA_Hp,
        EA_Att,
        EA_LightDef,
        EA_DarkDef,
        EA_LightThrough,
        EA_DarkThrough,
        EA_HitOdds,
        EA_Dodge,
        EA_Sorb,
        EA_Crit,
        EA_CritSub,
        EA_CritMultAdd,
        EA_CritMultSub,
        EA_TreatAdd,
        EA_BeTreatAdd,
        EA_HpPer,
        EA_AttPer,
        EA_LightDefPer,
        EA_DarkDefPer,
        EA_LightHurtAdd,
        EA_DarkHurtAdd,
        EA_LightHurtSub,
        EA_DarkHurtSub,
        EA_FloatRes,
        EA_SilenceRes,
        EA_DizzyRes,
        EA_PushRes,
        EA_Block,
        EA_RealDamage,
        EA_BaseMp,
        EA_HpPassGrowth,
        EA_MpPassGrowth,
        EA_HumanHurtAdd,
        EA_BloodHurtAdd,
        EA_WolfHurtAdd,
        EA_DevilHurtAdd,
        EA_HumanHurtSub,
        EA_BloodHurtSub,
        EA_WolfHurtSub,
        EA_DevilHurtSub,
        EA_KickOffRes,
        EA_BitOffRes,
        EA_ComboSuss,
        EA_ComboRes,
        EA_TotalHurtSub,
        EA_ElementAdd1,
        EA_ElementAdd2,
        EA_ElementAdd3,
        EA_ElementAdd4,
        EA_ElementAdd5,
        EA_ElementAdd6,
        EA_ElementSub1,
        EA_ElementSub2,
        EA_ElementSub3,
        EA_ElementSub4,
        EA_ElementSub5,
        EA_ElementSub6,
        /// <summary>
        /// Not a stat but the member count: 66, one past EA_ElementSub6 at 65, and used to size
        /// m_EnumAttr. It must stay last so that it keeps equal to the number of real members.
        /// </summary>
        emAttr_Max,
    };

    /// <summary>
    /// Starts as true and nothing in this class changes it; only SetError changes it, and GetError
    /// reports it.
    /// </summary>
    public bool m_bError = true;
    public bool GetError() { return m_bError; }
    public void SetError(bool bError) { m_bError = bError; }

    /// <summary>
    /// One int per emAttr member, 66 slots, all zero until UnSerialize fills them. The slots hold
    /// copies of the int values, so later changes to a named field such as m_Hp are not reflected
    /// here, and Serialize never reads this array.
    /// </summary>
    public int[] m_EnumAttr = new int[(int)emAttr.emAttr_Max];
    /// <summary>
    /// Overwrites the slot rather than adding to it: calling it twice with values 5 and 7 for the
    /// same nType leaves 7. Any nType below 0 or at or above 66 throws IndexOutOfRangeException,
    /// since there is no range check.
    /// </summary>
    public void AddEnumAttr(int nType, int nValue)
    {
        m_EnumAttr[nType] = nValue;
    }
    /// <summary>
    /// Same indexing rule as AddEnumAttr: a value of nType outside 0 to 65 throws instead of
    /// returning a default.
    /// </summary>
    public int GetEnumAttr(int nType)
    {
        return m_EnumAttr[nType];
    }

        /// <summary>
        /// Fields from here to m_HelperBaseMp are identity, display and model settings. They are
        /// filled by UnSerialize but, unlike the stat block below, have no m_EnumAttr slot.
        /// </summary>
        public int m_ID;
        public string m_Name;
        public int m_StarHeroLogo;
        public string m_GetHeroBG;
        public int m_HeroSing;
        public int m_CampType;
        public string m_HeroMainUIBG;
        public string m_PowerSkillTypePic;
        public string m_PowerSkillTypeText;
        /// <summary>
        /// Integer arrays such as this one are read and written with the GetIntAry1 and PutIntAry1
        /// pair, so their length travels with them in the packet format those calls define.
        /// </summary>
        public int[] m_PowerSkillTypeColar;
        public int m_Sex;
        public int m_Pose;
        public int[] m_AbilityMap;
        public int m_HeroSoul;
        public int m_Nation;
        public int m_Family;
        public int m_Element;
        public int m_Weapon;
        public int m_Sort;
        public string m_HeadPic;
        public int m_MaxQuality;
        public int m_UseSkill;
        public int[] m_NormalSkill;
        public int[] m_BornSkill;
        public int[] m_Skill;
        public int[] m_RelationShip;
        public int[] m_chatwords;
        public string m_UnitName;
        public string m_HeroStory;
        public float m_HeroScale;
        public string m_CraneProfeb;
        public float m_CraneScale;
        public float m_Modelcicun;
        public float m_Model360;
        public float m_GetHeroModelcicun;
        public float m_GetHeroModel360;
        /// <summary>
        /// Six floats read and written one after another in this order; keep them adjacent in both
        /// methods.
        /// </summary>
        public float m_CloseCameraPX;
        public float m_CloseCameraPY;
        public float m_CloseCameraPZ;
        public float m_CloseCameraRX;
        public float m_CloseCameraRY;
        public float m_CloseCameraRZ;
        public int m_CloseCameraBG;
        public int m_BeatGameBuffAdd;
        public int m_HelperBaseMp;
        /// <summary>
        /// From here through m_ElementSub6 each field has an emAttr member of the same suffix and
        /// is mirrored into m_EnumAttr during UnSerialize.
        /// </summary>
        public int m_HpGrowth;
        public int m_AttGrowth;
        public int m_LightDefGrowth;
        public int m_DarkDefGrowth;
        public int m_AttSpeed;
        public int m_Mp;
        public int m_MpTimeGrowth;
        public int m_MpTimeGrowthPer;
        public int m_Ability;
        public int m_Hp;
        public int m_Att;
        public int m_LightDef;
        public int m_DarkDef;
        public int m_LightThrough;
        public int m_DarkThrough;
        public int m_HitOdds;
        public int m_Dodge;
        public int m_Sorb;
        public int m_Crit;
        public int m_CritSub;
        public int m_CritMultAdd;
        public int m_CritMultSub;
        public int m_TreatAdd;
        public int m_BeTreatAdd;
        public int m_HpPer;
        public int m_AttPer;
        public int m_LightDefPer;
        public int m_DarkDefPer;
        public int m_LightHurtAdd;
        public int m_DarkHurtAdd;
        public int m_LightHurtSub;
        public int m_DarkHurtSub;
        public int m_FloatRes;
        public int m_SilenceRes;
        public int m_DizzyRes;
        public int m_PushRes;
        public int m_Block;
        public int m_RealDamage;
        public int m_BaseMp;
        public int m_HpPassGrowth;
        public int m_MpPassGrowth;
        public int m_HumanHurtAdd;
        public int m_BloodHurtAdd;
        public int m_WolfHurtAdd;
        public int m_DevilHurtAdd;
        public int m_HumanHurtSub;
        public int m_BloodHurtSub;
        public int m_WolfHurtSub;
        public int m_DevilHurtSub;
        public int m_KickOffRes;
        public int m_BitOffRes;
        public int m_ComboSuss;
        public int m_ComboRes;
        public int m_TotalHurtSub;
        public int m_ElementAdd1;
        public int m_ElementAdd2;
        public int m_ElementAdd3;
        public int m_ElementAdd4;
        public int m_ElementAdd5;
        public int m_ElementAdd6;
        public int m_ElementSub1;
        public int m_ElementSub2;
        public int m_ElementSub3;
        public int m_ElementSub4;
        public int m_ElementSub5;
        public int m_ElementSub6;
        /// <summary>
        /// Trailing strings, read last and written last; they sit after the whole stat block in the
        /// packet.
        /// </summary>
        public string m_HeroSound;
        public string m_HeroUISound;
        public string m_HeroGetSound;
        public string m_MingqiangSound;
        public string m_BigMapSound;

        /// <summary>
        /// Reads every field from the packet's current position in a fixed order, with no length or
        /// version check. Each Get call has to match the type and position of what was written, or
        /// every later field shifts and reads garbage or the wrong type. The order here must stay
        /// identical to Serialize.
        /// </summary>
        public void UnSerialize( Packet sPack )
        {
            m_ID = sPack.GetInt();
            m_Name = sPack.GetString();
            // The raw string from the packet is replaced by its getLanStr result, so after this
            // line m_Name holds whatever that lookup returns rather than the value that was
            // stored.
            m_Name = CLanguage.getLanStr(m_Name);

            m_StarHeroLogo = sPack.GetInt();
            m_GetHeroBG = sPack.GetString();
            m_HeroSing = sPack.GetInt();
            m_CampType = sPack.GetInt();
            m_HeroMainUIBG = sPack.GetString();
            m_PowerSkillTypePic = sPack.GetString();
            m_PowerSkillTypeText = sPack.GetString();

            // Same conversion as the name. It happens after all three string reads, which is fine
            // because it only touches the already read value and does not consume packet data.
            m_PowerSkillTypeText = CLanguage.getLanStr(m_PowerSkillTypeText);
            // The colour array comes after the converted text in the stream; moving this read
            // ahead of the string reads would misalign everything that follows.
            m_PowerSkillTypeColar = sPack.GetIntAry1();
            m_Sex = sPack.GetInt();
            m_Pose = sPack.GetInt();
            m_AbilityMap = sPack.GetIntAry1();
            m_HeroSoul = sPack.GetInt();
            m_Nation = sPack.GetInt();
            m_Family = sPack.GetInt();
            m_Element = sPack.GetInt();
            m_Weapon = sPack.GetInt();
            m_Sort = sPack.GetInt();
            m_HeadPic = sPack.GetString();
            m_MaxQuality = sPack.GetInt();
            m_UseSkill = sPack.GetInt();
            m_NormalSkill = sPack.GetIntAry1();
            m_BornSkill = sPack.GetIntAry1();
            m_Skill = sPack.GetIntAry1();
            m_RelationShip = sPack.GetIntAry1();
            m_chatwords = sPack.GetIntAry1();
            m_UnitName = sPack.GetString();
            m_HeroStory = sPack.GetString();
            // Third and last field run through getLanStr; the other strings, such as m_UnitName
            // and the sound names, are kept exactly as read.
            m_HeroStory = CLanguage.getLanStr(m_HeroStory);
            // Float reads start here and run through the camera values; mixing an int read into
            // this run would consume four bytes of the wrong type for each field that follows.
            m_HeroScale = sPack.GetFloat();
            m_CraneProfeb = sPack.GetString();
            m_CraneScale = sPack.GetFloat();
            m_Modelcicun = sPack.GetFloat();
            m_Model360 = sPack.GetFloat();
            m_GetHeroModelcicun = sPack.GetFloat();
            m_GetHeroModel360 = sPack.GetFloat();
            m_CloseCameraPX = sPack.GetFloat();
            m_CloseCameraPY = sPack.GetFloat();
            m_CloseCameraPZ = sPack.GetFloat();
            m_CloseCameraRX = sPack.GetFloat();
            m_CloseCameraRY = sPack.GetFloat();
            m_CloseCameraRZ = sPack.GetFloat();
            m_CloseCameraBG = sPack.GetInt();
            m_BeatGameBuffAdd = sPack.GetInt();
            m_HelperBaseMp = sPack.GetInt();
            // Each stat is read into its named field and then copied to m_EnumAttr at the matching
            // enum index. For example, a value of 120 read into m_HpGrowth lands in slot 0, and
            // m_Ability's value lands in slot 8.
            m_HpGrowth = sPack.GetInt();
            // Uses AddEnumAttr instead of indexing directly, so the same unchecked overwrite
            // applies. Every pair below follows this pattern, and the enum's declared order lines
            // up with this read order one for one.
            AddEnumAttr((int)emAttr.EA_HpGrowth, m_HpGrowth);
            m_AttGrowth = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_AttGrowth, m_AttGrowth);
            m_LightDefGrowth = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_LightDefGrowth, m_LightDefGrowth);
            m_DarkDefGrowth = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_DarkDefGrowth, m_DarkDefGrowth);
            m_AttSpeed = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_AttSpeed, m_AttSpeed);
            m_Mp = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_Mp, m_Mp);
            m_MpTimeGrowth = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_MpTimeGrowth, m_MpTimeGrowth);
            m_MpTimeGrowthPer = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_MpTimeGrowthPer, m_MpTimeGrowthPer);
            // EA_Ability is index 8, the first member after the blank line in the enum, continuing
            // directly after EA_MpTimeGrowthPer at 7.
            m_Ability = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_Ability, m_Ability);
            m_Hp = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_Hp, m_Hp);
            m_Att = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_Att, m_Att);
            m_LightDef = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_LightDef, m_LightDef);
            m_DarkDef = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_DarkDef, m_DarkDef);
            m_LightThrough = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_LightThrough, m_LightThrough);
            m_DarkThrough = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_DarkThrough, m_DarkThrough);
            m_HitOdds = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_HitOdds, m_HitOdds);
            m_Dodge = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_Dodge, m_Dodge);
            m_Sorb = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_Sorb, m_Sorb);
            m_Crit = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_Crit, m_Crit);
            m_CritSub = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_CritSub, m_CritSub);
            m_CritMultAdd = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_CritMultAdd, m_CritMultAdd);
            m_CritMultSub = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_CritMultSub, m_CritMultSub);
            m_TreatAdd = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_TreatAdd, m_TreatAdd);
            m_BeTreatAdd = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_BeTreatAdd, m_BeTreatAdd);
            m_HpPer = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_HpPer, m_HpPer);
            m_AttPer = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_AttPer, m_AttPer);
            m_LightDefPer = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_LightDefPer, m_LightDefPer);
            m_DarkDefPer = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_DarkDefPer, m_DarkDefPer);
            m_LightHurtAdd = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_LightHurtAdd, m_LightHurtAdd);
            m_DarkHurtAdd = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_DarkHurtAdd, m_DarkHurtAdd);
            m_LightHurtSub = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_LightHurtSub, m_LightHurtSub);
            m_DarkHurtSub = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_DarkHurtSub, m_DarkHurtSub);
            m_FloatRes = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_FloatRes, m_FloatRes);
            m_SilenceRes = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_SilenceRes, m_SilenceRes);
            m_DizzyRes = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_DizzyRes, m_DizzyRes);
            m_PushRes = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_PushRes, m_PushRes);
            m_Block = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_Block, m_Block);
            m_RealDamage = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_RealDamage, m_RealDamage);
            m_BaseMp = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_BaseMp, m_BaseMp);
            m_HpPassGrowth = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_HpPassGrowth, m_HpPassGrowth);
            m_MpPassGrowth = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_MpPassGrowth, m_MpPassGrowth);
            m_HumanHurtAdd = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_HumanHurtAdd, m_HumanHurtAdd);
            m_BloodHurtAdd = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_BloodHurtAdd, m_BloodHurtAdd);
            m_WolfHurtAdd = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_WolfHurtAdd, m_WolfHurtAdd);
            m_DevilHurtAdd = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_DevilHurtAdd, m_DevilHurtAdd);
            m_HumanHurtSub = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_HumanHurtSub, m_HumanHurtSub);
            m_BloodHurtSub = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_BloodHurtSub, m_BloodHurtSub);
            m_WolfHurtSub = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_WolfHurtSub, m_WolfHurtSub);
            m_DevilHurtSub = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_DevilHurtSub, m_DevilHurtSub);
            m_KickOffRes = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_KickOffRes, m_KickOffRes);
            m_BitOffRes = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_BitOffRes, m_BitOffRes);
            m_ComboSuss = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_ComboSuss, m_ComboSuss);
            m_ComboRes = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_ComboRes, m_ComboRes);
            m_TotalHurtSub = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_TotalHurtSub, m_TotalHurtSub);
            m_ElementAdd1 = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_ElementAdd1, m_ElementAdd1);
            m_ElementAdd2 = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_ElementAdd2, m_ElementAdd2);
            m_ElementAdd3 = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_ElementAdd3, m_ElementAdd3);
            m_ElementAdd4 = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_ElementAdd4, m_ElementAdd4);
            m_ElementAdd5 = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_ElementAdd5, m_ElementAdd5);
            m_ElementAdd6 = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_ElementAdd6, m_ElementAdd6);
            m_ElementSub1 = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_ElementSub1, m_ElementSub1);
            m_ElementSub2 = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_ElementSub2, m_ElementSub2);
            m_ElementSub3 = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_ElementSub3, m_ElementSub3);
            m_ElementSub4 = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_ElementSub4, m_ElementSub4);
            m_ElementSub5 = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_ElementSub5, m_ElementSub5);
            // Last stat read, filling slot 65, the highest valid index below emAttr_Max.
            m_ElementSub6 = sPack.GetInt();
            AddEnumAttr((int)emAttr.EA_ElementSub6, m_ElementSub6);
            // The five sound strings close the record; no localization is applied to them.
            m_HeroSound = sPack.GetString();
            m_HeroUISound = sPack.GetString();
            m_HeroGetSound = sPack.GetString();
            m_MingqiangSound = sPack.GetString();
            m_BigMapSound = sPack.GetString();
        }

        /// <summary>
        /// Writes every field in the same order UnSerialize reads them, so a packet written here
        /// can be read back by UnSerialize field for field. m_EnumAttr and m_bError are not
        /// written.
        /// </summary>
        public void Serialize( ref Packet sPack )
        {
            // Order must match the reads exactly; inserting or moving a Put here without the
            // matching Get in UnSerialize shifts every following field on the reading side.
            sPack.PutInt(m_ID);
            // Writes the current m_Name, which after UnSerialize is the getLanStr result, not the
            // string originally read.
            sPack.PutStringNoZeroEnd(m_Name);
            sPack.PutInt(m_StarHeroLogo);
            sPack.PutStringNoZeroEnd(m_GetHeroBG);
            sPack.PutInt(m_HeroSing);
            sPack.PutInt(m_CampType);
            sPack.PutStringNoZeroEnd(m_HeroMainUIBG);
            sPack.PutStringNoZeroEnd(m_PowerSkillTypePic);
            // Like m_Name and m_HeroStory, this writes the converted text produced during
            // UnSerialize.
            sPack.PutStringNoZeroEnd(m_PowerSkillTypeText);
            // Arrays are written with PutIntAry1 to pair with the GetIntAry1 reads; the element
            // count and layout come from that call.
            sPack.PutIntAry1(m_PowerSkillTypeColar);
            sPack.PutInt(m_Sex);
            sPack.PutInt(m_Pose);
            sPack.PutIntAry1(m_AbilityMap);
            sPack.PutInt(m_HeroSoul);
            sPack.PutInt(m_Nation);
            sPack.PutInt(m_Family);
            sPack.PutInt(m_Element);
            sPack.PutInt(m_Weapon);
            sPack.PutInt(m_Sort);
            sPack.PutStringNoZeroEnd(m_HeadPic);
            sPack.PutInt(m_MaxQuality);
            sPack.PutInt(m_UseSkill);
            sPack.PutIntAry1(m_NormalSkill);
            sPack.PutIntAry1(m_BornSkill);
            sPack.PutIntAry1(m_Skill);
            sPack.PutIntAry1(m_RelationShip);
            sPack.PutIntAry1(m_chatwords);
            sPack.PutStringNoZeroEnd(m_UnitName);
            sPack.PutStringNoZeroEnd(m_HeroStory);
            sPack.PutFloat(m_HeroScale);
            sPack.PutStringNoZeroEnd(m_CraneProfeb);
            sPack.PutFloat(m_CraneScale);
            sPack.PutFloat(m_Modelcicun);
            sPack.PutFloat(m_Model360);
            sPack.PutFloat(m_GetHeroModelcicun);
            sPack.PutFloat(m_GetHeroModel360);
            sPack.PutFloat(m_CloseCameraPX);
            sPack.PutFloat(m_CloseCameraPY);
            sPack.PutFloat(m_CloseCameraPZ);
            sPack.PutFloat(m_CloseCameraRX);
            sPack.PutFloat(m_CloseCameraRY);
            sPack.PutFloat(m_CloseCameraRZ);
            sPack.PutInt(m_CloseCameraBG);
            sPack.PutInt(m_BeatGameBuffAdd);
            sPack.PutInt(m_HelperBaseMp);
            // Stat block written from the named fields only; a value set through AddEnumAttr alone
            // is not written here.
            sPack.PutInt(m_HpGrowth);
            sPack.PutInt(m_AttGrowth);
            sPack.PutInt(m_LightDefGrowth);
            sPack.PutInt(m_DarkDefGrowth);
            sPack.PutInt(m_AttSpeed);
            sPack.PutInt(m_Mp);
            sPack.PutInt(m_MpTimeGrowth);
            sPack.PutInt(m_MpTimeGrowthPer);
            sPack.PutInt(m_Ability);
            sPack.PutInt(m_Hp);
            sPack.PutInt(m_Att);
            sPack.PutInt(m_LightDef);
            sPack.PutInt(m_DarkDef);
            sPack.PutInt(m_LightThrough);
            sPack.PutInt(m_DarkThrough);
            sPack.PutInt(m_HitOdds);
            sPack.PutInt(m_Dodge);
            sPack.PutInt(m_Sorb);
            sPack.PutInt(m_Crit);
            sPack.PutInt(m_CritSub);
            sPack.PutInt(m_CritMultAdd);
            sPack.PutInt(m_CritMultSub);
            sPack.PutInt(m_TreatAdd);
            sPack.PutInt(m_BeTreatAdd);
            sPack.PutInt(m_HpPer);
            sPack.PutInt(m_AttPer);
            sPack.PutInt(m_LightDefPer);
            sPack.PutInt(m_DarkDefPer);
            sPack.PutInt(m_LightHurtAdd);
            sPack.PutInt(m_DarkHurtAdd);
            sPack.PutInt(m_LightHurtSub);
            sPack.PutInt(m_DarkHurtSub);
            sPack.PutInt(m_FloatRes);
            sPack.PutInt(m_SilenceRes);
            sPack.PutInt(m_DizzyRes);
            sPack.PutInt(m_PushRes);
            sPack.PutInt(m_Block);
            sPack.PutInt(m_RealDamage);
            sPack.PutInt(m_BaseMp);
            sPack.PutInt(m_HpPassGrowth);
            sPack.PutInt(m_MpPassGrowth);
            sPack.PutInt(m_HumanHurtAdd);
            sPack.PutInt(m_BloodHurtAdd);
            sPack.PutInt(m_WolfHurtAdd);
            sPack.PutInt(m_DevilHurtAdd);
            sPack.PutInt(m_HumanHurtSub);
            sPack.PutInt(m_BloodHurtSub);
            sPack.PutInt(m_WolfHurtSub);
            sPack.PutInt(m_DevilHurtSub);
            sPack.PutInt(m_KickOffRes);
            sPack.PutInt(m_BitOffRes);
            sPack.PutInt(m_ComboSuss);
            sPack.PutInt(m_ComboRes);
            sPack.PutInt(m_TotalHurtSub);
            sPack.PutInt(m_ElementAdd1);
            sPack.PutInt(m_ElementAdd2);
            sPack.PutInt(m_ElementAdd3);
            sPack.PutInt(m_ElementAdd4);
            sPack.PutInt(m_ElementAdd5);
            sPack.PutInt(m_ElementAdd6);
            sPack.PutInt(m_ElementSub1);
            sPack.PutInt(m_ElementSub2);
            sPack.PutInt(m_ElementSub3);
            sPack.PutInt(m_ElementSub4);
            sPack.PutInt(m_ElementSub5);
            // Last stat written, matching EA_ElementSub6, the final read of the stat block.
            sPack.PutInt(m_ElementSub6);
            // Sound strings go out last, in the same five-field order they are read.
            sPack.PutStringNoZeroEnd(m_HeroSound);
            sPack.PutStringNoZeroEnd(m_HeroUISound);
            sPack.PutStringNoZeroEnd(m_HeroGetSound);
            sPack.PutStringNoZeroEnd(m_MingqiangSound);
            sPack.PutStringNoZeroEnd(m_BigMapSound);
        }
}
