/*
 * Keeps at most one loader task per resource object in a dictionary, starts the task on request,
 * and handles its success and failure callbacks. LoadResource creates a UFLoaderTask that is bound
 * to the shared root script and to this manager, starts it, and then records it. The task later
 * calls OnLoaded or OnLoadFaild, which pass the result to UFResource. For objects marked
 * auto-destroy, those callbacks also remove the task and release its request through DeInit.
 */
namespace ResMgr.Resource
{
    using UnityEngine;
    using System.Collections.Generic;

    /// <summary>
    /// 这个class负责引擎所引用resource的管理工作
    /// 主要包含 prefab，texture，shader，material
    /// </summary>
    public class UFLoadMgr
    {
        /// <summary>
        /// 加载触发器；
        /// key:UFResourceObject
        /// value:LoadTask
        /// </summary>
        private Dictionary<UFResourceObject, UFLoaderTask> m_dictLoadTaskList = new Dictionary<UFResourceObject, UFLoaderTask>();

        /// <summary>
        /// 加载资源
        /// </summary>
        public void LoadResource(UFResourceObject resObj, string strKey)
        {
            // A second request for an object that already has a task is ignored, so its key
            // argument is dropped and the running task keeps its own key.
            if (m_dictLoadTaskList.ContainsKey(resObj))
                return;

            //这里一个ResObj只有一个LoadTask，就不能同时LoadResource两次。暂时不存在这种情况；
            UFLoaderTask task = new UFLoaderTask(resObj, UFResource.UFResRootScript, strKey, this);
            task.StartLoad();
            // StartLoad catches its own exceptions, so the task is recorded even if starting
            // failed, and later LoadResource calls for the same object are ignored until
            // DestroyAssetLoaderTask removes it.
            m_dictLoadTaskList[resObj] = task;
        }

        public bool IsLoadTaskExisted(UFResourceObject resObj)
        {
            if (m_dictLoadTaskList.ContainsKey(resObj))
                return true;

            return false;
        }

        /// <summary>
        /// 强行销毁RO的LoadTask
        /// </summary>
        public void DestroyAssetLoaderTask(UFResourceObject resObj)
        {
            if (!m_dictLoadTaskList.ContainsKey(resObj))
                return;

            UFLoaderTask task = m_dictLoadTaskList[resObj];
            destroyTask(task);
        }

        /// <summary>
        /// The task is dropped only for auto-destroy objects; any other task stays in the
        /// dictionary and keeps its request, which OnLoadedPrefab or OnLoadedResource may still
        /// read.
        /// </summary>
        public void OnLoaded(UFLoaderTask task)
        {
            if (ComFunc.UseEditorPrefab(task.ResObj.UFLoaderResUseType))
                UFResource.OnLoadedPrefab(task);
            else
                UFResource.OnLoadedResource(task);
            if (task.ResObj.IsAutoDestory)
                destroyTask(task);
        }

        public void OnLoadFaild(UFLoaderTask task)
        {
            ILog.Debug("OnLoaded failed" + task.m_strKey);
            // The object is marked failed and its fail callback runs before anything is released.
            task.ResObj.Status = Status.Failed;
            task.ResObj.InvokeFailCallback();
            if (task.ResObj.IsAutoDestory)
                destroyTask(task);
            // The unload runs whether or not the task was destroyed above, and the task's Clear
            // comes last.
            UFResource.UnLoadAssetByResObj(task.ResObj, true);
            task.Clear();
        }

        /// <summary>
        /// Removes the entry keyed by the task's object, then calls DeInit, which nulls the task's
        /// manager reference so a coroutine that resumes later stops at its null check instead of
        /// calling back.
        /// </summary>
        private void destroyTask(UFLoaderTask task)
        {
            if (task != null)
            {
                if (task.ResObj != null)
                    m_dictLoadTaskList.Remove(task.ResObj);
                task.DeInit();
            }
        }
    }
}
