using UnityEngine;
using ResMgr.Resource;

/// <summary>
/// 公共函数
/// </summary>
public static class ComFunc
{
    /// <summary>
    /// Android 的当前 Activity；没有 Java 端时为 null
    /// </summary>
    public static AndroidJavaObject InstanceActivity
    {
        get
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            return jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }

    public static bool isStringValued(string str)
    {
        return !string.IsNullOrEmpty(str) && str != "0";
    }

    /// <summary>
    /// 改变层；apply2AllChilds 为 true 时连同所有子节点
    /// </summary>
    public static void ChangeLayer(GameObject go, bool apply2AllChilds, int layer)
    {
        if (go == null)
            return;
        go.layer = layer;
        if (!apply2AllChilds)
            return;
        foreach (Transform child in go.transform)
        {
            ChangeLayer(child.gameObject, true, layer);
        }
    }

    /// <summary>
    /// 只有编辑器里才直接用 prefab，打包后的程序一律走 assetbundle
    /// </summary>
    public static bool UseEditorPrefab(UFResUseType resUseType = UFResUseType.Prefab_UI)
    {
        return Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor;
    }

    /// <summary>
    /// 重启程序：设备上由重启插件做，桌面上由宿主程序（Player）退出后重新启动游戏
    /// </summary>
    public static void PluginReStart()
    {
        ILog.Warn("PluginReStart");
        Host.RequestRestart();
    }

    /// <summary>
    /// 子弹从 pos 飞向 posto 时的朝向：x 为绕 Y 轴的角度（向左 180），y 为绕 Z 轴的仰角
    /// </summary>
    public static Vector2 CalBulletRota(Vector3 pos, Vector3 posto)
    {
        Vector3 dir = posto - pos;
        if (dir == Vector3.zero)
            return Vector2.zero;
        float fYaw = dir.x < 0 ? 180f : 0f;
        float fPitch = Mathf.Atan2(dir.y, Mathf.Abs(dir.x)) * Mathf.Rad2Deg;
        return new Vector2(fYaw, fPitch);
    }
}
