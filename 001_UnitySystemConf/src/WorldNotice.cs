/*
 * Holds one queued broadcast: type, source name, text and three values.
 */
using UnityEngine;

public class WorldNotice
{
    public byte m_ucNoticeType;
    public string m_szSrcName;
    public string m_sContent;// 广播的通知文本
    public uint[] m_uiValue = new uint[3]; 
};
