/*
 * Connects to Photon for the current scene and puts the local player in a room. Start drops any
 * old session and loads the player id from encrypted prefs. It builds appVersion from the scene
 * name, raid options, friend join, server version and cheat flags before connecting, so clients
 * with different settings land in separate pools. Photon callbacks then join a friend's room, a
 * random room or a new 16-player room. Once in a room, the player prefab spawns at a random
 * respawn point and the master creates scene objects. Connection or room-creation failures send
 * the player to a fixed scene.
 */
using UnityEngine;
using System.Collections;

public class Master_Join : MonoBehaviour
{
	public static int playerWhoIsIt = 0;

	public string appVersion = "1.0";
	private string appID;
	private PhotonView ScenePhotonView;

	public UILabel label;
	public GameObject[] respawn_positions;

	private bool receivedRoomList;
	public int port = 5055;
	private bool set_terrain_flag;

	public bool raid_boss;

	// Use this for initialization
	private void Start ()
	{
		if (PhotonNetwork.connectionState != ConnectionState.Disconnected) {
			PhotonNetwork.Disconnect ();
		}
	
		// appVersion starts as the scene name, so each scene matches only with itself.
		appVersion = Application.loadedLevelName;
		appID = "YOUR_PHOTON_APP_ID";

		// The key list is set before any EncryptedPlayerPrefs read below.
		EncryptedPlayerPrefs.keys = new string[21]{
			"ENCRYPTION_KEY_1",
			"ENCRYPTION_KEY_2",
			"ENCRYPTION_KEY_3",
			"ENCRYPTION_KEY_4",		
			"ENCRYPTION_KEY_5",
			"ENCRYPTION_KEY_6",
			"ENCRYPTION_KEY_7",
			"ENCRYPTION_KEY_8",
			"ENCRYPTION_KEY_9",		
			"ENCRYPTION_KEY_10",
			"ENCRYPTION_KEY_11",
			"ENCRYPTION_KEY_12",
			"ENCRYPTION_KEY_13",
			"ENCRYPTION_KEY_14",
			"ENCRYPTION_KEY_15",
			"ENCRYPTION_KEY_16",
			"ENCRYPTION_KEY_17",
			"ENCRYPTION_KEY_18",
			"ENCRYPTION_KEY_19",
			"ENCRYPTION_KEY_20",
			"ENCRYPTION_KEY_21"		
			
		};

		// START_CHARACTER is stored 1-based; for example, 2 reads USER_ID_1.
		int START_CHARACTER = PlayerPrefs.GetInt ("START_CHARACTER") - 1;
		PhotonNetwork.playerName = EncryptedPlayerPrefs.GetString ("USER_ID_" + START_CHARACTER);
		PhotonNetwork.AuthValues = new AuthenticationValues{
			UserId = PhotonNetwork.playerName
		};

		PlayerPrefs.SetInt ("MOVE_SCENE_FLAG", 0);
		ScenePhotonView = GetComponent<PhotonView> ();

		// Example: scene Arena, BOSS_MODE 1, BOSS_SINGLE_FLAG 1 and LOAD_RAID_BOSS Golem give
		// Arena_hard_private_Golem. Any non-zero mode counts as hard.
		if (raid_boss) {
			// normal, hard
			int boss_mode = PlayerPrefs.GetInt ("BOSS_MODE");
			if (boss_mode == 0) {
				appVersion += "_normal";
			} else {
				appVersion += "_hard";
			}
			
			// private
			int single_flag = PlayerPrefs.GetInt ("BOSS_SINGLE_FLAG");
			if (single_flag > 0) {
				appVersion += "_private";
			}

			string load_boss = PlayerPrefs.GetString ("LOAD_RAID_BOSS");
			appVersion += "_" + load_boss;
		}

		PlayerPrefs.SetInt ("MOVE_SCENE_PREV_FLAG", 0);
		// 친구그룹에 참가여부
		int friend_flag = PlayerPrefs.GetInt ("SEARHC_FRIEND_MOVE_SCENE");
		// A friend join replaces everything built so far with the friend's stored version. The
		// server version and any _pass suffix are still appended after it.
		if (friend_flag == 1) {
			appVersion = PlayerPrefs.GetString ("SEARHC_FRIEND_MOVE_SCENE_appVersion");
			if (raid_boss) {
				PlayerPrefs.SetInt ("MOVE_SCENE_PREV_FLAG", 1);
			}
		}

		// Platforms other than Android, iPhone and the macOS editor keep 0 and get a _0 suffix.
		// The editor reads the Android value.
		float server_version = 0;
		if (Application.platform == RuntimePlatform.Android) {
			server_version = EncryptedPlayerPrefs.GetFloat ("SERVER_VERSION_ANDROID");
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			server_version = EncryptedPlayerPrefs.GetFloat ("SERVER_VERSION_IOS");
		} else if (Application.platform == RuntimePlatform.OSXEditor) {
			server_version = EncryptedPlayerPrefs.GetFloat ("SERVER_VERSION_ANDROID");
		}
		appVersion += "_" + server_version;

		// PASS is never set back to 0 in this code, so once written it keeps adding the suffix on
		// later starts.
		int grade = EncryptedPlayerPrefs.GetInt ("PLAYER_GRADE_" + START_CHARACTER);
		if (grade > 75 || grade < 0) {
			EncryptedPlayerPrefs.SetInt ("PASS", 1);
		}
		// Only exactly grade 75 is checked against the start time. For example, a start 3 days ago
		// gives diffDay 3, which is at most 7, so PASS is set.
		if (grade == 75) {
			string player_start_time = EncryptedPlayerPrefs.GetString ("PLAYER_START_TIME");
			Debug.Log ("PLAYER_START_TIME: " + player_start_time);
			string now = System.DateTime.Now.ToString ();
			System.DateTime before_time = System.DateTime.Parse (player_start_time);
			System.DateTime now_time = System.DateTime.Parse (now);
			System.TimeSpan timeSpan = now_time - before_time;
			int diffDay = timeSpan.Days;
			Debug.Log ("diffDay: " + diffDay);
			if (diffDay <= 7) {
				Debug.Log ("++++++++++++++++++++++++++++++++++++++++++++HACKER PLAYER_START_TIME AND 75 LEVEL");
				Debug.Log ("++++++++++++++++++++++++++++++++++++++++++++HACKER PLAYER_START_TIME AND 75 LEVEL");
				EncryptedPlayerPrefs.SetInt ("PASS", 1);
			}
		}
		int grade_pass = EncryptedPlayerPrefs.GetInt ("PASS");
		int anti_cheat = PlayerPrefs.GetInt ("ANTI_CHEAT");
		// Either flag appends _pass, so flagged players only match each other.
		if (grade_pass != 0 || anti_cheat > 0) {
			appVersion += "_pass";
		}

		string server = "app-us.exitgamescloud.com";
		PhotonNetwork.ConnectToMaster (server, port, appID, appVersion);
		Debug.Log ("server: " + server);
		Debug.Log ("port: " + port);
		Debug.Log ("appVersion: " + appVersion);
		PlayerPrefs.SetInt ("RAID_BOSS_FLAG", raid_boss ? 1 : 0);
	}

	/// <summary>
	/// A pending friend join goes straight to the saved room. A private raid skips the random join
	/// and creates its own room. Everyone else tries a random room first.
	/// </summary>
	void OnJoinedLobby ()
	{
		Debug.Log ("OnJoinedLobby");
		int friend_flag = PlayerPrefs.GetInt ("SEARHC_FRIEND_MOVE_SCENE");
		
		Debug.Log ("SEARHC_FRIEND_MOVE_SCENE: " + friend_flag);
		if (friend_flag == 0) {
			// raid_boss 싱글은 바로 방으로 조인
			if (raid_boss) {
				int single_flag = PlayerPrefs.GetInt ("BOSS_SINGLE_FLAG");
				Debug.Log ("single_flag: " + single_flag);
				if (single_flag > 0) {
					StartCoroutine (JoinOrCreateRoom ());
				} else {
					PhotonNetwork.JoinRandomRoom ();	
				}
			} else {
				PhotonNetwork.JoinRandomRoom ();
			}
		} else {
			string room_name = PlayerPrefs.GetString ("SEARHC_FRIEND_MOVE_SCENE_room");
			Debug.Log ("SEARHC_FRIEND_MOVE_SCENE_room: " + room_name);
			PhotonNetwork.JoinRoom (room_name);
		}
	}

	/// <summary>
	/// Also reached from OnReceivedRoomListUpdate when the list is empty. With a friend join
	/// pending, this shows an error popup instead of creating a room.
	/// </summary>
	void OnPhotonRandomJoinFailed ()
	{
		Debug.Log ("OnPhotonRandomJoinFailed=====================");
	
		int friend_flag = PlayerPrefs.GetInt ("SEARHC_FRIEND_MOVE_SCENE");
		if (friend_flag > 0) {
			Instantiate (Resources.Load ("Notice/Popup_Error_Friend_Join", typeof(GameObject)));
		} else {
			StartCoroutine (JoinOrCreateRoom ());
		}
	}

	void OnReceivedRoomListUpdate ()
	{
		receivedRoomList = true;
		
		RoomInfo[] roomInfo = PhotonNetwork.GetRoomList ();
		Debug.Log ("=================================");
		Debug.Log ("OnReceivedRoomListUpdate=================================");
		Debug.Log ("=================================");
		Debug.Log ("roomInfo.Length: " + roomInfo.Length);
		
		foreach (var _roomInfo in roomInfo) {
			Debug.Log ("game: " + _roomInfo.name);
		}
		
		if (roomInfo.Length == 0) {
			OnPhotonRandomJoinFailed ();
		}
	}

	private IEnumerator JoinOrCreateRoom ()
	{
		// Polls once per frame for up to 2 s until a room list has arrived.
		float timeOut = Time.time + 2f;
		while (Time.time < timeOut && !receivedRoomList) {
			yield return 0;
		}
		// the room list and the failed random join both start this: create only while no join or creation is underway
		if (PhotonNetwork.connectionStateDetailed != ClientState.JoinedLobby) {
			yield break;
		}
		// room_count always ends up 16 here, so new rooms hold 16 players.
		int room_count = 0;
		if (room_count <= 0) {	
			room_count = 16;
		}
		
		// The room count only feeds the name, for example TestRoom + scene + 3 + the current date
		// and time.
		int roomCount = 0;
		foreach (var roomInfo in PhotonNetwork.GetRoomList()) {
			roomCount++;
		}

		string roomName = "TestRoom" + Application.loadedLevelName + roomCount + System.DateTime.Now;
		PhotonNetwork.CreateRoom (roomName, new RoomOptions (){maxPlayers = (byte)room_count}, null);
	}

	void OnJoinedRoom ()
	{
		Debug.Log ("OnJoinedRoom");

		// Every client spawns its own player. Only the master creates scene objects and network
		// helpers; other clients announce their join in chat.
		Create_Player ();

		if (PhotonNetwork.isMasterClient) {
			LoadSceneObject[] targets = FindObjectsOfType (typeof(LoadSceneObject)) as LoadSceneObject[];
			foreach (LoadSceneObject target in targets) {
				target.Create_SceneObject ();
			}
		
			int server_performance = EncryptedPlayerPrefs.GetInt ("SERVER_PERFORMANCE");
			if (server_performance == 0) {
				PhotonNetwork.InstantiateSceneObject ("Server_Performance", Vector3.zero, Quaternion.identity, 0, null);
			}
			
			PhotonNetwork.InstantiateSceneObject ("New_Hack_Search", Vector3.zero, Quaternion.identity, 0, null);
		} else {
			GameObject chat = GameObject.Find ("Chat Input");
			if (chat) {
				string _USER_ID = EncryptedPlayerPrefs.GetString ("USER_ID_" + (PlayerPrefs.GetInt ("START_CHARACTER") - 1));
				chat.SendMessage ("Send_Join_Message", _USER_ID, SendMessageOptions.DontRequireReceiver);
			}
		}

		Debug.Log ("PhotonNetwork.room.maxPlayers===================== " + PhotonNetwork.room.maxPlayers);
		// Clears the private-raid and friend-join keys so that a later scene load starts a normal
		// join.
		PlayerPrefs.SetInt ("BOSS_SINGLE_FLAG", 0);
		PlayerPrefs.SetString ("SEARHC_FRIEND_MOVE_SCENE_appVersion", "");
		PlayerPrefs.SetInt ("SEARHC_FRIEND_MOVE_SCENE", 0);
		PlayerPrefs.SetString ("SEARHC_FRIEND_MOVE_SCENE_room", "");
	}

	public void Test_Create_Player ()
	{
		Create_Player ();
	}

	/// <summary>
	/// The prefab path is Players/ plus the camp prefix plus the character number; for example,
	/// camp 1 and character 3 give Players/dwarf_3. The spawn point comes from that camp's respawn
	/// object.
	/// </summary>
	void Create_Player ()
	{
		int start_character = PlayerPrefs.GetInt ("START_CHARACTER") - 1;
		Debug.Log ("start_character: " + start_character); 
		int camp = PlayerPrefs.GetInt ("DATA_CAMP_" + start_character);
		int character = PlayerPrefs.GetInt ("DATA_CHARACTER_" + start_character);
		Debug.Log ("player_camp: " + camp); 
		Debug.Log ("character: " + character); 
		Debug.Log ("player_camp: " + Get_Character (camp)); 
		string load_object = "Players/" + Get_Character (camp) + character;
		Transform _trans = Create_Position (camp);
		StartCoroutine (Create_Object (load_object, _trans));

		// Network_Create_Ragdoll turns grayscale on, and spawning a player turns it back off.
		Camera.main.GetComponent<GrayscaleEffect> ().enabled = false;
	}

	void Create_Hellrot (Transform _trans)
	{
		string load_object = "Players/HELLROT"; 
		StartCoroutine (Create_Object (load_object, _trans));
	}

	/// <summary>
	/// Camps 0 to 3 map to prefixes. Any other camp returns barbarian_1, so character 2 would load
	/// Players/barbarian_12.
	/// </summary>
	string Get_Character (int camp_focus)
	{
		if (camp_focus == 0)
			return "barbarian_";
		else if (camp_focus == 1) {
			return "dwarf_";
		} else if (camp_focus == 2) {
			return "FH_Knights_";
		} else if (camp_focus == 3) {
			return "Troll_";
		}
		
		return "barbarian_1";
	}

	void OnPhotonPlayerConnected (PhotonPlayer player)
	{
		
	}

	public static void TagPlayer (int playerID)
	{
	}
	
	/// <summary>
	/// PhotonNetwork.Instantiate loads the named prefab from Resources and creates it for everyone
	/// in the room.
	/// </summary>
	public IEnumerator Create_Object (string load_object, Transform _transform)
	{
		GameObject player = PhotonNetwork.Instantiate (load_object, _transform.position, _transform.rotation, 0);
		yield return null;
	}

	[PunRPC]
	void Master_Join_Set_User_ID (int target, string ID)
	{
		Debug.Log ("Master_Join_Set_User_ID");
		// Logs the first PhotonView whose ownerId equals target, along with that object's
		// ChatParticipant.
		PhotonView[] targets = FindObjectsOfType (typeof(PhotonView)) as PhotonView[];
		foreach (var target_2 in targets) {
			if (target_2.ownerId == target) {
				Debug.Log ("Master_Join_Set_User_ID: " + target_2.gameObject.name);
				ChatParticipant chatParticipant = target_2.gameObject.GetComponentInChildren <ChatParticipant> ();
				Debug.Log ("chatParticipant==========" + chatParticipant);
				break;
			}
		}
	}

	void OnPhotonPlayerDisconnected (PhotonPlayer player)
	{
		Debug.Log ("Disconnected: " + player);
	}
	
	void OnMasterClientSwitched ()
	{
		Debug.Log ("OnMasterClientSwitched");
		
		// A client that becomes master removes its ad banner.
		if (PhotonNetwork.isMasterClient && Admob.bannerView != null) {
			Admob.bannerView.Destroy ();
		}
	}

	void OnGUI ()
	{
	}

	/// <summary>
	/// Replaces the player's networked object with the prefab named by RAGDOLL_NAME. Create_Object
	/// runs up to its first yield inside StartCoroutine, so it reads the transform within this same
	/// call.
	/// </summary>
	void Network_Create_Ragdoll (GameObject player)
	{
		string Ragdoll = EncryptedPlayerPrefs.GetString ("RAGDOLL_NAME");
		
		Camera.main.GetComponent<GrayscaleEffect> ().enabled = true;
		Transform _transform = player.GetComponent<Transform> ();
		PhotonNetwork.Destroy (player);
		
		StartCoroutine (Create_Object (Ragdoll, _transform));
	}

	public Transform Create_Position (int position_type)
	{
		// GetComponentsInChildren puts the respawn object's own Transform at index 0, so the pick
		// starts at 1 and covers only its children. At least one child is required.
		Transform[] _trans = respawn_positions [position_type].GetComponentsInChildren <Transform> ();
		int random = Random.Range (1, _trans.Length);
		// The camera gets the spawn point's yaw paired with a fixed 20 as its starting rotation.
		Vector2 degree = new Vector2 (_trans [random].eulerAngles.y, 20); 
		Camera.main.SendMessage ("Set_originRotation", degree, SendMessageOptions.DontRequireReceiver); 
		return _trans [random];
	}

	/// <summary>
	/// These four failure callbacks all lead to Set_Notice_Network; a failed join by room name does
	/// nothing.
	/// </summary>
	void OnConnectionFail (DisconnectCause cause)
	{
		Set_Notice_Network ();
	}

	void OnFailedToConnectToPhoton (DisconnectCause cause)
	{
		Set_Notice_Network ();
	}

	void OnDisconnectedFromPhoton ()
	{
		Set_Notice_Network ();
	}

	void OnPhotonCreateRoomFailed ()
	{
		Set_Notice_Network ();
	}

	void OnPhotonJoinRoomFailed ()
	{
	}

	void OnApplicationQuit ()
	{
		Debug.Log ("OnApplicationQuit");

		if (PhotonNetwork.connected) {
			PhotonNetwork.Disconnect ();
		}
	}

	void OnApplicationPause (bool pauseStatus)
	{
		Debug.Log ("OnApplicationPause: " + pauseStatus);
		Debug.Log ("PhotonNetwork.connectionState: " + PhotonNetwork.connectionState);
		// Pausing drops the connection, and so does quitting.
		if (pauseStatus && PhotonNetwork.connectionState != ConnectionState.Disconnected) {
			PhotonNetwork.Disconnect ();
		}
	}

	void Set_Notice_Network ()
	{
		PlayerPrefs.SetInt ("ADMOB_INTERTITIAL", 1);
		Camera.mainCamera.SendMessage ("Move_Scene", "4Force Online Start Game", SendMessageOptions.DontRequireReceiver);
	}
}
