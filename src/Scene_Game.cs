/*
 * Runs the in-game scene's UI flow: the pause menu, the objective panel, exit confirmation,
 * tutorial skip, the mission outcome, and touch tracking over two on-screen GUITextures. Pausing
 * sets Time.timeScale to 0, and resuming sets it back to 1. Outcomes go into PlayerPrefs for later
 * scenes: MISSION_RESULT is 1 on success and 0 on game over, and PLAYEDTIME is whole seconds since
 * Start. Scene changes are requested with a Move_Scene message on this same GameObject, so another
 * component there must handle it. Other objects call the private methods, such as SetTarget and
 * Mission_Accomplished, by message.
 */
using UnityEngine;
using System.Collections;

public class Scene_Game : MonoBehaviour 
{
	public GameObject gameUI;
	
	public GUITexture texture_Move;
	public GUITexture texture_Zoom;
	public GameObject label_objective;
	public GameObject label_objective2;
	public GameObject button_menu;
	public GameObject menu_game;
	public GameObject objective;
	public GameObject gameOver;
	
	private NewInfo info;
	
	private GameObject player;
	private UIJoystick joystick;
	
	private bool time_flag = false;
	private float time_start = 0f;
	
	private bool drag_Flag = false; // texture가 drag 되고 있는 지..
	private bool drag_begin = false; // 손가락이 texture에 처음 대였는지..
	/// <summary>
	/// fingerId of the touch that began over texture_Move; later Moved and Ended touches count only
	/// if they carry this id.
	/// </summary>
	private int drag_ID;
	
	bool drag_zoom_begin = false; // 손가락이 texture에 처음 대였는지..
	int drag_zoom_ID;


	public GameObject button_Attack;
	public GameObject[] tutorial_label;
	private RadarSystem radarSystem;
	public GameObject exitGame;
	
	/// <summary>
	/// Time.time at Start, truncated to int. Example: a Start at 12.7 s stores 12, and ending at
	/// 100.4 s records PLAYEDTIME = 100 - 12 = 88.
	/// </summary>
	private int time_Start_Game;

	public GameObject[] tutorial;
	public GameObject Game_Ui;

	/// <summary>
	/// Enabled_Attack acts only when this is 2 and moves it to 3; Tutorial_Skip sets 4, past that
	/// check.
	/// </summary>
	private int tutorial_step = -1;
	
	/// <summary>
	/// Scratch value reused by Set_Texture_Color.
	/// </summary>
	private Color color = Color.black;

	/// <summary>
	/// Once Set_GameOver sets this to true, Mission_Accomplished returns early, so a lost game
	/// cannot also be recorded as accomplished.
	/// </summary>
	private bool game_over_flag = false;


	/*======================================
	 * Start
======================================*/
	void Start()
	{
		// Marks this session as offline; ExitGame_Yes reads this key to decide whether to
		// disconnect Photon.
		PlayerPrefs.SetInt("NETWORK", 0);
		
		Set_Game_Ui(false);

		
		time_Start_Game = (int)Time.time;

		radarSystem = GetComponent<RadarSystem>();

		joystick = gameUI.GetComponentInChildren<UIJoystick>();
				
		player = GameObject.FindWithTag("Player");
		
		menu_game.SetActive(false);


		if(player)
		{
			// DontRequireReceiver keeps this silent if no component on the player handles the
			// message.
			player.SendMessage("SetCharacterHUD", false, SendMessageOptions.DontRequireReceiver);
		}
		
		
	}
	
	
	
	
	void Set_GameOver(bool flag)
	{
		game_over_flag = flag;
		gameOver.SetActive(flag);
		PlayerPrefs.SetInt("MISSION_RESULT", 0);
		PlayerPrefs.SetInt("PLAYEDTIME", (int)Time.time - time_Start_Game);
	}
	
	
	public void Button_Menu()
	{
		// A timeScale of 0 freezes time-scaled updates and WaitForSeconds until Resume or
		// Button_Objective_Close sets it back to 1.
		Time.timeScale = 0;
		menu_game.SetActive(true);
		
		Set_GameUI(false);

	}
	
	
	public void Button_Objective_Open()
	{
		Time.timeScale = 0;
		objective.SetActive(true);
		
		Set_GameUI(false);
	}
	public void Button_Objective_Close()
	{
		Time.timeScale = 1;
		objective.SetActive(false);
		
		Set_GameUI(true);
		
		
		// Started only after timeScale is back to 1, because the coroutine's 3-second
		// WaitForSeconds would not elapse while time is frozen.
		StartCoroutine(Enabled_Objective(label_objective));
		
	}
	
	
	void Search_Target_Animal_ChangeActiveState(string state)
	{
		Debug.Log("Search_Target_Animal_ChangeActiveState: " + state);
	}
	
	void Search_Target_Animal_SetActive(bool flag)
	{
	}
	
	
	
	public void ExitGame_Yes()
	{
		GameObject temp = GameObject.Find("AdMob");
		if(temp)
		{
			temp.SendMessage("DestroyBanner", SendMessageOptions.DontRequireReceiver);
		}
		
		SendMessage("Move_Scene", "Life Of Black Tiger Scene Main2", SendMessageOptions.DontRequireReceiver);
		// timeScale persists across scene loads, so it is restored here, or the next scene would
		// start frozen by the pause.
		Time.timeScale = 1;
		
		// Disconnects only when the NETWORK key is 1.
		if( PlayerPrefs.GetInt("NETWORK") == 1)
			PhotonNetwork.Disconnect();
	}
	
	
	public void ExitGame_No()
	{
		exitGame.SetActive(false);
		Time.timeScale = 1;
		menu_game.SetActive(true);
		Time.timeScale = 0;
	}
	
	
	public void ExitGame()
	{
		exitGame.SetActive(true);
		Time.timeScale = 1;
		menu_game.SetActive(false);
		Time.timeScale = 0;
		
		
	}
	
	public void Button_Objective()
	{
		// Resume closes the menu and restores time, and then Button_Objective_Open pauses again
		// with the objective panel shown instead.
		Resume();
		Button_Objective_Open();
	}
	

	public void Resume()
	{
		Time.timeScale = 1;
		menu_game.SetActive(false);
		
		Set_GameUI(true);
	}
	
	
	
	void Mission_Accomplished()
	{
		if(game_over_flag)
			return;

		// Uses the first Label_Mission_Accomplished found in the scene.
		Label_Mission_Accomplished label_mission_accomplished = FindObjectOfType(typeof(Label_Mission_Accomplished)) as Label_Mission_Accomplished;
		label_mission_accomplished.Start_Mission_Accomplished();
		player.SendMessage("Set_isControllable", false, SendMessageOptions.DontRequireReceiver);
		player.SendMessage("PlayHowl", SendMessageOptions.DontRequireReceiver);
		Set_Game_Ui(false);
		PlayerPrefs.SetInt("MISSION_RESULT", 1);
		PlayerPrefs.SetInt("PLAYEDTIME", (int)Time.time - time_Start_Game);
	}
	void Set_GameUI(bool flag)
	{
		Debug.Log("+++++++++++++Set_GameUI: " + flag);
	}
	
	/// <summary>
	/// Shows the label with its BoxCollider, if any, disabled. After 3 seconds of scaled time it
	/// starts the TweenPosition and TweenScale components and re-enables the collider.
	/// </summary>
	IEnumerator Enabled_Objective(GameObject label)
	{
		
		label.GetComponent<UILabel>().enabled = true;
		if( label.GetComponent<BoxCollider>())
			label.GetComponent<BoxCollider>().enabled = false;
		
		yield return new WaitForSeconds(3f);
		
		label.GetComponent<TweenPosition>().enabled = true;
		label.GetComponent<TweenScale>().enabled = true; 
		if(label.GetComponent<BoxCollider>())
			label.GetComponent<BoxCollider>().enabled = true;
	}
	
	
	public void Tutorial_Skip()
	{
		tutorial_step = 4;		
		time_flag = false;
		time_start = 0;
		// Fetched again here instead of using the radarSystem field cached in Start.
		GetComponent<RadarSystem>().enabled = true;
		
		Camera.main.SendMessage("CharacterHUD_SetOnOff", true, SendMessageOptions.DontRequireReceiver);
		
		label_objective.SetActive(true);
		StartCoroutine(Enabled_Objective(label_objective));
		
		Show_Label(99);
		
		// Alpha 0 hides both textures while they stay enabled, so dragTexture and dragTexture_Zoom
		// still run their hit tests.
		Set_Texture_Color(texture_Move, 0);
		Set_Texture_Color(texture_Zoom, 0);
		
		// 공격 버튼
		button_Attack.SetActive(true);
		
		
		joystick.gameObject.SetActive(true);
		// The length checks let tutorial arrays with zero or one element pass without an index
		// error.
		if( tutorial.Length > 0)
			tutorial[0].SetActive(true);
		if( tutorial.Length > 1)
			tutorial[1].SetActive(true);
		
		Set_GameUI(true);
		
		
		// GameObject.Find returns null when no object has this name.
		Destroy(GameObject.Find("Button Skip"));		
	}
	
	
	void FixedUpdate()
	{
	}
	
	void Set_TutorialContent()
	{
	}
	
	void UILabelContent(UILabel label, string content)
	{
		
		label.text = content;
		
		
	}
	
	
	

	void Enabled_Texture_Move(bool flag)
	{
		texture_Move.enabled = flag;
		Set_Texture_Color(texture_Move, 0.2f);
	}
	
	
	void Enabled_Texture_Zoom(bool flag)
	{
		texture_Zoom.enabled = flag;
		Set_Texture_Color(texture_Zoom, 0.2f);
	}
	
	void Enabled_Attack()
	{
		if(tutorial_step == 2)
		{
			Show_Label(3);
			tutorial_step = 3;
			
			joystick.gameObject.SetActive(true);
			
			Set_TutorialContent();
		}
	}
	
	void Enabled_Eat()
	{
	}
	
	/// <summary>
	/// GUITexture.color returns a copy of the struct, so the alpha is changed on the copy and
	/// written back, leaving RGB as it was.
	/// </summary>
	void Set_Texture_Color(GUITexture texture, float a)
	{
		color = texture.color;
		color.a = a;
		texture.color = color;
	}
	
	void Show_Label(int num)
	{	
	}
	
	
	/// <summary>
	/// Each call clears drag_Flag and scans the touches, stopping at the first relevant event. A
	/// Began touch over the texture records its finger and sets drag_begin. A Moved touch by that
	/// finger, still over the texture, sets drag_Flag. An Ended touch by that finger clears
	/// drag_begin. Example: finger 3 begins on the texture, so drag_ID becomes 3; next frame it
	/// moves inside, so drag_Flag is true; if it moves outside, the flag stays false.
	/// </summary>
	void dragTexture()
	{
		
		if(texture_Move == null)
			return;
		
		if(!texture_Move.enabled)
			return;
		
		int i;
		drag_Flag = false;
		for(i = 0;i < Input.touchCount; ++i)
		{
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				if(texture_Move.HitTest(Input.GetTouch(i).position))
				{
					drag_begin = true;
					drag_ID = Input.GetTouch(i).fingerId;
					break;
				}
			}
			else if(Input.GetTouch(i).phase == TouchPhase.Moved)
			{
				if(texture_Move.HitTest(Input.GetTouch(i).position))
				{
					if(drag_ID == Input.GetTouch(i).fingerId)
					{
						if(drag_begin)
						{
							drag_Flag = true;
							break;
						}
					}
				}
				
			}	
			else if(Input.GetTouch(i).phase == TouchPhase.Ended)
			{
				
				if(drag_ID == Input.GetTouch(i).fingerId)
				{
					if(drag_begin)
					{
						drag_begin = false;
						break;
					}
				}
			}
			
		}
	}
	
	/// <summary>
	/// Same scan as dragTexture against texture_Zoom, with its own begin flag and finger id, but it
	/// writes the same drag_Flag field.
	/// </summary>
	void dragTexture_Zoom()
	{
		
		if(texture_Zoom == null)
			return;
		
		if(!texture_Zoom.enabled)
			return;
		
		int i;
		drag_Flag = false;
		for(i = 0;i < Input.touchCount; ++i)
		{
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				if(texture_Zoom.HitTest(Input.GetTouch(i).position))
				{
					drag_zoom_begin = true;
					drag_zoom_ID = Input.GetTouch(i).fingerId;
					break;
				}
			}
			else if(Input.GetTouch(i).phase == TouchPhase.Moved)
			{
				if(texture_Zoom.HitTest(Input.GetTouch(i).position))
				{
					if(drag_zoom_ID == Input.GetTouch(i).fingerId)
					{
						if(drag_zoom_begin)
						{
							drag_Flag = true;
							break;
						}
					}
				}
				
			}	
			else if(Input.GetTouch(i).phase == TouchPhase.Ended)
			{
				
				if(drag_zoom_ID == Input.GetTouch(i).fingerId)
				{
					if(drag_zoom_begin)
					{
						drag_zoom_begin = false;
						break;
					}
				}
			}
			
		}
	}
	
	public void MissionAccomplished_Button_Next()
	{
		// Asks the Move_Scene handler on this object to load the result scene.
		SendMessage("Move_Scene", "Life Of Black Tiger Scene Game Result", SendMessageOptions.DontRequireReceiver);
	}
	
	
	void SetTarget(GameObject _player)
	{
		// Replaces the player found by tag in Start, so later messages go to the new object.
		player = _player;
	}
	
	void Set_Button_Howl(bool flag)
	{
	}
	
	void Set_Game_Ui(bool flag)
	{
	}
	
	
	

}
