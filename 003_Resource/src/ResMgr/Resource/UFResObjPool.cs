/*
 * Holds resource objects by their Key in a public dictionary and destroys them when they are
 * released. A lookup returns null for an empty or unknown key, and adding a duplicate key logs a
 * warning and replaces the entry. A release destroys the object, passes the asset flag through,
 * and removes its key. ClearUnUsedResObj first collects the keys of Valid objects and then, in a
 * second pass, releases those that are auto-destroy.
 */
namespace ResMgr.Resource
{
    using UnityEngine;
    using System.Collections.Generic;

    /// <summary>
    /// 用来管理ResourceObject并提供回收机制
    /// </summary>
    public class UFResObjPool
    {

        public Dictionary<string, UFResourceObject> m_resObjDic = new Dictionary<string, UFResourceObject>();

        /// <summary>
        /// 获取资源对象
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public UFResourceObject GetResourceObject(string key)
        {
            if (string.IsNullOrEmpty(key))
                return null;

            if (m_resObjDic.ContainsKey(key))
            {
                return m_resObjDic[key];
            }
            return null;
        }

        /// <summary>
        /// 增加资源对象到池
        /// </summary>
        public void AddResourceObject(UFResourceObject resObj)
        {
            // The object that gets replaced is not destroyed here.
            if (m_resObjDic.ContainsKey(resObj.Key))
                ILog.Warn("UFResObjPool.AddResourceObject has been exists:" + resObj.Key);

            m_resObjDic[resObj.Key] = resObj;
        }

        /// <summary>
        /// 释放资源对象
        /// </summary>
        public void ReleaseResObj(string key, bool bAllowDestoryAssets = false)
        {
            UFResourceObject resObj = GetResourceObject(key);
            if (resObj == null)
                return;

            clearResObj(resObj, bAllowDestoryAssets);
        }

        public void ReleaseResObj(UFResourceObject resObj, bool bAllowDestoryAssets = true)
        {

            if (resObj == null)
                return;
            // ContainsValue scans every entry, and an object that is not in the pool is left
            // untouched.
            if (m_resObjDic.ContainsValue(resObj))
                clearResObj(resObj, bAllowDestoryAssets);
        }

        private void clearResObj(UFResourceObject resObj, bool bAllowDestoryAssets = true)
        {
            if (resObj == null)
                return;
            resObj.Destroy(bAllowDestoryAssets);
            // Removal uses the object's own Key, so the Key must not change while the object is
            // pooled.
            m_resObjDic.Remove(resObj.Key);
        }

        public void ClearUnUsedResObj(bool atOnce = true)
        {
            List<string> destroyedKeys = new List<string>();
            destroyedKeys.Clear();
            foreach (string key in m_resObjDic.Keys)
            {
                UFResourceObject val = m_resObjDic[key];
                // When atOnce is false, nothing is collected and the call does nothing.
                if (val.Status == Status.Valid  && atOnce)
                {
                    //不能直接在遍历中删除dic
                    destroyedKeys.Add(val.Key);
                }
            }
            for (int i = 0; i < destroyedKeys.Count; i++)
            {
                string key = destroyedKeys[i];
                UFResourceObject resObj = m_resObjDic[key];
                // Objects that are not auto-destroy are skipped; the others are released by key,
                // which keeps their assets.
                if (resObj != null && !resObj.IsAutoDestory)
                    continue;
                ReleaseResObj(key);
            }
        }
    }
}
