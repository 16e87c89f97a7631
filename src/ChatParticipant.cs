/*
 * Builds a floating name tag for the player object owned by this client and keeps it in step with
 * the character. Start spawns the tag under the HUD root, makes it follow this transform, fills
 * its label with level text and adds the stored user name. Later callers reuse the saved tag,
 * label and text component.
 */
using UnityEngine;

/// <summary>
/// Attach this script to the network player object to display local player's name
/// </summary>	
[AddComponentMenu("NGUI/Examples/Chat Participant")]
public class ChatParticipant : MonoBehaviour
{

	public GameObject prefab;
	public Transform lookAt;
	PhotonView _PhotonView;
	HUDText mText;
	GameObject child;
	public UILabel child_label;

	public HUDText hudText { get { return mText; } }

	void Start ()
	{
		// We should stop here if HUDRoot object was not found (hudText won't exist without it)
		if (HUDRoot.go == null)
		{
			// Destroy only takes effect after the current frame, so the return is needed to stop
			// the rest of Start from running.
			GameObject.Destroy(this);
			return;
		}

		EncryptedPlayerPrefs.keys = new string[]{
			"KEY_PLACEHOLDER_01",
			"KEY_PLACEHOLDER_02",
			"KEY_PLACEHOLDER_03",
			"KEY_PLACEHOLDER_04",
			"KEY_PLACEHOLDER_05",
			"KEY_PLACEHOLDER_06",
			"KEY_PLACEHOLDER_07",
			"KEY_PLACEHOLDER_08",
			"KEY_PLACEHOLDER_09",
			"KEY_PLACEHOLDER_10",
			"KEY_PLACEHOLDER_11",
			"KEY_PLACEHOLDER_12",
			"KEY_PLACEHOLDER_13",
			"KEY_PLACEHOLDER_14",
			"KEY_PLACEHOLDER_15",
			"KEY_PLACEHOLDER_16",
			"KEY_PLACEHOLDER_17",
			"KEY_PLACEHOLDER_18",
			"KEY_PLACEHOLDER_19",
			"KEY_PLACEHOLDER_20",
			"KEY_PLACEHOLDER_21",
		};

		_PhotonView = transform.root.gameObject.GetComponent<PhotonView>();
		

		
		// Only the owning client builds a tag. On remote copies, child, mText and child_label stay
		// null, so the public setters below do nothing.
		if(_PhotonView.isMine)
		{
			GameObject _tmp_1 = PhotonNetwork.Instantiate(prefab.name, Vector3.zero, Quaternion.identity, 0);
			child = NGUITools.AddChild_NoCreateObject(HUDRoot.go, _tmp_1);			
		
			mText = child.GetComponentInChildren<HUDText>();	
			child.AddComponent<UIFollowTarget>().target = transform;

			child.SendMessage ("Set_Parent", transform.root.gameObject, SendMessageOptions.DontRequireReceiver);

			child_label = mText.GetComponentInChildren<UILabel>();			
			RPC_Damage _RPC_Damage = gameObject.transform.root.gameObject.GetComponent<RPC_Damage>();
			if(_RPC_Damage)
			{
				child_label.text = _RPC_Damage.Set_LevelUP_Text();
			}


			Debug.Log ("START_CHARACTER: " +PlayerPrefs.GetInt("START_CHARACTER"));
			
			
			// START_CHARACTER is treated as 1-based, so a value of 2 reads USER_ID_1. An unset
			// value gives 0 and reads USER_ID_-1.
			string _ID = EncryptedPlayerPrefs.GetString("USER_ID_" + (PlayerPrefs.GetInt("START_CHARACTER")-1));
			
			string my_tag = transform.root.gameObject.tag;
			if(my_tag == "Pet_Wolf" || my_tag == "Pet_Boar" || my_tag == "Pet_Tiger" || my_tag == "Pet_Barghest")
			{							
					_ID = _ID + "'s Pet";
			}
			
			Debug.Log ("user_id===============================: " + _ID);


			
			Set_hudText_ADD(_ID);

		}


	}

	public void Set_hudText_ADD(string _ID)
	{
		int length = _ID.Length;
		
		
		// The pet suffix is added before this cut. A 12-character id plus "'s Pet" is exactly 18
		// and stays whole, while a 13-character id loses the final "t".
		if(length >= 18)
		{
			_ID = _ID.Substring(0, 18);
		}

		if(mText)
		{
		// Brackets are removed after the cut, so the shown name can be shorter than 18 and is not
		// read as NGUI markup.
		_ID = _ID.Replace("[", string.Empty);
		_ID = _ID.Replace("]", string.Empty);

			// 86400 seconds keeps the name shown for a day.
			mText.Add(_ID, Color.white, 86400f);
		}
	
	}

	public void Set_hudText_Grade(string _Grade)
	{	

		if(child_label)
		{	
		child_label.text = _Grade;
		}
	}


	public void Set_ChatParticipant_Visible(bool flag)
	{
		Debug.Log ("Set_ChatParticipant_Visible===================");
		if(child)
		{
			Debug.Log ("child===================");

			UIFollowTarget _UIFollowTarget = child.GetComponent<UIFollowTarget>();			

			if(_UIFollowTarget)
			{
				// Visibility goes through the follow component's flag, so the tag object stays
				// active while hidden.
				_UIFollowTarget.set_isVisible = flag;

				Debug.Log ("_UIFollowTarget===================" + _UIFollowTarget.set_isVisible);
			}
		}
	}
}
