/*
 * Pauses the game by setting timeScale to zero and shows the menu while hiding the attack and
 * joystick controls; Resume restores time, hides the menu and shows those controls again.
 */
using UnityEngine;

public class Button_Menu : MonoBehaviour 
{
	public GameObject menu;
	public GameObject button_attack;
	public GameObject button_joystick;
	
	private bool button_flag;
	
	// Use this for initialization
	void Start () 
	{
		menu.SetActive(false);
	}
	
	void Button_Click()
	{
		Time.timeScale = 0;
		menu.SetActive(true);
		button_attack.SetActive(false);
		button_joystick.SetActive(false);
	}
	
	void Resume()
	{
		Debug.Log("Resume");
		Time.timeScale = 1;
		menu.SetActive(false);
		button_attack.SetActive(true);
		button_joystick.SetActive(true);
	}
	// Update is called once per frame
	void Update () 
	{
	}
}
