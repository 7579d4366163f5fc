/*
 * Holds one star-reward row of ints and two int arrays, and moves it to and from a Packet.
 * Serialize and UnSerialize must keep one fixed field order in step. m_bError starts true until
 * SetError(false) clears it.
 */
using UnityEngine;
public class CData_EctypeStarReward_Element
{
	public int m_ID;
	public int m_MapID;
	public int m_MapDifficulty;
	public int m_Index;
	public int m_StarNum;
	public int m_CoinReward;
	public int m_DiamondReward;
	/// <summary>
	/// These are variable-length arrays, written with PutIntAry1 and read with GetIntAry1 between
	/// the fixed ints, so their position in the order matters as much as the ints'.
	/// </summary>
	public int[] m_ItemReward1;
	public int[] m_ItemReward2;
	public int m_RandomAward;

	public bool 	GetError()
	{
		return m_bError;
	}

	public void    SetError(bool bError)
	{
		m_bError = bError;
	}

	public void UnSerialize( Packet sPack )
	{
		m_ID = sPack.GetInt();
		m_MapID = sPack.GetInt();
		m_MapDifficulty = sPack.GetInt();
		m_Index = sPack.GetInt();
		m_StarNum = sPack.GetInt();
		m_CoinReward = sPack.GetInt();
		m_DiamondReward = sPack.GetInt();
		m_ItemReward1 = sPack.GetIntAry1();
		m_ItemReward2 = sPack.GetIntAry1();
		m_RandomAward = sPack.GetInt();
	}

	public void Serialize( ref Packet sPack )
	{
		sPack.PutInt(m_ID);
		sPack.PutInt(m_MapID);
		sPack.PutInt(m_MapDifficulty);
		sPack.PutInt(m_Index);
		sPack.PutInt(m_StarNum);
		sPack.PutInt(m_CoinReward);
		sPack.PutInt(m_DiamondReward);
		sPack.PutIntAry1(m_ItemReward1);
		sPack.PutIntAry1(m_ItemReward2);
		sPack.PutInt(m_RandomAward);
	}

	public bool m_bError = true;
};
