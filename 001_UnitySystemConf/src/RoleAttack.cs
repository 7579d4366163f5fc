using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// A skill action made from a skill table row (BetterCreater.initRoleAtt), which also takes the
/// row's camera columns.
/// </summary>
[Serializable]
public class RoleAttack : UnitySystemConf.RoleAttackBase
{
    /// <summary>
    /// The row's close-up camera: time in milliseconds, distance, height.
    /// </summary>
    public void SetCloseCamera(Vector3 cam)
    {
        m_CloseCamera = cam;
    }

    /// <summary>
    /// The row's slow motion: [delay after the cast, length], in milliseconds; missing values are
    /// 0 (no slow motion).
    /// </summary>
    public void SetSlowCamera(int[] slow)
    {
        m_SlowCameraDelay = (slow != null && slow.Length > 0) ? slow[0] : 0;
        m_SlowCameraTime = (slow != null && slow.Length > 1) ? slow[1] : 0;
    }
}
