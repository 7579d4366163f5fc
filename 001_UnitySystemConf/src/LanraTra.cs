/*
 * Sends debug messages to a remote log server as UDP datagrams, while also logging them locally
 * through ILog. Each datagram is one UTF-8 line tagged with a per-device identifier and an
 * increasing serial number. The identifier is kept in PlayerPrefs so it stays the same across
 * runs. SAY opens the socket itself on first use, but Init must run to create the identifier. All
 * network errors are silently swallowed.
 */
using UnityEngine;
using System;

using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

using System.Text;

using Debug = UnityEngine.Debug;
using Random = System.Random;


public class LanraTra {
    #region UDP Log
    const string c_strDvDescrKey = "BeldalorDevDestrp";
    
    static UdpClient m_udpClient = null;
    static int	m_nServerPort = 0;
    static string	m_strServerIP = "0";
    static IPEndPoint	m_hostEndPoint = null;
    static string	m_strDvDescr = string.Empty;

    /// <summary>
    /// Serial stamped on each remote line; it starts at 1 and increases after every SAY.
    /// </summary>
    static UInt64 m_ulSerID = 1;

    /// <summary>
    /// Reuses a stored identifier; otherwise it builds one from the device identifier plus the
    /// current UTC ticks, then saves the result back.
    /// </summary>
    static void initDevDesc() {
        if (PlayerPrefs.HasKey(c_strDvDescrKey)) {
            m_strDvDescr = PlayerPrefs.GetString(c_strDvDescrKey);
        } else {
            // No matter what, they are diferetn
            m_strDvDescr = SystemInfo.deviceUniqueIdentifier;

            var nowTicks = DateTime.Now.ToUniversalTime().Ticks;//ToUniversalTime:GMT 
            m_strDvDescr += nowTicks.ToString();
        }

        // Any value under 10 characters, including an empty stored one, is replaced by 16 random
        // letters a–z.
        if (m_strDvDescr.Length < 10) {
            // on iPad:SystemInfo.deviceUniqueIdentifier fail sometimes
            Random rd = new Random();
            StringBuilder builder = new StringBuilder(16);
            for (byte i = 0; i < 16; ++i) {
                builder.Append((char)('a' + rd.Next(26)));
            }

            m_strDvDescr = builder.ToString();
        }

        if (m_strDvDescr.Length > 0) {
            PlayerPrefs.SetString(c_strDvDescrKey, m_strDvDescr);
        }
    }

    static void InitLog(string strServerIP, int nServerPort) {
        // With no address the socket is never created, so SendLog does nothing.
        if (string.IsNullOrEmpty(strServerIP))
            return;
        try {
            m_nServerPort = nServerPort;
            m_strServerIP = strServerIP;

            if (null == m_udpClient) {
                m_udpClient = new UdpClient();

                IPAddress serverIPAdd = IPAddress.Parse(m_strServerIP);
                m_hostEndPoint = new IPEndPoint(serverIPAdd, m_nServerPort);
            }
        } catch (Exception) {
        }
    }

    static void SendLog(byte[] data) {
        try {
            if (data.Length > 0 && null != m_udpClient) {
                // No callback is given, so send failures are never reported.
                m_udpClient.BeginSend(data, data.Length, m_hostEndPoint, null, null);
            }
        } catch (Exception) {
        }
    }

    public static void SAY(String message) {
        // log on local
        ILog.Debug(message);

        // Lets SAY work before Init; Init still needs to run to create the identifier. The address is
        // the remote log's (AttributeName LogSvrAddr); until it is known, SAY only logs locally.
        if (null == m_udpClient) {
            InitLog(ILog.m_strLogServerIP, 6603);
        }

        // Picks up an identifier saved by an earlier run when Init has not run yet.
        if (string.IsNullOrEmpty(m_strDvDescr) && PlayerPrefs.HasKey(c_strDvDescrKey)) {
            m_strDvDescr = PlayerPrefs.GetString(c_strDvDescrKey);
        }

        string strtime = message;

        // Example: identifier abc, serial 5 and message hi give [abc]5:hi.
        string stLog = "[" + m_strDvDescr + "]" + m_ulSerID + ":" + strtime;
        ++m_ulSerID;

        byte[] data = Encoding.UTF8.GetBytes(stLog);
        SendLog(data);
    }

    /// <summary>
    /// Call this once at startup, so the identifier exists before the first line is sent.
    /// </summary>
    public static void Init() {
        initDevDesc();
        InitLog(ILog.m_strLogServerIP, 6603);

        SAY("Client Started");
    }
    #endregion
}
