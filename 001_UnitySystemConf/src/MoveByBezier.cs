/*
 * Moves GameObjects along cubic Bezier curves over a fixed time, through one shared lazily created
 * instance. Move stores each object's curve, duration and end callback in m_MoveObjs. Each Update
 * call then runs Moving, which adds Time.deltaTime to the entry's elapsed time and places the
 * object at the curve point for elapsed divided by duration. Once the elapsed time reaches the
 * duration, the callback runs and the object is unregistered and destroyed. Init destroys every
 * registered object and empties the table.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 曲线移动
/// 
/// 使用
///   1 在窗体Deactive添加MoveByBezier.Instance().Init();
///   2 在窗体Update添加MoveByBezier.Instance().Update();
/// 
/// </summary>
/// 
public class MoveByBezier
{
	
    private static MoveByBezier _script;

    public static MoveByBezier Instance()
    {
        if (_script == null)
        {
            _script = new MoveByBezier();
        }
        return _script;
    }

    /// <summary>
    /// Keyed by the moving object, so an object has at most one active move at a time.
    /// </summary>
    private Dictionary<GameObject, MoveInfo> m_MoveObjs = new Dictionary<GameObject, MoveInfo>();

    private class MoveInfo
    {
        public float m_moveTime;
        /// <summary>
        /// Elapsed time since the move was registered; it starts at zero and only Moving advances
        /// it.
        /// </summary>
        public float m_bornTime;
        public Bezier m_bezier;
        public OnBezierMoveEnd m_Action;
    }


    /// <summary>
    /// 曲线移动
    /// </summary>
    /// <param name="moveObj">移动对象</param>
    /// <param name="moveTime">移动时间</param>
    /// <param name="start">起点</param>
    /// <param name="control">控制1</param>
    /// <param name="control2">控制2</param>
    /// <param name="end">终点</param>
    /// <param name="action">移动结束后回调</param>
    public void Move(GameObject moveObj, float moveTime, Vector3 start, Vector3 control, Vector3 control2, Vector3 end, OnBezierMoveEnd action)
    {
        // Registering an object that is already moving replaces the earlier move, so its callback
        // is dropped and the elapsed time restarts from zero.
        if (m_MoveObjs.ContainsKey(moveObj))
        {
            m_MoveObjs.Remove(moveObj);
        }

        MoveInfo info = new MoveInfo();

        info.m_bezier = new Bezier(start, control, control2, end);
        info.m_moveTime = moveTime;
        info.m_Action = action;

        m_MoveObjs.Add(moveObj, info);

    }

    /// <summary>
    /// 初始化,清空移动对象.特别是控制奖励经验飘影的界面e.g. battlewindframe
    /// </summary>
    public void Init()
    {
        foreach (KeyValuePair<GameObject, MoveInfo> keyValue in m_MoveObjs)
        {
            // Registered objects are destroyed, not just forgotten, so anything still in flight
            // vanishes when the window resets.
            GameObject.Destroy(keyValue.Key);
        }
        m_MoveObjs.Clear();
    }

	/// <summary>
	/// 窗口的Update中添加
	/// </summary>
    public void Update()
    {
        Moving();
    }

    /// <summary>
    /// 曲线移动
    /// </summary>
    private void Moving()
    {
        // Finished objects are collected here and removed after the loop, because changing a
        // Dictionary while enumerating it throws.
        List<GameObject> deleteObj = new List<GameObject>();

        foreach (KeyValuePair<GameObject, MoveInfo> keyValue in m_MoveObjs)
        {
            //如果为null则不需要移动
            if (keyValue.Key == null)
            {
                continue;
            }

            // The end check comes before advancing, so the callback fires one frame after the last
            // move. For example, with moveTime 1, elapsed 0.98 and deltaTime 0.033, elapsed
            // becomes 1.013 and the curve is sampled at 1.013; the next frame then calls the
            // callback.
            if (keyValue.Value.m_bornTime >= keyValue.Value.m_moveTime)
            {
                deleteObj.Add(keyValue.Key);

                keyValue.Value.m_Action(keyValue.Key.gameObject);
            }
            else
            {
                keyValue.Value.m_bornTime += Time.deltaTime;
                keyValue.Key.transform.position = keyValue.Value.m_bezier.GetPointAtTime(keyValue.Value.m_bornTime / keyValue.Value.m_moveTime);
            }
        }

        foreach (GameObject delObj in deleteObj)
        {
            m_MoveObjs.Remove(delObj);
            // The object is destroyed after its callback has run, so the callback still gets a
            // live object.
            GameObject.Destroy(delObj);
        }
        deleteObj.Clear();

    }
}
