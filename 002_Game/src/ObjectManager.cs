/*
 * Static helpers for scene objects used around skill effects. They spawn skill cameras at the
 * player camera's pose, move object hierarchies onto a rendering layer and back, destroy a mask
 * plane, and instantiate prefabs with a parent and a scale. Spawned cameras are kept in a static
 * list so that OnDeleteCamera can destroy them together.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectManager
{

    private static List<GameObject> m_SkillCamera = new List<GameObject>();
    private static GameObject m_MaskPlane = null;
    /// <summary>
    /// 创建一个摄像机
    /// </summary>
    /// <returns></returns>
    public static GameObject OnCreateCamera()
    {
        // Needs an object tagged PlayerCamera; without one a warning is logged, nothing is created
        // and null is returned.
        GameObject main = GameObject.FindGameObjectWithTag("PlayerCamera"); //找到MainCamera
        if (main == null)
        {
            ILog.Warn("查找不到PlayerCamera");
            return null;
        }
        GameObject obj = (GameObject)GameObject.Instantiate(Resources.Load("developement/SkillCamera") as GameObject, main.transform.position, main.transform.rotation); //创建一个正常大小的摄像机
        m_SkillCamera.Add(obj);
        return obj;
    }

    public static void OnDeleteCamera()
    {
        // Entries are not removed from the list; Unity's null check on destroyed objects makes a
        // later call skip them.
        for (int i = 0; i < m_SkillCamera.Count; i++)
        {
            if (m_SkillCamera[i] != null)
            {
                GameObject.Destroy(m_SkillCamera[i]);
            }
        }
    }
    /// <summary>
    /// 修改物体的层数
    /// </summary>
    /// <param name="obj">修改的物体</param>
    /// <param name="layer">需要改变的层数</param>
    /// <param name="excelayer">不修改相应层数的物体</param>
    public static void OnModificationLayer(GameObject obj, int layer, int excelayer = -1)
    {
        if (obj == null)
        {
            return;
        }
        // Only the root's layer is checked against the exclusion. With excelayer 5, a root on
        // layer 5 is left alone together with all its children, while children on layer 5 under
        // another root are changed. The default of -1 matches no layer.
        if (obj.layer == excelayer)
        {
            return;
        }
        obj.layer = layer;//改变主要对象
        // Passing true includes inactive children; the root itself is also in the result.
        Transform[] t = obj.GetComponentsInChildren<Transform>(true); //获得所有的子对象
        for (int i = 0; i < t.Length; i++)
        {
            if (t[i].gameObject.layer != layer)
            {
                t[i].gameObject.layer = layer;
            }
        }

    }

    /// <summary>
    /// Applies the single-object rule to each entry, skipping null entries.
    /// </summary>
    public static void OnModificationLayer(List<GameObject> objs, int layer, int excelayer = -1)
    {
        if (null == objs || objs.Count < 1)
        {
            return;
        }
        for (int j = 0; j < objs.Count; ++j)
        {
            if (null == objs[j])
            {
                continue;
            }
            if (objs[j].layer == excelayer)
            {
                continue;
            }
            objs[j].layer = layer;//改变主要对象
            Transform[] t = objs[j].GetComponentsInChildren<Transform>(true); //获得所有的子对象
            for (int i = 0; i < t.Length; i++)
            {
                if (t[i].gameObject.layer != layer)
                {
                    t[i].gameObject.layer = layer;
                }
            }
        }
    }

    static public void restoreSkillEff2ItsOwnLayer(List<GameObject> objs)
    {
        if (null == objs || objs.Count < 1)
        {
            return;
        }
        for (int j = 0; j < objs.Count; ++j)
        {
            if (null == objs[j])
            {
                continue;
            }
            // Objects without PartoceSystemManager are left unchanged; otherwise the whole
            // hierarchy takes its partLayer.
            PartoceSystemManager eswpm = objs[j].GetComponent<PartoceSystemManager>();
            if (null == eswpm)
            {
                continue;
            }
            objs[j].layer = eswpm.partLayer;//改变主要对象
            Transform[] t = objs[j].GetComponentsInChildren<Transform>(true); //获得所有的子对象
            for (int i = 0; i < t.Length; i++)
            {
                t[i].gameObject.layer = eswpm.partLayer;
            }
        }
    }


    public static void OnDeleteMaskPlane()
    {
        if (m_MaskPlane != null)
        {
            GameObject.Destroy(m_MaskPlane);
            m_MaskPlane = null;
        }
    }


    //创建物件
    public static GameObject CreateObject(GameObject obj, Vector3 pos, Quaternion qua, Transform parent = null, float scale = 1)
    {
        if (obj == null)
        {
            return null;
        }
        GameObject tempobj = (GameObject)GameObject.Instantiate(obj, pos, qua);
        // Setting transform.parent keeps the world position and rotation given above. The scale
        // factor then multiplies whatever local scale results, e.g. (2,2,2) with scale 1.5 becomes
        // (3,3,3).
        tempobj.transform.parent = parent;
        tempobj.transform.localScale *= scale;
        return tempobj;
    }
}
