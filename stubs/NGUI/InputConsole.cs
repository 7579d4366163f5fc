// Stand-in for NGUI (the Unity widget kit): the input console, standing in for the touch screen and the display (show, click, hold, type, key, wait, quit)
// and for the device's native side (send).
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class InputConsole
{
	// Set by "quit".
	public static bool Quit;

	// Runs one console line between frames and returns the text to print.
	public static string Execute(string line)
	{
		line = (line ?? "").Trim();
		if (line.Length == 0) return "";
		int sp = line.IndexOf(' ');
		string cmd = sp < 0 ? line : line.Substring(0, sp);
		string rest = sp < 0 ? "" : line.Substring(sp + 1).TrimStart();
		try
		{
			switch (cmd)
			{
				case "show": return Show();
				case "click": return Click(Unquote(rest));
				case "hold": return Hold(rest);
				case "type": return TypeText(rest);
				case "wait": return Wait(rest);
				case "key": Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest.Trim())); return "";
				case "send": return Send(rest);
				case "quit":
					Quit = true;
					return "";
			}
		}
		catch (Exception ex)
		{
			return "error: " + ex;
		}
		return "unknown command: " + cmd;
	}

	// ---- send OBJECT METHOD [TEXT]: a message from the device's native side, as UnitySendMessage delivers it ----

	static string Send(string rest)
	{
		string[] parts = rest.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		GameObject go = parts.Length < 2 ? null : GameObject.Find(parts[0]);
		if (go == null) return "no object: " + rest;
		go.SendMessage(parts[1], parts.Length > 2 ? parts[2] : "");
		return "sent " + parts[1] + " to " + parts[0];
	}

	// ---- show ----

	static string Show()
	{
		StringBuilder sb = new StringBuilder();
		foreach (GameObject root in UIRoots())
			ShowTree(root, root.name, sb);
		return sb.ToString().TrimEnd('\n');
	}

	// The active root objects holding a UIRoot, else every active root object.
	static List<GameObject> UIRoots()
	{
		List<GameObject> roots = new List<GameObject>();
		List<GameObject> all = new List<GameObject>();
		foreach (GameObject go in Host.RootObjects())
		{
			if (go == null || !go.activeInHierarchy) continue;
			all.Add(go);
			if (go.GetComponents<UIRoot>().Length > 0) roots.Add(go);
		}
		return roots.Count > 0 ? roots : all;
	}

	static void ShowTree(GameObject go, string path, StringBuilder sb)
	{
		if (!go.activeInHierarchy || Scene.Doomed(go)) return;
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
		{
			string kind;
			string shown;
			if (!Describe(mb, out kind, out shown)) continue;
			sb.Append(path).Append("  ").Append(kind).Append("  ").Append(shown).Append("  ")
				.Append(IsEnabled(mb) ? "enabled" : "disabled").Append('\n');
		}
		Transform t = go.transform;
		for (int i = 0; i < t.childCount; ++i)
		{
			GameObject child = t.GetChild(i).gameObject;
			ShowTree(child, path + "/" + child.name, sb);
		}
	}

	// The kind of widget and what it shows (label text, sprite name, input value, bar value).
	static bool Describe(MonoBehaviour mb, out string kind, out string shown)
	{
		kind = mb.GetType().Name;
		shown = null;
		if (mb is UILabel) shown = ((UILabel)mb).text;
		else if (mb is UISprite) shown = ((UISprite)mb).spriteName;
		else if (mb is UITexture)
		{
			Texture tex = ((UITexture)mb).mainTexture;
			shown = tex != null ? tex.name : null;
		}
		else if (mb is UIInput) shown = ((UIInput)mb).value;
		else if (mb is UIProgressBar) shown = ((UIProgressBar)mb).value.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture);
		else if (mb is UIButton) shown = ((UIButton)mb).normalSprite;
		else if (mb is UIEventListener)
		{
			UIEventListener el = (UIEventListener)mb;
			if (el.onClick == null && el.onPress == null && el.onDrag == null && el.onDragEnd == null) return false;
		}
		else if (!(mb is UIWidget)) return false;
		shown = string.IsNullOrEmpty(shown) ? "-" : shown.Replace("\r", "").Replace("\n", "\\n");
		return true;
	}

	static bool IsEnabled(MonoBehaviour mb)
	{
		if (mb is UIButton) return ((UIButton)mb).isEnabled;
		if (!mb.enabled) return false;
		if (mb is UIWidget) return true;
		return ColliderEnabled(mb.gameObject);
	}

	// No collider counts as enabled; else the first collider's flag.
	static bool ColliderEnabled(GameObject go)
	{
		Collider[] cols = go.GetComponents<Collider>();
		return cols.Length == 0 || cols[0].enabled;
	}

	// ---- finding objects ----

	static string PathOf(GameObject go)
	{
		string path = go.name;
		for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
		return path;
	}

	// The object whose path is PATH or ends with "/PATH"; an active one first. "PATH#N": the N-th
	// active one (1, 2, ...), for list items of the same name.
	static GameObject Find(string path, out bool active)
	{
		active = false;
		GameObject inactive = null;
		int nth = 1;
		int hash = path.LastIndexOf('#');
		if (hash > 0 && int.TryParse(path.Substring(hash + 1), out nth)) path = path.Substring(0, hash);
		else nth = 1;
		foreach (GameObject root in Host.RootObjects())
		{
			if (root == null) continue;
			GameObject found = Find(root, root.name, path, ref inactive, ref nth);
			if (found != null)
			{
				active = true;
				return found;
			}
		}
		return inactive;
	}

	static GameObject Find(GameObject go, string goPath, string path, ref GameObject inactive, ref int nth)
	{
		if (Scene.Doomed(go)) return null;
		if (goPath == path || goPath.EndsWith("/" + path, StringComparison.Ordinal))
		{
			if (go.activeInHierarchy && --nth == 0) return go;
			if (!go.activeInHierarchy && inactive == null) inactive = go;
		}
		Transform t = go.transform;
		for (int i = 0; i < t.childCount; ++i)
		{
			GameObject child = t.GetChild(i).gameObject;
			GameObject found = Find(child, goPath + "/" + child.name, path, ref inactive, ref nth);
			if (found != null) return found;
		}
		return null;
	}

	// A path in double quotes may hold spaces.
	static string Unquote(string s)
	{
		s = s.Trim();
		if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"') return s.Substring(1, s.Length - 2);
		return s;
	}

	// ---- click, type, wait ----

	// A tap as NGUI delivers it: OnPress(true), OnPress(false), then OnClick, with the object hovered.
	static string Click(string path)
	{
		if (path.Length == 0) return "usage: click PATH";
		bool active;
		GameObject go = Find(path, out active);
		if (go == null) return "no such object: " + path;
		if (!active) return "not active: " + PathOf(go);
		if (!ColliderEnabled(go)) return "disabled: " + PathOf(go);
		string full = PathOf(go);
		UICamera.hoveredObject = go;
		try
		{
			go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			if (go) go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			if (go) go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}
		finally
		{
			UICamera.hoveredObject = null;
		}
		return "clicked " + full;
	}

	// A touch held down for N frames: OnPress(true), N frames, OnPress(false), then OnClick.
	static string Hold(string rest)
	{
		int sp = rest.TrimEnd().LastIndexOf(' ');
		int frames;
		if (sp < 0 || !int.TryParse(rest.Substring(sp + 1).Trim(), out frames) || frames < 0) return "usage: hold PATH N";
		string path = Unquote(rest.Substring(0, sp));
		bool active;
		GameObject go = Find(path, out active);
		if (go == null) return "no such object: " + path;
		if (!active) return "not active: " + PathOf(go);
		if (!ColliderEnabled(go)) return "disabled: " + PathOf(go);
		string full = PathOf(go);
		UICamera.hoveredObject = go;
		try
		{
			go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			Host.Frames(frames);
			if (go) go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			if (go) go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}
		finally
		{
			UICamera.hoveredObject = null;
		}
		return "held " + full;
	}

	static string TypeText(string rest)
	{
		string path;
		string text;
		if (rest.StartsWith("\""))
		{
			int end = rest.IndexOf('"', 1);
			if (end < 0) return "usage: type PATH TEXT";
			path = rest.Substring(1, end - 1);
			text = rest.Substring(end + 1);
		}
		else
		{
			int sp = rest.IndexOf(' ');
			path = sp < 0 ? rest : rest.Substring(0, sp);
			text = sp < 0 ? "" : rest.Substring(sp);
		}
		if (text.StartsWith(" ")) text = text.Substring(1);
		if (path.Length == 0) return "usage: type PATH TEXT";
		bool active;
		GameObject go = Find(path, out active);
		if (go == null) return "no such object: " + path;
		if (!active) return "not active: " + PathOf(go);
		UIInput input = go.GetComponent<UIInput>();
		if (input == null) return "not an input: " + PathOf(go);
		input.value = text;
		return "typed " + PathOf(go);
	}

	static string Wait(string rest)
	{
		int n;
		if (!int.TryParse(rest.Trim(), out n) || n < 0) return "usage: wait N";
		Host.Frames(n);
		return "";
	}
}
