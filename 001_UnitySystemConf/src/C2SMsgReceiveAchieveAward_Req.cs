/*
 * Packed struct holding a single byte achievement type, one byte long.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
struct C2SMsgReceiveAchieveAward_Req
{
    byte ucAchieveType;

    public C2SMsgReceiveAchieveAward_Req(byte ucAchieveType)
    {
        this.ucAchieveType = ucAchieveType;
    }
};
