/*
 * Implements a growable byte buffer for encoding and decoding messages. pos is the cursor, and
 * size marks the end of the valid data; both move forward as values are put, and reads take values
 * from pos onward. Numbers go through BitConverter, so they use the machine's byte order, and
 * strings and arrays carry a short length prefix. To read back what was written, call Flip or
 * Rewind first. Received data is wrapped with a byte[] constructor and read with Get calls in the
 * order it was written.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class Packet
{
    public const int PACKET_MAX_LEN = 1024*1024;
    //data buffer
    protected byte[] buffer;
    //position to read or write
    protected int pos;
    //data lenght
    protected int size;

    /// <summary>
    /// Starts with 1024 bytes of capacity; EnsureCapacity grows it on demand.
    /// </summary>
    public Packet()
    {
        pos = 0;
        size = 0;
        buffer = new byte[1024];
    }

    public Packet(int length)
    {
        pos = 0;
        size = 0;
        buffer = new byte[length];

    }

    /// <summary>
    /// Copies only the source's first size bytes into a new array, so the new packet shares no
    /// array with pack, its capacity equals its size, and reading starts at 0.
    /// </summary>
    public Packet(Packet pack)
    {
        pos = 0;
        buffer = new byte[pack.size];
        Array.Copy(pack.Buffer, 0, buffer, 0, pack.size);
        size = pack.size;
    }

    /// <summary>
    /// The bytes are copied, so later changes to the caller's array don't reach the packet; size is
    /// set to their count, ready for reading.
    /// </summary>
    public Packet(byte[] bytes)
    {
        pos = 0;
        buffer = new byte[bytes.Length];
        Array.Copy(bytes, buffer, bytes.Length);
        size = bytes.Length;
    }

    public Packet(byte[] bytes, int length)
    {
        pos = 0;
        buffer = new byte[length];
        Array.Copy(bytes, buffer, length);
        size = length;
    }

    public Packet(byte[] bytes, int index, int length)
    {
        pos = 0;
        buffer = new byte[length];
        Array.Copy(bytes, index, buffer, 0, length);
        size = length;
    }

    public int Position { get { return pos; } set { pos = value; } }
    public byte[] Buffer { get { return buffer; } }
    public int Size { get { return size; } }
    public int Capability { get { return buffer.Length; } }

    /// <summary>
    /// Counts the bytes between the cursor and the end of the data.
    /// </summary>
    public int Remaining { get { return size - pos; } }

    /// <summary>
    /// Only the cursors are reset; the old bytes stay in the array until later writes overwrite
    /// them.
    /// </summary>
    public void Clear() { pos = 0; size = 0; }
    public bool End() { return pos == size; }
    /// <summary>
    /// Turns a written packet into a readable one. Example: after 10 bytes are written, pos is 10,
    /// so size becomes 10 and pos 0. Any data counted past pos is dropped.
    /// </summary>
    public void Flip()
    {
        size = pos;
        pos = 0;
    }
    public void Rewind() { pos = 0; }

    /// <summary>
    /// Returns a copy of the first size bytes, whatever pos is.
    /// </summary>
    public byte[] GetData()
    {
        byte[] dest = new byte[size];
        Array.Copy(buffer, dest, size);
        return dest;
    }

    public byte GetByte()
    {
        byte[] dest = new byte[1];
        Array.Copy(buffer, pos, dest, 0, 1);
        pos ++;
        return dest[0];
    }
    public byte[] GetBytes(byte[] dest)
    {
        return GetBytes(dest, 0, dest.Length);
    }
    public byte[] GetBytes(byte[] dest, int start, int length)
    {
        Array.Copy(buffer, pos, dest, start, length);
        pos += length;
        return dest;
    }
    /// <summary>
    /// Reads one byte; any nonzero value is true.
    /// </summary>
    public bool GetBool()
    {
        bool result = BitConverter.ToBoolean(buffer, pos);
        pos++;
        return result;
    }
    public short GetShort()
    {
        short result = BitConverter.ToInt16(buffer, pos);
        pos += 2;
        return result;
    }
    public ushort GetUShort()
    {
        ushort result = BitConverter.ToUInt16(buffer, pos);
        pos += 2;
        return result;
    }
    public uint GetUInt()
    {
        uint result = BitConverter.ToUInt32(buffer, pos);
        pos += 4;
        return result;
    }
    public int GetInt()
    {
        int result = BitConverter.ToInt32(buffer, pos);
        pos += 4;
        return result;
    }

    /// <summary>
    /// The format is a short count followed by that many 4-byte ints. CheckLength rejects a
    /// negative count, or one that needs more bytes than remain.
    /// </summary>
    public int[] GetIntAry1()
    {
        short len = GetShort();
        CheckLength(len, 4);
        int[] result = new int[len];
        for (int i = 0; i < len; i++)
        {
            result[i] = GetInt();
        }
        return result;
    }

    public int[][] GetIntAry2()
    {
        // The unit size is 2 because each inner array takes at least its own 2-byte count.
        short count = GetShort();
        CheckLength(count, 2);
        int[][] result = new int[count][];
        for (int i = 0; i < count; i++)
        {
            result[i] = GetIntAry1();
        }
        return result;
    }

    public long GetLong()
    {
        long result = BitConverter.ToInt64(buffer, pos);
        pos += 8;
        return result;
    }
    public ulong GetULong()
    {
        ulong result = BitConverter.ToUInt64(buffer, pos);
        pos += 8;
        return result;
    }
    public float GetFloat()
    {
        float result = BitConverter.ToSingle(buffer, pos);
        pos += 4;
        return result;
    }

    public float[] GetFloatAry1()
    {
        short len = GetShort();
        CheckLength(len, 4);
        float[] result = new float[len];
        for (int i = 0; i < len; i++)
        {
            result[i] = GetFloat();
        }
        return result;
    }

    public double GetDouble()
    {
        double result = BitConverter.ToDouble(buffer, pos);
        pos += 8;
        return result;
    }
    /// <summary>
    /// There is no prefix here; the caller supplies the byte count.
    /// </summary>
    public string GetString(int len)
    {
        if (len == 0)
        {
            return string.Empty;
        }
        CheckLength(len, 1);
        string result = Encoding.UTF8.GetString(buffer, pos, len);
        pos += len;
        return result;
    }
    public string GetString()
    {
        // Decodes len bytes as UTF-8. A string written by PutString includes its trailing zero
        // byte, so the result ends in a '\0' character.
        short len = GetShort();
        if (len == 0)
        {
            return string.Empty;
        }
        CheckLength(len, 1);
        string result = Encoding.UTF8.GetString(buffer, pos, len);
        pos += len;
        return result;
    }

    public string[] GetStringAry1()
    {
        short len = GetShort();
        // The unit size is 2 because each string takes at least its 2-byte length prefix.
        CheckLength(len, 2);
        string[] result = new string[len];
        for (int i = 0; i < len; i++)
        {
            result[i] = GetString();
        }
        return result;
    }

    public string[][] GetStringAry2()
    {
        short count = GetShort();
        CheckLength(count, 2);
        string[][] result = new string[count][];
        for (int i = 0; i < count; i++)
        {
            result[i] = GetStringAry1();
        }
        return result;
    }

    public string GetString2()
    {
        short len = GetShort();
        if (len == 0)
        {
            return string.Empty;
        }
        CheckLength(len, 1);
        string result = Encoding.UTF8.GetString(buffer, pos, len);
        pos += len;
        return result;
    }

    public Vector3 GetVector3()
    {
        // An object initializer runs in written order, so x, y and z are read in the order
        // PutVector3 writes them: 12 bytes.
        return new Vector3()
        {
            x = GetFloat(),
            y = GetFloat(),
            z = GetFloat()
        };
    }

    public void PutByte(byte value)
    {
        // Every Put follows the same pattern: reserve room, copy at pos, advance pos, and raise
        // size only when pos passes it. Rewriting earlier bytes after moving Position back
        // therefore keeps the later data counted.
        EnsureCapacity(1);
        byte[] bs = { value };
        Array.Copy(bs, 0, buffer, pos, bs.Length);
        pos ++;
        if (size < pos) size = pos;
    }
    public void PutBytes(byte[] values)
    {
        EnsureCapacity(values.Length);
        Array.Copy(values, 0, buffer, pos, values.Length);
        pos += values.Length;
        if (size < pos) size = pos;
    }

    public void PutBool(bool value)
    {
        EnsureCapacity(1);
        byte[] bs = BitConverter.GetBytes(value);
        Array.Copy(bs, 0, buffer, pos, bs.Length);
        pos += bs.Length;
        if (size < pos) size = pos;
    }
    public void PutShort(short value)
    {
        EnsureCapacity(2);
        byte[] bs = BitConverter.GetBytes(value);
        Array.Copy(bs, 0, buffer, pos, bs.Length);
        pos += bs.Length;
        if (size < pos) size = pos;
    }
    public void PutUShort(ushort value)
    {
        EnsureCapacity(2);
        byte[] bs = BitConverter.GetBytes(value);
        Array.Copy(bs, 0, buffer, pos, bs.Length);
        pos += bs.Length;
        if (size < pos) size = pos;
    }
    public void PutInt(int value)
    {
        EnsureCapacity(4);
        byte[] bs = BitConverter.GetBytes(value);
        Array.Copy(bs, 0, buffer, pos, bs.Length);
        pos += bs.Length;
        if (size < pos) size = pos;
    }

    /// <summary>
    /// Mirrors GetIntAry1: a short count, then each int.
    /// </summary>
    public void PutIntAry1(int[] value)
    {
        PutShort((short)value.Length);
        for (int i = 0; i < value.Length; ++i)
        {
            PutInt(value[i]);
        }
    }

    public void PutIntAry2(int[][] value)
    {
        PutShort((short)value.Length);
        for (int i = 0; i < value.Length; ++i)
        {
            PutIntAry1(value[i]);
        }
    }

    public void PutUInt(uint value)
    {
        EnsureCapacity(4);
        byte[] bs = BitConverter.GetBytes(value);
        Array.Copy(bs, 0, buffer, pos, bs.Length);
        pos += bs.Length;
        if (size < pos) size = pos;
    }
    public void PutULong(ulong value)
    {
        EnsureCapacity(8);
        byte[] bs = BitConverter.GetBytes(value);
        Array.Copy(bs, 0, buffer, pos, bs.Length);
        pos += bs.Length;
        if (size < pos) size = pos;
    }
    public void PutFloat(float value)
    {
        EnsureCapacity(4);
        byte[] bs = BitConverter.GetBytes(value);
        Array.Copy(bs, 0, buffer, pos, bs.Length);
        pos += bs.Length;
        if (size < pos) size = pos;
    }

    public void PutFloatAry1(float[] value)
    {
        PutShort((short)value.Length);
        for (int i = 0; i < value.Length; ++i)
        {
            PutFloat(value[i]);
        }
    }

    public void PutLong(long value)
    {
        EnsureCapacity(8);
        byte[] bs = BitConverter.GetBytes(value);
        Array.Copy(bs, 0, buffer, pos, bs.Length);
        pos += bs.Length;
        if (size < pos) size = pos;
    }
    public void PutDouble(double value)
    {
        EnsureCapacity(8);
        byte[] bs = BitConverter.GetBytes(value);
        Array.Copy(bs, 0, buffer, pos, bs.Length);
        pos += bs.Length;
        if (size < pos) size = pos;
    }
    public void PutString(string value)
    {
        if (value == null)
        {
            value = string.Empty;
        }
        // The length counts the UTF-8 bytes plus one. strbyte starts zero-filled, so its last byte
        // is a zero terminator. Example: "ab" writes the prefix 3, then 'a', 'b', 0: 5 bytes in
        // all.
        short len = (short)(Encoding.UTF8.GetByteCount(value) + 1);
        EnsureCapacity(len + 2);
        PutShort(len);
        byte[] strbyte = new byte[len];
        byte[] strbytes = Encoding.UTF8.GetBytes(value);
        strbytes.CopyTo(strbyte, 0);
        // EnsureCapacity above reserved the length prefix and len more bytes, so the buffer
        // already holds len more bytes at pos.
        Array.Copy(strbyte, 0, buffer, pos, strbyte.Length);
        pos += strbyte.Length;
        if (size < pos) size = pos;
    }

    public void PutStringNoZeroEnd(string value)
    {
        if (value == null)
        {
            value = string.Empty;
        }
        // No terminator is written here: "ab" writes the prefix 2 and two bytes.
        short len = (short)(Encoding.UTF8.GetByteCount(value));
        EnsureCapacity(len + 2);
        PutShort(len);
        byte[] strbyte = new byte[len];
        byte[] strbytes = Encoding.UTF8.GetBytes(value);
        strbytes.CopyTo(strbyte, 0);
        Array.Copy(strbyte, 0, buffer, pos, strbyte.Length);
        pos += strbyte.Length;
        if (size < pos) size = pos;
    }

    /// <summary>
    /// Elements are written without terminators. GetStringAry1 still reads each one correctly,
    /// because it reads exactly the length in each prefix.
    /// </summary>
    public void PutStringAry1(string[] value)
    {
        PutShort((short)value.Length);
        for (int i = 0; i < value.Length; ++i)
        {
            PutStringNoZeroEnd(value[i]);
        }
    }

    public void PutStringAry2(string[][] value)
    {
        PutShort((short)value.Length);
        for (int i = 0; i < value.Length; ++i)
        {
            PutStringAry1(value[i]);
        }
    }

    public void PutVector3(UnityEngine.Vector3 v3)
    {
        PutFloat(v3.x);
        PutFloat(v3.y);
        PutFloat(v3.z);
    }

    private void CheckLength(int count, int unitSize)
    {
        // Using long keeps count * unitSize from overflowing int. The check is against the array
        // length from pos. Example: at pos 1000 in a 1024-byte array, 10 ints need 40 bytes but
        // only 24 remain, so it throws.
        if (count < 0 || (long)count * unitSize > (long)buffer.Length - pos)
        {
            throw new IndexOutOfRangeException("packet length out of range: " + count);
        }
    }

    /// <summary>
    /// Growth takes the larger of the needed length and double the capacity. Example: capacity
    /// 1024, pos 1020, need 8, so needLength is 1028 and the new buffer is 2048. Only the first
    /// size bytes are copied; pos and size stay unchanged.
    /// </summary>
    private void EnsureCapacity(int increament)
    {
        if (Capability - Position >= increament) return;
        int needLength = Position + increament;
        int len = needLength > Capability * 2 ? needLength : Capability * 2;
        len = needLength > PACKET_MAX_LEN ? PACKET_MAX_LEN : len;
        byte[] newbuffer = new byte[len];
        System.Array.Copy(buffer, newbuffer, size);
        buffer = newbuffer;
    }
}
