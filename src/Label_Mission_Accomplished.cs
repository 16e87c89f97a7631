/*
 * Hides the next button, mission label and bar background at start; Start_Mission_Accomplished
 * shows all three again.
 */
using UnityEngine;

public class Label_Mission_Accomplished : MonoBehaviour {

	public GameObject button_next;
	public GameObject label_misson_accomplished;
	public GameObject sprite_img_bar_bg;

	// Use this for initialization
	void Start () {
		button_next.SetActive(false);
		label_misson_accomplished.SetActive(false);

		sprite_img_bar_bg.SetActive(false);
	}
	
	public void Start_Mission_Accomplished () {
		button_next.SetActive(true);

		label_misson_accomplished.SetActive(true);

		sprite_img_bar_bg.SetActive(true);
	}
}
