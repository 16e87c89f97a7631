/*
 * Lets the player cycle through the animals array, aiming the main camera at the chosen one and
 * saving its index to PlayerPrefs. Start restores the saved index, the arrow buttons wrap it
 * around, and Next and Back ask another component on this object to load a scene.
 */
using UnityEngine;

[System.Serializable]
public class Scene_Open_Hunt_Animals : MonoBehaviour
{
	public Transform[] animals;
	private int select_open_hunt_animal_cur;
	public Scene_Open_Hunt_Animals () {}
	public virtual void Start ()
	{
		// Returns 0 if the key was never saved, which selects the first animal.
		select_open_hunt_animal_cur = PlayerPrefs.GetInt ("OPEN_HUNT_ANIMAL_CUR");
		SetCamaraTarget ();
	}

	public virtual void Update () {}
	public virtual void SetCamaraTarget ()
	{
		Camera.main.SendMessage ("SetTarget", animals[select_open_hunt_animal_cur], SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Button_Next ()
	{
		SendMessage ("Move_Scene", "Scene Animals", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Button_Back ()
	{
		SendMessage ("Move_Scene", "Main", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Button_Right ()
	{
		select_open_hunt_animal_cur++;
		// Wraps forward: with 3 animals, index 2 becomes 0.
		if (select_open_hunt_animal_cur >= animals.Length) {
			select_open_hunt_animal_cur = 0;
		}
		Set_select_open_hunt_animal_cur ();
	}

	public virtual void Button_Left ()
	{
		select_open_hunt_animal_cur--;
		if (select_open_hunt_animal_cur < 0) {
			select_open_hunt_animal_cur = animals.Length - 1;
		}
		Set_select_open_hunt_animal_cur ();
	}

	public virtual void Set_select_open_hunt_animal_cur ()
	{
		PlayerPrefs.SetInt ("OPEN_HUNT_ANIMAL_CUR", select_open_hunt_animal_cur);
		PlayerPrefs.SetInt ("OPEN_HUNT_ANIMALS", select_open_hunt_animal_cur);
		SetCamaraTarget ();
	}
}
