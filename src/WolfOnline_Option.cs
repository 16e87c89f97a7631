/*
 * Counts players across Photon servers, one connection at a time. Start connects to server[0] with
 * appVersion[0]. Each OnJoinedLobby stores countOfPlayersInRooms in that version's slot and moves
 * to the next version; after the last version it adds all slots to total_count and moves to the
 * next server. Each move goes through a disconnect, and OnDisconnectedFromPhoton connects again
 * until server_cur passes the last index.
 */
using UnityEngine;

public class WolfOnline_Option : MonoBehaviour
{
	public UILabel label_Player_Count;
	public string[] server;
	public string[] appVersion;
	/// <summary>
	/// Indexed by appVersion_cur alongside appVersion and label_count, so all three need the same
	/// length.
	/// </summary>
	public int[] user_count;
	
	public string appID = "YOUR_PHOTON_APP_ID";
	public int port = 5055;
	public UILabel label_Network_State;
	public UILabel[] label_count;
	public UILabel label_total_count;
	public UILabel label_server;
	private int total_count;
	
	private int appVersion_cur = 0;
	private int server_cur = 0;
	
	private void Start() { Connection_Server(); }
	
	private void Connection_Server()
	{
		// the next server is connected once the disconnect is done (OnDisconnectedFromPhoton)
		if( PhotonNetwork.connectionState != ConnectionState.Disconnected ) { PhotonNetwork.Disconnect(); return; }
		
		//Server And AppVersion
		Debug.Log( "server[ server_cur ]: " + server[ server_cur ] );
		Debug.Log( "appVersion[ appVersion_cur ]: " + appVersion[ appVersion_cur ] );
		
		label_server.text = server[ server_cur ];
		PhotonNetwork.ConnectToMaster( server[ server_cur ], port, appID, appVersion[ appVersion_cur ] );
	}
	
	private void OnJoinedLobby()
	{
		user_count[ appVersion_cur ] = PhotonNetwork.countOfPlayersInRooms;
		label_count[ appVersion_cur ].text = user_count[ appVersion_cur ].ToString();
		
		// Example: two versions counting 5 and 3 add 8 to total_count before server_cur advances.
		if( appVersion_cur >= appVersion.Length - 1 ) {
			int count = 0;
			for( int i = 0; i < user_count.Length; i ++ ) {
				count += user_count[i];
			}
			
			total_count += count;
			label_total_count.text = total_count.ToString();
			
			appVersion_cur = 0;
			server_cur ++;
		}else {
			appVersion_cur += 1;
		}
		
		//server count check
		Debug.Log("server_cur: " + server_cur);
		if( server.Length - 1 >= server_cur ) {
			Debug.Log( "Connection_Server============" );
			Connection_Server();
		}
	}
	
	private void OnDisconnectedFromPhoton()
	{
		if( server.Length - 1 >= server_cur ) { Connection_Server(); }
	}
	
	private void Update() {
		// Refreshed every frame, so it shows each state as the connect and disconnect cycle runs.
		label_Network_State.text = PhotonNetwork.connectionState.ToString();	
	}
	
	// Button_Back Button
	public void Button_Back() {
		if( PhotonNetwork.connectionState != ConnectionState.Disconnected ) { PhotonNetwork.Disconnect(); }
		gameObject.SendMessage( "Move_Scene", "WolfOnline_Main", SendMessageOptions.DontRequireReceiver );
	}
}
