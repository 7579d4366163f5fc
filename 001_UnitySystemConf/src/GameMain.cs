/*
 * On startup, attaches the manager components to the GameAll object and returns silently if that
 * object is absent; HUDFPS is added only when the DebugLog preference is the string 1.
 */
using System;
using System.Text;

using UnityEngine;

/// <summary>
/// 进入游戏时 初始化
/// </summary>
public class GameMain
{
    public void StartUp()
    {
        LanraTra.SAY("GameMain StartUp0");

        UnityEngine.Object goTemp = GameObject.Find("GameAll");
        GameObject go = goTemp as GameObject;
        if (go == null)
        {
            return;
        }
        go.AddComponent<GameAllEx>();
        go.AddComponent<Mgr>();
        go.AddComponent<GameTimeMgr>();
        if (PlayerPrefs.GetString("DebugLog") == "1")
        {
            go.AddComponent<HUDFPS>();
        }
        LanraTra.SAY("GameMain StartUp1");
        
    }
}
