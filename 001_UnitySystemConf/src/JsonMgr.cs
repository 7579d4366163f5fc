/*
 * Stores keyed JSON strings in one text file under the persistent data path, one entry per line
 * written as the key, a backtick and the JSON text. Init must run first, since it sets the path
 * and creates the folder and an empty file. Reads scan the lines for the first matching key, while
 * writes and removals load every line, change the list and rewrite the whole file. LitJson parses
 * and serializes the values, and GetPrefsJsonData reads from PlayerPrefs instead of the file.
 */
using System.Collections.Generic;



using System.IO;



using LitJson;



using UnityEngine;





internal class JsonMgr



{



	private static string path = string.Empty;



	private static string fileName = "jsonData.txt";



	private static char splitChar = '`';







	public static void Init()



	{



		path = ResPathMgr.GetLocalPersistentPath(ResPathMgr.JsonPath, fileName);



		CreateFile();



	}







	public static JsonData GetJsonData(string jsonID)



	{



		string dataStr = ReadJsonData(jsonID);







		// A missing key, a missing file or a read error all arrive as an empty string and yield
		// null.
		if (string.IsNullOrEmpty(dataStr)) return null;







		return JsonMapper.ToObject(dataStr);



	}



	/// <summary>



	/// 和PC端兼容，改脚本内容李撕坏了。硬插string类型的数据



	/// </summary>



	public static JsonData GetPrefsJsonData(string key)



	{



		string dataStr = PlayerPrefs.GetString(key);







		if (string.IsNullOrEmpty(dataStr)) return null;







		return JsonMapper.ToObject(dataStr);



	}







	public static void SetJsonData(string jsonID, JsonData data)



	{



		try



		{



			bool isReset = false;







			string jsonString = jsonID + splitChar + data.ToJson();






			List<string> list = new List<string>(File.ReadAllLines(path));







			for (int i = 0; i < list.Count; i++)



			{



				// Every line whose key matches is replaced, not only the first.
				if (list[i].Split(splitChar)[0] == jsonID)



				{



					list[i] = jsonString;



					isReset = true;



				}



			}







			if (!isReset)



			{



				list.Add(jsonString);



			}







			File.WriteAllLines(path, list.ToArray());



		}



		catch (System.Exception ex)



		{



			// Errors are logged and not rethrown.
			ILog.Warn(ex.Message);



		}



	}







	public static void RemoveJsonData(string jsonID)



	{



		int index = -1;







		List<string> list = new List<string>(File.ReadAllLines(path));







		// Only the last matching line is removed. There is no catch here, so I/O errors reach the
		// caller.
		for (int i = 0; i < list.Count; i++)



		{



			if (list[i].Split(splitChar)[0] == jsonID)



			{



				index = i;



			}



		}







		if (index >= 0)



		{



			list.RemoveAt(index);



		}







		File.WriteAllLines(path, list.ToArray());



	}







	/// <summary>



	/// 把一条string包装成JsonData类型，可以直接调用SetJsonData方法



	/// </summary>



	/// <returns>The into json data.</returns>



	/// <param name="str">String.</param>



	public static JsonData StringToJsonData(string str)



	{



		JsonData data = new JsonData();



		// Produces {"value": str}.
		data["value"] = str;



		return data;



	}







    public static string ReadJsonData(string jsonID)
    {
        try
        {
            if (!IsFileExist())
            {
                return string.Empty;
            }

            List<string> list = new List<string>(File.ReadAllLines(path));

            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Split(splitChar)[0] == jsonID)
                {
                    // Limiting the split to two parts keeps any backtick inside the JSON; for
                    // example, the line Temple`{"a":"x`y"} returns {"a":"x`y"}.
                    return list[i].Split(new char[] { splitChar }, 2)[1];
                }
            }
        }
        catch (System.Exception ex)
        {
            ILog.Warn(ex.Message);
           
        }

        return string.Empty;
    }

    private static bool IsFileExist()
    {
        return File.Exists(path);
    }







	private static void CreateFile()



	{



		string targetPath = path;







		// Removing the file name leaves the directory path.
		targetPath = targetPath.Replace(fileName, string.Empty);







		if (!Directory.Exists(targetPath))



		{



			Directory.CreateDirectory(targetPath);



		}







		if (!IsFileExist())



		{



			FileStream fileStream = File.Create(path);



			fileStream.Close();



		}



	}



}
