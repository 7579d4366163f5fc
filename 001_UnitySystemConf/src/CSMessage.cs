/*
 * Defines client network messages: each class derives from Wrapper and overrides Serialize, which
 * writes its public fields into a Packet, and UnSerialize, which reads them back from one. Most
 * request classes fill Serialize and leave UnSerialize empty, while response and notify classes do
 * the reverse; several carry nested enums that name numeric codes. The statement order inside each
 * method is the wire layout, so a read sequence must match the sender's write sequence field for
 * field and width for width. Repeated data uses either a count read from the packet or a fixed
 * loop count, and nested records such as CrusadeRankData, AwardItemInfo and HunterEctypeInfo are
 * read by calling their own UnSerialize on the same packet.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Has no payload: both methods leave the packet untouched, so the message adds no body bytes when
/// written.
/// </summary>
public class CSMsgRequestUseRandAttr : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CSMsgResponseUseRandAttr : Wrapper
{
    /// <summary>
    /// A single result byte; nothing in this class gives its values names.
    /// </summary>
    public byte m_ucResult;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
    }
}

public class CCSMsgRequestKTalk : Wrapper
{
    private const int MAXCHATCONTENTLEN = 60;
    public byte m_ucType;
    public uint m_iDstServerID;
    public uint m_uiDstAccID;
    /// <summary>
    /// Written exactly as held; Serialize does not derive it from m_szContent, so the caller sets
    /// it before sending.
    /// </summary>
    public ushort m_usContentLen;
    public string m_szContent;

    /// <summary>
    /// Writes type, destination server, destination account, content length and content, in that
    /// order; CCSMsgResponseKTalk reads the same five fields in the same order after a leading
    /// result ID.
    /// </summary>
    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucType);
        pack.PutUInt(m_iDstServerID);
        pack.PutUInt(m_uiDstAccID);
        pack.PutUShort(m_usContentLen);
        pack.PutString(m_szContent);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

internal class CCSMsgResponseKTalk : Wrapper
{
    private const int MAXCHATCONTENTLEN = 60;
    public ushort m_usResultID;
    public byte m_ucType;
    public uint m_iDstServerID;
    public uint m_uiDstAccID;
    public ushort m_usContentLen;
    public string m_szContent;

    public override void Serialize(Packet pack)
    {
    }

    /// <summary>
    /// The result ID comes first, then the five fields laid out as in the request's Serialize;
    /// reading them in another order would shift every later value.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_usResultID = pack.GetUShort();
        m_ucType = pack.GetByte();
        m_iDstServerID = pack.GetUInt();
        m_uiDstAccID = pack.GetUInt();
        m_usContentLen = pack.GetUShort();
        m_szContent = pack.GetString();
    }
}

internal class CCSMsgNotifyKTalk : Wrapper
{
    public ushort m_usResultID;
    public byte m_ucType;
    public uint m_iSrcServerID;
    public uint m_uiSrcAccID;
    public string m_sSrcName;
    public byte m_ucSrcLevel;
    public byte m_ucSrcVipLevel;
    public byte m_ucSrcHeadID;
    public byte m_ucSrcFrameID;
    public ushort m_usContentLen;
    public string m_szContent;

    public override void Serialize(Packet pack)
    {
    }

    /// <summary>
    /// Between the type and the content sits the sender block: server ID, account ID, name string,
    /// then four single bytes for level, VIP level, head and frame. A width change on any of these
    /// shifts the content length and content that follow.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_usResultID = pack.GetUShort();
        m_ucType = pack.GetByte();
        m_iSrcServerID = pack.GetUInt();
        m_uiSrcAccID = pack.GetUInt();
        m_sSrcName = pack.GetString();
        m_ucSrcLevel = pack.GetByte();
        m_ucSrcVipLevel = pack.GetByte();
        m_ucSrcHeadID = pack.GetByte();
        m_ucSrcFrameID = pack.GetByte();
        m_usContentLen = pack.GetUShort();
        m_szContent = pack.GetString();
    }
}

/// <summary>
/// Sends two ushorts, type before position.
/// </summary>
public class C2SMsgActivity : Wrapper
{
    public ushort m_usType;
    public ushort m_usPos;

    public override void Serialize(Packet pack)
    {
        pack.PutUShort(m_usType);
        pack.PutUShort(m_usPos);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgActivity : Wrapper
{
    public ushort m_usType;
    public ushort m_usPos;
    public ushort m_usResultID;

    public override void Serialize(Packet pack)
    {
    }

    /// <summary>
    /// Reads type, position and result ID, all ushorts; the first two have the same types and order
    /// as C2SMsgActivity writes them.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_usType = pack.GetUShort();
        m_usPos = pack.GetUShort();
        m_usResultID = pack.GetUShort();
    }

    /// <summary>
    /// The values are not contiguous: they jump from 2 to 8 and from 8 to 13, so the members cannot
    /// be used as a dense index from 0.
    /// </summary>
    public enum ActDay : int
    {
        DAY_SMC = 0,
        DAY_BMC = 1,
        DAY_CASH = 2,
        DAY_CONSUME = 8,
        DAY_FATIGUE = 13
    }

    /// <summary>
    /// Pairs named Start and End bound blocks of numbers instead of naming single entries; for
    /// example the block from 17 to 24 holds eight values if both ends are counted, and the one
    /// from 25 to 36 holds twelve.
    /// </summary>
    public enum ActForever : int
    {
        AR_FirstCash = 0,
        AR_VIP_PackStart = 1,
        AF_VIP_PackEnd = 15,
        AF_FoundAction = 16,
        AF_FoundAction_PackStart = 17,
        AF_FoundAction_PackEnd = 24,
        AF_CashCount_Start = 25,
        AF_CashCount_End = 36
    }

    /// <summary>
    /// Numbered 0 through 12 with no gaps, with 0 as the success value.
    /// </summary>
    public enum ActRes : int
    {
        AR_Sucess = 0,
        AR_Failed = 1,
        ACT_RES_NOCHANCE = 2,
        ACT_RES_NOMONTHCARD = 3,
        ACT_RES_NORECHARGED = 4,
        ACT_RES_NOVIPLVL = 5,
        ACT_RES_WRONGTIME = 6,
        ACT_RES_NOCASH = 7,
        ACT_RES_NOACCLVL = 8,
        ACT_RES_NOGOLD = 9,
        ACT_RES_NOECTYPE = 10,
        ACT_RES_NORIGHT = 11,
        ACT_RES_NOCONDITION = 12
    }

    /// <summary>
    /// Two separate numeric blocks: 1 through 11, then seven consecutive values written in hex for
    /// the sevenday members, leaving a gap between the blocks.
    /// </summary>
    public enum ActType : int
    {
        AT_cash = 1,
        AT_smc = 2,
        AT_bmc = 3,
        AT_firstcash = 4,
        AT_vippack = 5,
        AT_foundation = 6,
        AT_cashcount = 7,
        AT_daycash = 8,
        AT_dayconsume = 9,
        AT_dayfatigue = 10,
        AT_vipweek = 11,
        AT_sevenday1 = 0x65,
        AT_sevenday2 = 0x66,
        AT_sevenday3 = 0x67,
        AT_sevenday4 = 0x68,
        AT_sevenday5 = 0x69,
        AT_sevenday6 = 0x6A,
        AT_sevenday7 = 0x6B
    }

    public enum ActWeek : int
    {
        WEEK_VIP = 0
    }
}

public class CSMsgRequestVerifySign : Wrapper
{
    public byte[] m_szSign;

    public override void Serialize(Packet pack)
    {
        // The signature goes out as raw bytes through PutBytes; any length framing is left to
        // Packet.
        pack.PutBytes(m_szSign);

    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CSMsgResponseVerifySign : Wrapper
{
    public ushort m_usResultID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // One ushort; RetType below names the values 0 and 1.
        m_usResultID = pack.GetUShort();

    }

    public enum RetType : int
    {
        eCR_Success = 0,
        eCR_Error = 1
    }
}

public class CSMsgNotifySign : Wrapper
{
    public string m_szSign;
    public uint m_uiTimeOut;
    public uint m_uiValidTime;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // The sign string is read with the explicit argument 33, unlike the argument-less
        // GetString calls elsewhere in this file; the two uints for timeout and valid time follow
        // it.
        m_szSign = pack.GetString(33);
        m_uiTimeOut = pack.GetUInt();
        m_uiValidTime = pack.GetUInt();
    }
}

public class C2SMsgReqCardVerify : Wrapper
{
    public byte[] m_szCardNumber;

    public override void Serialize(Packet pack)
    {
        // Sends the card number as raw bytes, with no other field before or after it.
        pack.PutBytes(m_szCardNumber);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgResCardVerify : Wrapper
{
    public byte ucResult;
    public uint m_uiID;

    public override void Serialize(Packet pack)
    {
    }

    /// <summary>
    /// Reads a one-byte result and then a uint ID; RetType names the values 0 through 4.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        ucResult = pack.GetByte();
        m_uiID = pack.GetUInt();
    }

    public enum RetType : int
    {
        eCR_Success = 0,
        eCR_Error = 1,
        eCR_NeedWait = 2,
        eCR_Have = 3,
        eCR_Invalid = 4
    }
}

/// <summary>
/// No payload in either direction.
/// </summary>
public class C2SMsgGetGoldFlag : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgGetGoldFlag : Wrapper
{
    public uint m_uiGoldFlag;
    public uint m_uiSMCTime;
    public uint m_uiBMCTime;

    public override void Serialize(Packet pack)
    {
    }

    /// <summary>
    /// Reads three uints in the order gold flag, SMC time, BMC time.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_uiGoldFlag = pack.GetUInt();
        m_uiSMCTime = pack.GetUInt();
        m_uiBMCTime = pack.GetUInt();
    }
}

public class C2SMsgReceiveTaskActivityAward_Req : Wrapper
{
    public byte m_ucAwardID;

    public override void Serialize(Packet pack)
    {
        // One byte, so award IDs range from 0 to 255.
        pack.PutByte(m_ucAwardID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgReceiveTaskActivityAward_Ret : Wrapper
{
    public byte m_ucAwardID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucAwardID = pack.GetByte();
    }
}

public class C2SMsgOneKeyEquip_Req : Wrapper
{
    public byte m_HeroID;

    public override void Serialize(Packet pack)
    {
        // Sends the hero ID as a single byte.
        pack.PutByte(m_HeroID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgOneKeyEquip_Ret : Wrapper
{
    public byte m_HeroID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Reads back a single hero ID byte.
        m_HeroID = pack.GetByte();
    }
}

internal class C2SMsgReceiveStarAward_Req : Wrapper
{
    public uint m_ucIndex;

    public override void Serialize(Packet pack)
    {
        // The index is written as a full uint with PutUInt.
        pack.PutUInt(m_ucIndex);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

internal class S2CMsgReceiveStarAward_Ret : Wrapper
{
    public byte m_ucRet;
    public byte m_ucIndex;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Result byte first, then the index byte.
        m_ucRet = pack.GetByte();
        m_ucIndex = pack.GetByte();
    }
}

internal class C2SMsgAddLordExp_Req : Wrapper
{
    public byte m_ucUseCount;

    public override void Serialize(Packet pack)
    {
        // One byte, so a single request can carry a use count of at most 255.
        pack.PutByte(m_ucUseCount);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgAddLordExp_Ret : Wrapper
{
    public byte m_ucUseCount;
    public uint m_uiAddExp;
    public byte m_ucDoubleCount;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Reads use count, gained experience as a uint, then the double count byte.
        m_ucUseCount = pack.GetByte();
        m_uiAddExp = pack.GetUInt();
        m_ucDoubleCount = pack.GetByte();
    }
}

/// <summary>
/// No payload in either direction.
/// </summary>
internal class C2SMsgUpFashionLevel_Req : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

/// <summary>
/// No payload in either direction.
/// </summary>
internal class S2CMsgUpFashionLevel_Ret : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

internal class C2SMsgUpAureLevel_Req : Wrapper
{
    public byte m_ucAureType;

    public override void Serialize(Packet pack)
    {
        // Sends the aure type as one byte.
        pack.PutByte(m_ucAureType);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgUpAureLevel_Ret : Wrapper
{
    public byte m_ucAureType;
    public byte m_ucAureLevel;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Type first, then the new level, both single bytes.
        m_ucAureType = pack.GetByte();
        m_ucAureLevel = pack.GetByte();
    }
}

internal class C2SMsgCallFashion_Req : Wrapper
{
    public byte m_ucFashionID;

    public override void Serialize(Packet pack)
    {
        // Sends the fashion ID as one byte.
        pack.PutByte(m_ucFashionID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgCallFashion_Ret : Wrapper
{
    public byte m_ucFashionID;
    public uint m_uiFashionFlag;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Reads the fashion ID byte and then a uint flag field.
        m_ucFashionID = pack.GetByte();
        m_uiFashionFlag = pack.GetUInt();
    }
}

internal class C2SMsgChangeFashion_Req : Wrapper
{
    public byte m_ucFashionID;

    public override void Serialize(Packet pack)
    {
        // Sends the fashion ID as one byte.
        pack.PutByte(m_ucFashionID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgChangeFashion_Ret : Wrapper
{
    public byte m_ucFashionID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Reads back the fashion ID byte.
        m_ucFashionID = pack.GetByte();
    }
}

public class CSMsgNotifyServerKick : Wrapper
{
    public ushort m_usReasonID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // The reason arrives as a ushort; enRes starts at 1, so 0 has no name among its members.
        m_usReasonID = pack.GetUShort();
    }

    public enum enRes : int
    {
        eSKT_ReLogin = 1,
        eSKT_Cheat = 2,
        eSKT_CCOffLine = 3,
        eSKT_GMKick = 4
    }
}

internal class S2CMsgReceiveFatigue_Ret : Wrapper
{
    public byte m_ucRet;
    public byte m_ucID;
    public byte m_ucAddNum;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Three bytes in the order result, ID, added amount; ActRes names 0 and 1.
        m_ucRet = pack.GetByte();
        m_ucID = pack.GetByte();
        m_ucAddNum = pack.GetByte();
    }

    public enum ActRes : int
    {
        AR_Sucess = 0,
        AR_Failed = 1
    }
}

internal class C2SMsgReceiveFatigue_Req : Wrapper
{
    public byte m_ucID;

    public override void Serialize(Packet pack)
    {
        // One byte; ReceiveType names the values 1 through 4 and leaves 0 unnamed.
        pack.PutByte(m_ucID);
    }

    public override void UnSerialize(Packet pack)
    {
    }

    public enum ReceiveType : int
    {
        Receive_ID_Moon = 1,
        Receive_ID_Night = 2,
        Receive_ID_Moon_Replace = 3,
        Receive_ID_Supper = 4
    }
}

internal class S2CMsgNtfAwardBegin : Wrapper
{
    public byte m_ucReason;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Reads only the reason byte.
        m_ucReason = pack.GetByte();
    }
}

internal class S2CMsgNtfAwardEnd : Wrapper
{
    public byte m_ucReason;
    public int m_iGold;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucReason = pack.GetByte();
        // Reads the reason byte, then gold with GetInt, so unlike the uint fields elsewhere this
        // value is signed and can be negative.
        m_iGold = pack.GetInt();
    }
}

internal class CSMsgRequestGetHoliday : Wrapper
{

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {

    }
}

internal class CSMsgResponseGetHoliday : Wrapper
{
    public byte m_ucResult;
    public int m_iHolidayMoney1;
    public int m_iHolidayMoney2;
    public byte m_ucHolidayFlag1;
    public uint m_uiHolidayFlag2;
    public uint m_uiHolidayFlag3;
    public uint m_uiHolidayCash;
    public ushort m_usCashFlag;

    public override void Serialize(Packet pack)
    {

    }

    /// <summary>
    /// Eight fields of mixed widths (byte, two ints, byte, three uints, ushort) read in strict
    /// order; reading any of them with the wrong width misaligns all later fields.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
        m_iHolidayMoney1 = pack.GetInt();
        m_iHolidayMoney2 = pack.GetInt();
        m_ucHolidayFlag1 = pack.GetByte();
        m_uiHolidayFlag2 = pack.GetUInt();
        m_uiHolidayFlag3 = pack.GetUInt();
        m_uiHolidayCash = pack.GetUInt();
        m_usCashFlag = pack.GetUShort();
    }
}

internal class CSMsgRequestGetHolidayReward : Wrapper
{
    public byte ucType;
    public byte ucIndex;

    public override void Serialize(Packet pack)
    {
        // Two bytes, type first, then index.
        pack.PutByte(ucType);
        pack.PutByte(ucIndex);
    }

    public override void UnSerialize(Packet pack)
    {

    }

    /// <summary>
    /// Values 0 through 2 with no gaps.
    /// </summary>
    public enum enHolidayType : int
    {
        eHIT_EveryDay = 0,
        eHIT_SingleCash = 1,
        eHIT_TotalCash = 2
    }
}

internal class CSMsgResponseGetHolidayReward : Wrapper
{
    public byte m_ucResult;
    public byte m_ucHolidayFlag1;
    public uint m_uiHolidayFlag2;
    public ushort m_usCashFlag;
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // After the result byte, reads flag1, flag2 and the cash flag, with no money, flag3 or
        // cash total fields.
        m_ucResult = pack.GetByte();
        m_ucHolidayFlag1 = pack.GetByte();
        m_uiHolidayFlag2 = pack.GetUInt();
        m_usCashFlag = pack.GetUShort();
    }
}


internal class CSMsgNotifyHolidayFlag3 : Wrapper
{
    public uint m_uiHolidayFlag3;
    public uint m_uiHolidayCash;
    public ushort m_usCashFlag;
    public override void Serialize(Packet pack)
    {
    }

    /// <summary>
    /// Reads flag3, the cash total and the cash flag, the same three fields in the same order that
    /// end CSMsgResponseGetHoliday.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_uiHolidayFlag3 = pack.GetUInt();
        m_uiHolidayCash = pack.GetUInt();
        m_usCashFlag = pack.GetUShort();
    }
}

internal class CSMsgReqBuyMallItem : Wrapper
{
    public byte m_ucShopType;
    public uint m_uiGoodsID;
    public uint m_uiItemID;
    public uint m_uiNum;

    public override void Serialize(Packet pack)
    {
        // The shop type goes out as a byte, followed by three uints for goods ID, item ID and
        // count.
        pack.PutByte(m_ucShopType);
        pack.PutUInt(m_uiGoodsID);
        pack.PutUInt(m_uiItemID);
        pack.PutUInt(m_uiNum);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

internal class CSMsgResBuyMallItem : Wrapper
{
    public byte m_ucRes;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // A single result byte.
        m_ucRes = pack.GetByte();
    }
}

internal class CSMsgResEquipMoneys : Wrapper
{
    public uint m_uiEquipMoney1;
    public uint m_uiEquipMoney2;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Two uints, the first money value before the second.
        m_uiEquipMoney1 = pack.GetUInt();
        m_uiEquipMoney2 = pack.GetUInt();
    }
}

internal class C2SMsgReqTurnCard : Wrapper
{
    public byte m_ucNum;

    public override void Serialize(Packet pack)
    {
        // One byte, so the count is between 0 and 255.
        pack.PutByte(m_ucNum);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

internal class S2CMsgNotifyTurnCard : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // One object is created before the loop and its fields are overwritten on each pass before
        // it is assigned to slot i.
        UnitySystemConf.SystemData.ItemShowInfo item = new UnitySystemConf.SystemData.ItemShowInfo();
        // No count prefix: exactly four (ushort ID, int count) pairs are read, and they go into
        // slots 0 to 3 of UnitySystemConf.SystemData.TurnCardItemInfos, reached without an
        // instance, rather than into fields of this message, so that array must already hold at
        // least four slots.
        for (int i = 0; i < 4; i++)
        {
            item.itemId = pack.GetUShort();
            item.itemNum = pack.GetInt();
            UnitySystemConf.SystemData.TurnCardItemInfos[i] = item;
        }
    }
}

internal class CCSMsgNotifyChestItem : Wrapper
{
    /// <summary>
    /// Only appended to and never cleared here, so calling UnSerialize twice on one instance keeps
    /// the earlier entries.
    /// </summary>
    public List<AwardItemInfo> m_vecItem = new List<AwardItemInfo>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // The count is a single byte, which caps one message at 255 entries; a count of 0 leaves
        // the list empty.
        byte chestCount = pack.GetByte();

        for (int i = 0; i < chestCount; ++i)
        {
            AwardItemInfo itemInfo = new AwardItemInfo();
            // Each AwardItemInfo reads its own bytes from the same packet, so the entries must be
            // read one after another in stream order.
            itemInfo.UnSerialize(pack);

            m_vecItem.Add(itemInfo);
        }
    }
}

internal class S2CMsgResTurnCard : Wrapper
{
    public byte ucResult;
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // One byte; RetType names 0 as success and 1 as failure.
        ucResult = pack.GetByte();
    }

    public enum RetType : int
    {
        Rt_Sucess = 0,
        RT_Failed = 1
    }
}

/// <summary>
/// No payload in either direction.
/// </summary>
internal class C2SMsgBuyPVPCount : Wrapper
{

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        
    }
}

/// <summary>
/// No payload in either direction.
/// </summary>
internal class S2CMsgBuyPVPCount : Wrapper
{

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {

    }
}

internal class C2SMsgUpTreasureLevel_Req : Wrapper
{
    public byte m_ucTreasureID;

    public override void Serialize(Packet pack)
    {
        // Sends the treasure ID as one byte.
        pack.PutByte(m_ucTreasureID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

internal class S2CMsgUpTreasureLevel_Ret : Wrapper
{
    public byte m_ucTreasureID;
    public byte m_ucTreasureLevel;
    public uint m_uiGunSkillID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Reads ID and level as bytes, then the skill ID as a uint.
        m_ucTreasureID = pack.GetByte();
        m_ucTreasureLevel = pack.GetByte();
        m_uiGunSkillID = pack.GetUInt();
    }
}

internal class S2CMsgAddDrakTuntRandEctype : Wrapper
{
    public uint m_uiEctypeID1;
    public uint m_uiEctypeID2;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Two uints, the first ectype ID before the second.
        m_uiEctypeID1 = pack.GetUInt();
        m_uiEctypeID2 = pack.GetUInt();
    }
}

internal class C2SMsgReceiveCrusadeEctypeAward_Req : Wrapper
{
    public byte m_ucProgressID;

    public override void Serialize(Packet pack)
    {
        // Sends the progress ID as one byte.
        pack.PutByte(m_ucProgressID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

internal class C2SMsgCrusadeHurtMonsterBoold : Wrapper
{
    /// <summary>
    /// One hero entry: a byte ID and a uint amount, written as a pair.
    /// </summary>
    public struct CrusadeHeroHurtBlood
    {
        public byte ucHeroID;
        public uint uiHurtBlood;
    }
    /// <summary>
    /// The lengths match the loop bounds in Serialize, which always writes six monster values and
    /// four hero records; a shorter array throws IndexOutOfRangeException there, and extra elements
    /// are never sent.
    /// </summary>
    public uint[] m_uiHurtMonsterBlood = new uint[6];
    public CrusadeHeroHurtBlood[] m_stHeroHurt = new CrusadeHeroHurtBlood[4];

    /// <summary>
    /// Writes the six monster totals first, then four interleaved (byte ID, uint amount) pairs;
    /// slots that were never set still go out as zeros, since the struct elements default to 0.
    /// </summary>
    public override void Serialize(Packet pack)
    {
        for (int i = 0; i < 6; i++)
        {
            pack.PutUInt(m_uiHurtMonsterBlood[i]);
        }
        for (int i = 0; i < 4; i++)
        {
            pack.PutByte(m_stHeroHurt[i].ucHeroID);
            pack.PutUInt(m_stHeroHurt[i].uiHurtBlood);
        }
    }

    public override void UnSerialize(Packet pack)
    {
    }

}



internal class C2SMsgReceiveCrusadeProgressAward_Req : Wrapper
{
    public byte m_ucAwardType;
    public byte m_ucAwardIndex;

    public override void Serialize(Packet pack)
    {
        // Type first, then index, both single bytes.
        pack.PutByte(m_ucAwardType);
        pack.PutByte(m_ucAwardIndex);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

internal class S2CMsgReceiveCrusadeProgressAward_Ret : Wrapper
{
    public byte m_ucAwardType;
    public byte m_ucAwardIndex;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Reads back type and index in the same order as the request writes them.
        m_ucAwardType = pack.GetByte();
        m_ucAwardIndex = pack.GetByte();
    }


}

/// <summary>
/// No payload in either direction.
/// </summary>
public class CSMsgNotifyNewMail : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

/// <summary>
/// A list element rather than a standalone message: S2CMsgGetCrusadeRank_Ret calls its UnSerialize
/// once per entry on the shared packet.
/// </summary>
public class CrusadeRankData : Wrapper
{
    public uint m_uiPlayerID;
    public string m_strName;
    public byte m_ucHeadID;
    public byte m_ucFrameID;
    public byte m_ucProgress;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Reads player ID, name, head, frame and progress; the name string sits between the uint
        // and the three bytes.
        m_uiPlayerID = pack.GetUInt();
        m_strName = pack.GetString();
        m_ucHeadID = pack.GetByte();
        m_ucFrameID = pack.GetByte();
        m_ucProgress = pack.GetByte();
    }
}

public class C2SMsgGetCrusadeRank_Req : Wrapper
{
    public byte m_ucBeginIndex;
    public byte m_ucCount;

    public override void Serialize(Packet pack)
    {
        // Start index and count are one byte each, so both range from 0 to 255.
        pack.PutByte(m_ucBeginIndex);
        pack.PutByte(m_ucCount);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgGetCrusadeRank_Ret : Wrapper
{
    public List<CrusadeRankData> m_vecCrusadeRank = new List< CrusadeRankData>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // A ushort count (0 to 65535) followed by that many CrusadeRankData records back to back.
        // The list is appended to, not cleared, so it only holds this message's entries on a fresh
        // instance.
        ushort count = pack.GetUShort();
        for (int i = 0; i < count; i++)
        {
            CrusadeRankData reward = new CrusadeRankData();
            reward.UnSerialize(pack);

            m_vecCrusadeRank.Add(reward);
        }
    }

 
}

public class CSMsgNotifyShowMsg : Wrapper
{
    public ushort m_usResultID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // A single ushort result.
        m_usResultID = pack.GetUShort();
    }
}

public class CSMsgRequestRegister : Wrapper
{
    public byte m_ucHeroID;
    public byte[] m_szName;

    public override void Serialize(Packet pack)
    {
        // The hero ID byte goes out before the name bytes.
        pack.PutByte(m_ucHeroID);
        pack.PutBytes(m_szName);
    }

    public override void UnSerialize(Packet pack)
    {
        m_szName = pack.GetBytes(m_szName);
    }
}

public class CSMsgResponseRegister : Wrapper
{
    public ushort m_usResultID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // A single ushort result.
        m_usResultID = pack.GetUShort();
    }
}

/// <summary>
/// No payload in either direction.
/// </summary>
public class CSMsgReqEquipMoneys : Wrapper
{
    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {

    }
}

/// <summary>
/// No payload in either direction.
/// </summary>
public class CSMsgReqDrawInfo : Wrapper
{
    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgResLuckDrawInfo : Wrapper
{
    public byte m_ucNormalFreeCount;
    public uint m_uiNormalFreeLastTime;
    public uint m_uiGoldFreeLastTIme;
    public byte m_ucGoldNextLuckyCnt;
    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        // Reads the free count byte, two uint times, then the lucky count byte, in that order.
        m_ucNormalFreeCount = pack.GetByte();
        m_uiNormalFreeLastTime = pack.GetUInt();
        m_uiGoldFreeLastTIme = pack.GetUInt();
        m_ucGoldNextLuckyCnt = pack.GetByte();
    }
}


public class CSMsgReqLuckDraw : Wrapper
{
    public byte m_ucDrawID;
    public bool m_bFree;
    public override void Serialize(Packet pack)
    {
        // Sends the draw ID byte, then the free flag through PutBool.
        pack.PutByte(m_ucDrawID);
        pack.PutBool(m_bFree);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgResLuckDraw : Wrapper
{
    public byte m_ucResult;
    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        // A single result byte.
        m_ucResult = pack.GetByte();
    }
}

public class C2SReqSaveRookieStep : Wrapper
{
    public byte m_ucRookieStep;
    public override void Serialize(Packet pack)
    {
        // The step is one byte, so it ranges from 0 to 255.
        pack.PutByte(m_ucRookieStep);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

/// <summary>
/// No payload in either direction.
/// </summary>
public class CSMsgRequestHunterInfo : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

/// <summary>
/// No payload in either direction.
/// </summary>
public class CSMsgRequestHunterRefresh : Wrapper
{
    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
    }


}

public class CSMsgResponseHunterInfo : Wrapper
{
    public byte ucRefreshTimes; //猎场刷新次数
    public byte ucHunterLevel; //猎场等级
    public uint uiHunterExp; //猎场Exp
    /// <summary>
    /// Only appended to, three entries per UnSerialize call.
    /// </summary>
    public List<HunterEctypeInfo> hunterEctypeInfo = new List<HunterEctypeInfo>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        ucRefreshTimes = pack.GetByte();
        ucHunterLevel = pack.GetByte();
        uiHunterExp = pack.GetUInt();

        // Fixed count with no length prefix in the stream: exactly three HunterEctypeInfo records
        // are read after the header fields, so the packet must hold exactly three or the later
        // reads drift.
        for (int i = 0; i < 3; ++i)
        {
            HunterEctypeInfo data = new HunterEctypeInfo();
            data.UnSerialize(pack);

            hunterEctypeInfo.Add(data);
        }
    }
}

public class CSMsgResponseHunterRefresh : Wrapper
{
    public List<HunterEctypeInfo> hunterEctypeInfo = new List<HunterEctypeInfo>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {

        // Carries only the three entries, with none of the refresh count, level or exp that
        // CSMsgResponseHunterInfo reads before them; the same fixed count of three applies.
        for (int i = 0; i < 3; ++i)
        {
            HunterEctypeInfo data = new HunterEctypeInfo();
            data.UnSerialize(pack);

            hunterEctypeInfo.Add(data);
        }
    }
}
