/*
 * Three independent pieces share this file. ServerConfig fetches game_config.xml to choose
 * intranet or public update lists, collects server and time-zone recommendation entries from XML
 * elements, then builds an id lookup while marking a recommended server. HttpDownLoadTask resumes
 * a download into the persistent folder on a background thread and reports a result code through a
 * callback. InitDependencies reads effect-to-bundle dependencies from an ini file, then reloads
 * the base dependency bundle through a coroutine whether that read succeeded or failed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

internal class AsyncState
{
	public Delegate callback;

	public FileStream fs { get; set; }

	public object data { get; set; }

	public byte[] buffer { get; set; }
}

public class ServerConfig
{
	/// <summary>
	/// Static, so every ServerConfig sees it; set true only when the config's internet value is
	/// "0", otherwise it keeps its previous value (false by default).
	/// </summary>
	public static bool bIntranet;
	public bool bUpdateInfoConfig;
	public List<string> updateInfoList;
	public string strUpdateInfoName = "updateinfo.zip";
	private List<GameServerObj> serverList;
	private Dictionary<int, GameServerObj> serverDict;
	private List<RecommendDesc> lstRecommends;

	/// <summary>
	/// Requires Init first, because both collections are only created there.
	/// </summary>
	public void ReUpdateVersion()
	{
		serverList.Clear();
		serverDict.Clear();
	}

	/// <summary>
	/// Collections are created before the config request so that the completion callback can append
	/// to updateInfoList.
	/// </summary>
	public void Init()
	{
		this.updateInfoList = new List<string>();
		this.serverList = new List<GameServerObj>();
		this.serverDict = new Dictionary<int, GameServerObj>();
		this.lstRecommends = new List<RecommendDesc>();
		this.OnInitGameConifg();
	}

	private void OnInitGameConifg()
	{
		string configPath = ResPathMgr.GetRemoteAssetPath(ResPathMgr.VersionPath, "game_config.xml", false);
		ResMgr.Resource.UFResource.ReqText(configPath, new ResMgr.Resource.OnReqTextCallback(this.LoadGameConfigCompelte), (ResMgr.Resource.OnReqTextCallback)null, true, (ResMgr.Resource.UFResUseType)(-1));
	}

	/// <summary>
	/// Example: internet value "0" makes bIntranet true, so urls come from
	/// root&gt;0&gt;testupdateinfo&gt;0. A missing section returns early, leaving bUpdateInfoConfig
	/// false and skipping the bug-list update.
	/// </summary>
	private void LoadGameConfigCompelte(string strXml)
	{
		XMLParser parser = new XMLParser();
		XMLNode rootNode = parser.Parse(strXml);
		string value;
		XMLNode node = rootNode.GetNode("root>0>internet>0");
		if (node != null)
		{
			value = node.GetValue("@value");
			ServerConfig.bIntranet = value == "0";
		}
		string updateInfoKey = ServerConfig.bIntranet ? "testupdateinfo" : "updateinfo";
		node = rootNode.GetNode("root>0>" + updateInfoKey + ">0");
		if (node == null)
		{
			return;
		}
		this.strUpdateInfoName = node.GetValue("@name");
		XMLNodeList itemList = node.GetNodeList("item");
		int count = itemList.Count;
		int index = 0;
		// Urls are appended in document order; null entries are skipped.
		while (index < count)
		{
			node = itemList[index] as XMLNode;
			if (node != null)
			{
				value = node.GetValue("@url");
				this.updateInfoList.Add(value);
			}
			index++;
		}
		this.bUpdateInfoConfig = true;
		GameAllEx.Instance.UpdateShowBugList(ServerConfig.bIntranet);
	}

	/// <summary>
	/// A null serverList triggers Init, which also re-requests game_config.xml. int.Parse throws on
	/// a missing or malformed zoneid or port; the exception is logged and that server is not added.
	/// </summary>
	public void AddServer(XMLNode element)
	{
		GameServerObj server;
		try
		{
			if (this.serverList == null)
			{
				this.Init();
			}
			server = new GameServerObj();
			server.ser_id = int.Parse(element.GetValue("@zoneid"));
			server.ser_ip = element.GetValue("@ip");
			server.ser_port = int.Parse(element.GetValue("@port"));
			server.ser_name = element.GetValue("@name");
			server.ser_type = element.GetValue("@type");
			string recommend = element.GetValue("@recommend");
			// TryParse leaves 0 when recommend is absent or not a number.
			int.TryParse(recommend, out server.ser_recommend);
			this.serverList.Add(server);
		}
		catch (Exception ex)
		{
			ILog.Warn(ex.Message);
		}
	}

	/// <summary>
	/// Every field uses TryParse, so bad values become 0 instead of throwing.
	/// </summary>
	public void AddRecommendDesc(XMLNode element)
	{
		RecommendDesc desc;
		try
		{
			if (this.lstRecommends == null)
			{
				this.Init();
			}
			desc = new RecommendDesc();
			string value = element.GetValue("@zoneid");
			int.TryParse(value, out desc.ser_id);
			value = element.GetValue("@timezone0");
			float.TryParse(value, out desc.zone_min);
			value = element.GetValue("@timezone1");
			float.TryParse(value, out desc.zone_max);
			this.lstRecommends.Add(desc);
		}
		catch (Exception ex)
		{
			ILog.Warn(ex.Message);
		}
	}

	/// <summary>
	/// Returns the first entry whose half-open range [zone_min, zone_max) holds the local offset,
	/// or 0 if none match. Example: offset 8 with a 7..9 entry gives that entry's ser_id.
	/// </summary>
	private int getRecommendByLocalTimeZone()
	{
		float timeZone = StaticMethod.GetLocalTimeZoneF();
		int serverId = 0;
		foreach (RecommendDesc desc in this.lstRecommends)
		{
			if (timeZone >= desc.zone_min && timeZone < desc.zone_max)
			{
				serverId = desc.ser_id;
				break;
			}
		}
		return serverId;
	}

	/// <summary>
	/// A nonzero recommendation overrides ser_recommend unless it has flag value 2. Example: with
	/// recommendId 5, server 5 with value 0 becomes 1, server 6 with value 1 becomes 0, and a
	/// server with value 3 keeps 3.
	/// </summary>
	public void UpdateServerData()
	{
		int recommendId = this.getRecommendByLocalTimeZone();
		int index = 0;
		while (index < this.serverList.Count)
		{
			if (recommendId != 0 && (this.serverList[index].ser_recommend & 2) == 0)
			{
				if (this.serverList[index].ser_id == recommendId)
				{
					this.serverList[index].ser_recommend = 1;
				}
				else
				{
					this.serverList[index].ser_recommend = 0;
				}
			}
			// On duplicate ids the first listed server stays in the dictionary. The dictionary is
			// not cleared here, so entries persist across calls until ReUpdateVersion.
			if (!this.serverDict.ContainsKey(this.serverList[index].ser_id))
			{
				this.serverDict.Add(this.serverList[index].ser_id, this.serverList[index]);
			}
			index++;
		}
	}

	public List<GameServerObj> GetGameServerList()
	{
		return this.serverList;
	}

	public Dictionary<int, GameServerObj> GetGameServerDic()
	{
		return this.serverDict;
	}

	/// <summary>
	/// Unknown ids fall back to the id's decimal text.
	/// </summary>
	public string GetServerNameByID(int nServerID)
	{
		if (this.serverDict.ContainsKey(nServerID))
		{
			return this.serverDict[nServerID].ser_name;
		}
		return nServerID.ToString();
	}

	public GameServerObj getServerBySvrID(int serid)
	{
		if (this.serverDict.ContainsKey(serid))
		{
			return this.serverDict[serid];
		}
		return null;
	}
}

public class GameServerObj
{
	public int ser_id;
	public string ser_ip;
	public int ser_port;
	public string ser_name;
	public string ser_type;
	public int ser_recommend;

	public GameServerObj()
	{
	}

	public GameServerObj(string serip, int serport)
	{
		this.ser_ip = serip;
		this.ser_port = serport;
	}

	public GameServerObj(int idt, string serip, int serport, string sname)
	{
		this.ser_id = idt;
		this.ser_ip = serip;
		this.ser_port = serport;
		this.ser_name = sname;
	}
}

/// <summary>
/// Used by getRecommendByLocalTimeZone, which treats zone_min as inclusive and zone_max as
/// exclusive.
/// </summary>
public class RecommendDesc
{
	public int ser_id;
	public float zone_min;
	public float zone_max;
}

namespace MisaVia
{
	public class HttpDownLoadTask
	{
		/// <summary>
		/// Written by Close from another thread and checked before each chunk write.
		/// </summary>
		private bool isStop;
		private Thread thread;
		private long lTotalSize;
		private long lCompleteSize;
		/// <summary>
		/// Reported to the callback cast to a byte.
		/// </summary>
		private eHttpTaskResult m_eTaskRes = eHttpTaskResult.eResult_Unknow;
		private string m_strLastError = string.Empty;

		public float progress { get; private set; }

		public bool isDone { get; private set; }

		public long TaskTotalSize
		{
			get
			{
				return lTotalSize;
			}
		}

		public long TaskCompleteSize
		{
			get
			{
				return lCompleteSize;
			}
		}

		private void setLastError(string s)
		{
			m_strLastError = s;
		}

		public string getLastError()
		{
			return m_strLastError;
		}

		/// <summary>
		/// Appends '/' unless the path already ends in either separator. Example: "C:\data" becomes
		/// "C:\data/". An empty string stays empty, since LastIndexOf gives -1, which equals Length
		/// - 1.
		/// </summary>
		private static string adjustDirectoryPath(string s)
		{
			if (s.LastIndexOf('/') != s.Length - 1 && s.LastIndexOf('\\') != s.Length - 1)
			{
				s = s + "/";
			}
			return s;
		}

		/// <summary>
		/// The work runs on a new thread, so callBack is invoked on that worker thread. Each result
		/// path sends its code through callBack.
		/// </summary>
		public void DownLoad(string url, string strSaveFileName, Action<byte> callBack)
		{
			this.isStop = false;
			this.thread = new Thread(() =>
			{
				string savePath = ResPathMgr.m_LocalPersistentPath;
				savePath = HttpDownLoadTask.adjustDirectoryPath(savePath);
				ILog.Debug("patch save path:" + savePath);
				if (!Directory.Exists(savePath))
				{
					ILog.Debug("patch save path can not be found!");
					Directory.CreateDirectory(savePath);
				}
				FileStream fileStream = null;
				try
				{
					ILog.Debug("start dl " + url);
					// GetLength returns 0 on failure and -1 when the server sends no length; both
					// count as a remote-info error.
					long totalLength = this.GetLength(url);
					if (totalLength < 1)
					{
						this.m_eTaskRes = eHttpTaskResult.eResult_GetRemoteInfoErr;
						this.setLastError("GetRemoteInfoErr");
						if (callBack != null)
						{
							callBack((byte)this.m_eTaskRes);
						}
						return;
					}
					this.lTotalSize = totalLength;
					// OpenOrCreate keeps bytes from an earlier attempt, so the file length becomes
					// the resume point. Example: 400 bytes on disk with a total of 1000 seeks to
					// 400 and requests the range starting at 400.
					fileStream = new FileStream(savePath + strSaveFileName, FileMode.OpenOrCreate, FileAccess.Write);
					this.lCompleteSize = fileStream.Length;
					if (this.lCompleteSize < totalLength)
					{
						fileStream.Seek(this.lCompleteSize, SeekOrigin.Begin);
						HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
						request.AddRange((int)this.lCompleteSize);
						Stream responseStream = request.GetResponse().GetResponseStream();
						byte[] buffer = new byte[1024];
						int readCount = responseStream.Read(buffer, 0, buffer.Length);
						while (readCount > 0)
						{
							// Stopping leaves a partial file. The size check below then reports
							// eResult_Timeout with an error like "UserDefError:400/1000".
							if (this.isStop)
							{
								break;
							}
							fileStream.Write(buffer, 0, readCount);
							this.lCompleteSize = this.lCompleteSize + readCount;
							this.progress = (float)this.lCompleteSize / (float)totalLength;
							readCount = responseStream.Read(buffer, 0, buffer.Length);
						}
						responseStream.Close();
						responseStream.Dispose();
					}
					else
					{
						// A file already at or past the remote length is treated as complete
						// without any request.
						this.progress = 1f;
					}
					fileStream.Close();
					fileStream.Dispose();
					if (this.lCompleteSize >= this.lTotalSize)
					{
						this.isDone = true;
						this.m_eTaskRes = eHttpTaskResult.eResult_Succ;
						if (callBack != null)
						{
							callBack((byte)this.m_eTaskRes);
						}
					}
					else
					{
						this.setLastError(string.Format("UserDefError:{0}/{1}", this.lCompleteSize, this.lTotalSize));
						this.m_eTaskRes = eHttpTaskResult.eResult_Timeout;
						if (callBack != null)
						{
							callBack((byte)this.m_eTaskRes);
						}
					}
				}
				catch (Exception ex)
				{
					if (fileStream != null)
					{
						fileStream.Close();
						fileStream.Dispose();
					}
					ILog.Warn(ex.Message);
					// Also sets the stop flag so the exception path reads as stopped.
					this.isStop = true;
					this.setLastError(ex.Message);
					this.m_eTaskRes = eHttpTaskResult.eResult_Exception;
					if (callBack != null)
					{
						callBack((byte)this.m_eTaskRes);
					}
				}
			});
			// A background thread does not keep the process alive.
			this.thread.IsBackground = true;
			this.thread.Start();
		}

		private long GetLength(string url)
		{
			ILog.Debug("http getLength");
			try
			{
				HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
				// A HEAD request fetches only headers, so the length is known before any body is
				// downloaded.
				request.Method = "HEAD";
				using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
				{
					return response.ContentLength;
				}
			}
			catch (Exception ex)
			{
				ILog.Warn("GetLength_Exp:" + ex.Message);
			}
			return 0;
		}

		/// <summary>
		/// Only raises the flag. The worker notices it after its current read returns, and the file
		/// stream is still closed on that path.
		/// </summary>
		public void Close()
		{
			ILog.Debug("Http Task Closed");
			this.isStop = true;
		}
	}
}

internal class InitDependencies
{
	public static bool bReloadDependRes;
	public static bool bReloadCommAtlas;
	public static bool bReloadtransedchstr;
	/// <summary>
	/// Set only after the base bundle coroutine finishes.
	/// </summary>
	public bool bDependConfig;
	private UnityEngine.WWW baseDependBundle;
	/// <summary>
	/// Maps an effect name to its bundle names; the value is null when the abList is empty.
	/// </summary>
	private Dictionary<string, string[]> effDict = new Dictionary<string, string[]>();
	private static InitDependencies _install;

	/// <summary>
	/// Returns null both for unknown effects and for effects without dependencies.
	/// </summary>
	public string[] GetEffDepends(string effName)
	{
		string[] depends = null;
		this.effDict.TryGetValue(effName, out depends);
		return depends;
	}

	/// <summary>
	/// The success and failure callbacks both lead to LoadDependRes, so the base bundle loads
	/// either way.
	/// </summary>
	public void Init()
	{
		string configPath = ResPathMgr.GetRemoteAssetPath(ResPathMgr.VersionPath, "FileIdObjs_EffectAB.ini", false);
		ResMgr.Resource.UFResource.ReqText(configPath, new ResMgr.Resource.OnReqTextCallback(this.LoadEffDependConfigCompelte), new ResMgr.Resource.OnReqTextCallback(this.LoadEffDependConfigFail), true, (ResMgr.Resource.UFResUseType)(-1));
	}

	/// <summary>
	/// Empties Unity's bundle cache before the cached-or-download call. It waits for the request,
	/// then one more frame, before raising bDependConfig.
	/// </summary>
	private IEnumerator OnLoadDepend()
	{
		InitDependencies.bReloadDependRes = false;
		UnityEngine.Caching.CleanCache();
		string strRemotePath = ResPathMgr.GetRemoteAssetPath(ResPathMgr.ArtPath, "BaseDepend.unity3d", false);
		this.baseDependBundle = UnityEngine.WWW.LoadFromCacheOrDownload(strRemotePath, 1005);
		yield return this.baseDependBundle;
		yield return null;
		this.bDependConfig = true;
	}

	private void LoadEffDependConfigCompelte(string strXml)
	{
		string abList;
		XMLNodeList nodeList;
		XMLNode itemNode;
		string effName;
		string[] depends = null;
		XMLParser parser = new XMLParser();
		XMLNode rootNode = parser.Parse(strXml);
		XMLNode prefabNode = rootNode.GetNode("root>0>prefab>0");
		foreach (object value in prefabNode.Values)
		{
			if (value == null)
			{
				continue;
			}
			nodeList = value as XMLNodeList;
			if (nodeList == null)
			{
				continue;
			}
			// Only the first node of each list is read.
			itemNode = (XMLNode)nodeList[0];
			if (itemNode == null)
			{
				continue;
			}
			effName = itemNode.GetValue("_name");
			abList = itemNode.GetValue("@abList");
			// Example: "a|b" gives ["a", "b"]. A later entry with the same name overwrites the
			// earlier one.
			depends = (abList != "") ? abList.Split('|') : null;
			this.effDict[effName] = depends;
		}
		this.LoadDependRes();
	}

	private void LoadEffDependConfigFail(string desc)
	{
		this.LoadDependRes();
	}

	/// <summary>
	/// Unload(false) frees the previous bundle but keeps objects already loaded from it. The
	/// coroutine runs on MonoMethodUtil's instance, since this class cannot host coroutines itself.
	/// </summary>
	public void LoadDependRes()
	{
		if (this.baseDependBundle != null)
		{
			if (this.baseDependBundle.assetBundle != null)
			{
				this.baseDependBundle.assetBundle.Unload(false);
			}
			this.baseDependBundle.Dispose();
		}
		MonoMethodUtil.Instance.StartCoroutine(this.OnLoadDepend());
	}

	/// <summary>
	/// Created on first access.
	/// </summary>
	public static InitDependencies Instance
	{
		get
		{
			if (InitDependencies._install == null)
			{
				InitDependencies._install = new InitDependencies();
			}
			return InitDependencies._install;
		}
	}
}
