/*
 * Keeps this object on a target's head box, rotated to match the effect camera each frame once
 * Init has run, with optional timed self-destruction.
 */
using System;
using UnityEngine;

public class PVPNewHeroIn : MonoBehaviour
{
    public Transform m_headBox;
    public GameObject m_target;
    private Transform m_Camera;
    public bool m_beRefresh;

    public void Init(GameObject target, float destTime = 0f)
    {
        this.m_target = target;
        this.m_Camera = StateLogic.Instance().effCamera;
        // A destTime of 0 leaves the object alive until destroyed elsewhere.
        if (destTime != 0f)
        {
            UnityEngine.Object.Destroy(base.gameObject, destTime);
        }
        this.m_beRefresh = true;
    }

    /// <summary>
    /// LateUpdate runs after every Update, so the position follows the target after it moved this
    /// frame.
    /// </summary>
    private void LateUpdate()
    {
        this.RefreshPos();
    }

    public void RefreshPos()
    {
        ObjectOption option;
        if (!this.m_beRefresh)
        {
            return;
        }
        // The head box is found lazily; without an ObjectOption or headbox the method returns and
        // retries next frame.
        if (!this.m_headBox)
        {
            option = this.m_target.GetComponentInChildren<ObjectOption>();
            if (null == option)
            {
                return;
            }
            this.m_headBox = option.headbox;
            if (null == this.m_headBox)
            {
                return;
            }
        }
        base.transform.position = this.m_headBox.position;
        if (!this.m_Camera)
        {
            this.m_Camera = StateLogic.Instance().effCamera;
        }
        if (this.m_Camera == null)
        {
            return;
        }
        base.transform.rotation = this.m_Camera.transform.rotation;
    }
}
