/*
 * Message bodies for selling items, world notices, fatigue purchase and mail. Sell requests write
 * item IDs and counts. The world notice reads a type, a name, three values and a text. The
 * get-mail response builds a CMailData of CMail records from the packet, and also gives each
 * record a read flag and the local account ID that are set here rather than read.
 */
using System.Text;

class C2SMsgSellItem : Wrapper
{
	public uint m_uiItemID;		//卖出物品的id
    public ushort m_usItemNum;

    public override void Serialize(Packet pack)
	{
        pack.PutUInt(m_uiItemID);
        pack.PutUShort(m_usItemNum);
    }
	public override void UnSerialize(Packet pack)
	{
	}
}

class C2SMsgSellSomeItem : Wrapper
{
	public uint[] m_uiItems = new uint[10];

	public override void Serialize(Packet pack)
	{
        // Exactly ten item IDs are always written, so m_uiItems must keep at least ten slots;
        // unused ones go out as their current value, 0 by default.
        for(int i=0;i<10;i++)
        {
            pack.PutUInt(m_uiItems[i]);
        }
    }
	public override void UnSerialize(Packet pack)
	{
	}
}

class CWorldNotice : Wrapper
{
	public byte m_ucNoticeType;					// 消息类型, ACTION_NOTICETYPE
	public string m_szSrcName;					// 玩家名字

	public uint[] m_uiValue = new uint[3];		// 炼制之紫色标题得到的英雄
	public string m_strContent;		//新内容，book

	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
        // The layout is type, name, three fixed uints, then content, so m_uiValue must keep its
        // three slots.
        m_ucNoticeType = pack.GetByte();
        m_szSrcName = pack.GetString();
        m_uiValue[0] = pack.GetUInt();
        m_uiValue[1] = pack.GetUInt();
        m_uiValue[2] = pack.GetUInt();

        m_strContent = pack.GetString();
    }
}



class C2SMsgBuyFatigue_Req : Wrapper
{
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
	}
}
class CSMsgReqGetMail : Wrapper
{
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
	}
}

public class SCMsgResponseGetMail : Wrapper
{
	public byte MailNum;			//包含邮件的数量
	public byte m_usResultID;		//操纵结果
	public CMailData m_stAllMailData;	//个人邮箱里包含邮件的数量及邮件的内容

	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
		// Unlike the delete response, parsing continues whatever this result byte holds.
		m_usResultID = pack.GetByte();
		m_stAllMailData = new CMailData();
		// The count is a single byte, so there are at most 255 mails, and the byte loop index
		// stays in range because it stops one below MailNum.
		MailNum = pack.GetByte();
        m_stAllMailData.m_arrMails = new CMail[MailNum];

        for (byte i = 0; i < MailNum; ++i)
        {
            m_stAllMailData.m_arrMails[i] = new CMail();

        }
        for (byte i = 0; i < MailNum; ++i)
        {
            m_stAllMailData.m_arrMails[i].m_uiMailID = pack.GetUInt();
            m_stAllMailData.m_arrMails[i].m_uiSenderID = pack.GetUInt();
            m_stAllMailData.m_arrMails[i].m_uirecverID = pack.GetUInt();
            m_stAllMailData.m_arrMails[i].m_uiCreateTime = pack.GetUInt();
            m_stAllMailData.m_arrMails[i].m_iDiamondMoney = pack.GetInt();
            m_stAllMailData.m_arrMails[i].m_iCoinMoney = pack.GetInt();
            m_stAllMailData.m_arrMails[i].m_iMedalMoney = pack.GetInt();
            m_stAllMailData.m_arrMails[i].m_iBattleMoney = pack.GetInt();
            // Each mail carries exactly three attachment slots, read as interleaved pairs of a
            // uint item ID and a ushort count.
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
            // Neither value comes from the packet: every parsed mail starts unread and is tagged
            // with the current SystemData.uID.
            m_stAllMailData.m_arrMails[i].m_bIsRead = false;
            m_stAllMailData.m_arrMails[i].m_uiUserID = UnitySystemConf.SystemData.uID;
        }
       
	}
}
class CSMsgDeleteMail : Wrapper
{
	 public uint m_uiMailID;		//邮件的号码

	public override void Serialize(Packet pack)
	{
        pack.PutUInt(m_uiMailID);
        
	}
	public override void UnSerialize(Packet pack)
	{
	}
}

public class CMail : Wrapper
{
	public uint m_uiMailID;				//邮件的ID
	public uint m_uiSenderID;			//发送者的ID
	public uint m_uirecverID;			//接受者的ID
	public uint m_uiCreateTime;			//邮件的创建时间
	public int m_iDiamondMoney;		//附件的元宝
	public int m_iCoinMoney;			//附件的金钱
	public int m_iMedalMoney;			//附件的奖牌
	public int m_iBattleMoney;			//附件的兵符
	/// <summary>
	/// Both attachment arrays stay null until the get-mail response allocates them with three slots
	/// each.
	/// </summary>
	public uint[] m_uiItemID;		//附件的物品ID
	public ushort[] m_usItemNum;		//附加物品数量
	public string m_szTitle;		//邮件主题
	public string m_szContent;		//邮件内容
	public uint m_uiLiveTime;			//邮件的有效时间
	public bool m_bIsRead;
	public uint m_uiUserID;
	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
	}
}
