/*
 * Raises a group of ice spikes, fades them out and destroys them, and reports the players they
 * touch to a parent object. For up_time seconds the group rises until y reaches 5. After
 * destroy_time, it lowers each renderer's alpha cutoff until the fade completes, then destroys
 * itself.
 */
using UnityEngine;

public class FrostStakes : MonoBehaviour {

	public float destroy_time = 3;
	public float up_time = 1;
	public float speed = 1;

	float check_time;

	Renderer[] _Renderers;
	
	float m_fTime = 0;

	GameObject parent;

	// Use this for initialization
	void Start () {
		_Renderers = GetComponentsInChildren <Renderer> ();
	}
	
	// Update is called once per frame
	void Update () {

		check_time += Time.deltaTime;

		if (check_time >= destroy_time) {

			// m_fTime grows once per frame, so a full fade takes 10 seconds and every renderer
			// gets the same cutoff.
			m_fTime += Time.deltaTime * 0.1f;
			
			if (m_fTime >= 1) {
				m_fTime = 1.0f;
			}
			
			foreach (Renderer _Renderer in _Renderers) {

				if (m_fTime >= 1f) {

					Destroy (gameObject);
				
					return;
				}
				
				_Renderer.material.SetFloat("_Cutoff", 1 - m_fTime);
			}
		}

		// Rising stops after up_time (1 second by default) or at y 5, whichever comes first.
		if (up_time > check_time) {

			if (transform.position.y < 5) {

				transform.position += Vector3.up * Time.deltaTime * speed;
			}
		}
	}

	public void OnTriggerEnter (Collider other) {
		
		// Only objects whose root is tagged Player count, and roots on the ragdoll or Player_1
		// layers are ignored.
		if (other.transform.root.tag == "Player") {
			
			if (other.transform.root.gameObject.layer == LayerMask.NameToLayer ("Ragdoll")) {
			
				return;
			}
			
			if (other.transform.root.gameObject.layer == LayerMask.NameToLayer ("Ragdoll_No_Eat")) {
			
				return;
			}
			
			if (other.transform.root.gameObject.layer == LayerMask.NameToLayer ("Player_1")) {
			
				return;
			}
			
			// Hits that land before Set_Parent is called are dropped. Every new trigger entry,
			// from any child spike, sends its own report.
			if (parent != null) {
				
				parent.SendMessage("Send_Damage",other.transform.root.gameObject);
			}
		}
	}

	void Set_Parent (GameObject _parent) {

		parent = _parent;
	}
}
