/*
 * Converts between .NET values and Packet bytes by dispatching on the exact type. Primitives and
 * strings map to the matching Packet get or put call, Wrapper subclasses serialize themselves, and
 * arrays are handled element by element through recursion. CreatePacket writes an argument list in
 * order and rewinds the packet. Reading the values back means calling Unpack with the same types
 * in the same order.
 */
using System;

class PackUtil
{
    public static object Unpack(Type type, Packet pack)
    {
        // Checks compare exact types. Enums, sbyte, ulong and any other type not listed fall
        // through to the final throw.
        if (type == typeof(byte))
        {
            return pack.GetByte();
        }
        else if (type == typeof(short))
        {
            return pack.GetShort();
        }
        else if (type == typeof(ushort))
        {
            return pack.GetUShort();
        }
        else if (type == typeof(int))
        {
            return pack.GetInt();
        }
        else if (type == typeof(uint))
        {
            return pack.GetUInt();
        }
        else if (type == typeof(long))
        {
            return pack.GetLong();
        }
        else if (type == typeof(bool))
        {
            return pack.GetBool();
        }
        else if (type == typeof(float))
        {
            return pack.GetFloat();
        }
        else if (type == typeof(double))
        {
            return pack.GetDouble();
        }
        else if (type == typeof(string))
        {
            return pack.GetString();
        }
        else if (type.IsSubclassOf(typeof(Wrapper)))
        {
            // Activator.CreateInstance(Type) needs a public parameterless constructor on the
            // Wrapper subclass.
            Wrapper wrapper = Activator.CreateInstance(type) as Wrapper;
            wrapper.UnSerialize(pack);
            return wrapper;
        }
        else if (type.IsArray)
        {
            // The format is a short count followed by the elements. Example: an int[] of 3 reads
            // the count 3 and then three ints, 14 bytes in all. A negative count is rejected
            // before anything is allocated.
            short len = pack.GetShort();
            if (len < 0)
            {
                throw new IndexOutOfRangeException("packet length out of range: " + len);
            }
            Array ary = Array.CreateInstance(type.GetElementType(), (int)len);
            for (int i = 0; i < ary.Length; ++i)
            {
                ary.SetValue(Unpack(type.GetElementType(), pack), i);
            }
            return ary;
        }
        throw new Exception("invalid packet argument type: " + type);
    }

    public static void Pack(Packet pack, object arg)
    {
        // Dispatch uses the runtime type, so a boxed int packs as an int. A null arg fails at
        // GetType, which is why CreatePacket filters nulls out.
        Type type = arg.GetType();
        if (type == typeof(byte))
        {
            pack.PutByte((byte)arg);
        }
        else if (type == typeof(short))
        {
            pack.PutShort((short)arg);
        }
        else if (type == typeof(ushort))
        {
            pack.PutUShort((ushort)arg);
        }
        else if (type == typeof(int))
        {
            pack.PutInt((int)arg);
        }
        else if (type == typeof(uint))
        {
            pack.PutUInt((uint)arg);
        }
        else if (type == typeof(long))
        {
            pack.PutLong((long)arg);
        }
        else if (type == typeof(bool))
        {
            pack.PutBool((bool)arg);
        }
        else if (type == typeof(float))
        {
            pack.PutFloat((float)arg);
        }
        else if (type == typeof(double))
        {
            pack.PutDouble((double)arg);
        }
        else if (type == typeof(string))
        {
            pack.PutString((string)arg);
        }
        else if (type.IsSubclassOf(typeof(Wrapper)))
        {
            Wrapper I = (Wrapper)arg;
            I.Serialize(pack);
        }
        else if (type.IsArray)
        {
            Array ary = arg as Array;
            if (ary == null)
            {
                pack.PutShort((short)0);
            }
            else
            {
                for (int i = 0; i < ary.Length; ++i)
                {
                    Pack(pack, ary.GetValue(i));
                }
            }
        }
        else
        {
            throw new Exception("invalid packet argument type: " + type);
        }
    }

    public static Packet CreatePacket(short code, object[] args)
    {
        Packet send = new Packet();
        if (args != null)
        {
            for (int i = 0; i < args.Length; i++)
            {
                // A null argument writes no bytes at all, so the arguments after it move forward
                // in the stream.
                if (args[i] != null)
                {
                    PackUtil.Pack(send, args[i]);
                }
            }
        }
        // Rewind puts pos back to 0 but keeps size, so a reader sees exactly the bytes that were
        // written.
        send.Rewind();
        return send;
    }
}
