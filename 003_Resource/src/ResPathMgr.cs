/*
 * Builds file paths and URLs for resource bundles and editor prefabs from platform roots that Init
 * sets once. Init fills the static root fields for the current runtime platform and derives
 * per-category folders such as Art/ or UI/ with a platform suffix. The Get methods only join a
 * root, a folder and a name, so they return relative strings if Init has not run.
 * GetRemoteAssetPath prefers a copy in the persistent assets folder over the packaged one, which
 * lets downloaded bundles take the place of the shipped ones.
 */
using UnityEngine;
using ResMgr;
using System.IO;
using ResMgr.Resource;
using System.Collections.Generic;

/// <summary>
/// res路径管理模块
/// 管理方式：目前资源管理和路径耦合，其实应该分开
/// </summary>
public class ResPathMgr
{

    /// <summary>
    /// Makes later Init calls keep the results of the first call.
    /// </summary>
    static bool bInit = false;

    /// <summary>
    /// 资源管理器初始化，对应平台打包到相应目录
    /// </summary>
	public static void Init()
    {
        if(bInit)
            return;

        bInit = true;

        // On desktop editors, streaming assets serve as the packaged root and a dragon/ folder
        // under the data path holds updates, using the android/ folder names.
        if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXEditor)
        {
            m_RemotePackPath = "file:///" + Application.streamingAssetsPath + "/";
            m_RemotePersistentPath = "file:///" + Application.dataPath + "/dragon/";
            m_LocalPersistentPath = Application.dataPath + "/dragon/";
            m_Platform = "android/";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            m_RemotePackPath = "file:///" + Application.dataPath + "/Raw/";
            m_RemotePersistentPath = "file:///" + Application.persistentDataPath + "/dragon/";
            m_LocalPersistentPath = Application.persistentDataPath + "/dragon/";
            m_Platform = "ios/";
        }
        else if(Application.platform == RuntimePlatform.Android)
        {
            m_RemotePackPath = Application.streamingAssetsPath + "/";
            m_RemotePersistentPath = "file:///" + Application.persistentDataPath + "/dragon/";
            m_LocalPersistentPath = Application.persistentDataPath + "/dragon/";
            m_Platform = "android/";
        }
        else if (Application.platform == RuntimePlatform.WindowsWebPlayer)
        {
            m_RemotePackPath = string.Empty;
            m_RemotePersistentPath = Application.dataPath + "/dragon/";
            m_LocalPersistentPath = Application.dataPath + "/dragon/";
            m_Platform = "webplayer/";
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            m_RemotePackPath = string.Empty;
            m_RemotePersistentPath = Application.dataPath + "/dragon/";
            m_LocalPersistentPath = Application.dataPath + "/dragon/";
            m_Platform = "windows/";
        }

        // For example, on iOS ArtPath becomes Art/ios/, so a bundle hero.unity3d resolves to the
        // persistent root plus assets/Art/ios/hero.unity3d when that file exists.
        m_ScenesPath = "Scenes/" + m_Platform;
        ArtPath = "Art/" + m_Platform;
        ConfigPath = "Document/" + m_Platform;
        UIFrames = "UI/" + m_Platform;
        AudioPath = "Audio/" + m_Platform;
        JsonPath = "Json/" + m_Platform;
        VersionPath = "version/" + m_Platform;

        m_RemotePersistentAssetPath = m_RemotePersistentPath + "assets/";
        m_LocalPersistentAssetPath = m_LocalPersistentPath + "assets/";
    }

    /// <summary>
    /// 如果远程更新的下载目录下面有
    /// </summary>
    public static string GetRemoteAssetPath(string typeFolder, string resName, bool bNewPlace = false)
    {
        // 优先获取本地更新目录下的ab包
        bool bInRemotePersistentAssetPath = CheckLocalPersistentAssetFile(typeFolder, resName);
        // Existence is checked on the plain local path, but the returned string uses the URL-style
        // remote root with the same folder and name.
        if (bInRemotePersistentAssetPath)
        {
            return m_RemotePersistentAssetPath + typeFolder + resName;
        }
        else
        {
            // 返回原始安装包路径
            return m_RemotePackPath + typeFolder + resName;
        }
    }

	/// <summary>
	/// Builds an Assets/ project path for editor loading by adding the category's prefab subfolder
	/// and stripping the platform folder. For example, with UIFrames set to UI/android/ and the
	/// name login.prefab, the result is Assets/UI/Prefabs/login.prefab.
	/// </summary>
	public static  string GetPrefabPath(string typeFolder,string resName)
	{
		string tempResName = resName.Replace(".prefab",string.Empty);
        // 暂时所有类型资源文件夹下都有一个 prefabs
        if (typeFolder == UIFrames)
		{
			typeFolder += "Prefabs/";
		}
		else if(typeFolder == ArtPath)
		{
			typeFolder += "art_prefabs/";
			// For art, the name without .prefab is looked up, and a dictionary entry replaces the
			// whole name before .prefab is added back.
			if(null != g_prefabDict && g_prefabDict.ContainsKey(tempResName))
			{
				resName = g_prefabDict[tempResName] + ".prefab";
			}
		}
		else if(typeFolder == AudioPath)
		{
			typeFolder += "Prefabs/";
			// Audio names get .prefab appended here, while UI names arrive with the suffix already
			// added by GetResPath.
			resName += ".prefab";
		}
		else if(typeFolder == ConfigPath)
		{

		}

		if(typeFolder != string.Empty && m_Platform != string.Empty && typeFolder.Contains(m_Platform))
		{
			// Replace removes every occurrence of the platform folder in the string, not only the
			// trailing one.
			typeFolder = typeFolder.Replace(m_Platform,string.Empty);
		}


		return "Assets/" + typeFolder + resName;
	}

    #region local persistent
    // 检测指定ab包是否在本地更新目录下
    public static bool CheckLocalPersistentAssetFile(string typeFolder, string resName)
    {
        // Checks the plain local path, which is built from the root that Init sets.
        string localFileName = GetLocalPersistentAssetPath(typeFolder, resName);
        return File.Exists(localFileName);
    }

    public static bool CheckLocalPersistentFile(string typeFolder, string resName)
    {
        string localFileName = GetLocalPersistentPath(typeFolder, resName);
        return File.Exists(localFileName);
    }

    public static string GetRemotePersistentAssetPath(string typeFolder, string resName)
    {
        return m_RemotePersistentAssetPath + typeFolder + resName;
    }

    public static string GetRemotePersistentPath(string typeFolder, string resName)
    {
        return m_RemotePersistentPath + typeFolder + resName;
    }

    public static string GetLocalPersistentAssetPath(string typeFolder, string resName)
    {
        return m_LocalPersistentAssetPath + typeFolder + resName;
    }

    public static string GetLocalPersistentPath(string typeFolder, string resName)
    {
        return m_LocalPersistentPath + typeFolder + resName;
    }
    #endregion

    /// <summary>
    /// Stays empty on any platform that Init does not match, which leaves folders such as Art/ with
    /// no platform part.
    /// </summary>
    public static string m_Platform = string.Empty;
    public static string m_RemotePackPath = string.Empty;

    // 持久化目录
    public static string m_LocalPersistentPath = string.Empty;
    public static string m_LocalPersistentAssetPath = string.Empty;
    public static string m_RemotePersistentPath = string.Empty;
    public static string m_RemotePersistentAssetPath = string.Empty;

    public static string m_ScenesPath = string.Empty;
    public static string ArtPath = string.Empty;
    public static string ConfigPath = string.Empty;
    public static string UIFrames = string.Empty;
    public static string AudioPath = string.Empty;
    public static string JsonPath = string.Empty;
    public static string VersionPath = string.Empty;


    // prefab 配置信息文件API
    static Dictionary<string, string> g_prefabDict = null;
    public static void InitPrefabInfo()
    {
    }

    /// <summary>
    /// Every category gets .unity3d appended, and the default case returns only the name and suffix
    /// with no root.
    /// </summary>
    public static string GetBunderPath(string relativePath, UFResUseType resUseType)
    {
        switch (resUseType)
        {
            case UFResUseType.Prefab_PersistantArt:
            case UFResUseType.Prefab_GeneralArt:
            case UFResUseType.Prefab_EffDepend:
                return GetRemoteAssetPath(ArtPath, relativePath + ".unity3d");
            case UFResUseType.Prefab_UI:
                return GetRemoteAssetPath(UIFrames, relativePath + ".unity3d");
            case UFResUseType.Prefab_Audio:
                return GetRemoteAssetPath(AudioPath, relativePath + ".unity3d");
            default:
                return relativePath + ".unity3d";
        }
    }

    public static string GetArtBundlePath(string relativePath, UFResUseType resUseType)
    {
        // resUseType plays no part, so every call resolves in the art folder.
        return GetRemoteAssetPath(ArtPath, relativePath + ".unity3d");
    }
    /// <summary>
    /// Returns an empty string until Init has set UIFrames. In editor-prefab mode the result is an
    /// Assets/ path ending in .prefab; otherwise it is a bundle URL ending in .unity3d that prefers
    /// the persistent copy, for example GetRemoteAssetPath(UI/android/, login.unity3d) for login on
    /// Android.
    /// </summary>
    public static string GetResPath(string strName)
    {
        if (UIFrames == string.Empty)
            return string.Empty;

        bool bUseEditorPrefab = ComFunc.UseEditorPrefab(UFResUseType.Prefab_UI);

        //加后缀和字典判空放在其中，保证代码修改小
        string strResUrl;
        string strSuffix = bUseEditorPrefab ? ".prefab" : ".unity3d";
        // The dictionary can rename the key before the suffix is added.
        if (null != g_prefabDict && g_prefabDict.ContainsKey(strName))
        {
            strName = g_prefabDict[strName];
        }

        if (bUseEditorPrefab)
        {
            strResUrl = GetPrefabPath(UIFrames, strName + strSuffix);
        }
        else
        {
            strResUrl = GetRemoteAssetPath(UIFrames, strName + strSuffix);
        }

        return strResUrl;
    }
}
