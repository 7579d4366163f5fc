// Stand-in for ulua (LuaInterface): the framework's Util (paths of the Lua files, md5) and AppConst.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class AppConst
{
	public const string AppName = "Game";
}

public static class Util
{
	// Where the package's Lua files are unpacked to and run from (device convention: the persistent folder).
	public static string DataPath
	{
		get { return Application.persistentDataPath + "/" + AppConst.AppName.ToLower() + "/"; }
	}

	public static string LuaPath()
	{
		return DataPath + "lua/";
	}

	// Where the package's files are: the data folder (StreamingAssets).
	public static string AppContentPath()
	{
		return Application.streamingAssetsPath + "/";
	}

	public static string md5(string source)
	{
		return Hex(MD5.HashData(Encoding.UTF8.GetBytes(source)));
	}

	public static string md5file(string file)
	{
		using (FileStream fs = File.OpenRead(file))
			return Hex(MD5.HashData(fs));
	}

	static string Hex(byte[] hash)
	{
		return Convert.ToHexString(hash).ToLower();
	}
}
