/*
 * Messages for the mailbox. The get request has an empty body, and its response builds a CMailData
 * whose m_arrMails holds one CMail per mail. The response reads a result byte and a byte mail
 * count, then each mail's fixed fields. Two CMail fields are set locally rather than read: the
 * read flag is always false and the user ID is stamped from SystemData.uID. CSMsgDeleteMail sends
 * a mail ID, and the server's answer is parsed by SCMsgResponseDelMail.
 */
using System.Text;

/// <summary>
/// CSMsgReqGetMail
/// </summary>
class CSMsgReqGetMail : Wrapper
{
    public CSMsgReqGetMail()
    {
        
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

/// <summary>
/// SCMsgResponseGetMail
/// </summary>
public class SCMsgResponseGetMail : Wrapper
{
    public byte MailNum;
    public byte m_usResultID;
    public CMailData m_stAllMailData = null;


    public SCMsgResponseGetMail()
    {
        
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Parsing goes on whatever this result holds, unlike the delete reply, which stops on
        // failure.
        m_usResultID = pack.GetByte();
        m_stAllMailData = new CMailData();
        // The mail count is a byte, so one response carries at most 255 mails.
        MailNum = pack.GetByte();
        m_stAllMailData.m_arrMails = new CMail[MailNum];
        for (int i = 0; i < MailNum; i++)
        {
            // All CMail objects are created before the read loop fills them.
            m_stAllMailData.m_arrMails[i] = new CMail();
        }
        for (byte i = 0; i < MailNum; i++)
        {
            m_stAllMailData.m_arrMails[i].m_uiMailID = pack.GetUInt();
            m_stAllMailData.m_arrMails[i].m_uiSenderID = pack.GetUInt();
            m_stAllMailData.m_arrMails[i].m_uirecverID = pack.GetUInt();
            m_stAllMailData.m_arrMails[i].m_uiCreateTime = pack.GetUInt();
            m_stAllMailData.m_arrMails[i].m_iDiamondMoney = pack.GetInt();
            m_stAllMailData.m_arrMails[i].m_iCoinMoney = pack.GetInt();
            m_stAllMailData.m_arrMails[i].m_iMedalMoney = pack.GetInt();
            m_stAllMailData.m_arrMails[i].m_iBattleMoney = pack.GetInt();
            // Exactly three attachment slots. On the wire each slot is a uint ID followed by a
            // ushort count, so the slots take 18 bytes. With the 32 bytes of IDs, time and money
            // and the 4-byte live time, that makes 54 fixed bytes per mail before the two strings.
            m_stAllMailData.m_arrMails[i].m_uiItemID = new uint[3];
            m_stAllMailData.m_arrMails[i].m_usItemNum = new ushort[3];
            m_stAllMailData.m_arrMails[i].m_uiItemID[0] = pack.GetUInt();
            m_stAllMailData.m_arrMails[i].m_usItemNum[0] = pack.GetUShort();
            m_stAllMailData.m_arrMails[i].m_uiItemID[1] = pack.GetUInt();
            m_stAllMailData.m_arrMails[i].m_usItemNum[1] = pack.GetUShort();
            m_stAllMailData.m_arrMails[i].m_uiItemID[2] = pack.GetUInt();
            m_stAllMailData.m_arrMails[i].m_usItemNum[2] = pack.GetUShort();
            m_stAllMailData.m_arrMails[i].m_uiLiveTime = pack.GetUInt();
            m_stAllMailData.m_arrMails[i].m_szTitle = pack.GetString();
            m_stAllMailData.m_arrMails[i].m_szContent = pack.GetString();
            // Not sent by the server: every freshly received mail starts unread.
            m_stAllMailData.m_arrMails[i].m_bIsRead = false;
            // Tags each mail with the local account ID, taken from global state rather than the
            // packet.
            m_stAllMailData.m_arrMails[i].m_uiUserID = UnitySystemConf.SystemData.uID;
        }
    }
}

/// <summary>
/// CSMsgDeleteMail
/// </summary>
class CSMsgDeleteMail : Wrapper
{
    public uint m_uiMailID;
    public CSMsgDeleteMail()
    {
    }

    public override void Serialize(Packet pack)
    {
        // The body is only the 4-byte ID of the mail to delete.
        pack.PutUInt(m_uiMailID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}


/// <summary>
///Others.MailDataClass
/// </summary> 
public class CMail : Wrapper
{
    public uint m_uiMailID;
    public uint m_uiSenderID;
    public uint m_uirecverID;
    public uint m_uiCreateTime;
    public int m_iDiamondMoney;
    public int m_iCoinMoney;
    public int m_iMedalMoney;
    public int m_iBattleMoney;
    /// <summary>
    /// These arrays stay null until SCMsgResponseGetMail creates them with three entries each.
    /// </summary>
    public uint[] m_uiItemID;
    public ushort[] m_usItemNum;
    public string m_szTitle;
    public string m_szContent;
    public uint m_uiLiveTime;
    public bool m_bIsRead;
    public uint m_uiUserID;


    public CMail()
    {
        
    }

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
