// The typed commands of the host: each one acts as a player would, then runs a frame so the game answers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Commands
{
	const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	/// <summary>Runs one command line; false on quit.</summary>
	public static bool Run(string line)
	{
		var parts = line.Split(new[] { ' ' }, 2);
		string cmd = parts[0].ToLowerInvariant(), rest = parts.Length > 1 ? parts[1].Trim() : "";
		switch (cmd)
		{
			case "quit": return false;
			case "click": Click(rest); break;
			case "submit": Submit(rest); break;
			case "wait": Engine.Run(float.Parse(rest, CultureInfo.InvariantCulture)); break;
			case "axis":
				var hv = rest.Split(' ');
				Input.Axes["Horizontal"] = float.Parse(hv[0], CultureInfo.InvariantCulture);
				Input.Axes["Vertical"] = hv.Length > 1 ? float.Parse(hv[1], CultureInfo.InvariantCulture) : 0f;
				Engine.Frame();
				break;
			case "key": Input.Press(rest); Engine.Frame(); break;
			case "gui": GUI.Pressed = rest; Engine.Frame(); if (GUI.Pressed != null) Console.WriteLine("no GUI button " + rest); GUI.Pressed = null; break;
			case "mouse": Mouse(rest); break;
			case "stick": Stick(rest); break;
			case "drag": Drag(rest); break;
			case "rpc": Rpc(rest); break;
			case "player": Player(rest); break;
			case "spawn": Spawn(rest); break;
			case "prefs": Prefs(rest); break;
			case "show": Show(); break;
			default: Console.WriteLine("unknown command: " + cmd); break;
		}
		return true;
	}

	/// <summary>"mouse X Y" moves the pointer with the left button held (pressed on the first); "mouse up" releases it.</summary>
	static void Mouse(string rest)
	{
		if (rest == "up") { Input.Sticky.Remove("Mouse0"); Input.Held.Remove("Mouse0"); Input.Up.Add("Mouse0"); }
		else
		{
			var xy = rest.Split(' ');
			Input.mousePosition = new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0f);
			if (!Input.Held.Contains("Mouse0")) { Input.Press("Mouse0"); Input.Sticky.Add("Mouse0"); }
		}
		Engine.Frame();
	}

	static float[] Numbers(string rest) { return rest.Split(' ').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray(); }

	/// <summary>Holds every on-screen joystick (UIJoystick) at H V until the next stick command.</summary>
	static void Stick(string rest)
	{
		var hv = Numbers(rest);
		foreach (var j in UnityEngine.Object.FindObjectsOfType<UIJoystick>()) j.position = new Vector2(hv[0], hv[1]);
		Engine.Frame();
	}

	/// <summary>One finger: down at X Y, moving there for SECONDS, then lifted.</summary>
	static void Drag(string rest)
	{
		var n = Numbers(rest);
		var t = new Touch { fingerId = 0, position = new Vector2(n[0], n[1]), phase = TouchPhase.Began };
		Input.Touches.Add(t);
		Engine.Frame();
		for (float s = 0; s < n[2]; s += Engine.FrameStep) { t.phase = TouchPhase.Moved; Input.Touches.Clear(); Input.Touches.Add(t); Engine.Frame(); }
		t.phase = TouchPhase.Ended; Input.Touches.Clear(); Input.Touches.Add(t);
		Engine.Frame();
	}

	/// <summary>"rpc METHOD[#N] [ARG…]": the RPC as another client in the room sends it to All, on every view whose scripts have it
	/// (METHOD#N: only the N-th of those views). The words are read as the method's parameters take them (int, float, bool,
	/// string, Vector3 as three numbers; a last string takes the rest of the line); a PhotonPlayer parameter is this client's player.
	/// The sender (PhotonMessageInfo.sender) is the room's first player other than this client; with none, this client's player.</summary>
	static void Rpc(string rest)
	{
		var sender = PhotonNetwork.playerList.FirstOrDefault(p => p != PhotonNetwork.player) ?? PhotonNetwork.player;
		var parts = rest.Split(new[] { ' ' }, 2);
		string method = parts[0];
		int nth = Nth(ref method);
		var words = parts.Length > 1 ? parts[1].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries) : new string[0];
		var views = UnityEngine.Object.FindObjectsOfType<PhotonView>().Where(v => v.GetComponents<MonoBehaviour>()
			.Any(b => b.GetType().GetMethods(All).Any(m => m.Name == method && m.IsDefined(typeof(PunRPC), true)))).ToList();
		if (nth >= 0) views = views.Skip(nth).Take(1).ToList();
		if (views.Count == 0) Console.WriteLine("no view here has the RPC " + method);
		foreach (var v in views)
		{
			var m = v.GetComponents<MonoBehaviour>().SelectMany(b => b.GetType().GetMethods(All)).First(x => x.Name == method && x.IsDefined(typeof(PunRPC), true));
			var args = Args(m.GetParameters().Where(p => p.ParameterType != typeof(PhotonMessageInfo)).ToArray(), words);
			if (args == null) { Console.WriteLine("rpc " + method + " takes (" + string.Join(", ", m.GetParameters().Select(p => p.ParameterType.Name + " " + p.Name)) + ")"); continue; }
			Console.WriteLine("rpc " + method + " on " + v.name + " (view " + v.viewID + ") from " + sender);
			v.RPCFrom(sender, method, args);
		}
		Engine.Frame();
	}

	static object[] Args(ParameterInfo[] ps, string[] words)
	{
		var args = new List<object>();
		int w = 0;
		try
		{
			foreach (var p in ps)
			{
				Type t = p.ParameterType;
				if (t == typeof(PhotonPlayer)) args.Add(PhotonNetwork.player);
				else if (t == typeof(Vector3)) { args.Add(new Vector3(Number(words[w]), Number(words[w + 1]), Number(words[w + 2]))); w += 3; }
				else if (t == typeof(string) && p == ps.Last()) { args.Add(string.Join(" ", words.Skip(w))); w = words.Length; }
				else args.Add(Convert.ChangeType(words[w++], t, CultureInfo.InvariantCulture));
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is InvalidCastException || e is OverflowException) { return null; }
		return w == words.Length ? args.ToArray() : null;
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>"player NAME [ROOM [VERSION]]": another client NAME enters ROOM of VERSION (default: this client's room and version).</summary>
	static void Player(string rest)
	{
		var p = rest.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		string room = p.Length > 1 ? p[1] : PhotonNetwork.room != null ? PhotonNetwork.room.name : null;
		if (p.Length == 0 || room == null) { Console.WriteLine("player NAME [ROOM [VERSION]]: this client is in no room, name one"); return; }
		var player = PhotonNetwork.AddLoopbackPlayer(p.Length > 2 ? p[2] : null, room, p[0]);
		Console.WriteLine("player " + player + " is in room " + room);
		Engine.Frame();
	}

	/// <summary>"spawn NAME PREFAB X Y Z": client NAME's network Instantiate of PREFAB (a path that may hold spaces) reaches this client (a copy owned by NAME).</summary>
	static void Spawn(string rest)
	{
		var p = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		var owner = p.Length >= 5 ? PhotonNetwork.playerList.FirstOrDefault(x => x.name == p[0]) : null;
		if (owner == null) { Console.WriteLine("spawn NAME PREFAB X Y Z: no player " + (p.Length > 0 ? p[0] : "") + " in this client's room"); return; }
		int n = p.Length;
		var go = PhotonNetwork.AddLoopbackObject(owner, string.Join(" ", p, 1, n - 4), new Vector3(Number(p[n - 3]), Number(p[n - 2]), Number(p[n - 1])), Quaternion.identity);
		if (go != null) Console.WriteLine("spawned " + go.name + " owned by " + owner);
		Engine.Frame();
	}

	/// <summary>METHOD#N: N (from 0), and METHOD without it; -1 when not given.</summary>
	static int Nth(ref string method)
	{
		int i = method.IndexOf('#');
		if (i < 0) return -1;
		int n = int.Parse(method.Substring(i + 1));
		method = method.Substring(0, i);
		return n;
	}

	static object Parse(string s)
	{
		if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
		if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
		return s;
	}

	/// <summary>An NGUI button press: SendMessage to every active scene object that has the method.</summary>
	public static void Click(string rest)
	{
		var parts = rest.Split(new[] { ' ' }, 2);
		string method = parts[0];
		int nth = Nth(ref method); // METHOD#N: only the N-th object (from 0, scene order) that answers, as one of a row of like buttons
		// A button of that name that the game keeps hidden (a level lock's button_hunting, say) can't be tapped.
		var buttons = UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).SelectMany(t => t.GetComponentsInChildren<Transform>(true))
			.Where(t => string.Equals(t.name, method, StringComparison.OrdinalIgnoreCase)).ToList();
		if (buttons.Count > 0 && buttons.All(t => !t.gameObject.activeInHierarchy)) { Console.WriteLine(method + " is hidden"); Engine.Frame(); return; }
		var targets = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>()
			.Where(b => b.GetType().GetMethods(All).Any(m => m.Name == method && m.GetParameters().Length <= 1))
			.Select(b => b.gameObject).Distinct().ToList();
		if (nth >= 0) targets = targets.Skip(nth).Take(1).ToList();
		// No method of that name: a tap on that item of an open popup list chooses it.
		var lists = targets.Count == 0 ? UnityEngine.Object.FindObjectsOfType<UIPopupList>().Where(l => l.items.Contains(rest)).ToList() : new List<UIPopupList>();
		foreach (var l in lists) l.value = rest;
		if (targets.Count == 0 && lists.Count == 0) Console.WriteLine("nothing here answers " + method);
		foreach (var g in targets)
			if (parts.Length > 1) g.SendMessage(method, Parse(parts[1]), SendMessageOptions.DontRequireReceiver);
			else g.SendMessage(method, SendMessageOptions.DontRequireReceiver);
		Engine.Frame();
	}

	/// <summary>Types into the focused UIInput (else the first active one) and submits it.</summary>
	public static void Submit(string text)
	{
		var input = UIInput.selection != null ? UIInput.selection : UnityEngine.Object.FindObjectOfType<UIInput>();
		if (input == null) { Console.WriteLine("no input field here"); return; }
		input.value = text;
		input.Submit();
		Engine.Frame();
	}

	static object Get(object o, string member)
	{
		var t = o.GetType();
		return t.GetProperty(member, All)?.GetValue(o) ?? t.GetField(member, All)?.GetValue(o);
	}

	static void Prefs(string rest)
	{
		var parts = PlayerPrefs.HasKey(rest) ? new[] { rest } : rest.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (parts.Length == 2)
		{
			var v = Parse(parts[1]);
			if (v is int i) PlayerPrefs.SetInt(parts[0], i); else if (v is float f) PlayerPrefs.SetFloat(parts[0], f); else PlayerPrefs.SetString(parts[0], parts[1]);
		}
		foreach (var kv in PlayerPrefs.All)
			if (parts.Length == 0 || kv.Key == parts[0]) Console.WriteLine("  " + kv.Key + " = " + kv.Value);
	}

	/// <summary>Prints the scene, its objects and the texts of its labels (a disabled label is not drawn: no text).</summary>
	public static void Show()
	{
		Console.WriteLine("scene: " + Application.loadedLevelName + "   time: " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + "   timeScale: " + Time.timeScale);
		foreach (var g in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).Select(t => t.gameObject))
			ShowTree(g, 1);
	}

	static void ShowTree(GameObject g, int depth)
	{
		if (!g.activeInHierarchy) return;
		var names = g.GetComponents<Component>().Where(c => !(c is Transform)).Select(c => c.GetType().Name);
		string text = g.GetComponents<Component>().Where(c => !(c is Behaviour b) || b.enabled).Select(c => Get(c, "text") as string ?? (Get(c, "value") is float v ? v.ToString("0.##", CultureInfo.InvariantCulture) : null) ?? (Get(c, "lines") is List<string> l ? string.Join(" | ", l) : null)).FirstOrDefault(s => s != null);
		string at = depth == 1 && g.transform.position != Vector3.zero ? " @ " + g.transform.position : "";
		Console.WriteLine(new string(' ', depth * 2) + g.name + " [" + string.Join(", ", names) + "]" + at + (text != null ? " \"" + text + "\"" : ""));
		foreach (Transform c in g.transform) ShowTree(c.gameObject, depth + 1);
	}
}
