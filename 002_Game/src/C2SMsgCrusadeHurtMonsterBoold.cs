/*
 * Sends damage totals for a crusade fight: six monster damage values first, then four hero
 * entries, each an ID byte followed by a damage uint.
 */
using UnityEngine;

internal class C2SMsgCrusadeHurtMonsterBoold : Wrapper
{
    public struct CrusadeHeroHurtBlood
    {
        public byte ucHeroID;
        public uint uiHurtBlood;
    }
	
	public CrusadeHeroHurtBlood[] m_stHeroHurt = new CrusadeHeroHurtBlood[4];
    public uint[] m_uiHurtMonsterBlood = new uint[6];

    public C2SMsgCrusadeHurtMonsterBoold()
    {
    }

    /// <summary>
    /// The loop bounds of 6 and 4 match the array sizes allocated above; replacing either array
    /// with a shorter one makes this throw.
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
