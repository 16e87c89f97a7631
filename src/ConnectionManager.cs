/*
 * Picks whichever server answers a ping first and connects Photon to it, then joins a room and
 * spawns the player. Start runs ConnectRoutine, which resolves each host, pings them all and
 * re-sorts every frame until the front ping is done, then connects to it. Photon callbacks chain
 * from there: joining the lobby tries a random room, a failure creates one for up to 20 players,
 * and joining spawns the networked prefab.
 */
using System.Collections;
using UnityEngine;
using System.Net;
using System;

public class ConnectionManager : Photon.MonoBehaviour {
	public string[] servers;
	public string appID;
	public string appVersion = "1.0";
	public int port = 5055;

	/// <summary>
	/// Finished pings sort ahead of unfinished ones. When both are in the same state, they are
	/// ordered by time.
	/// </summary>
	int PingComparison(Ping x, Ping y)
	{
		/* if we haven't calculated the ping yet, then this one is greater */
		if (x.isDone && !y.isDone)
		{
			return -1;
		}
		
		/* again, opposite if the other ping hasn't been resoluted */
		if (!x.isDone && y.isDone)
		{
			return 1;
		}
		
		return x.time.CompareTo(y.time);
	}

	IEnumerator ConnectRoutine(string[] servers, int port, string appID, string version) {
		
		string[] ips = new string[servers.Length];
		
		/* resolving the DNS for the servers */
		for(int i = 0; i < ips.Length; ++i)
		{
			IPAddress[] ipAdresses = Dns.GetHostAddresses(servers[i]);
			// Only the first resolved address of each host is pinged.
			ips[i] = ipAdresses[0].ToString ();
		}
		
		/* creates the ping instances for each server */
		Ping[] pings = new Ping[ips.Length];
		for(int i = 0; i < ips.Length; ++i) pings[i] = new Ping(ips[i]);
		
		/* sorting the pings */
		do
		{
			// Waits a frame before each sort so pings can finish. The loop ends as soon as any
			// ping is done, since finished pings sort to the front.
			yield return new WaitForEndOfFrame();
			/* This will sort the servers by the fastest ping time */
			Array.Sort(pings, PingComparison);
		}
		while(!pings[0].isDone);
		
		for(int i = 0; i < pings.Length; ++i)
		{
			Debug.Log(servers[Array.IndexOf(ips, pings[i].ip)] + " : " + pings[i].ip);
			
			if (i > 0)
			{
				/* every ping except the fastest one is released here */
				pings[i].DestroyPing();
			}
		}
		
		/* Fastest server is pings[0]. */
		Debug.Log("Connection Server: " + pings[0].ip);
		PhotonNetwork.ConnectToMaster(pings[0].ip, port, appID, version);
		// The chosen ping is released only after ConnectToMaster has been handed its address.
		pings[0].DestroyPing();
	}

	IEnumerator Start () {

		// Stores NETWORK = 1 in plain PlayerPrefs before connecting.
		PlayerPrefs.SetInt ("NETWORK", 1);

		yield return StartCoroutine(ConnectRoutine(servers, port, appID, appVersion));
	}
	
	void OnJoinedLobby()
	{
		Debug.Log ("OnJoinedLobby");

		PhotonNetwork.JoinRandomRoom();
	}
	
	void OnPhotonRandomJoinFailed()
	{
		Debug.Log ("OnPhotonRandomJoinFailed");

		// A null name lets the server name the room. The room is visible and open, with room for
		// 20 players.
		PhotonNetwork.CreateRoom(null, true, true, 20);
	}
	
	void OnJoinedRoom(){

		Debug.Log ("OnJoinedRoom");

		StartCoroutine (Gen ("Tiger Player Network"));
	}

	void OnPhotonPlayerDisconnected(PhotonPlayer player) {
		
		Debug.Log ("Disconnected: " + player);

		if (PhotonNetwork.isMasterClient) {
			
			Debug.Log ("MasterClient Disconnected: " + player);
		}
	}

	void OnMasterClientSwitched() {

		Debug.Log ("OnMasterClientSwitched");
	}

	IEnumerator Gen(string player) {

		Debug.Log ("Create Object: " + player);

		// Every client spawns its own copy of the named Resources prefab at the same fixed spot.
		yield return PhotonNetwork.Instantiate (player, new Vector3 (263.9635f, 1, 259.0433f), Quaternion.identity, 0);
	}

	void OnGUI () {

		// Shows the detailed connection state on screen.
		GUILayout.Label (PhotonNetwork.connectionStateDetailed.ToString ());
	}
}
