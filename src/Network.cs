using UnityEngine;

public class Network : MonoBehaviour
{
	public static int playerWhoIsIt = 0;
	private static PhotonView ScenePhotonView;
	
	// Use this for initialization
	void Start ()
	{
		PhotonNetwork.ConnectUsingSettings ("0.1"); 
		ScenePhotonView = GetComponent<PhotonView> ();
	}

	void OnJoinedLobby ()
	{
		Debug.Log ("OnJoinedLobby");
		PhotonNetwork.JoinRandomRoom ();
	}
	
	void OnPhotonRandomJoinFailed ()
	{
		Debug.Log ("OnPhotonRandomJoinFailed");	
		PhotonNetwork.CreateRoom (null, true, true, 20);
	}

	void OnJoinedRoom ()
	{
		Debug.Log ("OnJoinedRoom");
		
		if (PhotonNetwork.playerList.Length == 1) {
			//Set this new Player as the most elegible potential 'it' player until a second player connects and outranks us
			playerWhoIsIt = PhotonNetwork.player.ID;
		}
		
		PhotonNetwork.Instantiate ("Tiger Player Network", new Vector3 (250.3316f, 0.7392759f, 99.71061f), Quaternion.identity, 0);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
