/*
 * Makes sure the Lua scripts exist in the writable data folder, then starts the Lua runtime. If
 * any of four marker paths is missing, it copies every file listed in the packaged files.txt from
 * the app content path, with one request per frame, and reports progress through
 * m_luaResLoadProcessCallback. It then creates a LuaScriptMgr, calls m_luaReadyCallback, runs
 * "game" and calls this object's OnInitOK Lua function. bExtractRes turns true one frame after
 * that. ExcuGlobalLuaFunc returns null until the manager exists.
 */
using UnityEngine;
using System;
using System.Collections;
using System.IO;
using LuaInterface;

public class LuaGameMain : MonoBehaviour
{
    public delegate void OnLuaReadyCallback();
    public delegate void OnLuaResLoadProcessCallback(string strType, string strLoad);

    public OnLuaReadyCallback m_luaReadyCallback;
    public OnLuaResLoadProcessCallback m_luaResLoadProcessCallback;
    
    public bool bExtractRes = false;
    public LuaScriptMgr m_uluaMgr;

    void Awake()
    {
        
    }
    void Start()
    {
        Init();
    }

    void Init()
    {
        
        CheckExtractResource();
    }

    public void CheckExtractResource()
    {
        string luaPath = Util.LuaPath();
        // All four must exist to skip extraction. If any one is missing, the whole list is walked
        // again.
        bool isExists = System.IO.Directory.Exists(luaPath)
            && System.IO.File.Exists(Util.DataPath + "files.txt")
                && System.IO.File.Exists(Util.DataPath + "lua/zzzluaend.lua")
                && System.IO.File.Exists(Util.DataPath + "lua/StoryDeduction/zhucheng.lua")
               ;

        if (isExists)
        {
            StartCoroutine(OnExtractResComplete());
            return;
        }

        StartCoroutine(OnExtractResource());
    }

    IEnumerator OnExtractResComplete()
    {
        ILog.Debug("Complete Extract Lua");
        OnResourceInited();
        yield return new WaitForEndOfFrame();
        bExtractRes = true;
        yield return null;
    }

    IEnumerator OnExtractResource()
    {
        string dataPath = Util.DataPath;
        string resPath = Util.AppContentPath();

        ILog.Debug("Start Extract Lua:" + dataPath);

        if (!Directory.Exists(dataPath))
        {
            ILog.Debug("Start Extract Lua create path:" + dataPath);
            Directory.CreateDirectory(dataPath);
        }

        string infile = resPath + "/files.txt";
        string outfile = dataPath + "files.txt";
        // Only files.txt is always replaced. Listed files that already exist are skipped later and
        // kept as they are.
        if (File.Exists(outfile))
        {
            File.Delete(outfile);
        }

        if (m_luaResLoadProcessCallback != null)
            m_luaResLoadProcessCallback("Unpacking...", "");

        WWW www = new WWW(infile);
        yield return www;
        if (www.isDone)
        {
            File.WriteAllBytes(outfile, www.bytes);
        }
        //1帧1帧分解，体验订场卡顿严重
        yield return new WaitForEndOfFrame();
        www.Dispose();

        // Each line is appended unchanged to both roots as a path suffix, and entries are copied
        // in sorted order.
        string[] files = File.ReadAllLines(outfile);
        Array.Sort(files);
        foreach (var file in files)
        {
            infile = resPath + file;
            outfile = dataPath + file;
            if (File.Exists(outfile))
            {
                continue;
            }

            if (m_luaResLoadProcessCallback != null)
                m_luaResLoadProcessCallback("Unpacking...", file);

            string dir = Path.GetDirectoryName(outfile);
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            www = new WWW(infile);
            yield return www;
            // A failed request writes nothing and the loop moves on, so that file stays absent.
            if (www.isDone && string.IsNullOrEmpty(www.error))
            {
                File.WriteAllBytes(outfile, www.bytes);
            }
            yield return new WaitForEndOfFrame();
            www.Dispose();
        }

        if (m_luaResLoadProcessCallback != null)
            m_luaResLoadProcessCallback("Done!", "");

        // Gives the "Done!" report a short moment before start-up continues.
        yield return new WaitForSeconds(0.1f);

        StartCoroutine(OnExtractResComplete());
    }

    public void OnResourceInited()
    {
        // The ready callback runs before "game" is loaded. If loading throws a LuaException, it is
        // logged and OnInitOK is not called.
        m_uluaMgr = new LuaScriptMgr();
		if (m_luaReadyCallback != null)
		{
			m_luaReadyCallback();
		}

        try
        {
            m_uluaMgr.DoFile("game");      
        }
        catch (LuaInterface.LuaException e)
        {
            Debug.LogError(e.Message);
            return;
        }

        CallMethod("OnInitOK");
    }

    public object[] ExcuGlobalLuaFunc(string funcname, params object[] args)
    {
        if (m_uluaMgr == null)
            return null;
        return m_uluaMgr.CallLuaFunction(funcname, args);
    }

    /// <summary>
    /// 执行Lua方法
    /// </summary>
    protected object[] CallMethod(string func)
    {
        // For an object named "Main(Clone)", this calls the global "Main.OnInitOK".
        string transName = this.name + "." + func;
        transName = transName.Replace("(Clone)", "");
        return m_uluaMgr.CallLuaFunction(transName);
    }
}
