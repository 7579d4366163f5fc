namespace ResMgr.Resource
{
    using UnityEngine;
    using System.Collections.Generic;

    /// <summary>
    /// 一个被请求的资源：路径、状态、加载出来的对象和等它的回调
    /// </summary>
    public class UFResourceObject
    {
        public UFResourceObject(string key, UFResUseType resUseType, UFResourceObjectType objType, bool bAutoDestory)
        {
            Key = key;
            UFLoaderResUseType = resUseType;
            ObjType = objType;
            IsAutoDestory = bAutoDestory;
        }

        public string Key;
        public Status Status = Status.None;
        public UFResUseType UFLoaderResUseType;
        public UFResourceObjectType ObjType;
        public bool IsAutoDestory;

        /// <summary>
        /// 加载出来的对象：GameObject、Texture、string 或 byte[]
        /// </summary>
        public object ResObj;

        private List<System.Action<object>> m_lstCallback = new List<System.Action<object>>();
        private List<System.Action<object>> m_lstFailCallback = new List<System.Action<object>>();

        public void AddCallback(System.Action<object> callback, System.Action<object> failCallback)
        {
            if (callback != null)
                m_lstCallback.Add(callback);
            if (failCallback != null)
                m_lstFailCallback.Add(failCallback);
        }

        /// <summary>
        /// 把对象交给每个等它的回调，一个回调只调一次
        /// </summary>
        public void InvokeCallback()
        {
            List<System.Action<object>> lst = m_lstCallback;
            m_lstCallback = new List<System.Action<object>>();
            m_lstFailCallback.Clear();
            for (int i = 0; i < lst.Count; i++)
                lst[i](ResObj);
        }

        public void InvokeFailCallback()
        {
            List<System.Action<object>> lst = m_lstFailCallback;
            m_lstFailCallback = new List<System.Action<object>>();
            m_lstCallback.Clear();
            for (int i = 0; i < lst.Count; i++)
                lst[i](Key);
        }

        public void Destroy(bool bAllowDestoryAssets)
        {
            if (bAllowDestoryAssets && ResObj is Object)
                Object.Destroy((Object)ResObj);
            ResObj = null;
            Status = Status.None;
            m_lstCallback.Clear();
            m_lstFailCallback.Clear();
        }
    }
}
