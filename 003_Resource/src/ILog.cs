/*
 * Static logging over the engine's Debug class. Each level passes the message through Format, then
 * logs it as a log, a warning or an error. The Format variants run string.Format first and then
 * log the same way. InitLog only stores the server address given to it.
 */
using UnityEngine;

/// <summary>
/// 日志：写到引擎的 Debug；InitLog 记下远程日志服务器的地址
/// </summary>
public static class ILog
{
    /// <summary>
    /// 当前玩家的 uID，登录后设置，写在每条日志前
    /// </summary>
    public static uint m_guID = 0;

    /// <summary>
    /// 远程日志服务器的地址
    /// </summary>
    public static string m_strLogServerIP = string.Empty;

    public static void InitLog(string strServerIP, int nServerPort)
    {
        m_strLogServerIP = strServerIP;
    }

    static string Format(string msg)
    {
        // With m_guID 42 and msg "x" the line is "[42]x"; while the ID is still 0 the message
        // passes through unchanged.
        return m_guID == 0 ? msg : ("[" + m_guID + "]" + msg);
    }

    public static void Debug(string msg)
    {
        UnityEngine.Debug.Log(Format(msg));
    }

    public static void Info(string msg)
    {
        UnityEngine.Debug.Log(Format(msg));
    }

    public static void Warn(string msg)
    {
        UnityEngine.Debug.LogWarning(Format(msg));
    }

    public static void WarnFormat(string format, params object[] args)
    {
        Warn(string.Format(format, args));
    }

    public static void Error(string msg)
    {
        UnityEngine.Debug.LogError(Format(msg));
    }

    public static void ErrorFormat(string format, params object[] args)
    {
        Error(string.Format(format, args));
    }
}
