/*
 * Frames and parses a length-prefixed TCP protocol for a Unity client. Packed sequential structs
 * define the byte layout of the header and of each request or response body. UnitySocket is built
 * by GetSocket, given a close callback, then connected with ConnectServer. Once connected,
 * ReadData and ReceiveCallback re-arm each other to split the stream into header-plus-body
 * messages, which are pushed onto SystemData.m_msgQueue under a lock. SendData marshals a header
 * in front of a packet's bytes and stamps it with the SystemData.uID and shDialogID values that
 * the receive path stores from types 5001 and 9002.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.IO;
using System.Net.Sockets;
using System.Text;
using UnitySystemConf;

namespace UnitySystemConf
{
    [System.Serializable]
    public class TeamsPos
    {
        public List<UnityEngine.Vector3> listPos;
    }

    /// <summary>
    /// Groups the wire structs. Pack=1 with sequential layout makes each struct's marshaled size
    /// the plain sum of its field sizes, with no padding.
    /// </summary>
    public class UnityBasePackage
    {
        /// <summary>
        /// Encodes with Encoding.Default, so the bytes depend on the platform's default code page.
        /// The result is sized for m_szUserName and m_szUserPwd. For example, "abc" gives three
        /// bytes followed by 48 zeros, and a string of 51 or more bytes gets no terminating zero.
        /// </summary>
        public byte[] GetChar(string getStr1)
        {
            byte[] arrSrc = Encoding.Default.GetBytes(getStr1);
            // Fixed 51-byte field that matches SizeConst on the login name and password arrays.
            // The unused tail stays zero; a longer string keeps its first 51 bytes.
            byte[] arrDest = new byte[51];
            Array.Copy(arrSrc, arrDest, Math.Min(arrSrc.Length, arrDest.Length));
            return arrDest;
        }

        /// <summary>
        /// Marshals to 15 bytes (4+4+2+2+2+1). uLength counts the header plus the body, which is
        /// how SendData fills it and how ReceiveCallback reads it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack=1)]
        [Serializable]
        public struct Msgheader
        {
            public uint uLength;     //协议包头长度
            public uint uID;         //户id 即游戏里的id     
            public ushort uType;	//协议类型
            public short shDialogID;   //会话ID
            public short shObjID; //对象UI标记(根据此字段给面板设置UIID)
            public byte uLine;   //分线
            public Msgheader(uint uL, uint uid, ushort uty, short shid , short shob , byte ul)
            {
                uLength = uL;
                uID = uid;
                uType = uty;
                shDialogID = shid;
                shObjID = shob;
                uLine = ul;
            }
            /// <summary>
            /// Reads the fields in declaration order starting at iwpos, using BitConverter's
            /// machine byte order. This matches what StructToBytes writes on the same platform. At
            /// least 15 bytes must follow iwpos or the reads throw. ReceiveCallback only calls this
            /// after checking that a whole message of at least 15 bytes is buffered.
            /// </summary>
            public void UnSerlize(byte[] Buffer, int iwpos)
            {
                int pos = iwpos;
                UInt32 i32 = 0;
                UInt16 i16 = 0;
                byte[] arrByte = new byte[1];

                i32 = BitConverter.ToUInt32(Buffer, pos);
                pos += sizeof(UInt32);
                uLength = i32;

                i32 = BitConverter.ToUInt32(Buffer, pos);
                pos += sizeof(UInt32);
                uID = i32;

                i16 = BitConverter.ToUInt16(Buffer, pos);
                pos += sizeof(UInt16);
                uType = i16;

                short sh = BitConverter.ToInt16(Buffer, pos);
                pos += sizeof(Int16);
                shDialogID = sh;

                sh = BitConverter.ToInt16(Buffer, pos);
                pos += sizeof(Int16);
                shObjID = sh;

                // Copies the single trailing byte through a one-element array; the result equals
                // Buffer[pos].
                Array.Copy(Buffer, pos, arrByte, 0, 1);
                pos += sizeof(byte);
                uLine = arrByte[0];
            }
        }
        /// <summary>
        /// Marshals to 106 bytes (4+51+51). Both arrays are meant to hold exactly SizeConst bytes,
        /// which is what GetChar produces.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        [Serializable]
        public struct UserloginRq
        {
            public UInt32 m_uiClientVersion;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 51)]  //指定为ByValArray字符数组，数组的长度（SizeConst）。
            public byte[] m_szUserName;        //facebook or google+ login, id is openid //此为openid
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 51)]  //指定为ByValArray字符数组，数组的长度（SizeConst）。
            public byte[] m_szUserPwd ;       //facebook or google+ login, id is  access_token //此为accesstoken
            public UserloginRq(uint mv , byte[] uname , byte[] pwd)
            {
                m_uiClientVersion = mv;
                m_szUserName = uname;
                m_szUserPwd = pwd;
            }
        }
        /// <summary>
        /// Marshals to 2 bytes. The constructor keeps only the low byte of each int in the default
        /// unchecked context, so 300 becomes 44. HoreQuality_Req, BagLU_Req and HeroAwake_Req
        /// narrow their arguments the same way.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        [Serializable]
        public struct UserSendEq
        {
            private byte m_ucHeroID;
            private byte m_ucIndex;//格子索引
            public UserSendEq(int id, int index) 
            {
                m_ucHeroID = (byte)id;
                m_ucIndex = (byte)index;
            }
        }
        /// <summary>
        /// Marshals to 21 bytes (2+4+15).
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        [Serializable]
        public struct CSMsgResponseLogin
        {
            // 0表示成功  回复结果,非负表示错误ID
            public ushort m_usResultID; 
            public uint m_uiServerTime;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]  //指定为ByValArray字符数组，数组的长度（SizeConst）。
            public byte[] m_UserName;
            /// <summary>
            /// Decodes all 15 bytes with Encoding.Default, so any zero padding after the name stays
            /// in the string as '\0' characters.
            /// </summary>
            public string getName()
            {
                string tmpstr = Encoding.Default.GetString(m_UserName); ;
                return tmpstr;
            }
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        [Serializable]
        public struct HoreQuality_Req
        {
            private byte m_ucType;
            private byte m_ucHeroID;
            public HoreQuality_Req(int id, int index) 
            {
                m_ucType = (byte)id;
                m_ucHeroID = (byte)index;
            }
        }

        /// <summary>
        /// Marshals to a single byte that carries the map type.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,CharSet = CharSet.Ansi,Pack=1)]
        [Serializable]
        public struct WorldMap_st
        {
            private byte m_ucMapType; // EWorldMap_Tudi
            public WorldMap_st(int id) 
            {
                m_ucMapType = (byte)id;
            }
            
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        [Serializable]
        public struct BagLU_Req
        {
            //请求消息体
            private byte m_ucHeroID;   // 操作英雄ID
            private byte m_ucGridID;   //背包格子ID
            public BagLU_Req(int id, int index) 
            {
                m_ucHeroID = (byte)id;
                m_ucGridID = (byte)index;
            }
        }


        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        [Serializable]
        public struct HeroAwake_Req
        {
            //请求消息体
            private byte m_ucHeroID; //操作 英雄ID
            private byte m_ucAwakeIndex;   //装备在英雄身上的 属性索引
            public HeroAwake_Req(int id, int index) 
            {
                m_ucHeroID = (byte)id;
                m_ucAwakeIndex = (byte)index;
            }
        }

        /// <summary>
        /// With Pack=1 this is 6 bytes (2+4) instead of the padded 8.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        public struct BagItems
        {
            public short item_id;    //物品编号
            public int item_cout;   //物品数量
        }

        /// <summary>
        /// Has no packed layout and holds a string and a List, so it has no fixed byte image the
        /// way the structs above do.
        /// </summary>
        public struct Login_End
        {
            // 0表示成功  回复结果,非负表示错误ID
            public short m_usResultID;
            public int m_uiServerTime;
            public string m_strName;
            public byte m_ucLevel;			   //用户等级
            public int m_uiExp;				       //玩家经验 一般不发送 通过升级体现
            public byte m_ucCommandLv;				//主公等级
            public int m_uiCommandExp;                 //主公经验

            public byte m_ucVipLv;				 //vip等级

            public int m_uiDamond;					     //钻石
            public int m_uiGold;						  //铜钱
            public byte m_ucFatigue;					//饱食度

            // 竞技场荣誉点
            public int m_uiArenaGold;//金铃铛
            public int m_uiTowerGold;//金叶子
            public int m_uiMedalGold;//军功章

            //背包道具
            public List<BagItems> m_BagData;
        }

        /// <summary>
        /// Marshals to the same 15 bytes as Msgheader alone.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        [Serializable]
        public struct MidStruts
        {
            public Msgheader mhead;
        }
    }

    /// <summary>
    /// 接收消息buffer
    /// </summary>
    public class MsgRecvBuffer
    {
        // 单个消息限制长度,收发消息buffer区域保留长度
        public const int MaxMsgLength = 64 * 1024;
        // 缓存每次接收buffer区域的长度
        public const int RecvBufferLength = 72 * 1024;
        // StartPos临界值
        public const int MaxStartPos = 64 * 1024;


        /// <summary>
        /// Unparsed data always sits in the range [StartPos, StartPos+RecvBytes). The 72 KB size
        /// leaves 8 KB beyond MaxStartPos, so a tail can still receive bytes before compaction.
        /// </summary>
        private byte[] m_Buffer = new byte[RecvBufferLength];
        /// <summary>
        /// Counts received bytes not yet consumed, starting at StartPos; it is not a running total.
        /// </summary>
        public int RecvBytes { get; set; }
        /// <summary>
        /// Holds the length prefix of the message at StartPos. It is set to 0 when fewer than 4
        /// bytes remain after a message.
        /// </summary>
        public int MsgLength { get; set; }
        /// <summary>
        /// Moves forward past each consumed message. It returns to 0 through MoveBuffer, or when
        /// the buffer drains exactly.
        /// </summary>
        public int StartPos { get; set; }

        public byte[] Buffer
        {
            get
            {
                return m_Buffer;
            }
        }

        /// <summary>
        /// Discards any partial message; ConnectCB and Closed call it so a new connection never
        /// parses leftover bytes.
        /// </summary>
        public void Reset()
        {
            RecvBytes = 0;
            MsgLength = 0;
            StartPos = 0;
        }
    }
    // msg pack
    public class UnitySocket
    {
        /// <summary>
        /// Stays null until ConnectServer creates it and again after Closed, so the next
        /// ConnectServer builds a fresh socket.
        /// </summary>
        private Socket m_clientSocket = null;

        public delegate void ConnectCallBack(bool bSuccess);
        /// <summary>
        /// Invoked only with true, from ConnectCB; a failed connect goes through Closed and
        /// m_CloseCallback instead.
        /// </summary>
        private ConnectCallBack m_ConnectCBRet;

        public delegate void CloseCallback();
        private CloseCallback m_CloseCallback;

        /// <summary>
        /// Each GetSocket call overwrites this field without closing the instance it held before.
        /// </summary>
        private static UnitySocket m_unitySocket;
        private string m_strServerIP;
        private int m_nServerPort;
        /// <summary>
        /// One buffer per instance, reused across reconnects through Reset.
        /// </summary>
        private MsgRecvBuffer m_msgBuffer = new MsgRecvBuffer();
        /// <summary>
        /// Only stores the address and port; no connection or lookup happens until ConnectServer.
        /// </summary>
        public static UnitySocket GetSocket(string ip, int port)
        {
            m_unitySocket = new UnitySocket(ip, port);
            return m_unitySocket;
        }
        /// <summary>
        /// Socket.Connected reflects the last completed operation, so it can stay true after the
        /// peer is gone until a receive or send fails.
        /// </summary>
        public bool IsConnet()
        {
            return (m_clientSocket != null && m_clientSocket.Connected);
        }
        /// <summary>
        /// Defaults to IPv4 with the input address. It switches only when SdkConector.GetIPv6
        /// returns text whose second "&amp;&amp;"-separated part is exactly "ipv6":
        /// "A&amp;&amp;ipv6" gives address A with InterNetworkV6, while any other answer, an empty
        /// answer or an exception keeps the defaults.
        /// </summary>
        void GetIPType(string serverIp, string serverPorts, out string newServerIp, out AddressFamily mIPType)
        {
            mIPType = AddressFamily.InterNetwork;
            newServerIp = serverIp;
            try
            {
                string mIPv6 = SdkConector.GetIPv6(serverIp, serverPorts);
                ILog.Warn("mIPv6 is " + mIPv6);
                if (!string.IsNullOrEmpty(mIPv6))
                {
                    // '&' has no special meaning in a regular expression, so this is a literal
                    // split on "&&".
                    string[] m_StrTemp = System.Text.RegularExpressions.Regex.Split(mIPv6, "&&");
                    if (m_StrTemp != null && m_StrTemp.Length >= 2)
                    {
                        ILog.Warn("m_StrTemp[0] is " + m_StrTemp[0]);
                        ILog.Warn("m_StrTemp[1] is " + m_StrTemp[1]);
                        string mIPStatus = m_StrTemp[1];
                        if (mIPStatus == "ipv6")
                        {
                            newServerIp = m_StrTemp[0];
                            mIPType = AddressFamily.InterNetworkV6;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ILog.Warn("GetIPv6 error:" + ex);
            }
        }

        private UnitySocket(string ip, int port)
        {
            m_strServerIP = ip;
            m_nServerPort = port;
        }
        /// <summary>
        /// The callback runs inside Closed while the lock on SystemData.m_msgQueue is held, on
        /// whatever thread called Closed, including socket I/O threads.
        /// </summary>
        public void SetCloseCallback(CloseCallback callback)
        {
            m_CloseCallback = callback;
        }
        /// <summary>
        /// Creates the socket only when none exists. A reconnect after Closed repeats the IPv6
        /// lookup using m_strServerIP, which may already hold the address chosen by an earlier
        /// lookup. It always returns 0; the result arrives later through ConnectCB, or through
        /// Closed if BeginConnect throws at once.
        /// </summary>
        public int ConnectServer(ConnectCallBack callBack)
        {
            m_ConnectCBRet = callBack;
            if (m_clientSocket == null)
            {
                string newServerIp = "";
                AddressFamily mIPType = AddressFamily.InterNetwork;
                GetIPType(m_strServerIP, m_nServerPort.ToString(), out newServerIp, out mIPType);
                // An empty result keeps the address already stored.
                if (!string.IsNullOrEmpty(newServerIp))
                {
                    m_strServerIP = newServerIp;
                }
                m_clientSocket = new Socket(mIPType, SocketType.Stream, ProtocolType.Tcp);
                ILog.Warn("Socket AddressFamily :" + mIPType.ToString() + " ServerIp:" + m_strServerIP);
                m_clientSocket.Blocking = true;
            }
            try
            {
                // The socket is passed as state, but ConnectCB decides success by checking
                // Connected on the field.
                m_clientSocket.BeginConnect(m_strServerIP, m_nServerPort, new AsyncCallback(ConnectCB), m_clientSocket);
            }
            catch (System.Exception e)
            {
                ILog.WarnFormat("Network Connect Exception: {0} / {1}", e.ToString(), e.Message);
                Closed();
            }

            return 0;
        }
        /// <summary>
        /// Runs on an I/O thread. It notifies the caller first, then clears the buffer and posts
        /// the first receive, so a send issued from the connect callback goes out before reading
        /// starts.
        /// </summary>
        private void ConnectCB(IAsyncResult ar)
        {
            if (!IsConnet())
            {
                ILog.WarnFormat("Init Socket Connect Fail!");
                Closed();
                return;
            }
            m_ConnectCBRet(true);  // 连接成功
            m_msgBuffer.Reset();
            ReadData(); // 继续接收数据
        }
        /// <summary>
        /// Shifts the unparsed bytes to offset 0; Buffer.BlockCopy handles the overlap between
        /// source and destination. For example, StartPos 65540 with RecvBytes 10 moves ten bytes to
        /// positions 0 to 9 and sets StartPos to 0. It does nothing when the buffer is empty or
        /// already starts at 0.
        /// </summary>
        void MoveBuffer()
        {
            if (m_msgBuffer.RecvBytes > 0 && m_msgBuffer.StartPos > 0)
            {
                ILog.WarnFormat("Debug Info: MoveBuffer: We move {0} bytes from pos {1} to buffer_begin.", m_msgBuffer.RecvBytes, m_msgBuffer.StartPos);
                Buffer.BlockCopy(m_msgBuffer.Buffer, m_msgBuffer.StartPos, m_msgBuffer.Buffer, 0, m_msgBuffer.RecvBytes);
                m_msgBuffer.StartPos = 0;
            }
        }
        /// <summary>
        /// Posts one receive that appends after the bytes already buffered. The request is capped
        /// at the free tail or 64 KB, whichever is smaller. With StartPos 60000 and RecvBytes 5000
        /// it asks for 73728-65000 = 8728 bytes; on an empty buffer it asks for 65536.
        /// </summary>
        private void ReadData()
        {
            if (!IsConnet())
            {
                Closed();
                return;
            }
            //  防止startpos超过最大限制
            if (m_msgBuffer.StartPos >= MsgRecvBuffer.MaxStartPos)
            {
                ILog.WarnFormat("Debug Info: ReadData: Buffer StartPos {0} > MaxStartPos {1}", m_msgBuffer.StartPos, MsgRecvBuffer.MaxStartPos);
                MoveBuffer();
            }
            m_clientSocket.BeginReceive(m_msgBuffer.Buffer, m_msgBuffer.StartPos + m_msgBuffer.RecvBytes, Math.Min(m_msgBuffer.Buffer.Length - m_msgBuffer.RecvBytes - m_msgBuffer.StartPos, MsgRecvBuffer.MaxMsgLength), SocketFlags.None
                , new AsyncCallback(ReceiveCallback), m_clientSocket);
        }
        /// <summary>
        /// Appends the received bytes, then consumes every complete message in a loop. It compacts
        /// the buffer if needed and posts the next receive. Only one receive is outstanding at a
        /// time, so the buffer fields are touched by one callback at a time.
        /// </summary>
        private void ReceiveCallback(IAsyncResult asyncReceive)
        {
            if (!IsConnet())
            {
                Closed();
                return;
            }
            try
            {
                SocketError errorCode;
                // This overload reports socket errors through errorCode rather than throwing. Zero
                // bytes, meaning end of stream or an error, falls to the else branch and closes.
                int nRecvLen = m_clientSocket.EndReceive(asyncReceive, out errorCode);
                if (nRecvLen > 0)
                {
                    m_msgBuffer.RecvBytes += nRecvLen;
                    // Each message starts with its total length as a 4-byte Int32, the same bytes
                    // as the header's uLength, so parsing needs at least 4 buffered bytes.
                    while (m_msgBuffer.RecvBytes >= 4)
                    {
                        m_msgBuffer.MsgLength = BitConverter.ToInt32(m_msgBuffer.Buffer, m_msgBuffer.StartPos);
                        int nHeadSize = Marshal.SizeOf(typeof(UnityBasePackage.Msgheader));
                        // Accepts lengths from 15, a bare header, up to 65536. A prefix of 10 or
                        // of 70000 closes the connection rather than waiting for more data.
                        if (m_msgBuffer.MsgLength < nHeadSize || m_msgBuffer.MsgLength > MsgRecvBuffer.MaxMsgLength)
                        {
                            ILog.WarnFormat("ReceiveCallback: Invalid message, MsgLength = {0}", m_msgBuffer.MsgLength);
                            Closed();
                            return;
                        }
                        if (m_msgBuffer.RecvBytes < m_msgBuffer.MsgLength) // 如果读不够包头长度，等待下次
                        {
                            break;
                        }
                        UnityBasePackage.Msgheader stPackHead = new UnityBasePackage.Msgheader();
                        stPackHead.UnSerlize(m_msgBuffer.Buffer, m_msgBuffer.StartPos);

                        if (stPackHead.uLength <= 0)
                        {
                            ILog.WarnFormat("ReceiveCallback: Invalid message, stPackHead.uLength = {0}", stPackHead.uLength);
                            Closed();
                            return;
                        }
                        // 按照消息长度分配数组
                        byte[] data = null;
                        // Body length is the total minus the 15-byte header; uLength 115 gives a
                        // 100-byte body.
                        Int32 nBufferLength = (int)(stPackHead.uLength - nHeadSize);
                        // Bodies over 256 bytes get an array of exact size; bodies of 1 to 256
                        // bytes take a buffer from BufferPool.
                        if (nBufferLength > 256)
                        {
                            data = new byte[nBufferLength];
                        }
                        else if (nBufferLength > 0)
                        {
                            data = BufferPool.GetBuffer();
                        }
                        else if (nBufferLength < 0)
                        {
                            ILog.WarnFormat("ReceiveCallback: Invalid message, DataLength = {0}", nBufferLength);
                            Closed();
                            return;
                        }
                        else
                        {
                            ILog.WarnFormat("ReceiveCallback: Invalid message, nBufferLength = {0}", nBufferLength);
                            // A header-only message is skipped without being queued. The continue
                            // also bypasses the tail handling below, so StartPos stays advanced
                            // even if nothing remains.
                            m_msgBuffer.RecvBytes -= m_msgBuffer.MsgLength;
                            m_msgBuffer.StartPos += m_msgBuffer.MsgLength;
                            continue;
                        }

                        // Copies only the body, which starts right after the header.
                        Array.Copy(m_msgBuffer.Buffer, m_msgBuffer.StartPos + nHeadSize, data, 0, stPackHead.uLength - nHeadSize);
                        ReturnMsg msg = new ReturnMsg(stPackHead.uType, data);

                        // Types 5001 and 9002 store the user id and dialog id that SendData writes
                        // into every later header. Only 5001 sets the flag that opens the queue to
                        // other types.
                        if (stPackHead.uType == 5001 || (int)stPackHead.uType ==9002)
                        {
                            SystemData.uID = stPackHead.uID;
                            SystemData.shDialogID = stPackHead.shDialogID;

                            if (stPackHead.uType == 5001)
                                SystemData.g_bIsBigLoginOk = true;

                            // Closed takes the same lock, so a push never overlaps the buffer
                            // reset and close callback.
                            lock (SystemData.m_msgQueue)
                            {
                                SystemData.m_msgQueue.Push(msg);
                            }
                        }
                        else
                        {
                            // Until g_bIsBigLoginOk is set, messages of any other type besides
                            // 9014 and 5004 are consumed and dropped.
                            if (SystemData.g_bIsBigLoginOk || stPackHead.uType == 9014 || stPackHead.uType == 5004)
                            {
                                lock (SystemData.m_msgQueue)
                                {

                                    SystemData.m_msgQueue.Push(msg);
                                }
                            }
                        }
                        // Consumes the message just handled whether or not it was queued.
                        m_msgBuffer.RecvBytes -= m_msgBuffer.MsgLength;
                        m_msgBuffer.StartPos += m_msgBuffer.MsgLength;
                        // Fewer than 4 bytes cannot hold a length prefix. A partial prefix stays
                        // at StartPos for the next receive to complete, and an exactly drained
                        // buffer restarts at offset 0.
                        if (m_msgBuffer.RecvBytes < 4)
                        {
                            if (m_msgBuffer.RecvBytes > 0)
                            {
                                m_msgBuffer.MsgLength = 0;
                            }
                            else if (m_msgBuffer.RecvBytes == 0)
                            {
                                m_msgBuffer.StartPos = 0;
                                m_msgBuffer.MsgLength = 0;
                            }
                            // 剩余长度小于4可能会出现无法over的情况
                            else
                            {
                                ILog.WarnFormat("ReceiveCallback: Buffer recv size error, RecvBytes = {0}, StartPos = {1}", m_msgBuffer.RecvBytes, m_msgBuffer.StartPos);
                                Closed();
                                return;
                            }
                            break;
                        }
                    }
                    // 如果发现剩余长度不够我们下个包放置，则移动数据
                    if (m_msgBuffer.MsgLength > (MsgRecvBuffer.RecvBufferLength - m_msgBuffer.StartPos))
                    {
                        ILog.WarnFormat("Debug Info: ReceiveCallback: Not enough buffer size: MsgLength {0} > (buffer total size {1} - buffer StartPos {2})", m_msgBuffer.MsgLength, MsgRecvBuffer.RecvBufferLength, m_msgBuffer.StartPos);
                        MoveBuffer();
                    }
                }
                else
                {
                    ILog.WarnFormat("Network recv byte: {0}, errorCode:{1}", nRecvLen, errorCode);
                    Closed();
                    return;
                }
                // Re-arms the receive only after all complete messages have been consumed.
                ReadData();
            }
            catch (System.Exception ex)
            {
                Closed();
                ILog.WarnFormat("Network ReceiveCallback Exception: {0} / {1}", ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Marshals any struct with sequential layout into a byte array of its marshaled size by
        /// copying through unmanaged memory. The unmanaged block is freed in finally even if
        /// marshaling throws. Msgheader yields 15 bytes in native byte order.
        /// </summary>
        public byte[] StructToBytes(object structObj)
        {
            //得到结构体的大小
            int iSize = Marshal.SizeOf(structObj);
            //分配结构体大小的内存空间
            IntPtr structPtr = Marshal.AllocHGlobal(iSize);
            byte[] bytes;
            try
            {
                //将结构体拷到分配好的内存空间
                Marshal.StructureToPtr(structObj, structPtr, false);
                //从内存空间拷到byte数组
                byte[] arrBytes = new byte[iSize];
                Marshal.Copy(structPtr, arrBytes, 0, iSize);
                bytes = arrBytes;
            }
            finally
            {
                //释放内存空间
                Marshal.FreeHGlobal(structPtr);
            }
            return bytes;
        }//end: StructToBytes

        /// <summary>
        /// AsyncState carries the message id as a boxed ushort, so the cast must match what
        /// SendData passes. When bytes were sent and the id is neither 1009 nor 1005, it calls
        /// ClearMsg(false) on the CMsgCDWindow panel. This runs on an I/O thread, and failures are
        /// only logged.
        /// </summary>
        private void sendCallback(IAsyncResult asyncSend)
        {
            try
            {
                if (m_clientSocket == null || !m_clientSocket.Connected)
                {
                    return;
                }
                ushort nMsgID_Send = (ushort)asyncSend.AsyncState;
                int sent = m_clientSocket.EndSend(asyncSend);
                //不为小登录
                bool IsNotSmallLogin = nMsgID_Send == 1009 || nMsgID_Send == 1005;
                if (sent > 0 && !IsNotSmallLogin)
                {
                    CMsgCDWindow msgCDWdPanel= Mgr.UI.GetPanel<CMsgCDWindow>(FrameID.FRAME_MSGCDWINDOW);
                    if (msgCDWdPanel != null)
                    {
                        msgCDWdPanel.ClearMsg(false);
                    }
                }
            }
            catch (System.Exception e)
            {
                ILog.Warn("sendCallback exception: " + e.Message);
            }
        }

        /// <summary>
        /// Holds the queue lock throughout, so no message is pushed while the socket is torn down.
        /// It shuts down only a connected socket, always closes and nulls it, then resets the
        /// buffer and calls the close callback. The callback fires on every call, even when the
        /// socket was already null.
        /// </summary>
        public void Closed()
        {
            lock (SystemData.m_msgQueue)
            {
                try
                {
                    ILog.Debug("UnitySocket Closed");
                    if (m_clientSocket != null)
                    {
                        if (m_clientSocket.Connected)
                        {
                            try
                            {
                                m_clientSocket.Shutdown(SocketShutdown.Both);
                            }
                            catch (System.Exception e)
                            {
                                ILog.WarnFormat("socket shutdown exception, msg: " + e.Message);
                            }
                        }
                        m_clientSocket.Close();
                        m_clientSocket = null;
                    }
                }
                catch (System.Exception e)
                {
                    ILog.Warn("Closed exception: " + e.Message);
                }

                if (null != m_msgBuffer)
                {
                    m_msgBuffer.Reset();
                }

                if (m_CloseCallback != null)
                {
                    m_CloseCallback();
                }
            }
        }

        /// <summary>
        /// Drops the message without notice when not connected. The header carries SystemData.uID
        /// and shDialogID, with shObjID and uLine both 1.
        /// </summary>
        public void SendData(MessageKind iMsgID, Packet stMsg)
        {
            if (!IsConnet())
            {
                return;
            }
            UnityBasePackage.Msgheader stPackHead = new UnityBasePackage.Msgheader(1, SystemData.uID, (ushort)iMsgID, SystemData.shDialogID, 1, 1);
            int nDataLength = stMsg.GetData().Length;
            int nHeadLength = Marshal.SizeOf(stPackHead);
            // Sets the real total before serializing; a 106-byte UserloginRq body gives uLength
            // 121.
            stPackHead.uLength = (uint)(nDataLength + nHeadLength);
            byte[] byte_List = new byte[stPackHead.uLength];
            byte[] headbyte_List = this.StructToBytes(stPackHead);
            byte[] databyte_List = stMsg.GetData();
            Array.Copy(headbyte_List, 0, byte_List, 0, nHeadLength);
            Array.Copy(databyte_List, 0, byte_List, nHeadLength, nDataLength);
            try
            {
                ushort nMsgID_Send = (ushort)iMsgID;
                // The id is passed as state so sendCallback can tell which message completed.
                m_clientSocket.BeginSend(byte_List, 0, (int)stPackHead.uLength, SocketFlags.None, new AsyncCallback(sendCallback), nMsgID_Send);
            }
            catch (System.Net.Sockets.SocketException e)
            {
                ILog.Warn("SendData sock exception: " + e.Message);
            }
            catch (System.Exception e)
            {
                ILog.Warn("SendData exception: " + e.Message);
            }
        }
        /// <summary>
        /// Does nothing when not connected. If Shutdown or Disconnect throws, the exception is only
        /// logged and Closed is not reached, so the close callback does not run on that path.
        /// </summary>
        public void Disconnect()
        {
            if (!IsConnet())
            {
                return;
            }
            try
            {
                m_clientSocket.Shutdown(SocketShutdown.Both);
                m_clientSocket.Disconnect(false);
                ILog.Debug("Disconnect socket close");
                Closed();
            }
            catch (System.Net.Sockets.SocketException e)
            {
                ILog.Warn("SocketException " + e.Message);
            }
            catch (System.Exception ex)
            {
                ILog.Warn("Exception " + ex.Message);
            }
        }
    }

}
