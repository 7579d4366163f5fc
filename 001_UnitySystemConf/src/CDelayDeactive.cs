/*
 * Hides its game object once a millisecond countdown set by reset runs out; a non-positive
 * lifetime leaves it idle.
 */
using UnityEngine;
public class CDelayDeactive:MonoBehaviour
{
    int m_nLifeTime;
    //---------
    void Update()
    {
        if(m_nLifeTime <= 0)return;
        m_nLifeTime -= (int)(Time.deltaTime * 1000);
        if(m_nLifeTime <= 0)
        {
            gameObject.SetActive(false);//从画面上删除
        }
    }
    //---------
    public void reset(int lifetime)
    {
        m_nLifeTime = lifetime;
    }
}
