/*
 * Fixed-layout structs, not Wrapper messages: the first is byte-packed around one private floor
 * byte set by its constructor; the second pairs an int damage value with hero entries.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
struct C2SMsgReceiveBossTowerAward_Req
{
	// 领取BOSS塔奖励
	private byte m_ucBossTowerFloor;//领取Boss塔层数
	public C2SMsgReceiveBossTowerAward_Req(byte bossTowerFloor)
	{ 
		m_ucBossTowerFloor = bossTowerFloor;
	}
}


struct C2SMsgBossTowerReduceHP
{
	public int						m_uiBossReduceHP;                                                   // 玩家造成BOSS的伤害值
	/// <summary>
	/// Marshalled inline as exactly 5 elements.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
	public BossTowerHeroInfo[]		m_HeroReduceHP;		// 角色
	
	public C2SMsgBossTowerReduceHP(int bossHP, BossTowerHeroInfo[] heroHP)
	{ 
		m_uiBossReduceHP = bossHP;
		m_HeroReduceHP = heroHP;
	}
};
