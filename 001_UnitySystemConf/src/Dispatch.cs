/*
 * Static table from message kind to callback, where the first registration for a kind wins.
 * DisPatchRet invokes that callback's method on its target by reflection, passing the packet, and
 * ignores unregistered kinds.
 */
using System.Collections.Generic;
public class DisPatch
{
    public static Dictionary<MessageKind, OnMsgRetCallback> m_EventList = new Dictionary<MessageKind, OnMsgRetCallback>();
    public static void AddEvent(MessageKind msgID, OnMsgRetCallback retcallback)
    {
        if (!m_EventList.ContainsKey(msgID))
            m_EventList.Add(msgID, retcallback);
    }
    public static void DisPatchRet( MessageKind msgID, Packet stPacket)
    {
        if (m_EventList.ContainsKey(msgID))
        {
            m_EventList[msgID].Method.Invoke(m_EventList[msgID].Target, new object[] { stPacket });
        }
    }
}
