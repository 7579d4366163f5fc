/*
 * Fixed-layout client-to-server message bodies for achievements, drop items and tasks. Pack=1
 * removes padding, so each struct marshals to exactly its fields in declaration order.
 */
using System.Runtime.InteropServices;

/// <summary>
/// With Pack=1 this struct marshals to 5 bytes: the type byte, then the 4-byte count, with no
/// 3-byte gap between them.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
struct C2SMsgChangeAchieveData
{
    byte ucAchieveType;
    int  uiChangeNum;

    public C2SMsgChangeAchieveData(byte ucAchieveType, int uiChangeNum) 
    {
        this.ucAchieveType = ucAchieveType;
        this.uiChangeNum = uiChangeNum;
    }
}

[StructLayout(LayoutKind.Sequential, Pack=1)]
struct C2SMsgOpenDropItem
{
    int m_uiDropItemID;

    public C2SMsgOpenDropItem(int uiDropItemID)
    {
        m_uiDropItemID = uiDropItemID;
    }
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
struct C2SMsgReceiveAchieveAward_Req
{
    byte ucAchieveType;

    public C2SMsgReceiveAchieveAward_Req(byte ucAchieveType)
    {
        this.ucAchieveType = ucAchieveType;
    }
};

[StructLayout(LayoutKind.Sequential, Pack=1)]
struct C2SMsgComleteTask_Req
{
    int m_uiTaskID;

    public C2SMsgComleteTask_Req(int uiTaskID) 
    {
        m_uiTaskID = uiTaskID;
    }
};
