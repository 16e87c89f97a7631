/*
 * Links a networked HUD text object to the player it belongs to. The owner sends its label text,
 * its parent's PhotonView ID and the grade text. Remote copies attach under the HUD root and, once
 * the parent ID resolves, follow the parent's "Pivot" child. The owner destroys the network object
 * when its parent is gone.
 */
using UnityEngine;

public class HUDText_Parent_Check : MonoBehaviour
{
		private GameObject parent;
		/// <summary>
		/// -1 means no parent yet; remote copies search for a parent only when the received value
		/// is 0 or more.
		/// </summary>
		private int parent_ID = -1;

		
		private bool check_flag = false;
	
		private PhotonView _PhotonView;
		private HUDText _hudText;
		/// <summary>
		/// Set once the parent is found, so the follow setup runs only once while the grade keeps
		/// updating.
		/// </summary>
		private bool set_ID_flag;

        public UILabel grade_label;
        private string grade;
        private string grade_temp;

		// Use this for initialization
		//자신의 HUD에 child로 이펙트 생성
		void Start ()
	{
		
	
				_PhotonView = GetComponent<PhotonView> ();
				_hudText = GetComponent<HUDText> ();
	
	
				// Remote copies are attached under the shared HUD root; the owner only keeps its
				// grade text.
				if (!_PhotonView.isMine) {
						GameObject goText = NGUITools.AddChild_NoCreateObject (HUDRoot.go, gameObject);
				} else {
                        grade = grade_label.text;
				}
	
		}
	
		//추가될 HUDText를 담아서 할당 
		void Set_Parent (GameObject _parent)
		{
				// Stores the parent's PhotonView ID, which the owner then sends to other clients.
				parent = _parent;
				check_flag = true;
				PhotonView parent_view = parent.GetComponent<PhotonView> ();
				parent_ID = parent_view.viewID;
	
	
		}
	
		void Update ()
		{
	
				// A destroyed parent compares equal to null in Unity, so once a parent was set and
				// removed, the owner removes this object on every client.
				if (check_flag && _PhotonView.isMine && parent == null) {
	
						PhotonNetwork.Destroy (gameObject);
				}
	
	
		}
	
	
		private void OnPhotonSerializeView (PhotonStream stream, PhotonMessageInfo info)
		{
	
	
				// The three values are read back in the same order they are sent: label text,
				// parent ID, grade.
				if (stream.isWriting) {
						if (_hudText) {
								stream.SendNext (_hudText.Get_mList_Label ());
								stream.SendNext (parent_ID);
                                stream.SendNext(grade_label.text);
	
						}
				} else {
						string label = (string)stream.ReceiveNext ();
	
						parent_ID = (int)stream.ReceiveNext ();

                        grade = (string)stream.ReceiveNext ();
                        grade_label.text = grade;

						// After the parent is found, only the grade text is updated from later
						// messages.
						if (set_ID_flag) {
								return;
						}
				
						if (parent_ID >= 0) {
								Search_viewID (label);
		
						}
	
				}
	
		}
	
		//PhotonView ID로 Target을 찾아낸다.
		void Search_viewID (string ID)
		{
				// If the parent's view is not found yet, set_ID_flag stays false and the next
				// received message tries again.
				PhotonView target_parent = PhotonView.Find (parent_ID);
				if (target_parent) {
		
						gameObject.AddComponent<UIFollowTarget> ();
						// Makes this object follow the parent's child named "Pivot".
						gameObject.GetComponent<UIFollowTarget> ().target = target_parent.gameObject.transform.Find ("Pivot");
						_hudText = GetComponent<HUDText> ();
						_hudText.Set_mList_Label(ID);
						set_ID_flag = true;
				}
		
		
		}
	
}
