/*
 * Reads the reply to entering the final: the caller's position index and defending group ID, then
 * the opponent's profile into Competitor, then a one-byte count of hero records. Profile fields
 * arrive in a fixed order with fixed-size blocks of 16 treasure bytes and 4 fashion attribute
 * ushorts. Each hero record also has fixed-size arrays whose lengths come from the static
 * constants. Heroes are stored in Competitor.m_heroInfos keyed by hero ID.
 */
using System.Collections.Generic;
using System.Text;

#region Using System Libraries

#endregion

//====================================================
//后台返回进入总决赛信息结果
//====================================================
class CCSMsgResFinalStart : Wrapper
{
    /// <summary>
    /// Number of relation level bytes read per hero; m_ucRelationLevel must have at least this many
    /// slots because they are assigned by index.
    /// </summary>
    static public int      MAX_RELATION_COUNT   = 3;       //一条武将小羁绊包含两名武将和一个技能
    static public int      MAX_AURA_NUM         = 4;
    /// <summary>
    /// Number of equipment intensify bytes read per hero; these statics are writable, and changing
    /// one changes how many bytes every hero record consumes.
    /// </summary>
    static public int      MAX_GRID_NUM         = 5;
    /// <summary>
    /// Number of skill level bytes read per hero.
    /// </summary>
    static public int      MAX_SKILL_NUM        = 4;
    static public byte     HERO_VERSION         = 1;       // 所有HEro共享数据
    static public byte     SHOW_VERSION         = 2;       // 所有Show共享数据
    public        byte     m_ucPosIndex;
	public        uint     m_uiDefGroupID;
	
	public PoolHeroDataDB  Competitor           = new PoolHeroDataDB();
	/// <summary>
	/// Fixed number of treasure bytes in the opponent profile.
	/// </summary>
	private const int      MAX_TREASURE_NUM     = 16;
	/// <summary>
	/// Number of tactic skill level bytes read per hero into m_vecCheatSkill.
	/// </summary>
	static public byte     Hero_CHEATSNUM       = 18;
	public override void Serialize(Packet pack)
	{
		// Empty
	}

	public override void UnSerialize(Packet pack)
	{
		m_ucPosIndex          = pack.GetByte();
		m_uiDefGroupID        = pack.GetUInt();

		Competitor.m_uiAccountID        = pack.GetUInt();

		Competitor.m_szSrcName          = pack.GetString();

		Competitor.m_ucHeadID           = pack.GetByte();
		Competitor.m_ucFrameID          = pack.GetByte();
		Competitor.m_ucLevel            = pack.GetByte();
		Competitor.m_ucCommandLv        = pack.GetByte();
		// One byte is read and discarded so the following fields line up with the packet layout.
		pack.GetByte();
		Competitor.m_ucGunMasterLv      = pack.GetByte();
		for (int i = 0; i < MAX_TREASURE_NUM; i++)
		{
			Competitor.m_vecTreasure.Add(pack.GetByte());
		}

		Competitor.m_stFashion.m_ucFashionID   = pack.GetByte();
        Competitor.m_stFashion.m_uiHaveFashion = pack.GetUInt();
        Competitor.m_stFashion.m_vecRandAttr = new ushort[4];
		for (int i = 0; i < 4; i++)
		{
			Competitor.m_stFashion.m_vecRandAttr[i] = pack.GetUShort();
		}

		Competitor.m_ucPetID            = pack.GetByte();
		Competitor.m_ucPetLv            = pack.GetByte();
		Competitor.m_ucGunID            = pack.GetByte();
		Competitor.m_ucGunLv            = pack.GetByte();
        Competitor.m_ucPetAuraLv        = pack.GetByte();
        // A UInt is read and discarded before the hero count.
        pack.GetUInt();

        byte ucHeroNum = pack.GetByte();
        ILog.Debug("herosize=" + ucHeroNum);

        for (int i = 0; i < ucHeroNum; i++)
        {
            UnitySystemConf.SystemData.HeroKeyInfo stKeyInfo = new UnitySystemConf.SystemData.HeroKeyInfo();
            stKeyInfo.Init();
            stKeyInfo.m_heroID = pack.GetByte();
            stKeyInfo.m_heroLevel = pack.GetByte();
            // Experience arrives as a UInt and is cast to int, so values above int.MaxValue become
            // negative.
            stKeyInfo.m_heroExp = (int)pack.GetUInt();
            stKeyInfo.m_heroQuality = pack.GetByte();
            stKeyInfo.m_heroStage = pack.GetByte();
            stKeyInfo.m_heroEquips = pack.GetByte();

            // This local hides the static of the same name but copies its value, so the loop count
            // is still the static constant.
            int MAX_GRID_NUM = CCSMsgResFinalStart.MAX_GRID_NUM;
            stKeyInfo.m_heroEquipIntensify = new List<int>();
            for (int j = 0; j < MAX_GRID_NUM; j++)
            {
                int nIntensifyLevel = pack.GetByte();
                stKeyInfo.m_heroEquipIntensify.Add(nIntensifyLevel);
            }

            int nSkillNum = CCSMsgResFinalStart.MAX_SKILL_NUM;
            stKeyInfo.m_heroSkills = new List<int>();
            for (int j = 0; j < nSkillNum; j++)
            {
                int nSkillLevel = pack.GetByte();
                stKeyInfo.m_heroSkills.Add(nSkillLevel);
            }
            for (int j = 0; j < CCSMsgResFinalStart.MAX_RELATION_COUNT; j++)
            {
                stKeyInfo.m_ucRelationLevel[j] = pack.GetByte();
            }

            for (int j = 0; j < CCSMsgResFinalStart.Hero_CHEATSNUM; ++j)
            {
                byte ucLv = pack.GetByte();
                stKeyInfo.m_vecCheatSkill.Add(ucLv);
            }

            stKeyInfo.m_ucCheatOrder = pack.GetByte();

            // A repeated hero ID keeps the first record, yet the later record's bytes have already
            // been read, so the stream stays in step.
            if (!Competitor.m_heroInfos.ContainsKey(stKeyInfo.m_heroID))
            {
                Competitor.m_heroInfos.Add(stKeyInfo.m_heroID, stKeyInfo);
            }
        }
	}
}
