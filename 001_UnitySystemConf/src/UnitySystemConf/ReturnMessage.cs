/*
 * Pairs a message id with its byte buffer, which Dispose hands back to BufferPool. MsgRecvQueue
 * keeps such messages in a ring of 1000 slots and holds at most 999, since one slot stays empty to
 * tell a full queue from an empty one.
 */
namespace UnitySystemConf
{
    public class ReturnMsg
    {
        public int messageid;
        public byte[] bt;
        public ReturnMsg(int msg, byte[] bts)
        {
            this.messageid = msg;
            this.bt = bts;
        }
        public void Dispose()
        {
            BufferPool.ReleaseBufferToPool(ref bt);
        }
    }
    /// <summary>
    /// C#Msg 队列    无锁队列实现
    /// </summary>
    public class MsgRecvQueue
    {
        public const int MaxMsgNum = 1000;
        volatile  int m_ReadIndex;
        volatile int m_WriteIndex;
        ReturnMsg[] m_MsgNode = new ReturnMsg[MaxMsgNum];
        public  int Count()
        {
            // Adding MaxMsgNum keeps the result positive after the write index wraps; with write 2
            // and read 998, (2+1000-998)%1000 = 4.
            return (m_WriteIndex + MaxMsgNum - m_ReadIndex) % MaxMsgNum;
        }

        public  bool Push(ReturnMsg msg)
        {
            int iNextIndex = (m_WriteIndex + 1) % MaxMsgNum;
            if (iNextIndex == m_ReadIndex) //消息队列已满
            {
                // When full, the message is not stored and stays with the caller.
                return false;
            }

            m_MsgNode[m_WriteIndex] = msg;
            m_WriteIndex = iNextIndex;
            return true;
        }
        public  ReturnMsg Pop()
        {
            // Returns null when empty, and the popped slot keeps its reference until a later Push
            // overwrites it.
            if (m_ReadIndex == m_WriteIndex)
                return null;
            int old = m_ReadIndex;
            m_ReadIndex = (m_ReadIndex + 1) % MaxMsgNum;
            return m_MsgNode[old];
        }
    }
}
