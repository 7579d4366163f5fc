// Stand-in for the game's servers (update server, account check, game server): the command line.
using System;
using System.IO;

namespace GameServer
{
	public static class Program
	{
		/// <summary>GameServer --data &lt;repo&gt;/data [--script FILE]... [--update FOLDER]: serves until killed (several scripts: their rules joined).</summary>
		public static int Main(string[] args)
		{
			string data = null, script = null, update = null;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--data") data = args[i + 1];
				else if (args[i] == "--script") script += File.ReadAllText(args[i + 1]) + "\n";
				else if (args[i] == "--update") update = args[i + 1];
			}
			if (data == null)
			{
				Console.Error.WriteLine("usage: GameServer --data <repo>/data [--script FILE] [--update FOLDER]");
				return 2;
			}
			Server server = new Server();
			try
			{
				server.Start(data, script, update);
			}
			catch (FormatException e)
			{
				Console.Error.WriteLine(e.Message);
				return 2;
			}
			System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
			return 0;
		}
	}
}
