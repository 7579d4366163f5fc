/*
 * Wraps one effect model that is loaded asynchronously and parented under a UI object. The
 * constructor stores the placement and queues a load through ResourceManager. When the asset
 * arrives, CreateModel instantiates it on the GameUI layer, applies the local position, scale and
 * rotation, and sorts it in front of the base widget. A show state set before the load finishes is
 * kept in m_bShow and applied on creation, and DestroyModel sets a flag so that a load finishing
 * afterwards creates nothing.
 */
using UnityEngine;
using Game;

class HC_EffectObject
{
    public GameObject m_EffectObject = null;
    bool m_bShow = false;
    bool m_bDestroyed = false;

    GameObject m_ParentObj = null;
    UIWidget m_BaseWidget = null;

    Vector3 m_Pos = Vector3.zero;
    Vector3 m_Scale = Vector3.zero;
    Vector3 m_Rot = Vector3.zero;

    public HC_EffectObject(GameObject tPar, UIWidget tBaseUIWidget, Vector3 tPos, Vector3 tScale, Vector3 tRot, string tModelName)
    {
        m_ParentObj = tPar;
        m_BaseWidget = tBaseUIWidget;
        m_Pos = tPos;
        m_Scale = tScale;
        m_Rot = tRot;
        ResourceManager.Instance.AddTaskLoad(tModelName, CreateModel);
    }

    void CreateModel(Object tObj)
    {
        if (tObj == null || m_bDestroyed)
        {
            return;
        }
        //创建模型
        m_EffectObject = Object.Instantiate(tObj) as GameObject;
        int ModelLayer = LayerMask.NameToLayer("GameUI");
        ComFunc.ChangeLayer(m_EffectObject, false, ModelLayer);
        m_EffectObject.transform.parent = m_ParentObj.transform;
        m_EffectObject.transform.localPosition = m_Pos;
        m_EffectObject.transform.localScale = m_Scale;
        m_EffectObject.transform.localEulerAngles = m_Rot;
        ChangeRenderQueue.SetGoBeforeTarget(m_EffectObject, m_BaseWidget);

        m_EffectObject.SetActive(m_bShow);
    }

    /// <summary>
    /// 设置特效是否显示
    /// </summary>
    public void SetEffectShow(bool bShow)
    {
        m_bShow = bShow;
        if (m_EffectObject != null)
        {
            m_EffectObject.SetActive(m_bShow);
        }
    }

    public void DestroyModel()
    {
        m_bDestroyed = true;
        Object.Destroy(m_EffectObject);
    }
}
