/*
 * Holds a lazily created shared instance with chat message maps, one by type and one by a uint
 * key. It also offers helpers that build NGUI-style colored text for sender names and channel
 * tags, and that send a chat request to the server.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
internal class CChatNew
{
    public static CChatNew _ChatNew;
    
    public static CChatNew Instance()
    {
        if (_ChatNew== null)
        {
            _ChatNew = new CChatNew();
        }
        return _ChatNew;
    }

    public Dictionary<ChatInfoType, List<ChatInfo>> chatInfoMap = new Dictionary<ChatInfoType, List<ChatInfo>>();
    public Dictionary<uint, List<ChatInfo>> chatInfoPrivateMap = new Dictionary<uint, List<ChatInfo>>();

    public string GetPlayerName(string strName)
    {
        // Wraps the trimmed name in brackets and a color tag closed by [-], followed by a colon.
        return "[66cbff][" + CTools.Instance().GetStrTextTrim(strName) + "]: [-]";
    }
    
    public string GetChatChannelName(ChatInfoType ct, int nServerID = 0)
    {
        // A server ID of 0 stands for the local login server.
        if (nServerID == 0)
        {
            nServerID = Mgr.UI.GetPanel<LoginServer>(FrameID.FRAME_LOGINSERVER).GetServerID();
        }
        
        string nameStr = String.Empty;
        string color = String.Empty;

        switch (ct)
        {
            case ChatInfoType.PrivateChat:
                nameStr = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ChatMiniPrivate").m_Value;
                color = CData_AttributeName.GetInstance().GetValue_ByIndex("chatsiliao").m_Name;
                break;
            case ChatInfoType.Armychat:
                nameStr = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ChatMiniUnion").m_Value;
                color = CData_AttributeName.GetInstance().GetValue_ByIndex("chatjuntuan").m_Name;
                break;
            case ChatInfoType.WorldChat:
                nameStr = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ChatMiniWorld").m_Value;
                // For world chat, the text after the bracketed name is the first space-separated
                // word of that server's name. Types handled by the default branch leave the name
                // empty, which gives "[]" followed by the system text.
                string strNew = Mgr.Instance.initServer.serverConfig.GetServerNameByID(nServerID);
                string[] strS = strNew.Split(' ');
                color = strS[0];
                break;
            default:
                color = CData_AttributeName.GetInstance().GetValue_ByIndex("chatsystem").m_Name;
                break;
        }
        return "[" + nameStr + "]" + color + "[-]";
    }
    
    //类型、服务器ID，目标ID，消息
    public void SendMsgWithString(ChatInfoType cs, string str, uint iDstServerID = 0, uint uiDstAccID = 0)
    {
        CCSMsgRequestKTalk send = new CCSMsgRequestKTalk();
        send.m_ucType = (byte)cs;
        send.m_iDstServerID = iDstServerID;
        send.m_uiDstAccID = uiDstAccID;

        string strInput = str;
        byte[] textByte = System.Text.Encoding.UTF8.GetBytes(strInput);
        // The length is the UTF-8 byte count, not the character count, so a three-byte character
        // adds 3.
        UInt16 bLeng = (UInt16)System.Text.Encoding.UTF8.GetByteCount(strInput);

        send.m_usContentLen = bLeng;
        send.m_szContent = System.Text.Encoding.UTF8.GetString(textByte);

        // The request is passed as the only element of the argument array.
        object[] send_body = new object[] { send };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_KTALK, send_body);
    }
    
}
