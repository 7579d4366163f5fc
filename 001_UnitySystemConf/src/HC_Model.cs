/*
 * Loads and places one animated model on a slot of the challenge panel and drives that slot's glow
 * effect. The constructor takes the slot's position object as the parent and queues the load. When
 * the asset arrives, CreateModel replaces any earlier instance, sets the layer and transform,
 * loops the named animation, and shows the glow only when the stage is not finished. DestroyModel
 * detaches and destroys the instance and sets m_bDestroy, so a load that completes later is
 * ignored.
 */
using UnityEngine;
using Game;

class HC_Model
{
    UIHardChallengeMain.stModel m_tModelPos = null;

    bool m_bFinish = false;
    GameObject m_ModeObj = null;

    GameObject m_ParentObj = null;
    UIWidget m_BaseWidget = null;

    Vector3 m_Pos = Vector3.zero;
    Vector3 m_Scale = Vector3.zero;
    Vector3 m_Rot = Vector3.zero;

    string m_AniName = string.Empty;
    bool m_bDestroy = false;

    public HC_Model(UIHardChallengeMain.stModel tPar, UIWidget tBaseUIWidget, bool tFinish, Vector3 tPos, Vector3 tScale, Vector3 tRot, string tModelName, string tAniName)
    {
        m_tModelPos = tPar;
        m_BaseWidget = tBaseUIWidget;
        m_bFinish = tFinish;
        m_ParentObj = tPar.m_PosObj;
        m_Pos = tPos;
        m_Scale = tScale;
        m_Rot = tRot;
        m_AniName = tAniName;
        m_bDestroy = false;

        ResourceManager.Instance.AddTaskLoad(tModelName, CreateModel);
    }

    void CreateModel(Object tObj)
    {
        if(tObj == null || m_bDestroy)
        {
            return;
        }
        //创建模型 
        if (null != m_ModeObj)
        {
            Object.DestroyImmediate(m_ModeObj);
        }
        m_ModeObj = Object.Instantiate(tObj) as GameObject;
        int ModelLayer = LayerMask.NameToLayer("GameUI");
        ComFunc.ChangeLayer(m_ModeObj, false, ModelLayer);
        m_ModeObj.transform.parent = m_ParentObj.transform;
        m_ModeObj.transform.localPosition = m_Pos;
        m_ModeObj.transform.localScale = m_Scale;
        m_ModeObj.transform.localEulerAngles = m_Rot;

        // The animation plays only when the model has an Animation component holding a clip named
        // m_AniName; otherwise the model stays static.
        if (m_ModeObj.animation && m_ModeObj.animation[m_AniName])
        {
            m_ModeObj.animation.wrapMode = WrapMode.Loop;
            m_ModeObj.animation.Play(m_AniName, PlayMode.StopSameLayer);
        }

        //发光特效
        m_tModelPos.m_EffectObject.SetEffectShow(!m_bFinish);

        ChangeRenderQueue.SetGoBeforeTarget(m_ModeObj, m_BaseWidget);
    }

    public void DestroyModel()
    {
        if (m_ModeObj != null)
        {
            m_ModeObj.transform.parent = null;
            Object.Destroy(m_ModeObj);
        }
        m_ModeObj = null;
        m_bDestroy = true;
    }
}
