using System.Collections.Generic;

/// <summary>
/// Reuses the receive buffers of small message bodies (up to BUFFER_SIZE bytes). GetBuffer runs on
/// the socket thread and ReleaseBufferToPool on the main thread, so the pool is locked.
/// </summary>
public class BufferPool
{
    public const int BUFFER_SIZE = 256;
    private static Stack<byte[]> s_pool = new Stack<byte[]>();

    public static byte[] GetBuffer()
    {
        lock (s_pool)
        {
            if (s_pool.Count > 0)
            {
                return s_pool.Pop();
            }
        }
        return new byte[BUFFER_SIZE];
    }

    /// <summary>
    /// Takes back a pool-sized buffer and clears the caller's reference; larger buffers are left
    /// to the garbage collector.
    /// </summary>
    public static void ReleaseBufferToPool(ref byte[] buffer)
    {
        if (buffer != null && buffer.Length == BUFFER_SIZE)
        {
            lock (s_pool)
            {
                s_pool.Push(buffer);
            }
        }
        buffer = null;
    }
}
