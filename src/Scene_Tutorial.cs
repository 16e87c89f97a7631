/*
 * Runs a step-by-step tutorial as a state machine on `step`. It starts at -1 and does nothing
 * until the objective panel is closed. `Update` then advances steps 0, 1 and 2 once the player
 * holds joystick input for 1 second, drags the move texture for 0.5 seconds, and then drags the
 * zoom texture for 0.5 seconds. Steps 3 to 5 advance only through the `Enabled_Attack` and
 * `Enabled_Run` messages. Step 5 starts the respawners and then parks at 6. The
 * `time_flag`/`time_start` pair is one hold timer shared by every timed step, and it is reset
 * whenever input stops.
 */
using UnityEngine;
using System.Collections;

public class Scene_Tutorial : MonoBehaviour {

	public GameObject[] label;
	public GameObject label_objective;
	public GameObject button_Attack;
	public GameObject button_menu;
	public GameObject menu_game;
	public GameObject objective;
	public GameObject button_Joystick;
	public GUITexture texture_Move;
	public GUITexture texture_Zoom;

	/// <summary>
	/// Holds the current tutorial stage: -1 means idle, 0 to 5 are active steps, and 6 means done.
	/// </summary>
	private bool move_flag = false;
	private bool drag_Flag;
	private bool drag_begin = false;
	private int drag_ID = -1;
	private bool drag_zoom_begin = false;
	private int drag_zoom_ID = -1;
	private UIJoystick joystick;
	private bool time_flag = false;
	private float time_start = 0;
	private GameObject player;
	/// <summary>
	/// Shared by both textures; only its alpha changes, so the tint always stays black.
	/// </summary>
	private Color color = Color.black;
	private int step = -1;

	/// <summary>
	/// The two `Enabled_Texture_*` calls each show a label even when passed false, so
	/// `Show_Label(99)` must come after them to leave every label hidden.
	/// </summary>
	void Start(){
		player = GameObject.FindGameObjectWithTag("Player");	
		if(player) player.SendMessage("SetCharacterHUD", false, SendMessageOptions.DontRequireReceiver);

		joystick = button_Joystick.GetComponentInChildren<UIJoystick>();
		Debug.Log("joystick: "+joystick);
	
		button_Attack.SetActive(false);
		Enabled_Texture_Move(false);
		Enabled_Texture_Zoom(false);
		label_objective.GetComponent<UILabel>().enabled = false;
		Show_Label(99);	
		menu_game.SetActive(false);
		button_menu.SetActive(false);
		button_Joystick.SetActive(false);
		GetComponent<RadarSystem>().enabled = false;
	}

	/// <summary>
	/// Pauses the game by setting `timeScale` to 0. `Resume` restores it to 1.
	/// </summary>
	void Button_Menu(){
		Time.timeScale = 0;
		menu_game.SetActive(true);
		Set_GameUI(false);
	}

	/// <summary>
	/// Moves the tutorial from idle (-1) to step 0 and reveals the joystick that step 0 watches.
	/// </summary>
	void Button_Objective_Close(){
		objective.SetActive(false);
		step = 0;
		Show_Label(0);	
		button_Joystick.SetActive(true);
	}

	void Resume(){
		Time.timeScale = 1;
		menu_game.SetActive(false);
		Set_GameUI(true);
	}

	void Enabled_Texture_Move(bool flag){
		texture_Move.enabled = flag;
		Set_Texture_Color(texture_Move, 0.2f);
		Show_Label(1);			
	}

	/// <summary>
	/// Alpha 0.2 gives a faint hint; alpha 0 makes the texture invisible while keeping it enabled
	/// for hit tests.
	/// </summary>
	void Set_Texture_Color(GUITexture texture, float a){			
		color.a = a;
		texture.color = color;	
	}

	void Enabled_Texture_Zoom(bool flag){
		texture_Zoom.enabled = flag;	
		Set_Texture_Color(texture_Zoom, 0.2f);
		Show_Label(2);	
	}

	/// <summary>
	/// Any index outside the array, such as 99, hides every label.
	/// </summary>
	void Show_Label(int num){
		for(int j=0;j<label.Length;j++){
			label[j].SetActive(false);
			if(j == num) label[j].SetActive(true);
		}
	}

	/// <summary>
	/// `Set_GameUI(false)` disables both textures, and the two lines after it enable them again, so
	/// they remain on after the mission ends.
	/// </summary>
	void Mission_Accomplished(){
		Label_Mission_Accomplished label_mission_accomplished = FindObjectOfType(typeof(Label_Mission_Accomplished)) as Label_Mission_Accomplished;
		label_mission_accomplished.Start_Mission_Accomplished();
		player.SendMessage("Set_isControllable", false, SendMessageOptions.DontRequireReceiver);
		player.SendMessage("PlayHowl", SendMessageOptions.DontRequireReceiver);
		Set_GameUI(false);

		texture_Move.enabled = true;
		texture_Zoom.enabled = true;
	}

	void Set_GameUI(bool flag){
		
		Debug.Log("Set_GameUI: "+flag);

		if(flag){
			button_Attack.SetActive(true);
			texture_Move.enabled = true;
			texture_Zoom.enabled = true;
			button_Joystick.SetActive(true);
			button_menu.SetActive(true);
			label_objective.SetActive(true);
			GetComponent<RadarSystem>().enabled = true;
		}else
		{
			button_Attack.SetActive(false);
			texture_Move.enabled = false;
			texture_Zoom.enabled = false;
			button_Joystick.SetActive(false);
			button_menu.SetActive(false);
			label_objective.SetActive(false);
			GetComponent<RadarSystem>().enabled = false;
		}
	}

	/// <summary>
	/// Each timed branch returns right after advancing, so the next step's block does not run in
	/// the same frame.
	/// </summary>
	void Update(){
		if(step == -1) return;
		if(step == 0){
			// The first frame with input records the start time, and later frames compare against
			// it. For example, input beginning at t=10.0 advances to step 1 on the first frame at
			// t≥11.0. Letting go resets the timer.
			if(joystick.position.x != 0 || joystick.position.y != 0){
				if(time_flag == false){
					time_start = Time.time;					
				}else if(1 + time_start <= Time.time){
					step =  1;	
					time_flag = false;			
					time_start = 0;
					Enabled_Texture_Move(true);
					return;
				}		
				time_flag = true;	
			}else{
				time_flag = false;
			}
		}
		if(step == 1){
			dragTexture();
			if(drag_Flag){
				if(time_flag == false){
					time_start = Time.time;					
				}else if(0.5f + time_start <= Time.time){
					step = 2;
					time_flag = false;			
					time_start = 0;
					Set_Texture_Color(texture_Move, 0);
					Enabled_Texture_Zoom(true);
					return;
				}
				time_flag = true;
			}else{
				time_flag = false;
			}
		}
		if(step == 2){
			dragTexture_Zoom();
			if(drag_Flag){
				if(time_flag == false){
					time_start = Time.time;					
				}else if(0.5f + time_start <= Time.time){
					step = 3;
					time_flag = false;			
					time_start = 0;
					Set_Texture_Color(texture_Zoom, 0);				
					// From step 3 on, progress comes from the `Enabled_Attack`/`Enabled_Run`
					// messages rather than from `Update`.
					button_Attack.SetActive(true);
					Show_Label(3);
					return;
				}
				time_flag = true;
			}else{
				time_flag = false;
			}
		}
		// Runs once: step becomes 6 right away, so the respawners and coroutine are not started
		// again.
		if(step == 5){
			Respawn_Animal[] respawn_Animals = FindObjectsOfType(typeof(Respawn_Animal)) as Respawn_Animal[];
			foreach(Respawn_Animal r in respawn_Animals){
				r.Set_Create(true);			
			}
			GetComponent<RadarSystem>().enabled = true;
			StartCoroutine(Enabled_Objective());
			step = 6;
		}
	}

	/// <summary>
	/// Ignored unless the tutorial is exactly at step 3, so early or repeated calls have no effect.
	/// </summary>
	void Enabled_Attack(){		
		if(step == 3){
			Show_Label(4);
			step = 4;
		}
	}
	
	void Enabled_Run(){
		if(step == 4) {
			Show_Label(99);
			step = 5;
		}
	}

	/// <summary>
	/// Ends the mission whatever the current step is.
	/// </summary>
	void Enabled_Eat(){
		Mission_Accomplished();
	}

	/// <summary>
	/// `WaitForSeconds` uses scaled time, so opening the menu (`timeScale` 0) stretches the
	/// 3-second wait.
	/// </summary>
	IEnumerator Enabled_Objective(){
		label_objective.GetComponent<UILabel>().enabled = true;
		yield return new WaitForSeconds(3);	
		label_objective.GetComponent<TweenPosition>().enabled = true;
		label_objective.GetComponent<TweenScale>().enabled = true;
	}		

	/// <summary>
	/// Clears `drag_Flag`, then sets it only when a touch that began on the texture (`drag_ID`)
	/// moves while still over it. `drag_Flag` is shared with `dragTexture_Zoom`.
	/// </summary>
	void dragTexture(){
		if(texture_Move == null || !texture_Move.enabled) return;
		int i;
		drag_Flag = false;
		for(i=0; i<Input.touchCount; i++){
			if(Input.GetTouch(i).phase == TouchPhase.Began){
				if(texture_Move.HitTest(Input.GetTouch(i).position)){		
					drag_begin = true;	
					drag_ID = Input.GetTouch(i).fingerId;
					break;
				}			
			}
			else if(Input.GetTouch(i).phase == TouchPhase.Moved){
				if(texture_Move.HitTest(Input.GetTouch(i).position)){					
					if(drag_ID == Input.GetTouch(i).fingerId && drag_begin){					
						drag_Flag = true;						
						break;
					}				
				}					
			}
			else if(Input.GetTouch(i).phase == TouchPhase.Ended){						
				if(drag_ID == Input.GetTouch(i).fingerId	&& drag_begin){						
					drag_begin = false;
					break;
				}
			}	
		}
	}

	/// <summary>
	/// Mirrors `dragTexture` for the zoom texture, using its own ID and begin flag but the same
	/// `drag_Flag`.
	/// </summary>
	void dragTexture_Zoom(){
		if(texture_Zoom == null || !texture_Zoom.enabled) return;
		int i;
		drag_Flag = false;
		for(i=0; i<Input.touchCount; i++){
			if(Input.GetTouch(i).phase == TouchPhase.Began){
				if(texture_Zoom.HitTest(Input.GetTouch(i).position)){		
					drag_zoom_begin = true;	
					drag_zoom_ID = Input.GetTouch(i).fingerId;
					break;
				}			
			}
			else if(Input.GetTouch(i).phase == TouchPhase.Moved){
				if(texture_Zoom.HitTest(Input.GetTouch(i).position)){					
					if(drag_zoom_ID == Input.GetTouch(i).fingerId && drag_zoom_begin){					
						drag_Flag = true;						
						break;
					}				
				}					
			}
			else if(Input.GetTouch(i).phase == TouchPhase.Ended){						
				if(drag_zoom_ID == Input.GetTouch(i).fingerId	&& drag_zoom_begin){						
					drag_zoom_begin = false;
					break;
				}
			}	
		}
	}
}
