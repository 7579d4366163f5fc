// Stand-in for the game's servers (update server, account check, game server): the listeners, the request log.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Xml.Linq;

namespace GameServer
{
	/// <summary>A frame the game server received: the header fields and the body.</summary>
	public class Request
	{
		public int m_iPort;
		public ushort m_usID;
		public uint m_uiUID;
		public short m_shDialogID;
		public short m_shObjID;
		public byte m_ucLine;
		public byte[] m_body;

		public override string ToString()
		{
			return "[" + m_iPort + "] " + m_usID + " uid=" + m_uiUID + " dialog=" + m_shDialogID + " obj=" + m_shObjID
				+ " line=" + m_ucLine + " body(" + m_body.Length + "): " + BitConverter.ToString(m_body).Replace('-', ' ');
		}
	}

	/// <summary>
	/// The update server and the account check (HTTP) and the game server (TCP, the game's framing:
	/// the header uLength, uID, uType, shDialogID, shObjID, uLine in host byte order, then the body),
	/// on the ports the game's own data names. It answers requests by the reply script only.
	/// </summary>
	public class Server
	{
		/// <summary>
		/// The client's Msgheader (ProNetwork.cs, Pack=1) as Marshal.SizeOf measures it: 4+4+2+2+2+1 = 15 bytes
		/// (the comments there say 17; the code uses the measured size on both sides).
		/// </summary>
		public const int HeadSize = 15;

		public List<string> m_httpPrefixes = new List<string>();
		public List<int> m_tcpPorts = new List<int>();

		Script m_script;
		string m_updateDir;
		Dictionary<string, string> m_verify = new Dictionary<string, string>();	// path -> query key of the account
		HttpListener m_http;
		List<TcpListener> m_listeners = new List<TcpListener>();
		List<Socket> m_clients = new List<Socket>();
		List<Request> m_log = new List<Request>();
		List<string> m_httpLog = new List<string>();
		volatile bool m_running;

		/// <summary>
		/// dataDir: the game's data folder; script: the reply script's text (null: default.script); update: the folder
		/// the update server serves, under dataDir or a full path (null: "update", the package's own version; the
		/// folder "update-10502" offers a newer one).
		/// </summary>
		public void Start(string dataDir, string script, string update = null)
		{
			m_script = Script.Parse(script ?? Script.Default);
			m_updateDir = Path.GetFullPath(Path.Combine(dataDir, update ?? "update")) + Path.DirectorySeparatorChar;

			// the update server's address: game_config.xml, as ServerConfig reads it
			XElement config = XDocument.Load(Path.Combine(dataDir, "version", "android", "game_config.xml")).Root;
			List<string> infoNames = new List<string>();
			foreach (string tag in new string[] { "updateinfo", "testupdateinfo" })
			{
				XElement info = config.Element(tag);
				if (info == null)
					continue;
				infoNames.Add(((string)info.Attribute("name") ?? "updateinfo.zip").Replace(".zip", ""));
				foreach (XElement item in info.Elements("item"))
					AddHttpPrefix((string)item.Attribute("url"));
			}
			// the account check: the ParameterConfig table's login URLs
			foreach (string row in File.ReadAllLines(Path.Combine(dataDir, "tables", "ParameterConfig.txt")))
			{
				string[] cols = row.Split('\t');
				if (cols.Length < 2 || (cols[0] != "GuestLoginServerAdd" && cols[0] != "FBLoginServerAdd"))
					continue;
				string url = cols[1].Trim();
				string[] parts = url.Split('?');
				AddHttpPrefix(parts[0]);
				foreach (string pair in (parts.Length > 1 ? parts[1] : "").Split('&'))
					if (pair.EndsWith("={0}"))
						m_verify[new Uri(parts[0]).AbsolutePath] = pair.Substring(0, pair.Length - 4);
			}
			// the game servers: the Loginserver entries of the update info
			foreach (string name in infoNames.Distinct())
			{
				string list = Path.Combine(m_updateDir, name, "NewUpdateInfo.xml");
				if (!File.Exists(list))
					continue;
				foreach (XElement entry in XDocument.Load(list).Descendants("Loginserver"))
				{
					IPAddress ip = IPAddress.Parse((string)entry.Attribute("ip"));
					int port = int.Parse((string)entry.Attribute("port"));
					if (!IPAddress.IsLoopback(ip))
						throw new InvalidOperationException("the stand-in serves this machine only: " + ip);
					if (m_tcpPorts.Contains(port))
						continue;
					TcpListener listener = new TcpListener(ip, port);
					listener.Start();
					m_listeners.Add(listener);
					m_tcpPorts.Add(port);
					Console.WriteLine("game server on " + ip + ":" + port + " (zone " + (string)entry.Attribute("zoneid") + ")");
				}
			}

			m_http = new HttpListener();
			foreach (string prefix in m_httpPrefixes)
			{
				m_http.Prefixes.Add(prefix);
				Console.WriteLine("update server and account check on " + prefix);
			}
			m_running = true;
			if (m_httpPrefixes.Count > 0)
			{
				m_http.Start();
				new Thread(ServeHttp) { IsBackground = true }.Start();
			}
			foreach (TcpListener listener in m_listeners)
			{
				new Thread(() => Accept(listener)) { IsBackground = true }.Start();
			}
		}

		public void Stop()
		{
			m_running = false;
			if (m_http != null && m_http.IsListening)
				m_http.Close();
			foreach (TcpListener listener in m_listeners)
				listener.Stop();
			lock (m_clients)
			{
				foreach (Socket s in m_clients)
					s.Close();
				m_clients.Clear();
			}
		}

		/// <summary>The game-server requests received so far, in order.</summary>
		public Request[] Requests()
		{
			lock (m_log)
				return m_log.ToArray();
		}

		/// <summary>The HTTP requests received so far ("GET /path?query", HEAD likewise).</summary>
		public string[] HttpRequests()
		{
			lock (m_httpLog)
				return m_httpLog.ToArray();
		}

		void AddHttpPrefix(string url)
		{
			Uri uri = new Uri(url);
			if (!uri.IsLoopback)
				throw new InvalidOperationException("the stand-in serves this machine only: " + url);
			string prefix = "http://" + uri.Host + ":" + uri.Port + "/";
			if (!m_httpPrefixes.Contains(prefix))
				m_httpPrefixes.Add(prefix);
		}

		void ServeHttp()
		{
			while (m_running)
			{
				HttpListenerContext ctx;
				try { ctx = m_http.GetContext(); }
				catch (Exception) { return; }
				string path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath);
				string line = ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery;
				lock (m_httpLog)
					m_httpLog.Add(line);
				byte[] answer = null;
				string key;
				if (m_verify.TryGetValue(path, out key))
				{
					string account = ctx.Request.QueryString[key] ?? "";
					answer = Encoding.UTF8.GetBytes("{\"code\":0,\"msg\":" + JsonSerializer.Serialize("tok-" + account) + "}");
				}
				else
				{
					string file = Path.GetFullPath(Path.Combine(m_updateDir, path.TrimStart('/')));
					string folder = file.EndsWith(".zip") ? file.Substring(0, file.Length - 4) : null;
					if (!file.StartsWith(m_updateDir))
						answer = null;
					else if (File.Exists(file))
						answer = File.ReadAllBytes(file);
					else if (folder != null && Directory.Exists(folder))
						answer = Zip(folder);
				}
				Console.WriteLine("http " + line + " -> " + (answer == null ? "404" : "200, " + answer.Length + " bytes"));
				try
				{
					ctx.Response.StatusCode = answer == null ? 404 : 200;
					if (answer != null)
						ctx.Response.ContentLength64 = answer.Length;
					if (answer != null && ctx.Request.HttpMethod != "HEAD")
						ctx.Response.OutputStream.Write(answer, 0, answer.Length);
					ctx.Response.Close();
				}
				catch (Exception e) { Console.WriteLine("http answer failed: " + e.Message); }
			}
		}

		/// <summary>A zip of the folder's files, named relative to the folder (as ZipFile.UnZipFile unpacks them).</summary>
		static byte[] Zip(string folder)
		{
			MemoryStream ms = new MemoryStream();
			using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
			{
				foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
				{
					string name = Path.GetRelativePath(folder, file).Replace(Path.DirectorySeparatorChar, '/');
					using (Stream entry = zip.CreateEntry(name).Open())
					{
						byte[] bytes = File.ReadAllBytes(file);
						entry.Write(bytes, 0, bytes.Length);
					}
				}
			}
			return ms.ToArray();
		}

		void Accept(TcpListener listener)
		{
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			while (m_running)
			{
				Socket s;
				try { s = listener.AcceptSocket(); }
				catch (Exception) { return; }
				lock (m_clients)
					m_clients.Add(s);
				Console.WriteLine("[" + port + "] connected " + s.RemoteEndPoint);
				new Thread(() => Serve(s, port)) { IsBackground = true }.Start();
			}
		}

		void Serve(Socket s, int port)
		{
			try
			{
				byte[] length = new byte[4];
				while (m_running && Read(s, length, 4))
				{
					int total = BitConverter.ToInt32(length, 0);
					if (total < HeadSize)
						throw new InvalidDataException("frame length " + total);
					byte[] frame = new byte[total];
					Array.Copy(length, frame, 4);
					if (!Read(s, frame, 4, total))
						break;
					Request r = new Request();
					r.m_iPort = port;
					r.m_uiUID = BitConverter.ToUInt32(frame, 4);
					r.m_usID = BitConverter.ToUInt16(frame, 8);
					r.m_shDialogID = BitConverter.ToInt16(frame, 10);
					r.m_shObjID = BitConverter.ToInt16(frame, 12);
					r.m_ucLine = frame[14];
					r.m_body = new byte[total - HeadSize];
					Array.Copy(frame, HeadSize, r.m_body, 0, r.m_body.Length);
					lock (m_log)
						m_log.Add(r);
					Console.WriteLine(r.ToString());
					foreach (Reply reply in m_script.RepliesTo(r.m_usID, r.m_body))
					{
						if (reply.m_bClose)
							throw new IOException("closed by the script");
						s.Send(Frame(reply, r));
						Console.WriteLine("[" + port + "]   -> " + reply.m_usID + " body(" + reply.m_body.Length + ")");
					}
				}
			}
			catch (Exception e)
			{
				if (m_running)
					Console.WriteLine("[" + port + "] " + e.Message);
			}
			Console.WriteLine("[" + port + "] closed");
			lock (m_clients)
				m_clients.Remove(s);
			s.Close();
		}

		/// <summary>The reply's frame; header fields the rule leaves out take the request's values.</summary>
		static byte[] Frame(Reply reply, Request r)
		{
			Packet p = new Packet(HeadSize + reply.m_body.Length);
			p.PutUInt((uint)(HeadSize + reply.m_body.Length));
			p.PutUInt(reply.m_uiUID ?? r.m_uiUID);
			p.PutUShort(reply.m_usID);
			p.PutShort(reply.m_shDialogID ?? r.m_shDialogID);
			p.PutShort(reply.m_shObjID ?? r.m_shObjID);
			p.PutByte(reply.m_ucLine ?? r.m_ucLine);
			p.PutBytes(reply.m_body);
			return p.GetData();
		}

		static bool Read(Socket s, byte[] buffer, int count)
		{
			return Read(s, buffer, 0, count);
		}

		static bool Read(Socket s, byte[] buffer, int offset, int end)
		{
			while (offset < end)
			{
				int n = s.Receive(buffer, offset, end - offset, SocketFlags.None);
				if (n <= 0)
					return false;
				offset += n;
			}
			return true;
		}
	}
}
