//**************************表格说明****************************
/*
 * int[di]和Int[di]为表格中可引用的头
 * data_index[di]为解析表格字段所用的索引
*/
//**************************************************************

public class CData_UnionBattlePointReward_Element
{
	public int	m_RewardID;//礼包ID
	public int	m_NeedUnionBattlePoint;//需求联盟战功
	/// <summary>
	/// The four reward arrays are each read with GetIntAry1 and written with PutIntAry1; their
	/// layout inside the packet is set by those Packet methods.
	/// </summary>
	public int[]	m_RewardItem1;
	public int[]	m_RewardItem2;
	public int[]	m_RewardItem3;
	public int[]	m_RewardItem4;
	
	/// <summary>
	/// Starts as true, so an element counts as valid only after SetError(false) is called on it.
	/// </summary>
	public bool m_bError = true;
	public bool GetError() { return m_bError;}//是否有效
	public void SetError( bool bError ) { m_bError = bError; }//设置是否有效
	/// <summary>
	/// Reads two ints and then the four arrays, the same order Serialize writes them. Both methods
	/// have to change together.
	/// </summary>
	public void UnSerialize( Packet sPack )
	{
		m_RewardID = sPack.GetInt();
		m_NeedUnionBattlePoint = sPack.GetInt();
		m_RewardItem1 = sPack.GetIntAry1();
		m_RewardItem2 = sPack.GetIntAry1();
		m_RewardItem3 = sPack.GetIntAry1();
		m_RewardItem4 = sPack.GetIntAry1();
	}

	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt( m_RewardID );
		sPack.PutInt( m_NeedUnionBattlePoint );
		sPack.PutIntAry1( m_RewardItem1 );
		sPack.PutIntAry1( m_RewardItem2 );
		sPack.PutIntAry1( m_RewardItem3 );
		sPack.PutIntAry1( m_RewardItem4 );
	}
	
}
