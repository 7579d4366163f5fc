/*
 * Wraps one model in the spring hunting scene. The constructor stores a scale, position and euler
 * rotation and starts an asynchronous prefab load. The load callback then instantiates the model
 * hidden, playing its idle loop. MonMgr polls IsModelLoaded and afterwards drives position,
 * rotation, visibility and animation through the setters, most of which ignore calls made before a
 * model exists.
 */
using System;
using UnityEngine;

class MonAttr
{
    GameObject mMon = null;
    Vector3 mScale;
    Vector3 mPos;
    Vector3 mRot;
    /// <summary>
    /// Becomes true when the load finishes, whether it succeeded or failed. It means "no longer
    /// waiting", not "model present".
    /// </summary>
    bool m_bIsResLoaded = false;

    public MonAttr(Vector3 scale, Vector3 pos, Vector3 rot, string mon)
    {
        mScale = scale;
        mPos = pos;
        mRot = rot;
        m_bIsResLoaded = false;
        Game.ResourceManager.Instance.AddArtPrefab(mon, ResMgr.Resource.UFResUseType.UFResource_Effect, CreateModel, OnResLoadFailed, true, true);
    }

    void OnResLoadFailed(System.Object obj)
    {
        m_bIsResLoaded = true;
    }

    public void CreateModel(UnityEngine.Object obj)
    {
        m_bIsResLoaded = true;
        if (null == obj)
            return;

        SpringHunting springWar = Mgr.UI.GetPanel<SpringHunting>(FrameID.FRAME_SPRINGHUNTING);
        // If the spring hunting panel exists but is inactive, the loaded prefab is dropped and no
        // model is made. If the panel is absent, creation goes ahead.
        if (null != springWar && springWar.Actived == false)
            return;

        mMon = GameObject.Instantiate(obj, mPos, Quaternion.identity) as GameObject;
        mMon.transform.localScale = mScale;
        mMon.transform.position = mPos;
        mMon.transform.eulerAngles = mRot;
        ChangeRenderQueue.SetGoBeforeTarget(mMon, SpringHunting.GetInstance().m_uiActSpringHunting.m_PlayerPos);

        // set the layer of monster more high than the bg in uicamera
        SkinnedMeshRenderer[] skin = mMon.GetComponentsInChildren<SkinnedMeshRenderer>();
        if (skin != null)
        {
            foreach (SkinnedMeshRenderer tmpskin in skin)
            {
                tmpskin.gameObject.layer = 11;
            }
        }

        SetAnim("fight_idle");
        // Every model starts hidden; MonMgr.ShowAllMon decides which ones to show after all loads
        // finish.
        SetVisible(false);
    }

    public Vector3 GetPos()
    {
        if (null == mMon)
            return Vector3.zero;
        return mMon.transform.position;
    }

    public void SetPos(Vector3 v)
    {
        mMon.transform.position = v;
    }

    public void SetVisible(bool bVisible)
    {
        if (!mMon)
            return;
        mMon.SetActive(bVisible);
    }

    public bool GetVisible()
    {
        // With no model, this reports visible.
        if (!mMon)
            return true;
        return mMon.activeSelf;
    }

    public void SetRot(Quaternion rot)
    {
        if (null == mMon)
            return;
        mMon.transform.rotation = rot;
    }

    public GameObject GetModel()
    {
        return mMon;
    }

    public bool IsModelLoaded()
    {
        return m_bIsResLoaded;
    }

    public void SetAnim(string anim)
    {
        if (mMon == null)
        {
            return;
        }

        // Plays only when the legacy Animation component has a clip of that name. The clip loops
        // and stops any other playing clip.
        if (mMon.animation && mMon.animation[anim] != null)
        {
            mMon.animation.wrapMode = WrapMode.Loop;
            mMon.animation.Play(anim, PlayMode.StopAll);
        }
    }

    public void Release()
    {
        GameObject.Destroy(mMon);
    }
}
