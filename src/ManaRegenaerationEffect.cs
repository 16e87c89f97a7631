/*
 * Makes an object a timed pickup: a player who stays inside its trigger for time_delay seconds
 * fills the shared progress bar, triggers info.Hunt(type), may spawn a follow-up object and is
 * then removed. Start drops the component in network mode and keeps it only for purpose 35 or for
 * the two named clones.
 */
using UnityEngine;

public class ManaRegenaerationEffect : MonoBehaviour {
	
	public int type;
	
	public GameObject searchObj, searchObj2;
	
	float time_enter = 0;
	
	NewInfo info;
	
	public bool destroy_flag = true;
	
	bool enter_flag = false;
	
	Collider enter_Collider;
	
	public float time_delay = 3f;
	
	void Start () {
		
		if(PlayerPrefs.GetInt("NETWORK") == 1) {
			DestroyImmediate(this);
			return;
		}
		
		info = GameObject.FindGameObjectWithTag("Info").GetComponent<NewInfo>();
		// Only purpose 35 adds a trigger sphere here; in other kept cases the component uses
		// whatever colliders the object already has.
		if(info.purpose_number == 35) {
			gameObject.AddComponent<SphereCollider>();
			gameObject.GetComponent<SphereCollider>().isTrigger = true;
		} else {
			if(name != "ManaRegenerationEffect(Clone)" && name != "MagicMushroom(Clone)") {
				Destroy(this);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Player") {
			enter_flag = true;
			
			time_enter = Time.time;
			
			info.progressBar.sliderValue = 0;
			info.progressBar.gameObject.SetActive(true);
			
			enter_Collider = other;
		}
	}
	
	void OnTriggerExit(Collider other) {
		if(other.tag == "Player") {
			info.progressBar.sliderValue = 0;
			info.progressBar.gameObject.SetActive(false);
			
			enter_flag = false;
			enter_Collider = null;
		}
	}
	
	void FixedUpdate () {
		if(enter_flag == true) {
			if(enter_Collider) {
				// Fraction of the hold time elapsed, capped at 1: with time_delay 3 and 1.5
				// seconds inside, the bar shows 0.5.
				float value = (Time.time - time_enter) / time_delay;
				if(value >= 1) {
					value = 1;
				}
				
				info.progressBar.sliderValue = value;
				
				if(Time.time - time_enter >= time_delay) {
					info.progressBar.gameObject.SetActive(false);
					info.Hunt(type);
					
					if(searchObj) {
						Debug.Log("info.purpose_number: "+info.purpose_number);

						// searchObj must be set even when purpose 36 spawns searchObj2 instead.
						if(info.purpose_number == 36) {
							GameObject instance = Instantiate(searchObj2, transform.position, Quaternion.identity) as GameObject;
							instance.tag = "Untagged";
						} else {
							Instantiate (searchObj, transform.position, Quaternion.identity);
						}
					}
					
					Destroy (this);
					if(destroy_flag == true) {
						Destroy (gameObject);
					}
				}
			}
		}
	}
}
