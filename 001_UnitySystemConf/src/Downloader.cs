using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// What a finished download hands to its callbacks: where the file was saved, the caller's data,
/// the file name and the download type.
/// </summary>
public class DownLoadData
{
    public string strPersistentPath;
    public object data;
    public string strFile;
    public eDownloadType type;
}

/// <summary>
/// Downloads files one after another over HTTP (WWW). The owner calls UpdateDownload every frame.
/// Each request names a list of mirror urls; the file is fetched from url + file, trying the next
/// mirror when one fails. A zip (or text) file is saved to folder + file and the callback gets the
/// DownLoadData; a texture is handed to the callback as a Texture. A request made with bWaitContinue
/// holds the queue after it succeeds until ContinueDownload is called (the owner unpacks it first),
/// and counts as finished from then on. When every mirror has failed, onFail is called; a request
/// made without onFail (the owner cannot go on without the file) is logged as an error and asked
/// for again from the first mirror after a pause.
/// </summary>
public class Downloader
{
    private class DownLoadTask
    {
        public List<string> urls;
        public int urlIndex;
        public DownLoadData data;
        public OnDownloadBack onComplete;
        public OnDownloadBack onFail;
        public bool bWaitContinue;
    }

    private List<DownLoadTask> m_tasks = new List<DownLoadTask>();
    private DownLoadTask m_curTask = null;
    private WWW m_www = null;
    private bool m_bWait = false;
    private float m_fRetryTime = -1f;
    private const float c_fRetryPause = 1f;

    /// <summary>
    /// Progress of the file being downloaded, 0 to 1.
    /// </summary>
    public float m_fCurProcess = 0f;
    /// <summary>
    /// Size in bytes of the current file, known once it has arrived.
    /// </summary>
    public long m_CurFileSize = 0;
    /// <summary>
    /// Requests finished (done or failed) and requests made since the downloader was last idle.
    /// </summary>
    public int m_nCurCount = 0;
    public int m_nTotalCount = 0;

    public void Init()
    {
        m_tasks.Clear();
        m_curTask = null;
        m_www = null;
        m_bWait = false;
        m_fRetryTime = -1f;
        m_fCurProcess = 0f;
        m_CurFileSize = 0;
        m_nCurCount = 0;
        m_nTotalCount = 0;
    }

    public void StartDownload(List<string> urls, string strPath, string strFile, object data, eDownloadType type,
        OnDownloadBack onComplete, OnDownloadBack onFail, bool bWaitContinue = false)
    {
        // A request made while nothing is queued or running starts a new batch.
        if (m_curTask == null && m_tasks.Count == 0)
        {
            m_bWait = false;
            m_nCurCount = 0;
            m_nTotalCount = 0;
        }
        DownLoadTask task = new DownLoadTask();
        task.urls = urls;
        task.urlIndex = 0;
        task.data = new DownLoadData();
        task.data.strPersistentPath = strPath + strFile;
        task.data.data = data;
        task.data.strFile = strFile;
        task.data.type = type;
        task.onComplete = onComplete;
        task.onFail = onFail;
        task.bWaitContinue = bWaitContinue;
        m_tasks.Add(task);
        m_nTotalCount++;
    }

    public void ContinueDownload()
    {
        if (m_bWait)
        {
            m_nCurCount++;
        }
        m_bWait = false;
    }

    public void UpdateDownload()
    {
        if (m_curTask == null)
        {
            if (m_bWait || m_tasks.Count == 0)
            {
                return;
            }
            m_curTask = m_tasks[0];
            m_tasks.RemoveAt(0);
            StartRequest();
            return;
        }

        if (m_www == null)
        {
            if (m_fRetryTime >= 0f && Time.realtimeSinceStartup >= m_fRetryTime)
            {
                m_fRetryTime = -1f;
                StartRequest();
            }
            return;
        }
        if (!string.IsNullOrEmpty(m_www.error))
        {
            ILog.Warn("Download failed: " + m_curTask.urls[m_curTask.urlIndex] + m_curTask.data.strFile + " " + m_www.error);
            m_www.Dispose();
            m_www = null;
            m_curTask.urlIndex++;
            StartRequest();
            return;
        }
        m_fCurProcess = m_www.progress;
        if (!m_www.isDone)
        {
            return;
        }

        DownLoadTask task = m_curTask;
        byte[] bytes = m_www.bytes;
        m_www.Dispose();
        m_www = null;
        m_curTask = null;
        m_CurFileSize = bytes.Length;
        m_fCurProcess = 1f;
        m_bWait = task.bWaitContinue;
        if (!m_bWait)
        {
            m_nCurCount++;
        }

        object result = task.data;
        if (task.data.type == eDownloadType.Type_Texture)
        {
            Texture2D texture = new Texture2D(2, 2, TextureFormat.RGB24, false);
            texture.LoadImage(bytes);
            result = texture;
        }
        else
        {
            CreateFileSynch(task.data.strPersistentPath, bytes);
        }
        if (task.onComplete != null)
        {
            task.onComplete(result);
        }
    }

    /// <summary>
    /// Requests the current file from the current mirror; when no mirror is left the request has
    /// failed.
    /// </summary>
    private void StartRequest()
    {
        m_fCurProcess = 0f;
        m_CurFileSize = 0;
        if (m_curTask.urls != null && m_curTask.urls.Count > 0 && m_curTask.urlIndex >= m_curTask.urls.Count && m_curTask.onFail == null)
        {
            ILog.Error("Download failed from every mirror, asking again: " + m_curTask.data.strFile);
            m_curTask.urlIndex = 0;
            m_fRetryTime = Time.realtimeSinceStartup + c_fRetryPause;
            return;
        }
        if (m_curTask.urls == null || m_curTask.urlIndex >= m_curTask.urls.Count)
        {
            DownLoadTask task = m_curTask;
            m_curTask = null;
            m_nCurCount++;
            if (task.onFail != null)
            {
                task.onFail(task.data);
            }
            return;
        }
        m_www = new WWW(m_curTask.urls[m_curTask.urlIndex] + m_curTask.data.strFile);
    }

    /// <summary>
    /// The text of a local file, or an empty string when it is not there.
    /// </summary>
    public string LoadFile(string path)
    {
        if (!File.Exists(path))
        {
            ILog.Warn("LoadFile not found: " + path);
            return "";
        }
        return File.ReadAllText(path);
    }

    /// <summary>
    /// Writes bytes to path, making its folder first.
    /// </summary>
    public static void CreateFileSynch(string path, byte[] bytes)
    {
        string dir = Path.GetDirectoryName(path);
        if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }
        File.WriteAllBytes(path, bytes);
    }
}
