/*
 * Shows one friend row. UpdateData stores the row's ItemCellData and finds Friend_List. Update
 * then looks up the id each frame to show online state and room. Delete hands the row data to
 * Friend_List. Join saves the friend's room and app version to PlayerPrefs and asks the main
 * camera to change scene.
 */
using UnityEngine;

public class Friend_Cell : MonoBehaviour {

	public UILabel label_id;
	public UILabel label_state;

	private ItemCellData data;
	private Friend_List friend_list;

	void UpdateData (IReuseCellData _data) {
		data = (ItemCellData)_data;
		friend_list = FindObjectOfType(typeof(Friend_List)) as Friend_List;
		label_id.text = data.player_id;
	}

	// Friend_List keeps the search results in the order of FRIEND_LIST
	int Friend_Index () {
		if(data == null || friend_list.friendInfo_onoffline == null) {
			return -1;
		}
		int index = System.Array.IndexOf(friend_list.friend_list, data.player_id);
		// IndexOf returns -1 for an id that isn't listed, and an index past the status arrays is
		// also turned into -1. Callers therefore only test the sign.
		if(index >= friend_list.friendInfo_onoffline.Length) {
			return -1;
		}
		return index;
	}

	void Update () {
		int index = Friend_Index();
		if(index < 0) {
			return;
		}
		label_state.text = friend_list.friendInfo_onoffline[index] + " " + friend_list.friendInfo_room[index];
	}

	public void Button_Delete () {
		friend_list.Delete_Friend(data);
	}

	// Master_Join reads these keys and joins the friend's room
	public void Button_Join () {
		int index = Friend_Index();
		if(index < 0 || string.IsNullOrEmpty(friend_list.friendInfo_room[index])) {
			return;
		}
		PlayerPrefs.SetInt("SEARHC_FRIEND_MOVE_SCENE", 1);
		PlayerPrefs.SetString("SEARHC_FRIEND_MOVE_SCENE_room", friend_list.friendInfo_room[index]);
		PlayerPrefs.SetString("SEARHC_FRIEND_MOVE_SCENE_appVersion", friend_list.friendInfo_appVersion[index]);
		Camera.main.SendMessage("Move_Scene", friend_list.friendInfo_appVersion_scene[index], SendMessageOptions.DontRequireReceiver);
	}
}
