using UnityEngine;

/// <summary>
/// Sits on the boss-born camera's animated object. With m_fCameraPosx set (not -1) the camera
/// keeps that x while its animation moves it; -1 leaves the animation's own place.
/// </summary>
public class MonsterBornCameraAnim : MonoBehaviour
{
    public float m_fCameraPosx = -1;

    void LateUpdate()
    {
        if (m_fCameraPosx == -1)
        {
            return;
        }
        Vector3 pos = transform.position;
        pos.x = m_fCameraPosx;
        transform.position = pos;
    }
}
