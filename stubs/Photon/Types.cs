// Stand-in for Photon PUN (Photon Unity Networking) and its server: in-process loopback, one client.
// The plain types the scripts use: players, rooms, streams, message info, options, states, [PunRPC].
using System;
using System.Collections.Generic;

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered }
public enum ConnectionState { Disconnected, Connecting, Connected }
public enum ClientState { PeerCreated, ConnectingToMasterserver, ConnectedToMaster, JoinedLobby, Joining, Joined, Disconnected }
public enum DisconnectCause { ExceptionOnConnect, Exception, DisconnectByServerTimeout, DisconnectByClientTimeout }

[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute { }

public class PhotonPlayer
{
	public PhotonPlayer(int actorID, string name) { ID = actorID; this.name = name; }
	public int ID { get; internal set; }
	public string name { get; set; }
	public override string ToString() { return "#" + ID.ToString("00") + " '" + name + "'"; }
}

public class PhotonMessageInfo
{
	public PhotonMessageInfo(PhotonPlayer sender, double timestamp, PhotonView view) { this.sender = sender; this.timestamp = timestamp; photonView = view; }
	public readonly PhotonPlayer sender;
	public readonly double timestamp;
	public readonly PhotonView photonView;
}

// A writing stream collects what OnPhotonSerializeView sends; a reading stream hands out the given values in order.
public class PhotonStream
{
	readonly List<object> data;
	int next;
	public PhotonStream(bool write, object[] incomingData) { isWriting = write; data = new List<object>(incomingData ?? new object[0]); }
	public bool isWriting { get; private set; }
	public bool isReading { get { return !isWriting; } }
	public void SendNext(object obj) { if (isWriting) data.Add(obj); else UnityEngine.Debug.LogError("PhotonStream: SendNext on a reading stream"); }
	public object ReceiveNext() { if (isWriting) { UnityEngine.Debug.LogError("PhotonStream: ReceiveNext on a writing stream"); return null; } return data[next++]; }
	public object[] ToArray() { return data.ToArray(); }
}

public class RoomInfo
{
	internal readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
	internal int lastActor;
	public RoomInfo(string name) { this.name = name; }
	public string name { get; private set; }
	public int playerCount { get { return players.Count; } }
	public int maxPlayers { get; set; }
	public bool open { get; set; } = true;
	public bool visible { get; set; } = true;
}

public class Room : RoomInfo { public Room(string name) : base(name) { } }

public class RoomOptions
{
	public bool isVisible = true, isOpen = true;
	public byte maxPlayers;
}

// The loopback has one lobby per version string; the type only carries CreateRoom's argument.
public class TypedLobby { }

public class FriendInfo
{
	public string Name { get; internal set; }
	public bool IsOnline { get; internal set; }
	public string Room { get; internal set; }
	public bool IsInRoom { get { return !string.IsNullOrEmpty(Room); } }
}

public class AuthenticationValues { public string UserId { get; set; } }
