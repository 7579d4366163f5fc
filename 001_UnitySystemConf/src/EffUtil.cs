using UnityEngine;

/// <summary>
/// Hides effects the player's performance level does not show: the effects the UIEffRemove table
/// names for that level (FilterNode) and the objects only high levels show (FilterLowPerfomanceObj).
/// </summary>
public static class EffUtil
{
    /// <summary>
    /// Whether effects are filtered at all.
    /// </summary>
    public static bool m_bFilterEff = true;

    /// <summary>
    /// Hides the object and each child that the UIEffRemove table names for a higher level than the
    /// player's; also called on the object itself (go.FilterNode()).
    /// </summary>
    public static void FilterNode(this GameObject go)
    {
        if (!m_bFilterEff || go == null)
        {
            return;
        }
        Transform[] nodes = go.GetComponentsInChildren<Transform>(true);
        foreach (Transform node in nodes)
        {
            string name = node.gameObject.name.Replace("(Clone)", "");
            if (!Game.ResourceManager.Instance.IsLoadUIEff(name))
            {
                node.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// FilterNode for anything loaded: no object, nothing to do.
    /// </summary>
    public static void TryFilterNode(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        FilterNode(go);
    }

    /// <summary>
    /// Hides an object that is shown only above the lowest performance level.
    /// </summary>
    public static void FilterLowPerfomanceObj(GameObject go)
    {
        if (!m_bFilterEff || go == null)
        {
            return;
        }
        if (PreformanceStrategy.Instance.customPreformanceLv == ePreformanceLv.Low)
        {
            go.SetActive(false);
        }
    }
}
