/// <summary>
/// Pet and gun messages. C2SMsgReqOpenPet, C2SMsgReqSetPet and CSMsgRequestUpGun each write a
/// single ID byte, and CSMsgRequestPetInfo has no body. The replies read a result byte, one pet's
/// ID and level, a full pet list, or a gun ID with a skill ID.
/// </summary>
public class C2SMsgReqOpenPet : Wrapper
{
    public byte m_ucPetID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucPetID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgResOpenPet : Wrapper
{
    public byte m_ucResult;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
    }
}

public class C2SMsgReqSetPet : Wrapper
{
    public byte m_ucPetID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucPetID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class S2CMsgNotifyPetInfo : Wrapper
{
    public byte m_ucPetID;
    public byte m_ucPetLv;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucPetID = pack.GetByte();
        m_ucPetLv = pack.GetByte();
    }
}

public class CSMsgRequestPetInfo : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CCSMsgResponsePetInfo : Wrapper
{
    /// <summary>
    /// A plain holder, not a Wrapper; the enclosing UnSerialize fills its fields inline.
    /// </summary>
    public class PetInfo
    {
        public byte m_ucPetID;
        public byte m_ucPetLevel;
        public uint m_uiPetExp;
    }

    public byte m_ucPet;
    public PetInfo[] m_vecPet;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucPet = pack.GetByte();
        // The array is sized from a ushort count read straight off the packet, so it holds up to
        // 65535 entries. A count of 0 gives an empty array, while before UnSerialize runs the
        // field is null.
        m_vecPet = new PetInfo[pack.GetUShort()];
        for (int itor = 0; itor < m_vecPet.Length; itor++)
        {
            m_vecPet[itor] = new PetInfo();
            // Each entry is an ID byte, a level byte and an experience uint, in that order.
            m_vecPet[itor].m_ucPetID = pack.GetByte();
            m_vecPet[itor].m_ucPetLevel = pack.GetByte();
            m_vecPet[itor].m_uiPetExp = pack.GetUInt();
        }
    }
}

public class CSMsgRequestUpGun : Wrapper
{
    public byte m_ucGunID;

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucGunID);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}

public class CSMsgResponseUpGun : Wrapper
{
    public byte m_ucGunID;
    public uint m_uiSkillID;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucGunID = pack.GetByte();
        m_uiSkillID = pack.GetUInt();
    }
}
