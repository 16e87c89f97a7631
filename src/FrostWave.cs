/*
 * A launched wave that Fire pushes forward by force, which removes itself once it is
 * destroy_distance from where it started or when it touches a root tagged "BG". When it touches a
 * "Player"-tagged root outside the three excluded layers, it passes that root to the parent object
 * via a "Send_Damage" message.
 */
using UnityEngine;

public class FrostWave : MonoBehaviour {
	
	Vector3 start_position;
	GameObject parent;
	public float force = 100f;
	
	private float destroy_distance = 100f;
	// Use this for initialization
	void Start () {
		start_position = this.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Measures straight-line distance, not path length: with destroy_distance 100, a wave 100
		// units from its spawn point is removed on that frame.
		if((this.transform.position - start_position).magnitude >= destroy_distance) {
			Destroy(this.gameObject);
		}
	}
	
	void OnTriggerEnter (Collider other) {
		
		if(other.transform.root.tag == "Player") {
			if(other.transform.root.gameObject.layer == LayerMask.NameToLayer("Ragdoll")) {
				return;
			}
			else if(other.transform.root.gameObject.layer == LayerMask.NameToLayer("Ragdoll_No_Eat")) {
				return;
			}
			else if(other.transform.root.gameObject.layer == LayerMask.NameToLayer("Player_1")) {
				return;
			}
			
			// Hits on players do nothing until Set_Parent has supplied a parent; the parent's
			// Send_Damage receiver decides what the hit does.
			if(parent != null) {
				parent.SendMessage("Send_Damage", other.transform.root.gameObject);
			}
		}
		else if(other.transform.root.tag == "BG") {
			Destroy(this.gameObject);
		}
			
	}
	
	void Fire() {
		rigidbody.AddForce( transform.TransformDirection(Vector3.forward) * force);
	}
	
	void Set_Parent(GameObject _parent) {
		parent = _parent;
	}
}
