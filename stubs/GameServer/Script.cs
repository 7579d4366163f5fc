// Stand-in for the game's servers (update server, account check, game server): the reply script, one rule a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace GameServer
{
	/// <summary>
	/// One reply: the message id, the header fields the client reads (null = the request's own value)
	/// and the body, written with the game's Packet writer.
	/// </summary>
	public class Reply
	{
		public ushort m_usID;
		public uint? m_uiUID;
		public short? m_shDialogID;
		public short? m_shObjID;
		public byte? m_ucLine;
		public byte[] m_body;
		/// <summary>"close" in place of a reply id: the server closes the connection here.</summary>
		public bool m_bClose;
		// "on ID @N=V @M=W:" the rule holds only for a request whose body byte N is V and byte M is W
		public List<KeyValuePair<int, byte>> m_When = new List<KeyValuePair<int, byte>>();
	}

	/// <summary>
	/// The script: lines "on REQUEST [@N=V ...]: REPLY [uid=N] [dialog=N] [obj=N] [line=N] Kind:value ..." (with @N=V the
	/// rule holds only when the request's body byte N is V, e.g. a result the client sends; with several, all of them),
	/// or "on REQUEST: close" (the server closes the connection there, as a dropped link).
	/// Several rules for one request are sent in file order; a line ending in '\' goes on on the next;
	/// a line starting with '#' is a comment.
	/// Kinds: Byte, Short, UShort, Int, UInt, Long, ULong, Float, Double, Bool, String (Packet.PutString:
	/// length counts a trailing zero), StringNoZero (PutStringNoZeroEnd), StrN:text (N bytes, zero-padded,
	/// e.g. Str33:abc), Bytes:N (N zero bytes). A value with spaces is written in double quotes.
	/// </summary>
	public class Script
	{
		public Dictionary<ushort, List<Reply>> m_rules = new Dictionary<ushort, List<Reply>>();

		public static string Default
		{
			get
			{
				using (Stream s = typeof(Script).Assembly.GetManifestResourceStream("default.script"))
				using (StreamReader r = new StreamReader(s))
					return r.ReadToEnd();
			}
		}

		public static Script Parse(string text)
		{
			Script script = new Script();
			string[] lines = text.Replace("\r", "").Split('\n');
			for (int n = 0; n < lines.Length; n++)
			{
				string line = lines[n].Trim();
				if (line.Length == 0 || line.StartsWith("#"))
					continue;
				int first = n;
				while (line.EndsWith("\\") && n + 1 < lines.Length)
					line = line.Substring(0, line.Length - 1) + " " + lines[++n].Trim();
				try
				{
					if (!line.StartsWith("on ") || line.IndexOf(':') < 0)
						throw new FormatException("a rule reads \"on ID: REPLY values...\"");
					int colon = line.IndexOf(':');
					string[] on = line.Substring(3, colon - 3).Trim().Split(new char[] { ' ', '@', '=' }, StringSplitOptions.RemoveEmptyEntries);
					ushort request = ushort.Parse(on[0]);
					List<string> words = Split(line.Substring(colon + 1));
					if (words.Count == 0)
						throw new FormatException("no reply id");
					Reply reply = new Reply();
					if (on.Length % 2 != 1)
						throw new FormatException("a condition reads @N=V");
					for (int i = 1; i + 1 < on.Length; i += 2)
						reply.m_When.Add(new KeyValuePair<int, byte>(int.Parse(on[i]), byte.Parse(on[i + 1])));
					reply.m_bClose = words[0] == "close";
					if (!reply.m_bClose)
						reply.m_usID = ushort.Parse(words[0]);
					Packet body = new Packet();
					for (int i = 1; i < words.Count; i++)
					{
						string w = words[i];
						if (w.StartsWith("uid=")) reply.m_uiUID = uint.Parse(w.Substring(4));
						else if (w.StartsWith("dialog=")) reply.m_shDialogID = short.Parse(w.Substring(7));
						else if (w.StartsWith("obj=")) reply.m_shObjID = short.Parse(w.Substring(4));
						else if (w.StartsWith("line=")) reply.m_ucLine = byte.Parse(w.Substring(5));
						else Put(body, w);
					}
					reply.m_body = body.GetData();
					if (!script.m_rules.ContainsKey(request))
						script.m_rules[request] = new List<Reply>();
					script.m_rules[request].Add(reply);
				}
				catch (Exception e)
				{
					throw new FormatException("script line " + (first + 1) + ": " + e.Message + ": " + line, e);
				}
			}
			return script;
		}

		public List<Reply> RepliesTo(ushort request, byte[] body)
		{
			List<Reply> replies;
			if (!m_rules.TryGetValue(request, out replies))
				return new List<Reply>();
			return replies.FindAll(r => r.m_When.TrueForAll(w => w.Key < body.Length && body[w.Key] == w.Value));
		}

		static void Put(Packet body, string word)
		{
			int colon = word.IndexOf(':');
			if (colon < 0)
				throw new FormatException("a value reads Kind:value, not " + word);
			string kind = word.Substring(0, colon);
			string v = word.Substring(colon + 1);
			CultureInfo inv = CultureInfo.InvariantCulture;
			switch (kind)
			{
				case "Byte": body.PutByte(byte.Parse(v)); break;
				case "Short": body.PutShort(short.Parse(v)); break;
				case "UShort": body.PutUShort(ushort.Parse(v)); break;
				case "Int": body.PutInt(int.Parse(v)); break;
				case "UInt": body.PutUInt(uint.Parse(v)); break;
				case "Long": body.PutLong(long.Parse(v)); break;
				case "ULong": body.PutULong(ulong.Parse(v)); break;
				case "Float": body.PutFloat(float.Parse(v, inv)); break;
				case "Double": body.PutDouble(double.Parse(v, inv)); break;
				case "Bool": body.PutBool(bool.Parse(v)); break;
				case "String": body.PutString(v); break;
				case "StringNoZero": body.PutStringNoZeroEnd(v); break;
				case "Bytes": body.PutBytes(new byte[int.Parse(v)]); break;
				default:
					int width;
					if (!kind.StartsWith("Str") || !int.TryParse(kind.Substring(3), out width))
						throw new FormatException("unknown kind " + kind);
					byte[] fixedText = new byte[width];
					byte[] text = Encoding.UTF8.GetBytes(v);
					if (text.Length > width)
						throw new FormatException(kind + " holds at most " + width + " bytes");
					text.CopyTo(fixedText, 0);
					body.PutBytes(fixedText);
					break;
			}
		}

		/// <summary>Splits at blanks; "double quoted" words keep their blanks (the quotes go).</summary>
		static List<string> Split(string s)
		{
			List<string> words = new List<string>();
			StringBuilder word = new StringBuilder();
			bool quoted = false, any = false;
			foreach (char c in s)
			{
				if (c == '"') { quoted = !quoted; any = true; }
				else if (char.IsWhiteSpace(c) && !quoted)
				{
					if (any) words.Add(word.ToString());
					word.Length = 0;
					any = false;
				}
				else { word.Append(c); any = true; }
			}
			if (any) words.Add(word.ToString());
			return words;
		}
	}
}
