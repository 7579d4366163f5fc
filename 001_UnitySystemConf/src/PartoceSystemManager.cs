using UnityEngine;
using System;
using UnitySystemConf;

/// <summary>
/// Sits on an effect prefab: where it is placed on a unit and whether it follows it, the layer it
/// is drawn on, and its life. When DelayTime runs out the effect goes away: destroyed, or hidden
/// when it belongs to EffectsPool (setAutoDestroy(false)). Pausing stops the clock.
/// </summary>
public class PartoceSystemManager : PartoceSystemManagerBase
{
    /// <summary>
    /// Layer of the effect's prefab; ObjectManager puts the effect back on it.
    /// </summary>
    public int partLayer;
    /// <summary>
    /// Follow the unit (hang on its FollowEffBind), or follow the point itself.
    /// </summary>
    public bool isFollow = false;
    public bool isFollowBip = false;
    /// <summary>
    /// Turn the effect with the point it follows.
    /// </summary>
    public bool AdjustRot = false;

    private bool m_bAutoDestroy = true;
    private bool m_bPaused = false;
    private float m_fLiveTm = 0f;

    /// <summary>
    /// Starts the effect's life again.
    /// </summary>
    public void reset()
    {
        m_fLiveTm = 0f;
        m_bPaused = false;
    }

    public void setAutoDestroy(bool auto)
    {
        m_bAutoDestroy = auto;
    }

    public bool isPuased()
    {
        return m_bPaused;
    }

    public void puase()
    {
        m_bPaused = true;
    }

    public void resume()
    {
        m_bPaused = false;
    }

    void Update()
    {
        if (m_bPaused || DelayTime <= 0f)
        {
            return;
        }
        m_fLiveTm += Time.deltaTime;
        if (m_fLiveTm < DelayTime)
        {
            return;
        }
        m_fLiveTm = 0f;
        if (m_bAutoDestroy)
        {
            Destroy(gameObject);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
