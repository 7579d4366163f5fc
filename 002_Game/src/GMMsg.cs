/*
 * Marshals the wrapped byte array as an inline 32-byte block with no padding.
 */
using UnityEngine;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
struct GMMsg
{
    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 32)]
    byte[]               bytes;

    public GMMsg(byte[] arg)
    {
        bytes = arg;
    }
}
