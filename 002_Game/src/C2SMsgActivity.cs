/*
 * Pairs an activity request, which writes a type and a position as two unsigned shorts, with a
 * reply that reads back type, position and a result ID in that order. The nested enums give
 * numbered names for results, day and permanent slots, and activity types. Each class fills only
 * one direction and leaves the other method empty.
 */
using UnityEngine;

public class C2SMsgActivity : Wrapper
{
    public ushort m_usType;
    public ushort m_usPos;
  
    public C2SMsgActivity ()
    {
    }

    /// <summary>
    /// Field order is the wire layout: type first, then position.
    /// </summary>
    public override void Serialize (Packet pack)
    {
        pack.PutUShort (m_usType);
        pack.PutUShort (m_usPos);
    }

    public override void UnSerialize (Packet pack)
    {
    }
}

public class S2CMsgActivity : Wrapper
{
    public ushort m_usType;
    public ushort m_usPos;
    public ushort m_usResultID;

    public S2CMsgActivity ()
    {

    }

    public override void Serialize (Packet pack)
    {
    }

    public override void UnSerialize (Packet pack)
    {
        // Each GetUShort takes the next value from the packet, so type, position and result must
        // be read in this order.
        m_usType = pack.GetUShort ();
        m_usPos = pack.GetUShort ();
        m_usResultID = pack.GetUShort ();
    }
    
    /// <summary>
    /// Numbering starts at zero for success, so ACT_RES_NOCHANCE is 2 and ACT_RES_NOCONDITION is
    /// 12.
    /// </summary>
    public enum ActRes
    {
        AR_Sucess,
        AR_Failed,
        ACT_RES_NOCHANCE,           //机会已用完
        ACT_RES_NOMONTHCARD,        //月卡才能领取
        ACT_RES_NORECHARGED,        //没有充值不能领取
        ACT_RES_NOVIPLVL,           //VIP等级过低
        ACT_RES_WRONGTIME,          //时间不对
        ACT_RES_NOCASH,             //现金不足
        ACT_RES_NOACCLVL,           //账户等级过低
        ACT_RES_NOGOLD,             //礼券不足
        ACT_RES_NOECTYPE,           //副本ID不对
        ACT_RES_NORIGHT,            //无权进行该活动
        ACT_RES_NOCONDITION,        //不满足条件       
    }

    public enum ActWeek
    {
        WEEK_VIP=0,
    }

    public enum ActDay
    {
        DAY_SMC = 0,                //每天免费领取礼券
        DAY_BMC,                    //每天首次领取绑券
        DAY_CASH,                   //每天充值
        /// <summary>
        /// Explicit values leave gaps: DAY_CASH is 2, and the next named entry jumps to 8.
        /// </summary>
        DAY_CONSUME = 8,            //每日消费礼券
        DAY_FATIGUE = 13,           //换算疲劳值
    }


    /// <summary>
    /// Ranges are start and end pairs: VIP packs run 1 to 15, AF_FoundAction is 16, its packs run
    /// 17 to 24, and cash-count entries run 25 to 36.
    /// </summary>
    public enum ActForever
    {
        AR_FirstCash = 0,
        AR_VIP_PackStart,
        AF_VIP_PackEnd = 15,
        AF_FoundAction,
        AF_FoundAction_PackStart,
        AF_FoundAction_PackEnd = 24,
        AF_CashCount_Start,
        AF_CashCount_End = 36,
    }


    /// <summary>
    /// Numbering starts at 1, so AT_vipweek is 11; the seven-day entries restart at 101 and run to
    /// 107.
    /// </summary>
    public enum ActType
    {
        AT_cash = 1,            //领取现金
        AT_smc,                 //领取礼券
        AT_bmc,                 //领取绑券
        AT_firstcash,           //首充额外赠送
        AT_vippack,             //VIP礼包
        AT_foundation,          //开服基金    
        AT_cashcount,           //充值获取现金
        AT_daycash,             //每日充值额度
        AT_dayconsume,          //每日消费
        AT_dayfatigue,          //疲劳值
        AT_vipweek, //VIP周卡
        AT_sevenday1 = 101,           //七日循环1
        AT_sevenday2,
        AT_sevenday3,
        AT_sevenday4,
        AT_sevenday5,
        AT_sevenday6,
        AT_sevenday7,
    }
}
