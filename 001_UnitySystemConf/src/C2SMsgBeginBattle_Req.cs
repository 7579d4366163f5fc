/*
 * The struct uses a packed sequential layout with no padding: 10 hero bytes, two ints and one
 * byte, 19 bytes in all.
 */
using UnityEngine;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
struct C2SMsgBeginBattle_Req
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
    public byte[] m_HeroList;
    public int m_uiAngerID;
    public int m_uiPassID;
	public byte m_ucHeroSoulID;

    public C2SMsgBeginBattle_Req(byte[] list, int angerID, int passID, byte heroSoulID)
    {
        m_HeroList = list;
        m_uiAngerID = angerID;
        m_uiPassID = passID;
        m_ucHeroSoulID = heroSoulID;
    }
};
