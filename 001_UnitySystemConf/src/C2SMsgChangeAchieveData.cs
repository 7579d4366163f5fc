/*
 * Packed struct holding one byte type and one int count, five bytes long with no padding.
 */
using UnityEngine;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
struct C2SMsgChangeAchieveData
{
    byte ucAchieveType;

    int uiChangeNum;

    public C2SMsgChangeAchieveData(byte ucAchieveType, int uiChangeNum)
    {
        this.ucAchieveType = ucAchieveType;
        this.uiChangeNum = uiChangeNum;
    }
};
