/*
 * Defines resource folder categories and a MonoBehaviour that keeps its most recently awakened
 * instance in a static field. isCollecting always returns false, OpenCsv returns null, and the
 * other methods do no work, so addRes calls change nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using Game;

//资源收集
public enum eResFolderType
{
    PerfabFloder,
    AnimationFloder,
    TextureFloder,
    PerLuaRes,

}

public class ResCollector : MonoBehaviour
{
    Dictionary<eResFolderType, List<string>> m_dicRes = new Dictionary<eResFolderType, List<string>>();

    static ResCollector s_Instance = null;

    void Awake()
    {
        s_Instance = this;
    }

    public static bool isCollecting()
    {
        return false;
    }

    public static void addRes(eResFolderType eResType, string strResName)
    {
    }


    void readFromFile()
    {
    }
    static List<string[]> OpenCsv(string filePath)
    {
        return null;
    }

    void save2File()
    {
    }

	
    void Update()
    {
    }

    private GUIStyle s_guiStyle = new GUIStyle();

    void OnGUI()
    {
    }
}
