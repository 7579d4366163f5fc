/// <summary>
/// 领取开服七天活动奖励
/// filename : LZB.Pack.ReqSevenDayMsg
/// </summary>
using System.Runtime;
using UnityEngine;


/* 请求结构 */
public class C2SMsgReqSevenDay : Wrapper
{
	/// <summary>
	/// The request is three bytes in field order: day, reward type, then achievement type.
	/// </summary>
	public byte m_ucDay;
	public byte m_ucRewardType;
	public byte m_ucAchieveType;
    public C2SMsgReqSevenDay() { }

    // 封包
    public override void Serialize(Packet pack)
    {
		pack.PutByte(m_ucDay);
		pack.PutByte(m_ucRewardType);
		pack.PutByte(m_ucAchieveType);
    }

    // 解包
    public override void UnSerialize(Packet pack)
    {

    }

}

/* 应答结构 */
public class S2CMsgResSevenDay : Wrapper
{
	public enum RetType 
	{
		/// <summary>
		/// Only the success code 0 is named; any other result byte has no enum member.
		/// </summary>
		Ret_Success = 0,
	}

    public byte m_ucResult; 

    public S2CMsgResSevenDay() { }

    // 封包
    public override void Serialize(Packet pack)
    {

    }

    // 解包
    public override void UnSerialize(Packet pack)
    {
       // The reply is this single result byte.
       m_ucResult = pack.GetByte();
    }
}
