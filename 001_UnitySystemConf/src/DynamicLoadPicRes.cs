/*
 * Keeps one shared texture per picture file and binds it to UITexture widgets. Each pool entry
 * queues widgets that ask before the image bytes arrive, then binds them all once bytes come in
 * through CorotineWWW and onLocalPicResLoaded. When an entry's last widget is removed, a 15000 ms
 * countdown starts. Update runs that countdown in 5000 ms steps and frees the texture when it
 * reaches zero, unless addRef binds a widget again first.
 */
using UnityEngine;
using System.Collections;
using ResMgr.Resource;
using System.Collections.Generic;
using System.IO;


/// <summary>
/// Res
/// </summary>
public partial class DynamicLoadPicRes
{
    /// <summary>
    /// Pool shared by every load: CorotineWWW takes the resource object for a path from it and
    /// releases that path when the load ends.
    /// </summary>
    static UFResObjPool m_ufArtLocalFileResPool = null;
    /// <summary>
    /// Entries keyed by resource key; onLocalPicResLoaded ignores bytes whose key has no entry
    /// here, while Update and freeLocalPicRes walk every entry.
    /// </summary>
    static Dictionary<string, CLocalPicResObj> s_dicLoclPicResPool = new Dictionary<string, CLocalPicResObj>();    

    /// <summary>
    /// One picture: its texture, the widgets bound to it, the widgets still waiting for it, and the
    /// countdown that frees it.
    /// </summary>
    class CLocalPicResObj
    {
        /// <summary>
        /// Stays null until bytes are loaded; addRef binds widgets when it is set and queues them
        /// otherwise.
        /// </summary>
        private Texture2D tex2d = null;
        /// <summary>
        /// Milliseconds left before freeRes runs, with zero or less meaning no countdown; rmvRef
        /// sets it to 15000, and addRef and freeRes reset it to 0.
        /// </summary>
        public int nDelayDestroyTm = 0;
        /// <summary>
        /// Widgets currently showing the texture; an empty list is what starts the countdown.
        /// </summary>
        private List<UITexture> lstRef = new List<UITexture>();
        /// <summary>
        /// Widgets that asked before the texture existed; onBytesResLoaded binds them and then
        /// empties the list.
        /// </summary>
        private List<UITexture> lstReq = new List<UITexture>();
        /// <summary>
        /// Size taken from the most recently queued widget and used to create the texture;
        /// LoadImage then replaces it with the image's own size.
        /// </summary>
        private int nPicWidth = 0;
        private int nPicHeight = 0;
        private bool bAutoSize = false;
        public CLocalPicResObj(bool autoSize)
        {
            this.bAutoSize = autoSize;
        }

        /// <summary>
        /// Returns false for null and for a widget that is only queued, and true once the widget
        /// shows the texture; a widget already bound is set up again but not added twice.
        /// </summary>
        public bool addRef(UITexture obj)
        {
            if(null == obj)
            {
                return false;
            }

            if(null == tex2d)
            {
                addReq(obj);
                return false;
            }
            // Binding cancels any pending free, so a picture reused within the countdown keeps its
            // texture.
            nDelayDestroyTm = 0;
            obj.mainTexture = tex2d;
            if(this.bAutoSize)
            {
                obj.SetDimensions(tex2d.width, tex2d.height);
            }
            obj.gameObject.SetActive(true);
            if(lstRef.Contains(obj))
            {
                return true;
            }
            lstRef.Add(obj);
            return true;
        }
        /// <summary>
        /// Ignores null and duplicates; each new waiter overwrites the recorded width and height.
        /// </summary>
        private void addReq(UITexture obj)
        {
            if(null == obj)
            {
                return;
            }
            if(lstReq.Contains(obj))
            {
                return;
            }
            lstReq.Add(obj);
            nPicWidth = obj.width;
            nPicHeight = obj.height;
        }

        /// <summary>
        /// Returns false when the widget is not bound here; removing the last bound widget starts
        /// the 15000 ms countdown instead of freeing at once.
        /// </summary>
        public bool rmvRef(UITexture obj)
        {
            if (null == obj)
            {
                return false;
            }
            if (!lstRef.Contains(obj))
            {
                return false;
            }
            lstRef.Remove(obj);
            if(lstRef.Count < 1)
            {
                this.nDelayDestroyTm = 15000;   // 默认延时放置超时时间
            }
            return true;
        }

        /// <summary>
        /// Drops all bound widgets and destroys the texture immediately, without waiting for the
        /// end of the frame.
        /// </summary>
        public void freeRes()
        {
            nDelayDestroyTm = 0;
            lstRef.Clear();
            if(null != tex2d)
            {
                UnityEngine.Object.DestroyImmediate(tex2d);
            }
        }

        /// <summary>
        /// Empty bytes or an empty waiting list leave the entry unchanged, so bytes arriving with
        /// nobody waiting are dropped.
        /// </summary>
        public void onBytesResLoaded(byte[] bytes)
        {
            if (null == bytes || bytes.Length < 1)
            {
                // No Bytes
                return;
            }
            if (lstReq.Count < 1)
            {
                return;
            }

            tex2d = new Texture2D(nPicWidth, nPicHeight, TextureFormat.RGB24, false);
            if(null == tex2d)
            {
                return;
            }
            tex2d.LoadImage(bytes);
            // tex2d is set by this point, so addRef binds each waiter instead of queueing it into
            // the list being iterated.
            for (int i = 0; i < lstReq.Count; i++)
            {
                addRef(lstReq[i]);
            }
            lstReq.Clear();
        }

        /// <summary>
        /// Takes elapsed milliseconds; from 15000 with steps of 5000 the value goes 10000, 5000, 0,
        /// and the texture is freed on the third call.
        /// </summary>
        public void timeCheckRes(int tm)
        {
            if(nDelayDestroyTm <= 0)
            {
                return ;
            }
            nDelayDestroyTm -= tm;
            if(nDelayDestroyTm <= 0)
            {
                freeRes();
            }
        }
    };

    /// <summary>
    /// Seconds added up by Update until a 5 second tick is due.
    /// </summary>
    private static float s_ftmAcc = 0f;

    // 按文件请求剧情背景图
    public static void ReqBGPicResByFile(string strFileName, UITexture texRequest, OnReqFileBytesCallback callback = null, bool autoSize = false)
    {
        string strTestPath = combinStroyPicResPath(strFileName, ".png");
        if (!File.Exists(strTestPath))
        {
            strTestPath = combinStroyPicResPath(strFileName, ".jpg");
        }

        // The path is handed on together with the widget, callback and auto-size flag.
        ReqPicResByFile(strTestPath, texRequest, callback, autoSize);
    }

    /// <summary>
    /// Puts the name under "LoadingBG/" with a ".unity3d" ending and resolves it through
    /// ResPathMgr.GetRemoteAssetPath in the UIFrames area.
    /// </summary>
    static string combinStroyPicResPath(string picFileN, string picSuffix = ".png")
    {
        string strFullName;
        strFullName =  ResPathMgr.GetRemoteAssetPath(ResPathMgr.UIFrames, "LoadingBG/" + picFileN + ".unity3d", false);
        return strFullName;
    }

    /// <summary>
    /// Unbinds the widget from every entry; entries that do not hold it just return false.
    /// </summary>
    public static void freeLocalPicRes(UITexture texUse)
    {
        foreach (var kvp in s_dicLoclPicResPool)
        {
            kvp.Value.rmvRef(texUse);
        }
    }

    /// <summary>
    /// Waits for the WWW request; on success passes the bytes and the pooled object's Key to
    /// onLocalPicResLoaded, then runs that object's callback.
    /// </summary>
    static System.Collections.IEnumerator CorotineWWW(string strPath)
    {
        UnityEngine.WWW w = new UnityEngine.WWW(strPath);
        yield return w;

        if(null != w)
        {
            if (string.IsNullOrEmpty(w.error))
            {
                var res = m_ufArtLocalFileResPool.GetResourceObject(strPath);
                if (res != null)
                {
                    onLocalPicResLoaded(w.bytes, res.Key);
                    res.InvokeCallback();
                }
            }
        }
        // Runs on success and on error alike, so a failed load still gives its path back to the
        // pool.
        m_ufArtLocalFileResPool.ReleaseResObj(strPath, false);
        
    }

    static void onLocalPicResLoaded(byte[] bytes, string strResKey)
    {
        ILog.Debug("loaded a local res:" + strResKey);
        if (null == bytes || bytes.Length < 1)
        {
            return;
        }
        if(!s_dicLoclPicResPool.ContainsKey(strResKey))
        {
            return;
        }
        s_dicLoclPicResPool[strResKey].onBytesResLoaded(bytes);
    }

    /// <summary>
    /// tm is in seconds; each whole 5 seconds sends one 5000 ms tick to every entry. Subtracting
    /// rather than zeroing keeps the remainder: an accumulated 5.3 ticks once and keeps 0.3.
    /// </summary>
    static public void Update(float tm)
    {
        s_ftmAcc += tm;
        if (s_ftmAcc >= 5f)
        {
            s_ftmAcc -= 5f;

            foreach (var kvp in s_dicLoclPicResPool)
            {
                kvp.Value.timeCheckRes(5000);
            }
        }
    }

}
