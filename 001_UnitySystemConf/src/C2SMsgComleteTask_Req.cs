/*
 * Packed struct holding a single int task ID, four bytes long.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
struct C2SMsgComleteTask_Req
{
    int m_uiTaskID;

    public C2SMsgComleteTask_Req(int uiTaskID)
    {
        m_uiTaskID = uiTaskID;
    }
}
