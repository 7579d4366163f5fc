using ResMgr.Resource;

/// <summary>
/// The request half of DynamicLoadPicRes: a picture asked for by file path is loaded once and
/// shared by every UITexture that asks for it.
/// </summary>
public partial class DynamicLoadPicRes
{
    /// <summary>
    /// Shows the picture of the file on texRequest. A picture already loaded is shown at once and
    /// callback runs with null; otherwise the texture waits until the file is read (CorotineWWW),
    /// and callback runs then.
    /// </summary>
    public static void ReqPicResByFile(string strFileFullPath, UITexture texRequest, OnReqFileBytesCallback callback, bool autoSize = false)
    {
        if (null != texRequest)
        {
            if (!s_dicLoclPicResPool.ContainsKey(strFileFullPath))
            {
                CLocalPicResObj picObj = new CLocalPicResObj(autoSize);
                if (picObj.addRef(texRequest) && null != callback)
                {
                    callback(null);
                }
                s_dicLoclPicResPool.Add(strFileFullPath, picObj);
            }
            else if (s_dicLoclPicResPool[strFileFullPath].addRef(texRequest))
            {
                if (null != callback)
                {
                    callback(null);
                }
                return;
            }
        }

        if (null == m_ufArtLocalFileResPool)
        {
            m_ufArtLocalFileResPool = new UFResObjPool();
        }
        // A load of this file is running already; its end serves this request too.
        UFResourceObject loading = m_ufArtLocalFileResPool.GetResourceObject(strFileFullPath);
        if (null != loading)
        {
            if (null != callback)
            {
                loading.AddCallback(delegate(object obj) { callback(obj as byte[]); }, null);
            }
            return;
        }

        UFResourceObject resObj = new UFResourceObject(strFileFullPath, UFResUseType.Res2D, UFResourceObjectType.Bytes, false);
        m_ufArtLocalFileResPool.AddResourceObject(resObj);
        if (null != callback)
        {
            resObj.AddCallback(delegate(object obj) { callback(obj as byte[]); }, null);
        }
        UFResRootScript ufResRoot = UFResource.UFResRootScript;
        if (null != ufResRoot)
        {
            ufResRoot.StartCoroutine(CorotineWWW(strFileFullPath));
        }
    }
}
