/*
 * Defines the Wrapper subclasses that move game records in and out of a Packet. Serialize writes
 * fields with Put calls and UnSerialize reads them with Get calls, each in a fixed order that is
 * the wire layout, so reordering any line changes the format. A variable-length array travels as a
 * signed short count followed by its elements, and a null array is written as count 0. Nested
 * records delegate to the element type's own Serialize or UnSerialize. ActivityWrap and
 * BattleBeginWrap also write shared static state in UnitySystemConf.SystemData and
 * SystemGlobal.m_activity while decoding, so decoding one of them changes data that other code
 * reads.
 */
using System;


/// <summary>
/// Wire form is a short count followed by each TaskInfoWrap in order.
/// </summary>
internal class AcceptTaskWrap : Wrapper
{
    public TaskInfoWrap[] m_vecTasks;

    public AcceptTaskWrap()
    {
    }

    public override void Serialize(Packet pack)
    {
        // A null array is sent as count 0, which UnSerialize turns into an empty array rather than
        // null.
        if (this.m_vecTasks == null)
        {
            pack.PutShort(0);
        }
        else
        {
            // Length is narrowed to short, so more than 32767 tasks would wrap to a negative
            // count. Every element must be non-null, because each element's Serialize is called.
            pack.PutShort((short)((int)this.m_vecTasks.Length));
            int num = 0;
            while (num < (int)this.m_vecTasks.Length)
            {
                this.m_vecTasks[num].Serialize(pack);
                num++;
            }
        }
    }

    public override void UnSerialize(Packet pack)
    {
        // The count is read as a signed short, and a negative value makes the array allocation
        // throw OverflowException. Each element is constructed fresh, filled from the packet, then
        // stored.
        this.m_vecTasks = new TaskInfoWrap[(int)pack.GetShort()];
        for (int i = 0; i < (int)this.m_vecTasks.Length; i++)
        {
            TaskInfoWrap taskInfoWrap = new TaskInfoWrap();
            taskInfoWrap.UnSerialize(pack);
            this.m_vecTasks[i] = taskInfoWrap;
        }
    }
}
/// <summary>
/// Holds counters and flags whose arrays have fixed lengths. The literal loop bounds in Serialize
/// and UnSerialize must match those lengths.
/// </summary>
internal class ActivityWrap : Wrapper
{
    public enum eDayFlagType
    {
        eDFT_SCard,
        eDFT_ACard
    }

    public byte m_ucHandGoldCount;

    public byte m_ucDragonLairCount;

    public byte m_ucSignCount;

    public byte m_ucIsSign;

    public byte m_ucRetroactiveSignCount;

    public uint m_uiIsReceiveSignDouble;

    /// <summary>
    /// The fixed sizes are m_ucEveryday 4, m_ucEveryweek 2, m_ucForever 6, m_ucSevenDay and both
    /// m_ucAchieveMentIndex arrays 7, and m_ucBusActFlag 20 ushorts. Resizing any of them requires
    /// changing its loop bound too.
    /// </summary>
    public byte[] m_ucEveryday = new byte[4];

    public byte[] m_ucEveryweek = new byte[2];

    public byte m_ucBuyFatigueCount;

    public byte m_ucBuyResEctypeCount;

    public byte m_ucBuyPvpCount;

    public byte m_ucBuyPvpCDCount;

    public byte m_ucEveryMonth;

    public byte[] m_ucForever = new byte[6];

    public byte[] m_ucSevenDay = new byte[7];

    public byte[] m_ucAchieveMentIndex1 = new byte[7];

    public byte[] m_ucAchieveMentIndex2 = new byte[7];

    public ushort[] m_ucBusActFlag = new ushort[20];

    public int m_iAddGold;

    public int m_iMinusGold;

    public int m_iMinusFatigue;

    public byte m_ucTaskActivityAwardFlag;

    public byte m_ucCompleteTaskCount;

    public byte m_ucReceiveFatigueFlag;
    public byte m_HistoryMaxProgress;
    public byte m_NowProgress;
    public byte m_YesterdayProgress;
    public byte m_ucIsBuyYdayCursadeReward;

    public byte m_ucCrusadeRestartNum;

    /// <summary>
    /// UnSerialize fills this list with Add and never clears it, so decoding twice into the same
    /// instance appends a second set of values.
    /// </summary>
    public System.Collections.Generic.List<uint> m_vecHurtBlood = new System.Collections.Generic.List<uint>();

    public byte m_ucCrusadeEctypeAwardFlag;

    public byte m_ucGiveKudoCnt;
    public byte m_ucActShootTimes;

    /// <summary>
    /// Construction calls InitDarkHunt, so creating any ActivityWrap resets the shared static
    /// dark-hunt list to six zeroed entries.
    /// </summary>
    public ActivityWrap()
    {
        this.InitDarkHunt();
    }

    /// <summary>
    /// Writes the five leading bytes and the uint, then m_ucEveryday, m_ucEveryweek,
    /// m_ucEveryMonth, m_ucForever and m_ucSevenDay, then the three ints and three trailing bytes.
    /// Fields not named here are not sent.
    /// </summary>
    public override void Serialize(Packet pack)
    {
        pack.PutByte(this.m_ucHandGoldCount);
        pack.PutByte(this.m_ucDragonLairCount);
        pack.PutByte(this.m_ucSignCount);
        pack.PutByte(this.m_ucIsSign);
        pack.PutByte(this.m_ucRetroactiveSignCount);
        pack.PutUInt(this.m_uiIsReceiveSignDouble);
        for (int i = 0; i < 4; i++)
        {
            pack.PutByte(this.m_ucEveryday[i]);
        }
        for (int i = 0; i < 2; i++)
        {
            pack.PutByte(this.m_ucEveryweek[i]);
        }
        pack.PutByte(this.m_ucEveryMonth);
        for (int i = 0; i < 6; i++)
        {
            pack.PutByte(this.m_ucForever[i]);
        }
        for (int i = 0; i < 7; i++)
        {
            pack.PutByte(this.m_ucSevenDay[i]);
        }
        pack.PutInt(this.m_iAddGold);
        pack.PutInt(this.m_iMinusGold);
        pack.PutInt(this.m_iMinusFatigue);
        pack.PutByte(this.m_ucTaskActivityAwardFlag);
        pack.PutByte(this.m_ucCompleteTaskCount);
        pack.PutByte(this.m_ucReceiveFatigueFlag);
    }

    /// <summary>
    /// Assigns a new list rather than clearing the old one, so code still holding a reference to
    /// the previous list sees none of the later slot writes. The six entries are the slots 0 to 5
    /// that UnSerialize indexes.
    /// </summary>
    public void InitDarkHunt()
    {
        UnitySystemConf.SystemData.m_vecDarkHunt = new System.Collections.Generic.List<UnitySystemConf.SystemData.DarkHunt>();
        for (int i = 0; i < 6; ++i)
        {
            // DarkHunt is filled field by field without new, which C# accepts for a struct only
            // once every field is assigned. A field added to the struct would also have to be set
            // here and in UnSerialize.
            UnitySystemConf.SystemData.DarkHunt structDarkHunt;
            structDarkHunt.uiEctypeID = 0;
            structDarkHunt.ucFlag = 0;

            UnitySystemConf.SystemData.m_vecDarkHunt.Add(structDarkHunt);
        }
    }

    /// <summary>
    /// Reads five bytes, a uint and the four m_ucBuy bytes, then the fixed arrays, then the
    /// dark-hunt records. After those come three ints, five single bytes, the hurt-blood list and
    /// three trailing bytes. The sender's layout must match this order exactly.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        this.m_ucHandGoldCount = pack.GetByte();
        this.m_ucDragonLairCount = pack.GetByte();
        this.m_ucSignCount = pack.GetByte();
        this.m_ucIsSign = pack.GetByte();
        this.m_ucRetroactiveSignCount = pack.GetByte();
        this.m_uiIsReceiveSignDouble = pack.GetUInt();
        this.m_ucBuyFatigueCount = pack.GetByte();
        this.m_ucBuyResEctypeCount = pack.GetByte();
        this.m_ucBuyPvpCount = pack.GetByte();
        this.m_ucBuyPvpCDCount = pack.GetByte();

        for (int i = 0; i < 4; i++)
        {
            this.m_ucEveryday[i] = pack.GetByte();
        }
        for (int i = 0; i < 2; i++)
        {
            this.m_ucEveryweek[i] = pack.GetByte();
        }
        this.m_ucEveryMonth = pack.GetByte();
        for (int i = 0; i < 6; i++)
        {
            this.m_ucForever[i] = pack.GetByte();
        }

        // m_ucBusActFlag takes 20 ushorts, which is 40 bytes of the stream.
        for (int i = 0; i < 20; i++)
        {
            this.m_ucBusActFlag[i] = pack.GetUShort();
        }
        // The three seven-entry arrays are interleaved on the wire. For each i it reads
        // m_ucSevenDay, then m_ucAchieveMentIndex1, then m_ucAchieveMentIndex2, 21 bytes in all.
        for (int i = 0; i < 7; i++)
        {
            this.m_ucSevenDay[i] = pack.GetByte();
            this.m_ucAchieveMentIndex1[i] = pack.GetByte();
            this.m_ucAchieveMentIndex2[i] = pack.GetByte();
        }
        this.m_ucTaskActivityAwardFlag = pack.GetByte();
        this.m_ucCompleteTaskCount = pack.GetByte();
        this.m_ucReceiveFatigueFlag = pack.GetByte();

        // Only an empty list is rebuilt. The slot writes below index 0 to 5 directly and rely on
        // the six entries that InitDarkHunt creates.
        if (UnitySystemConf.SystemData.m_vecDarkHunt.Count == 0)
        {
            InitDarkHunt();
        }

        // Each dark-hunt record is a flag byte followed by a uint ectype ID. Both are consumed
        // before the config lookup, so skipping a record keeps the stream aligned.
        ushort m_ucDarkCount = pack.GetUShort();
        // These track whether a difficulty-16 or difficulty-17 record has already been placed, so
        // the first of each kind takes the lower slot.
        int ordinaryFreeCounter = 0;
        int ordinaryGoldCounter = 0;
        for (ushort m_ucCounter = 0; m_ucCounter < m_ucDarkCount; m_ucCounter++)
        {
            UnitySystemConf.SystemData.DarkHunt structDarkHunt;

            structDarkHunt.ucFlag = pack.GetByte();
            structDarkHunt.uiEctypeID = pack.GetUInt();
            CData_EctypeCfg_Element pInfo = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID((int)structDarkHunt.uiEctypeID);
            // A record whose config lookup reports an error is dropped, and no slot is changed for
            // it.
            if (pInfo.GetError())
            {
                continue;
            }
            // Difficulty picks the slot: 14 goes to 0, 15 to 1, 16 to 2 then 3, and 17 to 4 then
            // 5. Other values are ignored. With three difficulty-16 records, the first fills slot
            // 2, the second slot 3 and the third overwrites slot 3.
            switch (pInfo.m_EctypeDifficulty)
            {
                case 14:
                    {
                        UnitySystemConf.SystemData.m_vecDarkHunt[0] = structDarkHunt;
                    }
                    break;
                case 15:
                    {
                        UnitySystemConf.SystemData.m_vecDarkHunt[1] = structDarkHunt;
                    }
                    break;
                case 16:
                    {
                        if (ordinaryFreeCounter == 0)
                        {
                            UnitySystemConf.SystemData.m_vecDarkHunt[2] = structDarkHunt;
                            ordinaryFreeCounter++;
                        }
                        else
                        {
                            UnitySystemConf.SystemData.m_vecDarkHunt[3] = structDarkHunt;
                        }
                    }
                    break;
                case 17:
                    {
                        if (ordinaryGoldCounter == 0)
                        {
                            UnitySystemConf.SystemData.m_vecDarkHunt[4] = structDarkHunt;
                            ordinaryGoldCounter++;
                        }
                        else
                        {
                            UnitySystemConf.SystemData.m_vecDarkHunt[5] = structDarkHunt;
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        this.m_iAddGold = pack.GetInt();
        this.m_iMinusGold = pack.GetInt();
        this.m_iMinusFatigue = pack.GetInt();
        this.m_HistoryMaxProgress = pack.GetByte();
        this.m_NowProgress = pack.GetByte();
        this.m_YesterdayProgress = pack.GetByte();
        this.m_ucIsBuyYdayCursadeReward = pack.GetByte();
        this.m_ucCrusadeRestartNum = pack.GetByte();
        // Hurt-blood data is a ushort count followed by that many uints.
        ushort m_ucHurtBloodCount = pack.GetUShort();
        for (int m_ucCounter = 0; m_ucCounter < m_ucHurtBloodCount; ++m_ucCounter)
        {
            this.m_vecHurtBlood.Add(pack.GetUInt());
        }
        this.m_ucCrusadeEctypeAwardFlag = pack.GetByte();
        this.m_ucGiveKudoCnt = pack.GetByte();
        this.m_ucActShootTimes = pack.GetByte();
    }
}
/// <summary>
/// Item ID then quantity, both as uints. This is the element type of the award arrays in
/// BattleBeginWrap and BossTowerAwardWrap.
/// </summary>
public class AwardItemInfoWrap : Wrapper
{
    public uint m_uiItemID;

    public uint m_uiItemNum;

    public AwardItemInfoWrap()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(this.m_uiItemID);
        pack.PutUInt(this.m_uiItemNum);
    }

    public override void UnSerialize(Packet pack)
    {
        this.m_uiItemID = pack.GetUInt();
        this.m_uiItemNum = pack.GetUInt();
    }
}
internal class BattleBeginWrap : Wrapper
{
    public byte m_ucRet;

    public int m_uiPassID;

    public AwardItemInfoWrap[] m_itemInfo;

    public BattleHeroAttrWrap[] m_battleHero;

    public System.Collections.Generic.List<STBattleHeroBlood> m_vecHeroBlood = new System.Collections.Generic.List<STBattleHeroBlood>();

    public System.Collections.Generic.List<uint> m_vecMonsterBlood = new System.Collections.Generic.List<uint>();

    public BattleBeginWrap()
    {
    }

    /// <summary>
    /// Writes only the result byte, the pass ID and the two count-prefixed arrays. Every array
    /// element must be non-null.
    /// </summary>
    public override void Serialize(Packet pack)
    {
        pack.PutByte(this.m_ucRet);
        pack.PutInt(this.m_uiPassID);
        if (this.m_itemInfo == null)
        {
            pack.PutShort(0);
        }
        else
        {
            pack.PutShort((short)((int)this.m_itemInfo.Length));
            int num3 = 0;
            while (num3 < (int)this.m_itemInfo.Length)
            {
                this.m_itemInfo[num3].Serialize(pack);
                num3++;
            }
        }

        if (this.m_battleHero == null)
        {
            pack.PutShort(0);
        }
        else
        {
            pack.PutShort((short)((int)this.m_battleHero.Length));
            int num3 = 0;
            while (num3 < (int)this.m_battleHero.Length)
            {
                this.m_battleHero[num3].Serialize(pack);
                num3++;
            }
        }
    }

    public override void UnSerialize(Packet pack)
    {
        this.m_ucRet = pack.GetByte();
        this.m_uiPassID = pack.GetInt();
        // Both arrays are rebuilt from their short counts, and a negative count throws
        // OverflowException at allocation.
        this.m_itemInfo = new AwardItemInfoWrap[(int)pack.GetShort()];
        for (int i = 0; i < (int)this.m_itemInfo.Length; i++)
        {
            AwardItemInfoWrap awardItemInfoWrap = new AwardItemInfoWrap();
            awardItemInfoWrap.UnSerialize(pack);
            this.m_itemInfo[i] = awardItemInfoWrap;
        }
        this.m_battleHero = new BattleHeroAttrWrap[(int)pack.GetShort()];
        for (int i = 0; i < (int)this.m_battleHero.Length; i++)
        {
            BattleHeroAttrWrap battleHeroAttrWrap = new BattleHeroAttrWrap();
            battleHeroAttrWrap.UnSerialize(pack);
            this.m_battleHero[i] = battleHeroAttrWrap;
        }

        // Each hero-blood record updates m_uiBossTowerHurtHP on the matching entry of
        // UnitySystemConf.SystemData.m_heroInfos. Records for hero IDs missing from that
        // dictionary are read and discarded. The uint is cast to int, unchecked by default, so
        // values above int.MaxValue become negative.
        ushort pHeroHurtBloodCount = pack.GetUShort();
        for (ushort m_ucCounter = 0; m_ucCounter < pHeroHurtBloodCount; ++m_ucCounter)
        {
            STBattleHeroBlood structHeroBlood = new STBattleHeroBlood();
            structHeroBlood.UnSerialize(pack);
            if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(structHeroBlood.m_ucHeroID))
            {
                UnitySystemConf.SystemData.m_heroInfos[structHeroBlood.m_ucHeroID].m_uiBossTowerHurtHP = (int)structHeroBlood.m_uiHurtHP;
            }
        }

        // Six more uints follow only when at least one hero record was present. With a count of 0,
        // nothing further is read and SystemGlobal.m_activity.m_vecHurtBlood keeps its old
        // contents. Otherwise that list is cleared and refilled with exactly six values.
        if(pHeroHurtBloodCount > 0)
        {
            SystemGlobal.m_activity.m_vecHurtBlood.Clear();
            for (int i = 0; i < 6; i++)
            {
                SystemGlobal.m_activity.m_vecHurtBlood.Add(pack.GetUInt());
            }
        }
    }
}
/// <summary>
/// A hero ID byte followed by a uint hurt HP, read while BattleBeginWrap decodes. Serialize writes
/// nothing for it.
/// </summary>
internal class STBattleHeroBlood : Wrapper
{
    public byte m_ucHeroID;

    public uint m_uiHurtHP;

    public STBattleHeroBlood()
    {
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        this.m_ucHeroID = pack.GetByte();
        this.m_uiHurtHP = pack.GetUInt();
    }
}
internal class BattleHeroAttrWrap : Wrapper
{
    public float[] m_heroAtt;

    public BattleHeroAttrWrap()
    {
    }

    /// <summary>
    /// Writes a short count, then each attribute as a raw float. A null array becomes count 0.
    /// </summary>
    public override void Serialize(Packet pack)
    {
        if (m_heroAtt == null)
        {
            pack.PutShort(0);
        }
        else
        {
            pack.PutShort((short)m_heroAtt.Length);
            for (int i = 0; i < m_heroAtt.Length; i++)
            {
                pack.PutFloat(m_heroAtt[i]);
            }
        }
    }

    public override void UnSerialize(Packet pack)
    {
        m_heroAtt = new float[(int)pack.GetShort()];
        for (var i = 0; i < m_heroAtt.Length; i++)
        {
            // Incoming attributes are ints divided by 10f in floating point, so 1234 becomes 123.4
            // and -5 becomes -0.5.
            m_heroAtt[i] = (float)(pack.GetInt() / 10f);
        }
    }
}
/// <summary>
/// Three bytes in fixed order: m_ucRet, m_ucIsWin, then ucRewardDiamondMultiple.
/// </summary>
internal class BattleOverWrap : Wrapper
{
    public byte m_ucRet;

    public byte m_ucIsWin;

    public byte ucRewardDiamondMultiple;

    public BattleOverWrap()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(this.m_ucRet);
        pack.PutByte(this.m_ucIsWin);
        pack.PutByte(this.ucRewardDiamondMultiple);
    }

    public override void UnSerialize(Packet pack)
    {
        this.m_ucRet = pack.GetByte();
        this.m_ucIsWin = pack.GetByte();
        this.ucRewardDiamondMultiple = pack.GetByte();
    }
}
/// <summary>
/// A result byte followed by a count-prefixed AwardItemInfoWrap array, the same shape as the item
/// part of BattleBeginWrap.
/// </summary>
internal class BossTowerAwardWrap : Wrapper
{
    public byte ucRet;

    public AwardItemInfoWrap[] m_itemInfo;

    public BossTowerAwardWrap()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(this.ucRet);
        if (this.m_itemInfo == null)
        {
            pack.PutShort(0);
        }
        else
        {
            pack.PutShort((short)((int)this.m_itemInfo.Length));
            int num3 = 0;
            while (num3 < (int)this.m_itemInfo.Length)
            {
                this.m_itemInfo[num3].Serialize(pack);
                num3++;
            }
        }
    }

    public override void UnSerialize(Packet pack)
    {
        this.ucRet = pack.GetByte();
        this.m_itemInfo = new AwardItemInfoWrap[(int)pack.GetShort()];
        for (int i = 0; i < (int)this.m_itemInfo.Length; i++)
        {
            AwardItemInfoWrap awardItemInfoWrap = new AwardItemInfoWrap();
            awardItemInfoWrap.UnSerialize(pack);
            this.m_itemInfo[i] = awardItemInfoWrap;
        }
    }
}
/// <summary>
/// Five bytes, then two count-prefixed arrays of 32-bit ints. HeroHallWrap sends arrays of the same
/// names as single bytes, so the two layouts are not interchangeable.
/// </summary>
internal class CastleHeroInfoWrap : Wrapper
{
    public byte m_ucHeroID;

    public byte m_ucHeroLevel;

    public byte m_ucHeroQuality;

    public byte m_ucStage;

    public byte m_ucEquip;

    public int[] m_vecGridLv;

    public int[] m_vecSkillLv;

    public CastleHeroInfoWrap()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(this.m_ucHeroID);
        pack.PutByte(this.m_ucHeroLevel);
        pack.PutByte(this.m_ucHeroQuality);
        pack.PutByte(this.m_ucStage);
        pack.PutByte(this.m_ucEquip);
        if (this.m_vecGridLv == null)
        {
            pack.PutShort(0);
        }
        else
        {
            pack.PutShort((short)this.m_vecGridLv.Length);
            for (int i = 0; i < (int)this.m_vecGridLv.Length; i++)
            {
                pack.PutInt(this.m_vecGridLv[i]);
            }
        }
        if (this.m_vecSkillLv == null)
        {
            pack.PutShort(0);
        }
        else
        {
            pack.PutShort((short)this.m_vecSkillLv.Length);
            for (int i = 0; i < (int)this.m_vecSkillLv.Length; i++)
            {
                pack.PutInt(this.m_vecSkillLv[i]);
            }
        }
    }

    public override void UnSerialize(Packet pack)
    {
        this.m_ucHeroID = pack.GetByte();
        this.m_ucHeroLevel = pack.GetByte();
        this.m_ucHeroQuality = pack.GetByte();
        this.m_ucStage = pack.GetByte();
        this.m_ucEquip = pack.GetByte();
        this.m_vecGridLv = new Int32[(int)pack.GetShort()];
        for (int i = 0; i < (int)this.m_vecGridLv.Length; i++)
        {
            this.m_vecGridLv[i] = (int)pack.GetInt();
        }
        this.m_vecSkillLv = new Int32[(int)pack.GetShort()];
        for (int i = 0; i < (int)this.m_vecSkillLv.Length; i++)
        {
            this.m_vecSkillLv[i] = (int)pack.GetInt();
        }
    }
}
/// <summary>
/// Both fields are private, so decoded values are reachable only from inside this class.
/// </summary>
internal class ComleteTaskWrap : Wrapper
{
    private byte m_ucRet;

    private int m_uiTaskID;

    public ComleteTaskWrap()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(this.m_ucRet);
        pack.PutInt(this.m_uiTaskID);
    }

    public override void UnSerialize(Packet pack)
    {
        this.m_ucRet = pack.GetByte();
        this.m_uiTaskID = pack.GetInt();
    }
}
/// <summary>
/// Four bytes in fixed order: m_ucDragonID, m_ucDragonLevel, m_ucDragonSkillLevel, m_ucIsSelect.
/// </summary>
internal class DragonInfoWrap : Wrapper
{
    public byte m_ucDragonID;

    public byte m_ucDragonLevel;

    public byte m_ucDragonSkillLevel;

    public byte m_ucIsSelect;

    public DragonInfoWrap()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(this.m_ucDragonID);
        pack.PutByte(this.m_ucDragonLevel);
        pack.PutByte(this.m_ucDragonSkillLevel);
        pack.PutByte(this.m_ucIsSelect);
    }

    public override void UnSerialize(Packet pack)
    {
        this.m_ucDragonID = pack.GetByte();
        this.m_ucDragonLevel = pack.GetByte();
        this.m_ucDragonSkillLevel = pack.GetByte();
        this.m_ucIsSelect = pack.GetByte();
    }
}
/// <summary>
/// ID then quantity as uints. This is the element type of OpenDropItemWrap.m_vecItem.
/// </summary>
internal class DropAwardWrap : Wrapper
{
    public uint uiID;

    public uint uiNum;

    public DropAwardWrap()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutUInt(this.uiID);
        pack.PutUInt(this.uiNum);
    }

    public override void UnSerialize(Packet pack)
    {
        this.uiID = pack.GetUInt();
        this.uiNum = pack.GetUInt();
    }
}
/// <summary>
/// Hero record laid out as ID, level, uint exp, quality, stage and equip. It ends with three
/// count-prefixed arrays: ushort m_vecAwakeID, byte m_vecGridLv and byte m_vecSkillLv.
/// </summary>
internal class HeroHallWrap : Wrapper
{
    public byte m_ucHeroID;

    public byte m_ucLevel;

    public uint m_uiExp;

    public byte m_ucQuality;

    public byte m_ucStage;

    public byte m_ucEquip;

    public ushort[] m_vecAwakeID;

    public byte[] m_vecGridLv;

    public byte[] m_vecSkillLv;

    public HeroHallWrap()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(this.m_ucHeroID);
        pack.PutByte(this.m_ucLevel);
        pack.PutUInt(this.m_uiExp);
        pack.PutByte(this.m_ucQuality);
        pack.PutByte(this.m_ucStage);
        pack.PutByte(this.m_ucEquip);
        if (this.m_vecAwakeID == null)
        {
            pack.PutShort(0);
        }
        else
        {
            pack.PutShort((short)this.m_vecAwakeID.Length);
            for (int i = 0; i < (int)this.m_vecAwakeID.Length; i++)
            {
                pack.PutUShort(this.m_vecAwakeID[i]);
            }
        }
        if (this.m_vecGridLv == null)
        {
            pack.PutShort(0);
        }
        else
        {
            pack.PutShort((short)this.m_vecGridLv.Length);
            for (int i = 0; i < (int)this.m_vecGridLv.Length; i++)
            {
                pack.PutByte(this.m_vecGridLv[i]);
            }
        }
        if (this.m_vecSkillLv == null)
        {
            pack.PutShort(0);
        }
        else
        {
            pack.PutShort((short)this.m_vecSkillLv.Length);
            for (int i = 0; i < (int)this.m_vecSkillLv.Length; i++)
            {
                pack.PutByte(this.m_vecSkillLv[i]);
            }
        }
    }

    /// <summary>
    /// All three counts are read with GetShort, even for the ushort array, and a negative count
    /// throws when its array is allocated.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        this.m_ucHeroID = pack.GetByte();
        this.m_ucLevel = pack.GetByte();
        this.m_uiExp = pack.GetUInt();
        this.m_ucQuality = pack.GetByte();
        this.m_ucStage = pack.GetByte();
        this.m_ucEquip = pack.GetByte();
        this.m_vecAwakeID = new UInt16[(int)pack.GetShort()];
        for (int i = 0; i < (int)this.m_vecAwakeID.Length; i++)
        {
            this.m_vecAwakeID[i] = (ushort)pack.GetUShort();
        }
        this.m_vecGridLv = new Byte[(int)pack.GetShort()];
        for (int i = 0; i < (int)this.m_vecGridLv.Length; i++)
        {
            this.m_vecGridLv[i] = (byte)pack.GetByte();
        }
        this.m_vecSkillLv = new Byte[(int)pack.GetShort()];
        for (int i = 0; i < (int)this.m_vecSkillLv.Length; i++)
        {
            this.m_vecSkillLv[i] = (byte)pack.GetByte();
        }
    }
}
/// <summary>
/// A result byte plus a count-prefixed DropAwardWrap list. Null elements in m_vecItem would make
/// Serialize throw.
/// </summary>
internal class OpenDropItemWrap : Wrapper
{
    public byte ucRet;

    public DropAwardWrap[] m_vecItem;

    public OpenDropItemWrap()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(this.ucRet);
        if (this.m_vecItem == null)
        {
            pack.PutShort(0);
        }
        else
        {
            pack.PutShort((short)this.m_vecItem.Length);
            for (int i = 0; i < (int)this.m_vecItem.Length; i++)
            {
                this.m_vecItem[i].Serialize(pack);
            }
        }
    }

    public override void UnSerialize(Packet pack)
    {
        this.ucRet = pack.GetByte();
        short num = pack.GetShort();
        this.m_vecItem = new DropAwardWrap[(int)num];
        for (int i = 0; i < (int)this.m_vecItem.Length; i++)
        {
            DropAwardWrap dropAwardWrap = new DropAwardWrap();
            dropAwardWrap.UnSerialize(pack);
            this.m_vecItem[i] = dropAwardWrap;
        }
    }
}
/// <summary>
/// Three bytes, then a count-prefixed array of int IDs in m_vecBossTowerPassID.
/// </summary>
internal class ResetBossTowerWrap : Wrapper
{
    public byte m_ucRet;

    public byte m_ucBossTowerRefeshCount;

    public byte m_ucBossTowerDifficulty;

    public int[] m_vecBossTowerPassID;

    public ResetBossTowerWrap()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(this.m_ucRet);
        pack.PutByte(this.m_ucBossTowerRefeshCount);
        pack.PutByte(this.m_ucBossTowerDifficulty);
        if (this.m_vecBossTowerPassID == null)
        {
            pack.PutShort(0);
        }
        else
        {
            pack.PutShort((short)((int)this.m_vecBossTowerPassID.Length));
            for (int i = 0; i < (int)this.m_vecBossTowerPassID.Length; i++)
            {
                pack.PutInt(this.m_vecBossTowerPassID[i]);
            }
        }
    }

    public override void UnSerialize(Packet pack)
    {
        this.m_ucRet = pack.GetByte();
        this.m_ucBossTowerRefeshCount = pack.GetByte();
        this.m_ucBossTowerDifficulty = pack.GetByte();
        this.m_vecBossTowerPassID = new Int32[(int)pack.GetShort()];
        for (int i = 0; i < (int)this.m_vecBossTowerPassID.Length; i++)
        {
            this.m_vecBossTowerPassID[i] = (int)pack.GetInt();
        }
    }
}
/// <summary>
/// A result byte followed by an index byte, in that order on both read and write.
/// </summary>
internal class StarAwardWrap : Wrapper
{
    public byte m_ucRet;

    public byte m_ucIndex;

    public StarAwardWrap()
    {
    }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(this.m_ucRet);
        pack.PutByte(this.m_ucIndex);
    }

    public override void UnSerialize(Packet pack)
    {
        this.m_ucRet = pack.GetByte();
        this.m_ucIndex = pack.GetByte();
    }
}
