/*
 * Reads chat horn broadcasts into arrays of CHornInfo. CHornInfo only holds the data; its own
 * Serialize and UnSerialize do nothing, and both notify messages fill its fields directly. Each
 * message reads a ushort count, constructs every entry first, then reads each entry's fields in a
 * fixed order. CSMsgNotifyHorn2 reads the same nine fields plus a union ID and union name per
 * entry. Parsing one message with the other class would shift every later read.
 */
using System;
using System.Text;


class CHornInfo : Wrapper
{

    public byte m_ucSrcLvl;    //等级               
    public byte m_ucSrcVIP;    //VIP等级                            

    public byte m_ucFlag1;
    public byte m_ucFlag2;
    public uint m_uiTalkID;     //说话者id
    public uint m_uiSrcAccountID;    //id                   
    public string m_szSrcName;    //名字                                       
    /// <summary>
    /// This length arrives as its own field ahead of the content. The content string is still read
    /// by GetString, not by this length.
    /// </summary>
    public UInt16 m_usContentLen;//喇叭内容长度
    public string m_szContent;

    public uint m_uiUnionID;
    public string m_unionName;


    public CHornInfo()
    {

    }

    public override void Serialize(Packet pack)
    {

    }

    /// <summary>
    /// Empty: CSMsgNotifyHorn and CSMsgNotifyHorn2 assign these fields themselves.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {

    }
}

class CSMsgNotifyHorn : Wrapper
{
    public UInt16 m_usHornNum;
    public CHornInfo[] m_astHornInfo;
    public CSMsgNotifyHorn()
    {
        
    }

    public override void Serialize(Packet pack)
    {
        
    }

    public override void UnSerialize(Packet pack)
    {
        m_usHornNum = pack.GetUShort();
        // A count of 0 gives an empty array, and nothing more is read.
        m_astHornInfo = new CHornInfo[m_usHornNum];
        for (int i = 0; i < m_usHornNum; i++)
        {
            // Every slot is constructed before the read loop, which assigns fields without
            // allocating.
            m_astHornInfo[i] = new CHornInfo();
        }
        for (UInt16 i = 0; i < m_usHornNum; i++)
        {
            m_astHornInfo[i].m_ucSrcLvl = pack.GetByte();
            m_astHornInfo[i].m_ucSrcVIP = pack.GetByte();
            m_astHornInfo[i].m_ucFlag1 = pack.GetByte();
            m_astHornInfo[i].m_ucFlag2 = pack.GetByte();
            m_astHornInfo[i].m_uiTalkID = pack.GetUInt();
            m_astHornInfo[i].m_uiSrcAccountID = pack.GetUInt();
            m_astHornInfo[i].m_szSrcName = pack.GetString();
            m_astHornInfo[i].m_usContentLen = pack.GetUShort();
            m_astHornInfo[i].m_szContent = pack.GetString();
        }
    }
}

/************************角色说话***************************************/
class CSMsgNotifyHorn2 : Wrapper
{
    public UInt16 m_usHornNum;
    public CHornInfo[] m_astHornInfo;
    public CSMsgNotifyHorn2()
    {

    }

    public override void Serialize(Packet pack)
    {

    }

    public override void UnSerialize(Packet pack)
    {
        m_usHornNum = pack.GetUShort();
        m_astHornInfo = new CHornInfo[m_usHornNum];
        for (int i = 0; i < m_usHornNum; i++)
        {
            m_astHornInfo[i] = new CHornInfo();
        }
        for (UInt16 i = 0; i < m_usHornNum; i++)
        {
            m_astHornInfo[i].m_ucSrcLvl = pack.GetByte();
            m_astHornInfo[i].m_ucSrcVIP = pack.GetByte();
            m_astHornInfo[i].m_ucFlag1 = pack.GetByte();
            m_astHornInfo[i].m_ucFlag2 = pack.GetByte();
            m_astHornInfo[i].m_uiTalkID = pack.GetUInt();
            m_astHornInfo[i].m_uiSrcAccountID = pack.GetUInt();
            m_astHornInfo[i].m_szSrcName = pack.GetString();
            m_astHornInfo[i].m_usContentLen = pack.GetUShort();
            m_astHornInfo[i].m_szContent = pack.GetString();
            // Union ID and union name come only in this variant, after the content string of each
            // entry.
            m_astHornInfo[i].m_uiUnionID = pack.GetUInt();
            m_astHornInfo[i].m_unionName = pack.GetString();
        }
    }
}
