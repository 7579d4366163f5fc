using System;
using System.IO;

/// <summary>
/// Answer of the voice SDK when a recording stops: the file the recording was saved to.
/// </summary>
public class VoiceRecordStopResp
{
    public string strfilepath;
}

/// <summary>
/// Answer of the voice SDK when a playback ends: 0 when the file was played.
/// </summary>
public class VoiceRecordFinishPlayResp
{
    public int result;
}

/// <summary>
/// Bridge to the device's voice SDK (record to a file, play a file). On this player there is no
/// microphone or speaker: a recording saves an empty voice file, and a playback answers 0 when the
/// file is there.
/// </summary>
public class VoiceManager
{
    /// <summary>
    /// The voice switch read from ParameterConfig "YuLiaoState".
    /// </summary>
    public static uint m_uiYuLiaoState = 0;

    private static string s_strRecordPath = null;

    public static void RecordStartRequest(string filePath, string extInfo)
    {
        s_strRecordPath = filePath;
    }

    public static void RecordStopRequest(Action<VoiceRecordStopResp> callback)
    {
        if (s_strRecordPath == null)
        {
            return;
        }
        VoiceRecordStopResp resp = new VoiceRecordStopResp();
        resp.strfilepath = s_strRecordPath;
        s_strRecordPath = null;
        File.WriteAllBytes(resp.strfilepath, new byte[0]);
        if (callback != null)
        {
            callback(resp);
        }
    }

    public static void RecordStartPlayRequest(string filePath, string url, string extInfo, Action<VoiceRecordFinishPlayResp> callback)
    {
        VoiceRecordFinishPlayResp resp = new VoiceRecordFinishPlayResp();
        resp.result = File.Exists(filePath) ? 0 : 1;
        if (callback != null)
        {
            callback(resp);
        }
    }
}
