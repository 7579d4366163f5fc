/*
 * Flies a game object along a parabola to a target point in a fixed time, then reports arrival.
 * createAction reuses or adds the component, resets rotation, and precomputes a constant ground
 * velocity, a peak height and a per-flight gravity with matching upward speed. myUpdate advances
 * the position from elapsed time, optionally turning the object along its path, then snaps it to
 * the target, marks it hit and invokes the callback. Update drives this only when m_nData is at
 * least 1; otherwise a caller must call myUpdate.
 */
using UnityEngine;

public class CParabolaMove : MonoBehaviour
{
    float m_fMoveTm;//射击总时间
    float m_fSpeedY;//落地时候的，纵向速度
    Vector2 m_vSpeedXZ;//匀速 对地速度
    private float s_fGrativty = -8;//重力加速度
    Vector3 m_vSrcPos;//发射的位置
    Vector3 m_vDstPos;//目标位置
    bool m_bAlive;//抛物线是否在飞行
    float m_fTopMost;//最高点位置
    float m_fTimeUsed;//已经飞行时间
    public BetterMain m_bm;
    public int m_nData;
    public float m_fData;//备用数据，专门用于，弹夹个数
    private bool m_bAdjustDir = true;//飞行中，是否调整飞行方向
    float m_fDelaytm = float.Epsilon;//飞行的延时
    OnParabolaMoveEnd m_callback;

    private CParabolaMove()
    {
        m_fMoveTm = 0;
        m_fSpeedY = 0;
        m_bAlive = true;
        m_bAdjustDir = true;
        m_nData = 0;
        m_fData = 0;
    }
    public bool isHited() { return !m_bAlive; }
    //------------------------------------------
    //------------------------------------------
    public static void createAction(GameObject target, Vector3 dst, float height, float movetm,
         bool adjustdir = true, float dly = float.Epsilon, OnParabolaMoveEnd cback = null)
    {
        if(target == null)
        {
            return;
        }
        CParabolaMove par = target.GetComponent<CParabolaMove>();
        if(par == null)
        {
            par = target.AddComponent<CParabolaMove>();
        }
        if(par == null)
        {
            return;
        }
        par.m_bAdjustDir = adjustdir;
        par.m_fDelaytm = dly;
        par.m_vDstPos = dst;
        par.m_callback = cback;


        target.transform.rotation = Quaternion.identity;
        Vector3 pos = target.transform.position;//发射位置
        Vector2 speed = new Vector2(dst.x-pos.x,dst.z-pos.z);//目标位置
        float dis = Mathf.Sqrt(speed.x*speed.x + speed.y*speed.y);//两点之间的距离

        float tick = dis / movetm;

        speed.Normalize();
        // Ground speed is distance over flight time, so 10 units over 2 s gives 5 units per second
        // toward the target.
        speed *= tick;
        par.m_vSpeedXZ = speed;//设置发射速度【走到最高点，所用的速度】

        float topmost = pos.y + height;

        par.m_fTopMost = topmost;//设置最高点
        par.m_bAlive = true;
        par.m_fMoveTm = movetm;
        par.m_fTimeUsed = 0;
        par.m_vSrcPos = pos;

        float H = height;//离最高点的距离
        float T = Mathf.Abs(dst.y - topmost);
        float rate = Mathf.Sqrt(H / T);
        // Splits the flight time by sqrt(rise / fall). For example, start y 0, height 2, target y
        // 0 and movetm 2 give T 2, rate 1, T1 1, T2 1, gravity 4 and upward speed 4, so y = 4t -
        // 2t² peaks at 2 when t is 1.
        float T1 = movetm / (1 + rate);//飞到最高点的时间
        float T2 = movetm - T1;

        if(Mathf.Abs(height) > 0.05)
        {
            //(1/2)*g*T2²=h
            float gravity = 2 * H / (T2 * T2);
            par.s_fGrativty = -gravity;

            //v0=gT2   vo初始速度
            par.m_fSpeedY = gravity * T2;
        }
        else
        {
            // Heights within 0.05 leave m_fSpeedY at zero, so myUpdate skips the vertical step and
            // the object keeps its y until the final snap.
            par.m_fSpeedY = 0;
        }
    }
    //------------------------------------------
    //------------------------------------------
    void Update()
    {
        if(m_nData < 1)return;

        myUpdate(Time.deltaTime);
    }
    //------------------------------------------
    //------------------------------------------
    public void myUpdate(float dt)
    {
        if(!m_bAlive)return;

		if(m_bm && m_bm.isLockScr())
		{
			return;
		}

        float dt2 = dt;
        // The default delay equals float.Epsilon, so there is no wait; a real delay is used up
        // first, and the frame that finishes it does not move.
        if(m_fDelaytm > float.Epsilon)
        {
            m_fDelaytm -= dt2;
            return;
        }
        m_fTimeUsed += dt2;//已经飞行的时间

        Vector3 pos = transform.position;//当前已经飞到的位置
        Vector3 posto = new Vector3(pos.x,pos.y,pos.z);
        posto.x += m_vSpeedXZ.x * dt2;
        posto.z += m_vSpeedXZ.y * dt2;

        if(m_fSpeedY > 0.001)
        {
            //高度 = 原本的速度*飞行的时间 + (1/2) * 重力加速度 * 飞行的时间^2
            float ypos = m_fSpeedY * m_fTimeUsed + 0.5f * s_fGrativty * (m_fTimeUsed * m_fTimeUsed);
            ypos += m_vSrcPos.y;

            // Reflects any height above the peak back below it, so the curve never exceeds
            // m_fTopMost.
            if(ypos > m_fTopMost)
            {
                ypos = m_fTopMost - (ypos - m_fTopMost);
            }
            posto.y = ypos;
        }

        if(m_bAdjustDir)
        {
            Vector2 roa = ComFunc.CalBulletRota(pos,posto);
            if(roa != Vector2.zero)
            {
                transform.rotation = Quaternion.Euler(0,roa.x,roa.y);
            }
        }

        transform.position = posto;

        if(m_fMoveTm <= m_fTimeUsed)
        {
            // Snapping to the target removes any overshoot from the last frame's step.
            transform.position = m_vDstPos;
            onActionOver();
        }
        return;
    }
    //------------------------------------------
    //------------------------------------------
    void onActionOver()
    {
        m_bAlive = false;
        if(m_callback != null)
        {
            m_callback(gameObject);
        }
    }
}
