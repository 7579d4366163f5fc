namespace ResMgr.Resource
{
    /// <summary>
    /// 加载任务的基类：要加载的资源对象和跑协程的脚本
    /// </summary>
    public class UFResourceTask
    {
        protected UFResourceObject m_resObj;
        protected UFResRootScript m_script;

        public UFResourceTask(UFResourceObject resObj, UFResRootScript script)
        {
            m_resObj = resObj;
            m_script = script;
        }

        public UFResourceObject ResObj
        {
            get { return m_resObj; }
        }

        public void Clear()
        {
            m_resObj = null;
        }
    }
}
