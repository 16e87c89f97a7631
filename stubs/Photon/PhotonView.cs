// Stand-in for Photon PUN (Photon Unity Networking) and its server: in-process loopback, one client.
// PhotonView: view ids, ownership, RPCs run at once on this client, serialization of owned views.
using System.Collections.Generic;
using UnityEngine;

public class PhotonView : MonoBehaviour
{
	static int lastViewID;
	int id, ownerID, creatorID;
	public Component observed;

	// A view placed in a scene without an id gets a scene id (owned by the room).
	void Awake() { if (id == 0) id = ++lastViewID; }

	internal void Assign(int owner) { Assign(++lastViewID, owner); }
	internal void Assign(int viewId, int owner) { id = viewId; ownerID = creatorID = owner; }

	public int viewID { get { return id; } set { id = value; } }
	public int ownerId { get { return ownerID; } set { ownerID = value; } }
	public bool isSceneView { get { return creatorID == 0; } }
	public PhotonPlayer owner { get { return PhotonNetwork.FindPlayer(ownerID); } }
	public bool isMine { get { return ownerID == PhotonNetwork.player.ID || (owner == null && PhotonNetwork.isMasterClient); } }

	public static PhotonView Find(int viewID)
	{
		foreach (PhotonView v in FindObjectsOfType(typeof(PhotonView))) if (v.id == viewID) return v;
		return null;
	}

	public void TransferOwnership(PhotonPlayer newOwner) { ownerID = newOwner == null ? 0 : newOwner.ID; }

	// The loopback holds no other client: what goes to others is only recorded (PhotonNetwork.Relayed), everything aimed at this client runs now.
	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		if (!Sendable(methodName)) return;
		if (target != PhotonTargets.MasterClient || !PhotonNetwork.isMasterClient) PhotonNetwork.Relay(methodName, parameters);
		if (target == PhotonTargets.Others || target == PhotonTargets.OthersBuffered) return;
		if (target != PhotonTargets.MasterClient || PhotonNetwork.isMasterClient) Execute(methodName, parameters);
	}

	public void RPC(string methodName, PhotonPlayer targetPlayer, params object[] parameters)
	{
		if (!Sendable(methodName)) return;
		if (targetPlayer == null) Debug.LogError("RPC " + methodName + " not sent: the target player is null");
		else if (targetPlayer == PhotonNetwork.player) Execute(methodName, parameters);
		else { PhotonNetwork.Relay(methodName, parameters); Debug.Log("Photon loopback: " + methodName + " relayed to " + targetPlayer + ", whose client is not run here"); }
	}

	// Test support: the RPC as another client of the room (sender) sent it to All: it runs here, with that sender in its PhotonMessageInfo.
	public void RPCFrom(PhotonPlayer sender, string methodName, params object[] parameters)
	{
		if (!Sendable(methodName)) return;
		PhotonNetwork.Relay(methodName, parameters);
		Execute(methodName, parameters, sender);
	}

	bool Sendable(string methodName)
	{
		if (PhotonNetwork.room != null) return true;
		Debug.LogWarning("RPC " + methodName + " not sent: not in a room");
		return false;
	}

	void Execute(string methodName, object[] args, PhotonPlayer sender = null)
	{
		args = args ?? new object[0];
		var info = new PhotonMessageInfo(sender ?? PhotonNetwork.player, Time.time, this);
		bool found = false;
		foreach (var b in GetComponents<MonoBehaviour>())
		{
			object[] call;
			var m = PhotonNetwork.Method(b.GetType(), methodName, true, args, info, out call);
			if (m != null) { found = true; PhotonNetwork.Invoke(b, m, call); }
		}
		if (!found) Debug.LogError("PhotonView " + id + " (" + name + ") has no [PunRPC] method " + methodName + " taking " + args.Length + " argument(s)");
	}

	// One writing stream per view, passed to the observed component, or to every component of the object that serializes.
	// echo: the first update of another loopback player's view, whose client holds still: the state its copy has here,
	// written and read back in the same order (nothing when the copy cannot write it).
	internal void Serialize(bool echo = false)
	{
		var stream = new PhotonStream(true, null);
		var info = new PhotonMessageInfo(echo ? owner : PhotonNetwork.player, Time.time, this);
		var b = observed as MonoBehaviour;
		IEnumerable<MonoBehaviour> targets = b != null && b.gameObject == gameObject ? new[] { b } : GetComponents<MonoBehaviour>();
		foreach (var t in targets)
		{
			object[] call;
			var m = PhotonNetwork.Method(t.GetType(), "OnPhotonSerializeView", false, new object[] { stream, info }, null, out call);
			if (m == null || call.Length != 2) continue;
			if (!echo) PhotonNetwork.Deliver(t, m, call);
			else try { PhotonNetwork.Invoke(t, m, call); } catch (System.Exception) { return; }
		}
		if (!echo) return;
		var reading = new PhotonStream(false, stream.ToArray());
		foreach (var t in targets)
		{
			object[] call;
			var m = PhotonNetwork.Method(t.GetType(), "OnPhotonSerializeView", false, new object[] { reading, info }, null, out call);
			if (m != null && call.Length == 2) PhotonNetwork.Deliver(t, m, call);
		}
	}
}

namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
	}
}
