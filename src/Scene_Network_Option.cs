/*
 * Drives the network options screen. Awake connects to a Photon master server, using the stored
 * region index and address, and fills the language popup. OnGUI then shows the connection state
 * and a player total summed over the room list. The region buttons store an index and address in
 * PlayerPrefs and reconnect, and the language button saves the popup choice. Leaving the screen,
 * quitting or pausing disconnects.
 */
using UnityEngine;

public class Scene_Network_Option : MonoBehaviour 
{
	public UIToggle[] toggle;

	public UILabel label;
	
	public UIPopupList popupList;
	
	private int user_count = 0;
	
	public string appID = "YOUR_PHOTON_APP_ID";
	private string appVersion = "1.0";
	private int port = 5055;
	
	/*======================================
	 Awake 
======================================*/
	void Awake () 
	{
		int select_master_server = PlayerPrefs.GetInt("MASTER_SERVER");
		// Used directly as the array index. The values 0 to 3 come from Button_US, Button_EU,
		// Button_Asia and Button_Japan, so the toggle array must have at least four entries.
		toggle[select_master_server].startsActive = true;
		
		Debug.Log("select_master_server: " + select_master_server);
		
		string server = PlayerPrefs.GetString("MASTER_SERVER_ADDRESS");
		
		// With no stored address, this falls back to the same host Button_US stores.
		if(string.IsNullOrEmpty(server))
		{
			server = "app-us.exitgamescloud.com";
		}
	
		
		Debug.Log("server: " + server);
		
		PhotonNetwork.ConnectToMaster(server, port, appID, appVersion);
		
		
		
		// The order of these seven Add calls sets the popup's item order.
		popupList.items.Add(SystemLanguage.English.ToString());
		popupList.items.Add(SystemLanguage.French.ToString());
		popupList.items.Add(SystemLanguage.German.ToString());
		popupList.items.Add(SystemLanguage.Russian.ToString());
		popupList.items.Add(SystemLanguage.Spanish.ToString());
		popupList.items.Add(SystemLanguage.Turkish.ToString());
		popupList.items.Add(SystemLanguage.Korean.ToString());
		
		string lang = PlayerPrefs.GetString("LANGUAGE");
		Debug.Log("language: " + lang);
		// Restores the saved choice only when one exists; otherwise the popup keeps its default
		// value.
		if(!string.IsNullOrEmpty(lang))
		{
			popupList.value = lang;
		}
		
	}
	
	
	public void Button_Select_Languge()
	{
		Debug.Log("Button_Select_Languge: " + popupList.value);
		
		PlayerPrefs.SetString("LANGUAGE", popupList.value);
	}
	
	
	void OnGUI()
	{ 
		// Three states: fully disconnected, connected with the player total, or in between, which
		// shows Photon's connectionState.
		if (!PhotonNetwork.connected && !PhotonNetwork.connecting)
		{
			label.text = "Connection status: Disconnected"; 
		}
		else if (PhotonNetwork.connected)
		{
			label.text = "Connection Total User: " + user_count; 
			
		}
		else
			label.text = "Connection status: " + PhotonNetwork.connectionState;
	}
	
	
	
	
	void ReConnection_Server()
	{
		PhotonNetwork.Disconnect();
		// Reads the address back from PlayerPrefs, so callers must store it first, as every region
		// button does before calling this.
		PhotonNetwork.ConnectToMaster(PlayerPrefs.GetString("MASTER_SERVER_ADDRESS"), port, appID, appVersion);
	}
	
	
	public void Button_US()
	{
		PlayerPrefs.SetInt("MASTER_SERVER", 0);
		PlayerPrefs.SetString("MASTER_SERVER_ADDRESS", "app-us.exitgamescloud.com");
		ReConnection_Server();
	}
	public void Button_EU()
	{
		PlayerPrefs.SetInt("MASTER_SERVER", 1);
		PlayerPrefs.SetString("MASTER_SERVER_ADDRESS", "app-eu.exitgamescloud.com");
		ReConnection_Server();
	}
	public void Button_Asia()
	{
		PlayerPrefs.SetInt("MASTER_SERVER", 2);
		PlayerPrefs.SetString("MASTER_SERVER_ADDRESS", "app-asia.exitgamescloud.com");
		ReConnection_Server();
		
		
	}
	
	public void Button_Japan()
	{
		PlayerPrefs.SetInt("MASTER_SERVER", 3);
		PlayerPrefs.SetString("MASTER_SERVER_ADDRESS", "app-jp.exitgamescloud.com");
		ReConnection_Server();
		
	}
	
	
	public void Button_Back()
	{
		PhotonNetwork.Disconnect();
		
		SendMessage("Move_Scene", "Life Of Black Tiger Scene Main2", SendMessageOptions.DontRequireReceiver);
	}
	
	void OnReceivedRoomListUpdate()
	{
		Debug.Log("We received a room list update, total rooms now: " + PhotonNetwork.GetRoomList().Length);
		
		// Recomputed from zero on each update. Example: rooms holding 2 and 3 players give 5.
		user_count = 0;
		foreach( RoomInfo room in PhotonNetwork.GetRoomList())
		{
			user_count += room.playerCount;
		}
		
	}
	
	
	
	void OnApplicationQuit() {
        if (PhotonNetwork.connected)
        {
            PhotonNetwork.Disconnect();
        }
    }

    /// <summary>
    /// Disconnects whenever this runs while connected.
    /// </summary>
    void OnApplicationPause() {
        if (PhotonNetwork.connected)
        {
            PhotonNetwork.Disconnect();
        }
    }	
	
	
}
