/*
 * Outbound use-item request that writes the hero id byte, then the item id and the use count;
 * nothing is read back.
 */
using UnityEngine;

class C2SMsgUseItem : Wrapper
{
    public byte			 m_ucHeroID;
	public uint			 m_uiItemID;
	public ushort		 m_usUseCount;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucHeroID);
		pack.PutUInt(m_uiItemID);
		pack.PutUInt(m_usUseCount);
    }

    public override void UnSerialize(Packet pack)
    {
        
    }
};
