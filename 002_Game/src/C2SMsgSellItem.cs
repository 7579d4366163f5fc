/// <summary>
/// C2SMsgSellItem
/// </summary>
class C2SMsgSellItem : Wrapper
{
    public uint m_uiItemID;
    public ushort m_usItemNum;

    public C2SMsgSellItem()
    {
    }

    public override void Serialize(Packet pack)
    {
        // The body is six bytes: a 4-byte item ID, then a 2-byte count, so one sale can carry at
        // most 65535 of the item.
        pack.PutUInt(m_uiItemID);
        pack.PutUShort(m_usItemNum);
    }

    public override void UnSerialize(Packet pack)
    {
    }
}


/// <summary>
/// C2SMsgSellSomeItem
/// </summary>
class C2SMsgSellSomeItem : Wrapper
{
    public uint[] m_uiItems = new uint[10];

    public C2SMsgSellSomeItem()
    {
    }

    public override void Serialize(Packet pack)
    {
        // Always writes all ten slots, 40 bytes in all. Slots the caller left unset go out as 0,
        // the array's default.
        for (int i = 0; i < 10; i++)
        {
            pack.PutUInt(m_uiItems[i]);
        }
    }

    public override void UnSerialize(Packet pack)
    {
    }
}
