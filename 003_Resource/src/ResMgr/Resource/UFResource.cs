/*
 * Static entry point for loading text, bytes, GameObjects and textures by path. Each request is
 * keyed by its path inside a pool chosen by use type. An existing object is reused and the new
 * callbacks are queued on it; a load starts only when the object is neither ready nor loading.
 * Finished loads come back through OnLoadedPrefab or OnLoadedResource, which store the object and
 * run the callbacks, or mark it failed and unload it. Unloading destroys the loader task, fails
 * the waiters of a load still under way, and releases the object from its pool.
 */
namespace ResMgr.Resource
{
    using UnityEngine;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// 资源请求的入口：按路径请求文本、字节、GameObject 或贴图，
    /// 加载完交给回调（失败调失败回调），按用途放进资源池，用完卸载
    /// </summary>
    public static class UFResource
    {
        /// <summary>
        /// Created lazily by Init on a persistent GameObject, and set back to null by DeInit.
        /// </summary>
        private static UFResRootScript s_rootScript;
        private static UFLoadMgr s_loadMgr = new UFLoadMgr();
        /// <summary>
        /// One pool per use type, created on the first GetPool call for it; alias use types share a
        /// pool because they share a value.
        /// </summary>
        private static Dictionary<UFResUseType, UFResObjPool> s_dictPool = new Dictionary<UFResUseType, UFResObjPool>();

        /// <summary>
        /// 跑加载协程的脚本
        /// </summary>
        public static UFResRootScript UFResRootScript
        {
            get
            {
                // Reading this property builds the root on first use, so callers need not call
                // Init themselves.
                if (s_rootScript == null)
                    Init();
                return s_rootScript;
            }
        }

        /// <summary>
        /// UI 预制体所在的池
        /// </summary>
        public static UFResObjPool CommonResObjPool
        {
            get { return GetPool(UFResUseType.Prefab_UI); }
        }

        public static void Init()
        {
            // While s_rootScript is set, further calls return here, so only one root object is
            // made.
            if (s_rootScript != null)
                return;
            GameObject go = new GameObject("UFResRoot");
            // Kept across scene loads, so the script running the load coroutines is not destroyed
            // by a scene change.
            Object.DontDestroyOnLoad(go);
            s_rootScript = go.AddComponent<UFResRootScript>();
        }

        public static void DeInit()
        {
            foreach (UFResObjPool pool in s_dictPool.Values)
            {
                // Walking a copy of the values lets ReleaseResObj change m_resObjDic without
                // breaking this enumeration.
                foreach (UFResourceObject resObj in new List<UFResourceObject>(pool.m_resObjDic.Values))
                {
                    s_loadMgr.DestroyAssetLoaderTask(resObj);
                    pool.ReleaseResObj(resObj, true);
                }
            }
            s_dictPool.Clear();
            if (s_rootScript != null)
                Object.Destroy(s_rootScript.gameObject);
            s_rootScript = null;
        }

        private static UFResObjPool GetPool(UFResUseType resUseType)
        {
            UFResObjPool pool;
            // Pools are made on demand, so any use type, even None, gets a pool.
            if (!s_dictPool.TryGetValue(resUseType, out pool))
            {
                pool = new UFResObjPool();
                s_dictPool[resUseType] = pool;
            }
            return pool;
        }

        /// <summary>
        /// 请求一个资源：已加载好就马上回调，正在加载就排队，否则开始加载
        /// </summary>
        private static UFResourceObject Request(string strKey, UFResUseType resUseType, UFResourceObjectType objType, bool bAutoDestory, System.Action<object> callback, System.Action<object> failback)
        {
            UFResObjPool pool = GetPool(resUseType);
            UFResourceObject resObj = pool.GetResourceObject(strKey);
            if (resObj == null)
            {
                resObj = new UFResourceObject(strKey, resUseType, objType, bAutoDestory);
                pool.AddResourceObject(resObj);
            }
            // The callbacks are queued before the status check. A READY object answers this
            // request at once, and a Loading one answers it when its load completes. Any other
            // status, None or Failed, starts a new load through the load manager.
            resObj.AddCallback(callback, failback);
            if (resObj.Status == Status.READY)
                resObj.InvokeCallback();
            else if (resObj.Status != Status.Loading)
                s_loadMgr.LoadResource(resObj, strKey);
            return resObj;
        }

        /// <summary>
        /// Text requests default to use type None, so they all share the None pool; the failback
        /// gets the fail object as a string, or null when it is not one.
        /// </summary>
        public static void ReqText(string strPath, OnReqTextCallback callback, OnReqTextCallback failback = null, bool bAutoDestory = true, UFResUseType resUseType = UFResUseType.None)
        {
            Request(strPath, resUseType, UFResourceObjectType.Text, bAutoDestory,
                obj => { if (callback != null) callback((string)obj); },
                obj => { if (failback != null) failback(obj as string); });
        }

        public static void ReqBytes(string strPath, OnReqBytesCallback callback, OnReqFailback failback = null, bool bAutoDestory = true, UFResUseType resUseType = UFResUseType.ConfigBytes)
        {
            Request(strPath, resUseType, UFResourceObjectType.Bytes, bAutoDestory,
                obj => { if (callback != null) callback((byte[])obj); },
                obj => { if (failback != null) failback(obj); });
        }

        /// <summary>
        /// GameObject requests default to the UI prefab pool; a loaded object that is not a
        /// GameObject reaches the callback as null.
        /// </summary>
        public static void ReqGameObject(string strKey, OnReqGameObejctCallback callback, OnReqFailback failback = null, bool bAutoDestory = true, UFResUseType resUseType = UFResUseType.Prefab_UI, bool bSync = false)
        {
            Request(strKey, resUseType, UFResourceObjectType.GameObject, bAutoDestory,
                obj => { if (callback != null) callback(obj as GameObject); },
                obj => { if (failback != null) failback(obj); });
        }

        /// <summary>
        /// Textures fetched by path always use the UFRUTYPE_NORMAL pool and auto-destroy, and they
        /// pass no failback.
        /// </summary>
        public static void ReqTexture(string strPath, OnReqTextureCallback callback)
        {
            Request(strPath, UFResUseType.UFRUTYPE_NORMAL, UFResourceObjectType.UFROT_Texture, true,
                obj => { if (callback != null) callback(obj as Texture); }, null);
        }

        /// <summary>
        /// 美术目录下的贴图
        /// </summary>
        public static void ReqTextureAsset(string strName, OnReqTextureCallback callback, OnReqGameObejctCallback failback, bool bAutoDestory)
        {
            // The failback takes a GameObject and there is none to give, so a failure calls it
            // with null.
            Request(strName, UFResUseType.Prefab_GeneralArt, UFResourceObjectType.UFROT_Texture, bAutoDestory,
                obj => { if (callback != null) callback(obj as Texture); },
                obj => { if (failback != null) failback(null); });
        }

        /// <summary>
        /// 取池里的资源：已加载好就回调并返回它；没有时 bAutoLoad 才去加载，返回 null
        /// </summary>
        public static object GetResObj(UFResUseType resUseType, UFResourceObjectType objType, string strName, System.Action<Object> callback = null, System.Action<Object> failback = null, bool bAutoDestory = true, bool bAutoLoad = false)
        {
            // Only a READY object is returned. A missing, loading or failed one gives null, and
            // without bAutoLoad nothing else happens.
            UFResourceObject resObj = GetPool(resUseType).GetResourceObject(strName);
            if (resObj != null && resObj.Status == Status.READY)
            {
                if (callback != null)
                    callback(resObj.ResObj as Object);
                return resObj.ResObj;
            }
            if (bAutoLoad)
            {
                // This call still returns null below, so the result of this load arrives only
                // through the callback.
                Request(strName, resUseType, objType, bAutoDestory,
                    obj => { if (callback != null) callback(obj as Object); },
                    obj => { if (failback != null) failback(null); });
            }
            return null;
        }

        public static void OnLoadedPrefab(UFLoaderTask task)
        {
            // Prefab loads hand over the loaded prefab object itself.
            OnLoadedObj(task.ResObj, task.objPrefab);
        }

        public static void OnLoadedResource(UFLoaderTask task)
        {
            // Download loads first pull the object out of the WWW according to the requested
            // object type.
            OnLoadedObj(task.ResObj, GetObjFromWWW(task.ResObj, task.LoadedWWW));
        }

        private static void OnLoadedObj(UFResourceObject resObj, object obj)
        {
            // A missing asset is logged and the object is marked Failed before its fail callbacks
            // run; it is then unloaded together with all its assets.
            if (obj == null)
            {
                ILog.Warn("UFResource no asset in " + resObj.Key);
                resObj.Status = Status.Failed;
                resObj.InvokeFailCallback();
                UnLoadAssetByResObj(resObj, true);
                return;
            }
            // The object is stored and marked READY before its callbacks run, so a callback that
            // requests the same key is answered at once.
            resObj.ResObj = obj;
            resObj.Status = Status.READY;
            resObj.InvokeCallback();
        }

        /// <summary>
        /// 从下载完的 WWW 里取出对象：.unity3d 是 assetbundle，其主资源同名；其它是原文件
        /// </summary>
        private static object GetObjFromWWW(UFResourceObject resObj, WWW www)
        {
            if (www == null)
                return null;
            // A URL ending in .unity3d is treated as an assetbundle, and the asset is loaded from
            // it by the key's file name without its extension.
            bool bBundle = www.url.EndsWith(".unity3d");
            // A bundle that failed to open gives null, which OnLoadedObj treats as a failed load.
            if (bBundle && www.assetBundle == null)
                return null;
            // For the key "ui/main.unity3d" this gives "main", the asset name looked up in the
            // bundle.
            string strName = Path.GetFileNameWithoutExtension(resObj.Key);
            switch (resObj.ObjType)
            {
                case UFResourceObjectType.Text:
                    if (bBundle)
                    {
                        // Text from a bundle comes from a TextAsset of that name; when none is
                        // found the result is null and the load fails.
                        TextAsset ta = www.assetBundle.Load(strName, typeof(TextAsset)) as TextAsset;
                        return ta == null ? null : ta.text;
                    }
                    return www.text;
                case UFResourceObjectType.Bytes:
                    if (bBundle)
                    {
                        TextAsset ta = www.assetBundle.Load(strName, typeof(TextAsset)) as TextAsset;
                        return ta == null ? null : ta.bytes;
                    }
                    return www.bytes;
                case UFResourceObjectType.UFROT_Texture:
                    if (bBundle)
                        return www.assetBundle.Load(strName, typeof(Texture2D));
                    // LoadImage replaces the 2x2 size and the format with those of the decoded PNG
                    // or JPG data.
                    Texture2D tex = new Texture2D(2, 2, TextureFormat.RGB24, false);
                    tex.LoadImage(www.bytes);
                    return tex;
                default:
                    // GameObject and the extended type both land here and load a GameObject from
                    // the bundle.
                    return www.assetBundle.Load(strName, typeof(GameObject));
            }
        }

        public static void UnLoadAsset(UFResUseType resUseType, UFResourceObjectType objType, string strName, bool bDestoryAllAsset = false)
        {
            // A key that is not in the pool gives null, which UnLoad ignores.
            UnLoad(GetPool(resUseType), GetPool(resUseType).GetResourceObject(strName), bDestoryAllAsset);
        }

        public static void UnLoadAssetByResObj(UFResourceObject resObj, bool bDestoryAllAsset)
        {
            if (resObj == null)
                return;
            UnLoad(GetPool(resObj.UFLoaderResUseType), resObj, bDestoryAllAsset);
        }

        private static void UnLoad(UFResObjPool pool, UFResourceObject resObj, bool bDestoryAllAsset)
        {
            if (resObj == null)
                return;
            // The loader task is destroyed before the status check, so a load still under way is
            // abandoned here.
            s_loadMgr.DestroyAssetLoaderTask(resObj);
            // a load given up on its way still reports to those waiting for it: they count their loads
            if (resObj.Status == Status.Loading)
                resObj.InvokeFailCallback();
            // bDestoryAllAsset decides whether the objects taken from this resource are destroyed
            // too; the effect-dependency unload passes false to keep them.
            pool.ReleaseResObj(resObj, bDestoryAllAsset);
        }

        public static void UnLoadPersistantRes(string strName)
        {
            UnLoadAsset(UFResUseType.Prefab_PersistantArt, UFResourceObjectType.GameObject, strName, true);
        }

        public static void UnLoadGeneralArtRes(string strName)
        {
            // Unloads one general art resource with all its assets; UnLoadGeneralArt below does
            // the same for the whole pool.
            UnLoadAsset(UFResUseType.Prefab_GeneralArt, UFResourceObjectType.GameObject, strName, true);
        }

        /// <summary>
        /// 卸载所有关卡用的美术资源
        /// </summary>
        public static void UnLoadGeneralArt()
        {
            UFResObjPool pool = GetPool(UFResUseType.Prefab_GeneralArt);
            // Walking a copy of the values keeps releases made by UnLoad from disturbing the
            // enumeration.
            foreach (UFResourceObject resObj in new List<UFResourceObject>(pool.m_resObjDic.Values))
                UnLoad(pool, resObj, true);
        }

        /// <summary>
        /// 卸载特效依赖的 assetbundle（保留从中取出的对象）
        /// </summary>
        public static void UnLoadEffDependArt(string strName)
        {
            UnLoadAsset(UFResUseType.Prefab_EffDepend, UFResourceObjectType.GameObject, strName, false);
        }

        /// <summary>
        /// 卸载特效依赖，连同取出的对象
        /// </summary>
        public static void UnLoadEffDependArtObj(string strName)
        {
            UnLoadAsset(UFResUseType.Prefab_EffDepend, UFResourceObjectType.GameObject, strName, true);
        }

        public static void ClearUnusedResourceObject(UFResUseType resUseType)
        {
            // Only the pool of this use type is swept; the pool itself decides which objects count
            // as unused.
            GetPool(resUseType).ClearUnUsedResObj();
        }
    }
}
