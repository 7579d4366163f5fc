using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Loader;
using System.Threading;

// Runs the game in-process the way the Player does (Player.Start, then frames, then console lines),
// in a load context of its own so that each run starts with the game's static state fresh, against
// the stand-in servers started on the repository's data folder. A restart the game asks for
// (ComFunc.PluginReStart) starts it again in a fresh context, as the Player does.
sealed class GameRun : IDisposable
{
	public static readonly string Repo = FindRepo();
	public static readonly string Data = Path.Combine(Repo, "data");

	public readonly GameServer.Server Server = new GameServer.Server();
	public readonly string RunFolder;
	AssemblyLoadContext m_context;
	MethodInfo m_execute;
	readonly StringWriter m_log = new StringWriter();
	readonly TextWriter m_out;
	readonly TextWriter m_console;

	/// <summary>update: the folder the update server serves (see GameServer.Server.Start).</summary>
	public GameRun(string script = null, string runFolder = null, string update = null)
	{
		// a run whose test failed before it was disposed still holds the servers' ports
		if (s_last != null)
			s_last.Dispose();
		s_last = this;
		m_console = Console.Out;
		m_out = TextWriter.Synchronized(m_log);
		Console.SetOut(m_out);
		Server.Start(Data, script, update);
		RunFolder = runFolder ?? Path.Combine(Path.GetTempPath(), "game-run-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(RunFolder);
		Launch();
	}

	void Launch()
	{
		m_context = new GameContext();
		Assembly player = m_context.LoadFromAssemblyName(new AssemblyName("Player"));
		m_execute = m_context.LoadFromAssemblyName(new AssemblyName("NGUI")).GetType("InputConsole").GetMethod("Execute");
		player.GetType("Player").GetMethod("Start").Invoke(null, new object[] { Data, RunFolder });
	}

	/// <summary>
	/// Sets a static field of a type in the game's own assemblies, as loaded for this run (e.g. the billing
	/// stand-in's "UnityEngine", "UnityEngine.AndroidActivity", "Paid"): a test's own call.
	/// </summary>
	public void SetStatic(string assembly, string type, string field, object value)
	{
		m_context.LoadFromAssemblyName(new AssemblyName(assembly)).GetType(type).GetField(field).SetValue(null, value);
	}

	/// <summary>What the game and the server printed so far.</summary>
	public string Log
	{
		get { lock (m_out) return m_log.ToString(); }
	}

	public string Exec(string line)
	{
		string output = (string)m_execute.Invoke(null, new object[] { line });
		Type host = m_context.LoadFromAssemblyName(new AssemblyName("UnityEngine")).GetType("UnityEngine.Host");
		if ((bool)host.GetProperty("RestartRequested").GetValue(null))
		{
			host.GetMethod("Reset").Invoke(null, null);
			Launch();
		}
		return output;
	}

	/// <summary>
	/// Clicks the active copy of PATH (a list's items, cloned under one name) that shows LINE ("child  kind  text"
	/// as `show` prints it), so that a test finds an item by what it shows rather than by its place in the list.
	/// </summary>
	public string ClickWhere(string path, string line)
	{
		string child = "/" + line.Substring(0, line.IndexOf("  ")) + "  ";
		string[] items = Array.FindAll(Exec("show").Split('\n'), l => l.Contains(path + "/") && l.Contains(child));
		int nth = Array.FindIndex(items, l => l.Contains("/" + line));
		if (nth < 0) throw new InvalidOperationException("no " + path + " shows " + line);
		return Exec("click " + path + "#" + (nth + 1));
	}

	/// <summary>
	/// Runs frames, a little real time apart so the sockets can deliver, until `show` holds every text.
	/// </summary>
	public string WaitForScreen(int seconds, params string[] texts)
	{
		DateTime end = DateTime.UtcNow.AddSeconds(seconds);
		string screen = "";
		while (DateTime.UtcNow < end)
		{
			Exec("wait 5");
			screen = Exec("show");
			if (Array.TrueForAll(texts, t => screen.Contains(t)))
				return screen;
			Thread.Sleep(20);
		}
		throw new TimeoutException("the screen never showed " + string.Join(", ", texts) + ":\n" + screen.Replace("\0", "\\0"));   // a name's trailing zero would end the message
	}

	static GameRun s_last;

	public void Dispose()
	{
		Server.Stop();
		Console.SetOut(m_console);
	}

	static string FindRepo([CallerFilePath] string source = "")
	{
		return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source), "..", ".."));
	}

	// the game's own assemblies load afresh; the framework's come from the default context
	sealed class GameContext : AssemblyLoadContext
	{
		static readonly string[] Own = { "Player", "Game", "UnityEngine", "NGUI", "LuaInterface", "LitJSON", "ICSharpCode.SharpZipLib" };

		protected override Assembly Load(AssemblyName name)
		{
			if (Array.IndexOf(Own, name.Name) < 0)
				return null;
			return LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll"));
		}
	}
}
