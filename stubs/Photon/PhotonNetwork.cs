// Stand-in for Photon PUN (Photon Unity Networking) and its server: in-process loopback, one client.
// The server keeps rooms in memory per master address and version string; a room's master client is its first player
// (this client in the rooms it creates or enters first).
// Callbacks go by name to every MonoBehaviour, one frame after the request, from a hidden runner.
// No host is contacted: the address given to ConnectToMaster is only recorded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;
using Object = UnityEngine.Object;

public static class PhotonNetwork
{
	const float SerializeInterval = 1f / 10f; // sendRateOnSerialize 10/s of game time
	static readonly Dictionary<(string master, string version), List<Room>> rooms = new Dictionary<(string, string), List<Room>>();
	static readonly List<KeyValuePair<int, Action>> queue = new List<KeyValuePair<int, Action>>();
	static ClientState state = ClientState.PeerCreated;
	static int session;
	static string version, serverAddress, master;
	static float serializeTime;
	static PhotonLoopbackRunner runner;

	public static PhotonPlayer player { get; private set; } = new PhotonPlayer(-1, "");
	public static string playerName { get { return player.name; } set { player.name = value; } }
	public static AuthenticationValues AuthValues { get; set; }
	public static List<FriendInfo> Friends { get; private set; }
	public static Room room { get; private set; }

	public static ClientState connectionStateDetailed { get { return state; } }
	public static bool connecting { get { return state == ClientState.ConnectingToMasterserver; } }
	public static bool connected { get { return state != ClientState.PeerCreated && state != ClientState.Disconnected && !connecting; } }
	public static ConnectionState connectionState { get { return connected ? ConnectionState.Connected : connecting ? ConnectionState.Connecting : ConnectionState.Disconnected; } }
	public static bool isMasterClient { get { return masterClient == player; } }
	public static PhotonPlayer masterClient { get { return room != null ? room.players[0] : null; } }
	public static PhotonPlayer[] playerList { get { return room != null ? room.players.ToArray() : new PhotonPlayer[0]; } }
	public static int countOfPlayersInRooms { get { int n = 0; if (connected) foreach (var r in Rooms()) n += r.playerCount; return n; } }
	public static int countOfPlayers { get { return countOfPlayersInRooms + (connected && room == null ? 1 : 0); } }
	public static RoomInfo[] GetRoomList() { return connected ? Rooms().FindAll(r => r.visible).ToArray() : new RoomInfo[0]; }

	// ---- connection ----
	public static bool ConnectUsingSettings(string gameVersion) { return ConnectToMaster("loopback", 5055, "", gameVersion); }

	public static bool ConnectToMaster(string masterServerAddress, int port, string appID, string gameVersion)
	{
		if (state != ClientState.PeerCreated && state != ClientState.Disconnected)
		{
			Debug.LogWarning("ConnectToMaster failed: already connected or connecting (" + state + ")");
			return false;
		}
		serverAddress = masterServerAddress + ":" + port;
		Adopt(masterServerAddress);
		version = gameVersion;
		state = ClientState.ConnectingToMasterserver;
		Debug.Log("Photon loopback: connect as version " + version + " (" + serverAddress + " recorded, not contacted)");
		Post(() => { state = ClientState.ConnectedToMaster; Send("OnConnectedToMaster"); });
		Post(() => { state = ClientState.JoinedLobby; Send("OnJoinedLobby"); });
		Post(() => Send("OnReceivedRoomListUpdate"));
		return true;
	}

	public static void Disconnect()
	{
		if (state == ClientState.PeerCreated || state == ClientState.Disconnected) return;
		LeaveRoom();
		session++;
		state = ClientState.Disconnected;
		// answered next frame, unless a new connection was started meanwhile
		Post(() => { if (state == ClientState.Disconnected) Send("OnDisconnectedFromPhoton"); });
	}

	// ---- rooms ----
	public static bool JoinRandomRoom()
	{
		return Request("JoinRandomRoom", () =>
		{
			var r = Rooms().Find(x => x.open && x.visible && !Full(x));
			if (r == null) Fail("OnPhotonRandomJoinFailed", 32760, "No match found");
			else Enter(r, false);
		});
	}

	public static bool JoinRoom(string roomName)
	{
		return Request("JoinRoom", () =>
		{
			var r = Rooms().Find(x => x.name == roomName);
			if (r == null) Fail("OnPhotonJoinRoomFailed", 32758, "Game does not exist");
			else if (!r.open) Fail("OnPhotonJoinRoomFailed", 32764, "Game closed");
			else if (Full(r)) Fail("OnPhotonJoinRoomFailed", 32765, "Game full");
			else Enter(r, false);
		});
	}

	public static bool CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers)
	{
		return CreateRoom(roomName, new RoomOptions { isVisible = isVisible, isOpen = isOpen, maxPlayers = (byte)maxPlayers }, null);
	}

	public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
	{
		var o = roomOptions ?? new RoomOptions();
		return Request("CreateRoom", () =>
		{
			string n = string.IsNullOrEmpty(roomName) ? Guid.NewGuid().ToString() : roomName;
			if (Rooms().Exists(x => x.name == n)) { Fail("OnPhotonCreateRoomFailed", 32766, "A game with the specified id already exist."); return; }
			var r = new Room(n) { maxPlayers = o.maxPlayers, open = o.isOpen, visible = o.isVisible };
			Rooms().Add(r);
			Enter(r, true);
		});
	}

	public static bool FindFriends(string[] friendsToFind)
	{
		if (!Ready("FindFriends")) return false;
		Post(() =>
		{
			Friends = new List<FriendInfo>();
			string self = AuthValues != null && AuthValues.UserId != null ? AuthValues.UserId : player.name;
			foreach (string n in friendsToFind)
			{
				var r = Rooms().Find(x => x.players.Exists(p => p.name == n));
				Friends.Add(new FriendInfo { Name = n, IsOnline = r != null || n == self, Room = r != null ? r.name : "" });
			}
			Send("OnUpdatedFriendList");
		});
		return true;
	}

	static bool Full(Room r) { return r.maxPlayers > 0 && r.playerCount >= r.maxPlayers; }
	static List<Room> Rooms(string v = null, string m = null)
	{
		List<Room> l;
		var key = (m ?? master, v ?? version ?? "");
		if (!rooms.TryGetValue(key, out l)) rooms[key] = l = new List<Room>();
		return l;
	}
	// The first master address this client connects to is where the players added before any connection are.
	static void Adopt(string address)
	{
		if (master == null)
			foreach (var k in new List<(string master, string version)>(rooms.Keys))
				if (k.master == null) { Rooms(k.version, address).AddRange(rooms[k]); rooms.Remove(k); }
		master = address;
	}
	static bool Ready(string op)
	{
		if (state == ClientState.ConnectedToMaster || state == ClientState.JoinedLobby) return true;
		Debug.LogError(op + " failed: the client is not ready on the master server (" + state + ")");
		return false;
	}
	// A room operation is answered next frame; until then the client is busy joining.
	static bool Request(string op, Action answer)
	{
		if (!Ready(op)) return false;
		state = ClientState.Joining;
		Post(answer);
		return true;
	}
	static void Fail(string callback, int code, string message)
	{
		state = ClientState.JoinedLobby;
		Send(callback, (object)new object[] { (short)code, message });
	}
	static void Enter(Room r, bool created)
	{
		state = ClientState.Joined;
		room = r;
		player.ID = ++r.lastActor;
		r.players.Add(player);
		int s = session;
		if (created) Send("OnCreatedRoom");
		if (s == session) Send("OnJoinedRoom");
	}
	static void LeaveRoom()
	{
		if (room != null) { room.players.Remove(player); if (room.playerCount == 0) Rooms().Remove(room); }
		room = null;
		player.ID = -1;
	}
	internal static PhotonPlayer FindPlayer(int id) { return room == null ? null : room.players.Find(p => p.ID == id); }

	// ---- objects ----
	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
	{
		return Spawn(prefabName, position, rotation, player.ID);
	}

	public static GameObject InstantiateSceneObject(string prefabName, Vector3 position, Quaternion rotation, int group, object[] data)
	{
		if (!isMasterClient) { Debug.LogError("InstantiateSceneObject " + prefabName + " failed: only the master client may"); return null; }
		return Spawn(prefabName, position, rotation, 0);
	}

	static GameObject Spawn(string prefabName, Vector3 position, Quaternion rotation, int owner)
	{
		if (room == null) { Debug.LogError("Instantiate " + prefabName + " failed: not in a room"); return null; }
		var prefab = Resources.Load(prefabName) as GameObject;
		if (prefab == null) { Debug.LogError("Instantiate failed: no prefab " + prefabName + " in Resources"); return null; }
		EnsureRunner();
		// As PUN does: the views' ids and owner are set on the prefab before cloning, so the clone's Awake sees them.
		var views = prefab.GetComponentsInChildren<PhotonView>(true);
		foreach (var v in views) v.Assign(owner);
		var go = (GameObject)Object.Instantiate(prefab, position, rotation);
		foreach (var v in views) v.Assign(0, 0);
		return go;
	}

	public static void Destroy(GameObject targetGo)
	{
		if (targetGo == null) Debug.LogError("PhotonNetwork.Destroy: the object is null");
		else Object.Destroy(targetGo);
	}

	// ---- test support: the loopback server's memory ----
	/// <summary>RPCs this client sent for other clients (method, arguments), as the server relayed them; nobody runs them here.</summary>
	public static readonly List<KeyValuePair<string, object[]>> Relayed = new List<KeyValuePair<string, object[]>>();
	internal static void Relay(string method, object[] args) { Relayed.Add(new KeyValuePair<string, object[]>(method, args ?? new object[0])); }

	public static void ResetLoopback()
	{
		rooms.Clear(); queue.Clear(); Relayed.Clear(); session++;
		room = null; version = null; serverAddress = null; master = null; Friends = null; AuthValues = null;
		state = ClientState.PeerCreated; serializeTime = 0f;
		player = new PhotonPlayer(-1, "");
	}

	// Another client's player in a room of the given version (the room is made if missing), for friends and joins;
	// on the master address this client last connected to, unless one is given.
	public static PhotonPlayer AddLoopbackPlayer(string gameVersion, string roomName, string userId, string masterAddress = null)
	{
		var r = Rooms(gameVersion, masterAddress).Find(x => x.name == roomName);
		if (r == null) Rooms(gameVersion, masterAddress).Add(r = new Room(roomName) { maxPlayers = 20 });
		var p = new PhotonPlayer(++r.lastActor, userId);
		r.players.Add(p);
		if (r == room) Send("OnPhotonPlayerConnected", p);
		return p;
	}

	// Another client's PhotonNetwork.Instantiate reaching this client: a copy owned by that player of this room, with the first
	// update of that client, which then holds still: the state the copy has here, arriving after the copy's scripts have started.
	public static GameObject AddLoopbackObject(PhotonPlayer owner, string prefabName, Vector3 position, Quaternion rotation)
	{
		var go = Spawn(prefabName, position, rotation, owner.ID);
		if (go != null) Post(() => { if (go) foreach (var v in go.GetComponentsInChildren<PhotonView>()) v.Serialize(true); });
		return go;
	}

	// ---- the frame loop: answers, then serialization of owned views ----
	static void Post(Action a)
	{
		EnsureRunner();
		queue.Add(new KeyValuePair<int, Action>(session, a));
	}

	static void EnsureRunner()
	{
		if (runner != null) return;
		var go = new GameObject("Photon Loopback") { hideFlags = HideFlags.HideAndDontSave };
		runner = go.AddComponent<PhotonLoopbackRunner>();
		Object.DontDestroyOnLoad(go);
	}

	internal static void Tick()
	{
		var batch = queue.ToArray();
		queue.Clear();
		foreach (var q in batch) if (q.Key == session) q.Value();
		if (room == null || (serializeTime += Time.deltaTime) < SerializeInterval) return;
		serializeTime -= SerializeInterval;
		if (serializeTime > SerializeInterval) serializeTime = 0f;
		foreach (PhotonView v in Object.FindObjectsOfType(typeof(PhotonView))) if (v.isMine) v.Serialize();
	}

	// ---- delivery by name, Unity style ----
	static void Send(string name, params object[] args)
	{
		foreach (Object o in Object.FindObjectsOfType(typeof(MonoBehaviour)))
		{
			var b = o as MonoBehaviour;
			object[] call = null;
			var m = b == null ? null : Method(b.GetType(), name, false, args, null, out call);
			if (m != null) Deliver(b, m, call);
		}
	}

	internal static void Deliver(MonoBehaviour b, MethodInfo m, object[] call)
	{
		try { Invoke(b, m, call); }
		catch (Exception e) { Debug.LogException(e); }
	}

	internal static void Invoke(MonoBehaviour b, MethodInfo m, object[] call)
	{
		object r = null;
		try { r = m.Invoke(b, call); }
		catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		if (r is IEnumerator) b.StartCoroutine((IEnumerator)r);
	}

	// The first method of that name up the class chain (private too) whose parameters take the arguments:
	// an RPC needs [PunRPC] and may declare a trailing PhotonMessageInfo; a callback may also take none.
	internal static MethodInfo Method(Type t, string name, bool rpc, object[] args, PhotonMessageInfo info, out object[] call)
	{
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (var m in t.GetMethods(flags))
				if (m.Name == name && (!rpc || m.IsDefined(typeof(PunRPC), true)) && (call = Fit(m.GetParameters(), args, info, !rpc)) != null) return m;
		call = null;
		return null;
	}

	static object[] Fit(ParameterInfo[] ps, object[] args, PhotonMessageInfo info, bool mayOmit)
	{
		if (mayOmit && ps.Length == 0) return new object[0];
		bool withInfo = info != null && ps.Length == args.Length + 1 && ps[args.Length].ParameterType == typeof(PhotonMessageInfo);
		if (ps.Length != args.Length && !withInfo) return null;
		var call = new object[ps.Length];
		for (int i = 0; i < args.Length; i++)
		{
			Type t = ps[i].ParameterType;
			object a = args[i];
			if (a == null ? t.IsValueType : !t.IsInstanceOfType(a))
			{
				if (a == null || !(a.GetType().IsPrimitive || a is Enum) || !(t.IsPrimitive || t.IsEnum)) return null;
				a = t.IsEnum ? Enum.ToObject(t, Convert.ToInt64(a)) : Convert.ChangeType(a, t);
			}
			call[i] = a;
		}
		if (withInfo) call[args.Length] = info;
		return call;
	}
}

// Hidden runner kept across scene loads: drives the loopback once per frame.
class PhotonLoopbackRunner : MonoBehaviour
{
	void Update() { PhotonNetwork.Tick(); }
}
