/*
 * Packed struct wrapping a byte array that is marshalled as exactly 32 bytes.
 */
using System.Runtime.InteropServices;


[StructLayout(LayoutKind.Sequential, Pack = 1)]
struct GMMsg {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    byte []bytes;
    public GMMsg(byte []arg){bytes = arg;}
};
