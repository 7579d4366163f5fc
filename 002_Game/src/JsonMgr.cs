/*
 * Stores JSON values in one text file, one line per ID in the form id`json, and reads JSON kept in
 * PlayerPrefs. Init must run first: it sets the file path and creates the folder and an empty
 * file. Every write reads the whole file, edits the list of lines and writes it all back.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using LitJson;

internal class JsonMgr
{
    private static string path = string.Empty;
    private static string fileName = "jsonData.txt";
    /// <summary>
    /// Separator between ID and JSON; only the text between the first and second separator is read
    /// back, and an ID containing it never matches.
    /// </summary>
    private static char splitChar = '`';

    //初始化路径
    public static void Init()
    {
        path = ResPathMgr.GetLocalPersistentPath(ResPathMgr.JsonPath, fileName);
        CreateFile();
    }

    //获取数据
    public static JsonData GetJsonData(string jsonID)
    {
        string str = ReadJsonData(jsonID);
        if (string.IsNullOrEmpty(str))
        {
            // A missing ID, a missing file or a read error all give null.
            return null;
        }
        return JsonMapper.ToObject(str);
    }

    public static JsonData GetPrefsJsonData(string key)
    {
        string str = PlayerPrefs.GetString(key);
        if (string.IsNullOrEmpty(str))
        {
            return null;
        }
        return JsonMapper.ToObject(str);
    }


    //二级数据存储
    public static void SetJsonData(string jsonID, JsonData data)
    {
        try
        {
            bool hasJsonID = false;
            string oneData = jsonID + splitChar + data.ToJson();
            List<string> allData = new List<string>(File.ReadAllLines(path));
            for (int i = 0; i < allData.Count; i++)
            {
                // Every matching line is replaced, and a line is added only when none matched, so
                // this method never creates duplicate IDs.
                if (allData[i].Split(splitChar)[0] == jsonID)
                {
                    allData[i] = oneData;
                    hasJsonID = true;
                }
            }
            if (hasJsonID == false) allData.Add(oneData);
            File.WriteAllLines(path, allData.ToArray());
        }
        catch (System.Exception e)
        {
            ILog.Warn(e.Message);
        }
    }

    //从Json文件中删除数据
    public static void RemoveJsonData(string jsonID)
    {
        int index = -1;
        // Not wrapped in try, so read or write errors reach the caller; only the last matching
        // line is removed.
        List<string> allData = new List<string>(File.ReadAllLines(path));
        for (int i = 0; i < allData.Count; i++)
        {
            if (allData[i].Split(splitChar)[0] == jsonID)
            {
                index = i;
            }
        }
        if (index >= 0)
        {
            allData.RemoveAt(index);
        }
        File.WriteAllLines(path, allData.ToArray());
    }

    //字符串转化为JsonData
    public static JsonData StringToJsonData(string str)
    {
        JsonData data = new JsonData();
        // Wraps the string as {"value": str} so plain text can be stored with SetJsonData.
        data["value"] = str;
        return data;
    }

    //读取指定json数据
    public static string ReadJsonData(string jsonID)
    {
        try
        {
            if (IsFileExist() == false)
            {
                return "";
            }
            List<string> allData = new List<string>(File.ReadAllLines(path));
            for (int i = 0; i < allData.Count; i++)
            {
                if (allData[i].Split(splitChar)[0] == jsonID)
                {
                    return allData[i].Split(splitChar)[1];
                }
            }
        }
        catch (System.Exception e)
        {
            ILog.Warn(e.Message);
        }
        return string.Empty;
    }

    //判断文件是否存在
    private static bool IsFileExist()
    {
        return System.IO.File.Exists(path);
    }

    //判断文件是否存在，不存在创建
    private static void CreateFile()
    {
        string filePath = path;
        // Strips the file name to get the folder, e.g. a/b/jsonData.txt becomes a/b/.
        filePath = filePath.Replace(fileName, "");
        if (!System.IO.Directory.Exists(filePath))
        {
            System.IO.Directory.CreateDirectory(filePath);
        }
        if (IsFileExist() == false)
        {
            // File.Create returns an open stream; closing it releases the file for later reads and
            // writes.
            FileStream fs = File.Create(path);
            fs.Close();
        }
    }
}
