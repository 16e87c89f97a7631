/*
 * Connects to Photon and joins a random room, creating "MyRoom" for up to 20 players if the join
 * fails, then spawns a Cube at the origin.
 */
using UnityEngine;

public class PhotonInit : UnityEngine.MonoBehaviour {

    void Awake() {
        PhotonNetwork.ConnectUsingSettings("1.0");
    }
 
    void OnJoinedLobby() {
        PhotonNetwork.JoinRandomRoom();
    }
     
    void OnPhotonRandomJoinFailed() {
       PhotonNetwork.CreateRoom("MyRoom", true, true, 20);
    }
    
    void OnJoinedRoom() {
		PhotonNetwork.Instantiate("Cube", new Vector3(0f, 0f, 0f), Quaternion.identity, 0);
	}
         
    void OnGUI() {        
        GUILayout.Label(PhotonNetwork.connectionStateDetailed.ToString());
    }
}
