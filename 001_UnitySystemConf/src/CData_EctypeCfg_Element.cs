/// <summary>
/// Holds one EctypeCfg row of 37 fields, numbered 0 to 36 in the trailing comments, and moves it to
/// and from a Packet. UnSerialize reads the fields in that numbered order, and Serialize writes
/// them in the same order, so the two methods must change together. The display name and the group
/// description are passed through CLanguage.getLanStr right after reading.
/// </summary>
public class CData_EctypeCfg_Element
{
    
    
    public int m_EctypeID;//0
    public int m_EctypeStoryCfgID;//1
    public int m_EctypeWorldCfgID;//2
    public int m_index;//3
    public int m_ComHeroID;//4
    public string m_EctypName;//5
    public string m_Music;//6
    public int m_EctypeDifficulty;//7
    public int m_EctypeLvLimit;//8
    public int m_EctypeCapLimit;//9
    public int m_NeedPower;//10
    public int m_NumCondition;//11
    /// <summary>
    /// The int[] fields are read with GetIntAry1 and written with PutIntAry1. Every other field is
    /// a single int or a string.
    /// </summary>
    public int[] m_MonsterCfg;//12
    public int[] m_TimeLimit;//13
    public int[] m_Condition;//14
    public int m_IsTimeLimitWin;//15
    public string m_EctypeGroupDescript;//16
    public int m_TimerType;//17
    public int m_EnterNum;//18
    public int m_SceneID;//19
    public int[] m_EctypeAward;//20
    public int[] m_EctypeHolidayAward;//21
    public int[] m_SpecShowReward;//22
    public int m_ExpAward;//23
    public int m_HeroExpAward;//24
    public int[] m_ItemAward;//25
    public int[] m_RandomAward;//26
    public int[] m_HolidayAward;//27
    public int[] m_FirstReward;//28
    public int[] m_FirstPassReward;//29
    public int m_SweepReward;//30
    public int m_CoinReward;//31
    public int m_DiamondReward;//32
    public int m_MedalReward;//33
    public int m_BrandReward;//34
    public int m_MinAbility;//35
    public int m_MaxAbility;//36

    public bool GetError() { return m_bError; }
    public void SetError(bool bError) { m_bError = bError; }
    /// <summary>
    /// m_bError starts true, so an element made with new reports an error until SetError(false) is
    /// called on it.
    /// </summary>
    public bool m_bError = true;
    /// <summary>
    /// Strings are read with GetString and int lists with GetIntAry1, one field after another. Any
    /// change to this order shifts every later field, and every later element in the same packet.
    /// </summary>
    public void UnSerialize(Packet sPack){
        m_EctypeID = sPack.GetInt();
        m_EctypeStoryCfgID = sPack.GetInt();
        m_EctypeWorldCfgID = sPack.GetInt();
        m_index = sPack.GetInt();
        m_ComHeroID = sPack.GetInt();
        m_EctypName = sPack.GetString();
        // m_EctypName and m_EctypeGroupDescript are replaced by the result of CLanguage.getLanStr
        // on the packet text. m_Music is kept as read.
        m_EctypName = CLanguage.getLanStr(m_EctypName);
        m_Music = sPack.GetString();
        m_EctypeDifficulty = sPack.GetInt();
        m_EctypeLvLimit = sPack.GetInt();
        m_EctypeCapLimit = sPack.GetInt();
        m_NeedPower = sPack.GetInt();
        m_NumCondition = sPack.GetInt();
        m_MonsterCfg = sPack.GetIntAry1();
        m_TimeLimit = sPack.GetIntAry1();
        m_Condition = sPack.GetIntAry1();
        m_IsTimeLimitWin = sPack.GetInt();
        m_EctypeGroupDescript = sPack.GetString();
        m_EctypeGroupDescript = CLanguage.getLanStr(m_EctypeGroupDescript);
        m_TimerType = sPack.GetInt();
        m_EnterNum = sPack.GetInt();
        m_SceneID = sPack.GetInt();
        m_EctypeAward = sPack.GetIntAry1();
        m_EctypeHolidayAward = sPack.GetIntAry1();
        m_SpecShowReward = sPack.GetIntAry1();
        m_ExpAward = sPack.GetInt();
        m_HeroExpAward = sPack.GetInt();
        m_ItemAward = sPack.GetIntAry1();
        m_RandomAward = sPack.GetIntAry1();
        m_HolidayAward = sPack.GetIntAry1();
        m_FirstReward = sPack.GetIntAry1();
        m_FirstPassReward = sPack.GetIntAry1();
        m_SweepReward = sPack.GetInt();
        m_CoinReward = sPack.GetInt();
        m_DiamondReward = sPack.GetInt();
        m_MedalReward = sPack.GetInt();
        m_BrandReward = sPack.GetInt();
        m_MinAbility = sPack.GetInt();
        m_MaxAbility = sPack.GetInt();
    }
    /// <summary>
    /// Writes the current field values. The two translated strings therefore go out as they are
    /// after getLanStr, not as they were first read. Strings are written with PutStringNoZeroEnd.
    /// </summary>
    public void Serialize(ref Packet sPack){
        sPack.PutInt(m_EctypeID);//0
        sPack.PutInt(m_EctypeStoryCfgID);//1
        sPack.PutInt(m_EctypeWorldCfgID);//2
        sPack.PutInt(m_index);//3
        sPack.PutInt(m_ComHeroID);//4
        sPack.PutStringNoZeroEnd(m_EctypName);//5
        sPack.PutStringNoZeroEnd(m_Music);//6
        sPack.PutInt(m_EctypeDifficulty);//7
        sPack.PutInt(m_EctypeLvLimit);//8
        sPack.PutInt(m_EctypeCapLimit);//9
        sPack.PutInt(m_NeedPower);//10
        sPack.PutInt(m_NumCondition);//11
        sPack.PutIntAry1(m_MonsterCfg);//12
        sPack.PutIntAry1(m_TimeLimit);//13
        sPack.PutIntAry1(m_Condition);//14
        sPack.PutInt(m_IsTimeLimitWin);//15
        sPack.PutStringNoZeroEnd(m_EctypeGroupDescript);//16
        sPack.PutInt(m_TimerType);//17
        sPack.PutInt(m_EnterNum);//18
        sPack.PutInt(m_SceneID);//19
        sPack.PutIntAry1(m_EctypeAward);//20
        sPack.PutIntAry1(m_EctypeHolidayAward);//21
        sPack.PutIntAry1(m_SpecShowReward);//22
        sPack.PutInt(m_ExpAward);//23
        sPack.PutInt(m_HeroExpAward);//24
        sPack.PutIntAry1(m_ItemAward);//25
        sPack.PutIntAry1(m_RandomAward);//26
        sPack.PutIntAry1(m_HolidayAward);//27
        sPack.PutIntAry1(m_FirstReward);//28
        sPack.PutIntAry1(m_FirstPassReward);//29
        sPack.PutInt(m_SweepReward);//30
        sPack.PutInt(m_CoinReward);//31
        sPack.PutInt(m_DiamondReward);//32
        sPack.PutInt(m_MedalReward);//33
        sPack.PutInt(m_BrandReward);//34
        sPack.PutInt(m_MinAbility);//35
        sPack.PutInt(m_MaxAbility);//36
    }
}
