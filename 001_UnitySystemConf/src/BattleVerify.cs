/*
 * Sends text lines as UDP datagrams to a host set by setLog2RemoteSvr. Log does nothing until that
 * call has created the shared client.
 */
using UnityEngine;

using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

public class BattleVerify
{
    static UdpClient s_udpClient;
    static IPEndPoint s_hostEndPoint;

    private static bool prepaireVerifyData(ref Packet pack, BetterMain bm)
    {
        bool isOlded = false;

        return isOlded;
    }

    static public byte verfiy(BetterMain bm)
    {
        byte data = 0;

        return data;
    }

    public static void Log(string str)
    {
        if (null == s_udpClient) return;

        Byte[] sendBytes = Encoding.UTF8.GetBytes(str);
        // Empty strings send nothing. BeginSend passes no callback, so the send is never awaited
        // or checked.
        if (sendBytes.Length > 0)
            s_udpClient.BeginSend(sendBytes, sendBytes.Length, s_hostEndPoint, null, null);
    }

    public static void CloseLog()
    {
    }

    /// <summary>
    /// The client is created once and reused, and each call only replaces the target endpoint.
    /// IPAddress.Parse throws on text that is not an IP address.
    /// </summary>
    public static void setLog2RemoteSvr(string ip, ushort port)
    {
        if (null == s_udpClient)
        {
            s_udpClient = new UdpClient();
        }

        s_hostEndPoint = null;
        IPAddress addr = IPAddress.Parse(ip);
        s_hostEndPoint = new IPEndPoint(addr, port);
    }
}
