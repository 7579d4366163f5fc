/*
 * Shares background textures loaded from local files among UITexture widgets, keyed by full file
 * path. A request either gets an already decoded texture at once or is queued on that path's
 * CLocalPicResObj. A second pool of UFResourceObject entries lets only one WWW coroutine run per
 * path and collects the callbacks. When a download finishes, the bytes are decoded into a
 * Texture2D, bound to every queued widget, and the callbacks fire. freeLocalPicRes drops a
 * widget's reference, and Update must be called each frame so that textures with no users are
 * destroyed after a grace period.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ResMgr.Resource;

//////////////////////////////////////////////////////////////////////////
/// <summary>
/// 背景图片资源统一管理
/// 由于背景图片资源多为单利复用，所以请求时，统一使用本类进行集中调配
/// </summary>
public class DynamicLoadPicRes
{
    /// <summary>
    /// 图片请求API 从本地文件读取
    /// </summary>
    /// <param name="strFileName"></param>
    /// <param name="eResModuleName"></param>
    /// <param name="texRequest"></param>
    /// <param name="bAutoSize"></param>
    public static void ReqBGPicResByFile(string strFileName, UITexture texRequest, OnReqFileBytesCallback callback, bool autoSize = false)
    {
        // Falls back to the path built with the ".jpg" argument when the first candidate is not on
        // disk; the chosen path is passed on without a second existence check.
        string strFileFullPath = combinStroyPicResPath(strFileName);
        if (!System.IO.File.Exists(strFileFullPath))
        {
            strFileFullPath = combinStroyPicResPath(strFileName, ".jpg");
        }

        ReqPicResByFile(strFileFullPath, texRequest, callback, autoSize);
    }

    private static string combinStroyPicResPath(string picFileN, string picSuffix = ".png")
    {
        // The path is the picture name under LoadingBG with a ".unity3d" extension, resolved by
        // ResPathMgr in the UIFrames category.
        string strPath = ResPathMgr.GetRemoteAssetPath(ResPathMgr.UIFrames, "LoadingBG/" + picFileN + ".unity3d");
        return strPath;
    }

    /// <summary>
    /// 图片请求API  从本地文件读取
    /// </summary>
    /// <param name="strFileName"></param>
    /// <param name="texRequest"></param>
    /// <param name="bAutoSize"></param>
    public static void ReqPicResByFile(string strFileFullPath, UITexture texRequest, OnReqFileBytesCallback callback, bool autoSize = false)
    {
        //不该在这里操作的，，，
        if (null != texRequest)
        {
            // A new record has no texture yet, so addRef queues the widget and returns false; the
            // callback is not invoked here and execution falls through to start or join a
            // download.
            if (!s_dicLoclPicResPool.ContainsKey(strFileFullPath))
            {
                CLocalPicResObj resObj = new CLocalPicResObj(autoSize);
                // When the texture is served from memory, the callback receives null instead of
                // bytes.
                if (resObj.addRef(texRequest) && null != callback) //已加载资源
                {
                    callback(null);
                }
                s_dicLoclPicResPool.Add(strFileFullPath, resObj);
            }
            else if (s_dicLoclPicResPool[strFileFullPath].addRef(texRequest))
            {
                // The texture was already decoded, so the widget is bound at once and the download
                // pool is never touched; a false addRef means the widget was queued, and execution
                // continues below.
                if (null != callback) //已加载资源
                {
                    callback(null);
                }
                return;
            }
        }

        // Created lazily; it tracks downloads in flight, keyed by path.
        if (null == m_ufArtLocalFileResPool)
        {
            m_ufArtLocalFileResPool = new UFResObjPool();
        }
        // An existing entry means a download for this path is already running, so only the
        // callback is attached and no second coroutine starts.
        UFResourceObject resObj1 = m_ufArtLocalFileResPool.GetResourceObject(strFileFullPath);
        if (null != resObj1)
        {
            if (null != callback)
            {
                resObj1.AddCallback(callback);
            }
            return;
        }

        // Registered before the coroutine starts so that requests made during the download join
        // this entry.
        resObj1 = new UFResourceObject(UFResourceObjectType.ART_LOCAL_FILE, strFileFullPath);
        m_ufArtLocalFileResPool.AddResourceObject(resObj1);
        if (null != callback)
        {
            resObj1.AddCallback(callback);
        }


        // The coroutine runs on the resource root script; without that script no download begins.
        UFResRootScript ufResRoot = UFResource.UFResRootScript;
        if (null != ufResRoot)
        {
            ufResRoot.StartCoroutine(CorotineWWW(strFileFullPath));
        }
    }

    /// <summary>
    /// The caller does not say which path the widget used, so every record is asked to drop it; a
    /// record left with no users starts its delayed destroy countdown.
    /// </summary>
    public static void freeLocalPicRes(UITexture texUse)
    {
        foreach (KeyValuePair<string, CLocalPicResObj> obj in s_dicLoclPicResPool)
        {
            obj.Value.rmvRef(texUse);
        }
    }

    /// <summary>
    /// Widgets receive their texture before the callbacks fire. The pool entry is released whether
    /// or not the load succeeded, so a later request for the same path starts a fresh download.
    /// </summary>
    private static IEnumerator CorotineWWW(string strPath)
    {
        WWW www = new WWW(@strPath);
        yield return www;
        if (null != www && string.IsNullOrEmpty(www.error))
        {
            UFResourceObject ResObj = m_ufArtLocalFileResPool.GetResourceObject(strPath);
            if (null != ResObj)
            {
                onLocalPicResLoaded(www.bytes, ResObj.Key);
                ResObj.InvokeCallback();
            }
        }
        m_ufArtLocalFileResPool.ReleaseResObj(strPath, false);
    }

    private static void onLocalPicResLoaded(byte[] bytes, string strResKey)
    {
        ILog.Debug("loaded a local res:" + strResKey);
        // Empty data, or a path with no texture record, is logged and ignored.
        if (bytes == null || bytes.Length < 1)
        {
            return;
        }

        if (!s_dicLoclPicResPool.ContainsKey(strResKey))
        {
            return;
        }
        s_dicLoclPicResPool[strResKey].onBytesResLoaded(bytes);
    }





    /// <summary>
    /// 帧循环call
    /// </summary>
    /// <param name="tm"></param>
    public static void Update(float tm)
    {
        // Frame time accumulates in seconds, and every 5 seconds each record's countdown advances
        // by 5000 ms. Subtracting 5 keeps the remainder so ticks do not drift. A record set to
        // 15000 is freed on the third tick, 15 to 20 seconds after its last release, depending on
        // phase.
        s_ftmAcc += tm;

        if (s_ftmAcc >= 5f)
        {
            s_ftmAcc -= 5f;

            foreach (KeyValuePair<string, CLocalPicResObj> obj in s_dicLoclPicResPool)
            {
                obj.Value.timeCheckRes(5000);
            }
        }
    }



    static private UFResObjPool m_ufArtLocalFileResPool = null;

    /// <summary>
    /// One texture record per full file path.
    /// </summary>
    static private Dictionary<string, CLocalPicResObj> s_dicLoclPicResPool = new Dictionary<string, CLocalPicResObj>();
    /// <summary>
    /// Seconds accumulated since the last 5-second tick.
    /// </summary>
    static float s_ftmAcc = 0;
    /// <summary>
    /// UITexture 对应的图片本地加载
    /// </summary>
    class CLocalPicResObj
    {
        /// <summary>
        /// autoSize decides whether widgets are resized to the decoded texture's pixel size when
        /// bound.
        /// </summary>
        public CLocalPicResObj(bool autoSize)
        {
            bAutoSize = autoSize;
        }

        /// <summary>
        /// 这里包含了需求方，将来可能是队列尝试获取资源。
        /// </summary>
        /// <param name="texUse"></param>
        public bool addRef(UITexture obj)
        {
            // Returns true only when the texture exists and the widget got bound. Binding resets
            // the destroy countdown, which keeps alive a texture that was waiting to be freed. A
            // widget already listed is rebound but not added twice.
            if (null == obj)
            {
                return false;
            }

            if (null == tex2d)
            {
                addReq(obj);
                return false;
            }
            nDelayDestroyTm = 0;
            obj.mainTexture = tex2d;
            if (bAutoSize)
            {
                obj.SetDimensions(tex2d.width, tex2d.height);
            }
            obj.gameObject.SetActive(true);

            if (lstRef.Contains(obj))
            {
                return true;
            }
            lstRef.Add(obj);
            return true;
        }

        void addReq(UITexture obj)
        {
            if (null == obj)
            {
                return;
            }
            if (lstReq.Contains(obj))
            {
                return;
            }
            lstReq.Add(obj);
            // The texture is later created with the size of the most recently queued widget;
            // LoadImage then resizes it to the image's own size.
            nPicWidth = obj.width;
            nPicHeight = obj.height;
        }

        /// <summary>
        /// 移除引用
        /// </summary>
        /// <param name="texUse"></param>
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

            // When the last user leaves, a 15000 ms countdown starts, which Update ticks down
            // through timeCheckRes.
            if (lstRef.Count < 1)
            {
                nDelayDestroyTm = 15000;
            }

            return true;
        }

        public void freeRes()
        {
            // Clears all users and destroys the texture immediately rather than at the end of the
            // frame.
            nDelayDestroyTm = 0;
            lstRef.Clear();
            if (null != tex2d)
            {
                UnityEngine.Object.DestroyImmediate(tex2d);
            }
        }

        public void onBytesResLoaded(byte[] bytes)
        {
            if (bytes == null || bytes.Length < 1)
            {
                return;
            }

            // Decoding happens only if at least one widget is waiting.
            if (lstReq.Count < 1)
            {
                return;
            }

            tex2d = new Texture2D(nPicWidth, nPicHeight, TextureFormat.RGB24, false);
            if (null == tex2d)
            {
                return;
            }
            tex2d.LoadImage(bytes);

            // addRef succeeds for each queued widget now that the texture is set; the queue is
            // then emptied.
            for (int i = 0; i < lstReq.Count; ++i)
            {
                addRef(lstReq[i]);
            }
            lstReq.Clear();
        }

        /// <summary>
        /// 时间触发，资源使用计数下降
        /// </summary>
        public void timeCheckRes(int tm)
        {
            // A countdown of zero or less means inactive. Otherwise each call subtracts tm
            // milliseconds, e.g. 15000, 10000, 5000, then 0, at which point the texture is freed.
            if (nDelayDestroyTm <= 0)
            {
                return;
            }

            nDelayDestroyTm -= tm;
            if (nDelayDestroyTm <= 0)
            {
                freeRes();
            }
            return;
        }

        List<UITexture> lstRef = new List<UITexture>(); //资源使用者
        List<UITexture> lstReq = new List<UITexture>(); //资源需求者
        Texture2D tex2d;
        /// <summary>
        /// Milliseconds left before an unused texture is destroyed; 0 while idle or in use.
        /// </summary>
        public int nDelayDestroyTm;
        private int nPicWidth;
        private int nPicHeight;
        private bool bAutoSize;
    }
}
