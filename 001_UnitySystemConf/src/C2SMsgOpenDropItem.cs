/*
 * Packed struct holding one int drop-item ID, four bytes long.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
struct C2SMsgOpenDropItem
{
    int m_uiDropItemID;

    public C2SMsgOpenDropItem(int uiDropItemID)
    {
        m_uiDropItemID = uiDropItemID;
    }
};
