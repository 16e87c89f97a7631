/*
 * Reads the saved pet choice from encrypted player preferences at start and raises a public flag
 * when a pet is saved; the pet button saves the choice. Update creates the pet over the network
 * beside the player once the flag is up and the player is there, then hides the button.
 */
using UnityEngine;

public class Create_Pet : MonoBehaviour {

	public bool create_pet_flag;
	public GameObject pet;

	void Start () {
		// The key list is assigned before the read below, so GetInt runs with it in place.
		EncryptedPlayerPrefs.keys = new string[]{"PLACEHOLDER_KEY_01", "PLACEHOLDER_KEY_02", "PLACEHOLDER_KEY_03", "PLACEHOLDER_KEY_04", "PLACEHOLDER_KEY_05",
			"PLACEHOLDER_KEY_06", "PLACEHOLDER_KEY_07", "PLACEHOLDER_KEY_08", "PLACEHOLDER_KEY_09", "PLACEHOLDER_KEY_10", 
			"PLACEHOLDER_KEY_11", "PLACEHOLDER_KEY_12", "PLACEHOLDER_KEY_13", "PLACEHOLDER_KEY_14", "PLACEHOLDER_KEY_15",
			"PLACEHOLDER_KEY_16", "PLACEHOLDER_KEY_17", "PLACEHOLDER_KEY_18", "PLACEHOLDER_KEY_19", "PLACEHOLDER_KEY_20", "PLACEHOLDER_KEY_21"};
		
		int player_pet = EncryptedPlayerPrefs.GetInt("PLAYER_PET");
		// Any value above zero counts as a pet; zero or a negative value leaves the flag false.
		if (player_pet > 0) {
			create_pet_flag = true;
		}
	}
	
	// The pet button (shown only with PET_FLAG_n, see ThirdPersonNetwork) saves the choice
	void Button_Pet () {
		EncryptedPlayerPrefs.SetInt("PLAYER_PET", 1);
		create_pet_flag = true;
	}

	// Update is called once per frame
	void Update () {
		GameObject player = GameObject.FindWithTag("Player");
		if (create_pet_flag && player) {
			create_pet_flag = false;
			PhotonNetwork.Instantiate(pet.name, player.transform.position + player.transform.right, player.transform.rotation, 0);
			gameObject.SetActive(false);
		}
	}
}
