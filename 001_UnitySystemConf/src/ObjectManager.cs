/*
 * Static helpers for scene objects. Skill cameras are copied from a Resources prefab at the player
 * camera's pose and kept in a list so they can be destroyed together. Layer helpers move an object
 * and all its children onto one layer, or back onto the layer stored in each object's
 * PartoceSystemManager. The class also destroys a stored mask plane and instantiates objects under
 * a parent with a scale factor.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 场景管理器
/// </summary>
public class ObjectManager
{
    // 创建一个技能镜头摄像机，并且执行初始化
    public static GameObject OnCreateCamera()
    {
        // Needs an object tagged "PlayerCamera"; without one, a warning is logged and no camera is
        // made.
        GameObject playerCamera = GameObject.FindGameObjectWithTag("PlayerCamera");

        if (playerCamera == null)
        {
            ILog.Warn("查找不到PlayerCamera");
            return null;
        }

        // The "developement/SkillCamera" prefab is loaded from Resources and copied at the player
        // camera's position and rotation.
        GameObject cameraObj = (GameObject)MonoBehaviour.Instantiate(
            (GameObject)Resources.Load("developement/SkillCamera"),
            playerCamera.transform.position,
            playerCamera.transform.rotation);

        // Tracked so OnDeleteCamera can destroy every skill camera at once.
        m_SkillCamera.Add(cameraObj); // 添加到摄像机集合中

        return cameraObj;
    }

    // 删除所有技能镜头摄像机
    public static void OnDeleteCamera()
    {
        // Destroys each live entry but leaves the list as it is; entries already destroyed compare
        // equal to null under Unity's object check and are skipped on later calls.
        for (int i = 0; i < m_SkillCamera.Count; ++i)
        {
            if (m_SkillCamera[i] != null)
            {
                MonoBehaviour.Destroy(m_SkillCamera[i]);
            }
        }
    }

    /// layer 赋值的层级		excelayer 排除的层级
    /// 运行时，技能是克隆出来的，如果克隆时技能层为UI将不会生效
    /// 切换到技能层

    public static void OnModificationLayer(GameObject obj, int layer, int excelayer = -1)
    {
        // A null object is ignored.
        if (obj == null)
        {
            return;
        }

        // A root on the excluded layer is left alone, children included; the default of -1 matches
        // no Unity layer (0–31), so nothing is excluded.
        if (obj.layer == excelayer)
        {
            return;
        }

        obj.layer = layer;
        // Passing true includes inactive children, and the result also holds the root's own
        // Transform.
        Transform[] objs = obj.GetComponentsInChildren<Transform>(true);

        foreach (Transform transObj in objs)
        {
            if (transObj.gameObject.layer != layer)
            {
                transObj.gameObject.layer = layer;
            }
        }
    }

    /// <summary>
    /// Same rule applied to each list item; null items and items on the excluded layer are skipped
    /// without stopping the loop.
    /// </summary>
    public static void OnModificationLayer(List<GameObject> objs, int layer, int excelayer = -1)
    {
        if (objs == null)
        {
            return;
        }
        if (objs.Count < 1)
        {
            return;
        }
        foreach (GameObject item in objs)
        {
            if (item == null)
            {
                continue;
            }
            if (item.layer == excelayer)
            {
                continue;
            }
            item.layer = layer;
            Transform[] childTs = item.GetComponentsInChildren<Transform>(true);
            if (null == childTs || childTs.Length < 1)
            {
                continue;
            }
            foreach (Transform transObj in childTs)
            {
                if (transObj.gameObject.layer != layer)
                {
                    transObj.gameObject.layer = layer;
                }
            }
        }
    }

    /// <summary>
    /// Sets each item and all its children to its PartoceSystemManager.partLayer; items without
    /// that component keep their current layers.
    /// </summary>
    public static void restoreSkillEff2ItsOwnLayer(List<GameObject> objs)
    {
        if (objs == null)
        {
            return;
        }
        if (objs.Count < 1)
        {
            return;
        }
        foreach (GameObject item in objs)
        {
            if (item == null)
            {
                continue;
            }

            PartoceSystemManager psm = item.GetComponent<PartoceSystemManager>();
            if (null == psm)
            {
                continue;
            }
            item.layer = psm.partLayer;
            Transform[] childTs = item.GetComponentsInChildren<Transform>(true);
            if (null == childTs || childTs.Length < 1)
            {
                continue;
            }
            foreach (Transform transObj in childTs)
            {
                transObj.gameObject.layer = psm.partLayer;
            }
        }
    }

    // 删除遮罩面
    public static void OnDeleteMaskPlane()
    {
        // Cleared after Destroy so that calling this again does nothing.
        if (m_MaskPlane != null)
        {
            MonoBehaviour.Destroy(m_MaskPlane);
            m_MaskPlane = null;
        }
    }
    // 创建一个物体
    public static GameObject CreateObject(GameObject obj, Vector3 pos, Quaternion qua, Transform parent = null, float scale = 1.0f)
    {
        if (obj == null)
        {
            return null;
        }
        // A null prefab returns null. Setting parent keeps the world pose, so localScale is first
        // adjusted to the parent and then multiplied: a prefab at scale 2 with no parent and scale
        // 1.5 ends at 3.
        GameObject newObj = (GameObject)MonoBehaviour.Instantiate(obj, pos, qua);
        newObj.transform.parent = parent;
        newObj.transform.localScale *= scale;

        return newObj;
    }
    /// <summary>
    /// Every skill camera made by OnCreateCamera, destroyed together by OnDeleteCamera.
    /// </summary>
    static List<GameObject> m_SkillCamera = new List<GameObject>();// 技能摄像机
    /// <summary>
    /// The mask plane that OnDeleteMaskPlane destroys and clears.
    /// </summary>
    static GameObject m_MaskPlane = null;    //遮罩面
}
