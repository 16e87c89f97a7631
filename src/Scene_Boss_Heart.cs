/*
 * Drives a boss selection screen with four hellgate panels, each holding one heart button per
 * boss. Start restores the level and boss index from PlayerPrefs. Set_Heart_Active then shows the
 * chosen panel, turns cleared bosses' hearts red with a tween and writes a bonus label from the
 * clear count, and finally Set_Boss_Name shows the focused boss's name and checks its toggle.
 * Clears are read from the BOSS_CLEAR_HELLGATE keys that Raid_manager writes after a win. The
 * level buttons and heart toggle handlers only change the two indices and rerun these steps.
 */
using UnityEngine;

public class Scene_Boss_Heart : MonoBehaviour 
{
	public UILabel label_boss_name;
	public UILabel label_percent;

	/// <summary>
	/// Panels indexed by level, 0 to 3. Only the selected one stays active.
	/// </summary>
	public GameObject[] hellgate;
	/// <summary>
	/// Heart objects for each level, in the same order as the matching name array.
	/// </summary>
	public GameObject[] hellgate_1_heart;
	public GameObject[] hellgate_2_heart;
	public GameObject[] hellgate_3_heart;
	public GameObject[] hellgate_4_heart;
	
	/// <summary>
	/// Zero-based: level 0 uses the hellgate_1 arrays, and so on up to level 3 with hellgate_4.
	/// </summary>
	int hellgate_level_select;
	/// <summary>
	/// Index of the focused boss within the current level. It must be below that level's name
	/// count: 12, 7, 3 or 1.
	/// </summary>
	int heart_focus;

	/// <summary>
	/// Display names by heart index. Their order must match the heart objects and the boss index
	/// stored by the raid.
	/// </summary>
	string[] hellgate_1_boss_name = 
	{
		"WEREWOLF",
		"DRAGONIDE",
		"EVIL WATCHER",
		"HELLHOUND",
		"MUMMY",
		"ORGE",
		"TREE ENT",
		"VAMPIRE",
		"CRAZY TROLL",
		"SKELETON",
		"CYCLOP",
		"GARGOYLE"
	};

	string[] hellgate_2_boss_name = 
	{
		"CERBERUS",
		"CHIMERA",
		"DEMON",
		"FISHMAN",
		"GOLEM",
		"CAVE MONSTER",
		"WYVERN"		
	};

	string[] hellgate_3_boss_name = 
	{
		"GIANT CYCLOP",
		"BULL HOUND",
		"SNOW QUEEN"		
	};

	string[] hellgate_4_boss_name = 
	{		
		"HELL HOUND"		
	};
	// Use this for initialization
	void Start () 
	{
		// These are the same keys Raid_manager reads when it records a clear, so the screen opens
		// on the boss those indices point to.
		hellgate_level_select = PlayerPrefs.GetInt("HELLGATE_LEVEL_SELECT");
		heart_focus = PlayerPrefs.GetInt("HELLGATE_LEVEL_SELECT_CUR_" + hellgate_level_select);

		Set_Heart_Active();
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	/// <summary>
	/// A level outside 0 to 3 changes nothing here.
	/// </summary>
	void Set_Boss_Name()
	{
		if(hellgate_level_select == 0)
		{
			label_boss_name.text = hellgate_1_boss_name[heart_focus];

			UIToggle toggle = hellgate_1_heart[heart_focus].GetComponent<UIToggle>();
			toggle.value = true;
		}
		else if(hellgate_level_select == 1)
		{
			label_boss_name.text = hellgate_2_boss_name[heart_focus];

			UIToggle toggle = hellgate_2_heart[heart_focus].GetComponent<UIToggle>();
			toggle.value = true;
		}
		else if(hellgate_level_select == 2)
		{
			label_boss_name.text = hellgate_3_boss_name[heart_focus];
			
			UIToggle toggle = hellgate_3_heart[heart_focus].GetComponent<UIToggle>();
			toggle.value = true;
		}
		else if(hellgate_level_select == 3)
		{
			label_boss_name.text = hellgate_4_boss_name[heart_focus];
			
			UIToggle toggle = hellgate_4_heart[heart_focus].GetComponent<UIToggle>();
			toggle.value = true;
		}
	}

	void Set_Heart_Active()
	{
		// Hides every panel before showing the selected one, so switching levels leaves exactly
		// one visible.
		foreach(GameObject obj in hellgate)
		{
			obj.SetActive(false);
		}
		hellgate[hellgate_level_select].SetActive(true);

		// Heart red...
		if(hellgate_level_select == 0)
		{
			int cur_boss_count_1 = 0;
			// Level 0: each heart whose clear key is above 0 gets the red sprite, the red normal
			// button sprite and its scale tween. The label is rewritten on every pass, so the last
			// count stays. For example, clears at 2 and 5 show "Health 2%".
			for(int count=0; hellgate_1_heart.Length > count; count++)
			{
				int boss_clear = PlayerPrefs.GetInt("BOSS_CLEAR_HELLGATE_" + hellgate_level_select + "_" + count);
				if(boss_clear > 0)
				{
					UISprite sprite = hellgate_1_heart[count].GetComponent<UISprite>();
					sprite.spriteName = "heart_red";

					UIButton button = hellgate_1_heart[count].GetComponent<UIButton>();
					button.normalSprite = "heart_red";

					TweenScale tween_scale = hellgate_1_heart[count].GetComponent<TweenScale>();
					tween_scale.enabled = true;

					cur_boss_count_1++;
				}

				label_percent.text = "Health " + cur_boss_count_1.ToString() + "%";
			}
		}
		else if(hellgate_level_select == 1)
		{
			int cur_boss_count_2 = 0;
			// Levels 1 and 2 repeat the level 0 steps with their own heart arrays and label text.
			for(int count=0; hellgate_1_heart.Length > count; count++)
			{
				int boss_clear = PlayerPrefs.GetInt("BOSS_CLEAR_HELLGATE_" + hellgate_level_select + "_" + count);
				if(boss_clear > 0)
				{
					UISprite sprite = hellgate_2_heart[count].GetComponent<UISprite>();
					sprite.spriteName = "heart_red";
					
					UIButton button = hellgate_2_heart[count].GetComponent<UIButton>();
					button.normalSprite = "heart_red";
					
					TweenScale tween_scale = hellgate_2_heart[count].GetComponent<TweenScale>();
					tween_scale.enabled = true;
					
					cur_boss_count_2++;					
				}

				label_percent.text= "Defence " + cur_boss_count_2.ToString() + "%";
			}
		}
		else if(hellgate_level_select == 2)
		{
			int cur_boss_count_3 = 0;
			for(int count=0; hellgate_1_heart.Length > count; count++)
			{
				int boss_clear = PlayerPrefs.GetInt("BOSS_CLEAR_HELLGATE_" + hellgate_level_select + "_" + count);
				if(boss_clear > 0)
				{
					UISprite sprite = hellgate_3_heart[count].GetComponent<UISprite>();
					sprite.spriteName = "heart_red";
					
					UIButton button = hellgate_3_heart[count].GetComponent<UIButton>();
					button.normalSprite = "heart_red";
					
					TweenScale tween_scale = hellgate_3_heart[count].GetComponent<TweenScale>();
					tween_scale.enabled = true;
					
					cur_boss_count_3++;					
				}
				
				label_percent.text = "defence+Health " + cur_boss_count_3.ToString() + "%";
			}
		}
		else if(hellgate_level_select == 3)
		{
			int cur_boss_count_4 = 0;
			for(int count=0; hellgate_1_heart.Length > count; count++)
			{
				int boss_clear = PlayerPrefs.GetInt("BOSS_CLEAR_HELLGATE_" + hellgate_level_select + "_" + count);
				if(boss_clear > 0)
				{
					UISprite sprite = hellgate_4_heart[count].GetComponent<UISprite>();
					sprite.spriteName = "heart_red";
					
					UIButton button = hellgate_4_heart[count].GetComponent<UIButton>();
					button.normalSprite = "heart_red";
					
					TweenScale tween_scale = hellgate_4_heart[count].GetComponent<TweenScale>();
					tween_scale.enabled = true;
					
					cur_boss_count_4++;					
				}
				
				// Level 3 triples the count, so one cleared boss shows "Strength+Defence 3%".
				label_percent.text = "Strength+Defence " + (cur_boss_count_4 * 3).ToString() + "%";
			}
		}

		// Runs last so the name and the focused toggle match the panel just set up.
		Set_Boss_Name();
	}

	/// <summary>
	/// Each level button moves focus to the first boss before redrawing, because the old index may
	/// not exist in the new level.
	/// </summary>
	public void Button_Hellgate_1()
	{
		heart_focus = 0;
		hellgate_level_select = 0;
		
		Set_Heart_Active();
	}

	public void Button_Hellgate_2()
	{
		heart_focus = 0;
		hellgate_level_select = 1;
		
		Set_Heart_Active();
	}

	public void Button_Hellgate_3()
	{
		heart_focus = 0;
		hellgate_level_select = 2;
		
		Set_Heart_Active();
	}
	public void Button_Hellgate_4()
	{
		heart_focus = 0;
		hellgate_level_select = 3;
		
		Set_Heart_Active();
	}	

	/// <summary>
	/// Asks a Move_Scene handler on this same GameObject to load the named scene. Nothing happens
	/// if no handler exists.
	/// </summary>
	public void Button_back()
	{
		this.gameObject.SendMessage("Move_Scene", "4Force Online Select Boss", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Heart toggle handlers each set the focus to their heart's index in the level and refresh the
	/// name and toggle, without redrawing the hearts.
	/// </summary>
	public void Toggle_Hellgate_1_0()
	{
		heart_focus = 0;
		Set_Boss_Name();
	}
	public void Toggle_Hellgate_1_1()
	{
		heart_focus = 1;
		Set_Boss_Name();
	}
	public void Toggle_Hellgate_1_2()
	{
		heart_focus = 2;
		Set_Boss_Name();
	}
	public void Toggle_Hellgate_1_3()
	{
		heart_focus = 3;
		Set_Boss_Name();
	}
	public void Toggle_Hellgate_1_4()
	{
		heart_focus = 4;
		Set_Boss_Name();
	}
	public void Toggle_Hellgate_1_5()
	{
		heart_focus = 5;
		Set_Boss_Name();
	}
	public void Toggle_Hellgate_1_6()
	{
		heart_focus = 6;
		Set_Boss_Name();
	}
	public void Toggle_Hellgate_1_7()
	{
		heart_focus = 7;
		Set_Boss_Name();
	}
	public void Toggle_Hellgate_1_8()
	{
		heart_focus = 8;
		Set_Boss_Name();
	}
	public void Toggle_Hellgate_1_9()
	{
		heart_focus = 9;
		Set_Boss_Name();
	}
	public void Toggle_Hellgate_1_10()
	{
		heart_focus = 10;
		Set_Boss_Name();
	}
	public void Toggle_Hellgate_1_11()
	{
		heart_focus = 11;
		Set_Boss_Name();
	}
	
	
	
	public void Toggle_Hellgate_2_0()
	{
		heart_focus = 0;
		Set_Boss_Name();
	}
	public void Toggle_Hellgate_2_1()
	{
		heart_focus = 1;
		Set_Boss_Name();
	}
	public void Toggle_Hellgate_2_2()
	{
		heart_focus = 2;
		Set_Boss_Name();
	}
	public void Toggle_Hellgate_2_3()
	{
		heart_focus = 3;
		Set_Boss_Name();
	}
	public void Toggle_Hellgate_2_4()
	{
		heart_focus = 4;
		Set_Boss_Name();
	}
	public void Toggle_Hellgate_2_5()
	{
		heart_focus = 5;
		Set_Boss_Name();
	}
	public void Toggle_Hellgate_2_6()
	{
		heart_focus = 6;
		Set_Boss_Name();
	}
	
	public void Toggle_Hellgate_3_0()
	{
		heart_focus = 0;
		Set_Boss_Name();
	}
	public void Toggle_Hellgate_3_1()
	{
		heart_focus = 1;
		Set_Boss_Name();
	}
	public void Toggle_Hellgate_3_2()
	{
		heart_focus = 2;
		Set_Boss_Name();
	}
	
	public void Toggle_Hellgate_4_0()
	{
		heart_focus = 0;
		Set_Boss_Name();
	}
}
