/*
 * Runs the objective panel for a hunting mission. Awake reads the game type and mission index and
 * resets the session counters. Objective then sets the kill target and timer, and purpose writes
 * the localized objective text. Each reported kill goes through Hunt, which adds species counts
 * and points, lets Check_HuntAnimal_Mission raise TARGET for matching types, and calls purpose
 * again. purpose ends the mission once TARGET reaches purpose_count. Survival missions 7 and 24
 * instead count down in Label_Time, driven by Update.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NewInfo : MonoBehaviour 
{
    /// <summary>
    /// Mission index from prefs, or 999 in multi mode. Branches in Objective, purpose and
    /// Check_HuntAnimal_Mission key off it, and it also indexes data_mission.
    /// </summary>
    public int purpose_number = 0;

	/// <summary>
	/// Kills needed to finish, assigned per mission in Objective and compared with TARGET in
	/// purpose. Missions whose branch doesn't assign it keep the field's existing value.
	/// </summary>
	public int purpose_count = 0;


	/// <summary>
	/// Main objective text, rewritten by purpose at start and after every Hunt call.
	/// </summary>
	public UILabel label_objective;
	/// <summary>
	/// Countdown label. Objective destroys its object for every mission except 7 and 24.
	/// </summary>
	public UILabel label_objective2;

	public UISlider progressBar;

   
    /// <summary>
    /// One object per mission, indexed by mission number. Set_Mission_Data keeps and activates the
    /// matching entry and destroys the others.
    /// </summary>
    public GameObject[] data_mission;
	
	/// <summary>
	/// Kept only in multi mode (999) and destroyed otherwise.
	/// </summary>
	public GameObject data_free;

	public GameObject player;

	/// <summary>
	/// Scratch count shared by Hunt, SetAdd_PlayerPrefs and purpose. purpose reloads it from TARGET
	/// before building text, so the label always shows mission progress rather than a species
	/// total.
	/// </summary>
	int count_temp = 0;

	/// <summary>
	/// Seconds between countdown ticks.
	/// </summary>
	float time_delay = 1f;
	/// <summary>
	/// Remaining seconds. Objective sets 180 for missions 7 and 24; otherwise it stays at 300.
	/// </summary>
	float time_value = 300f;

	/// <summary>
	/// The countdown runs only while this is set. Start_Label_Time sets it; the tick that reaches 0
	/// clears it, and so does End_Label_Time.
	/// </summary>
	bool time_start_flag = false;
	/// <summary>
	/// Time.time of the last tick, or of the start if no tick has happened yet.
	/// </summary>
	float time_start = 0f;

	/// <summary>
	/// Working value for adding to POINTS, reloaded from prefs on each Hunt.
	/// </summary>
	int points = 0;

	/// <summary>
	/// Latch so completion fires once, even though purpose runs again after every later kill.
	/// </summary>
	public bool game_end_flag = false;

	/// <summary>
	/// 0 reads MISSION, 1 reads OPEN_MISSION, and anything else is multi mode. Only 0 and 1 can
	/// finish a mission by count.
	/// </summary>
	public int game_type = 0;

	/// <summary>
	/// Stored language name, compared with SystemLanguage names in purpose.
	/// </summary>
	string language = "";

    // Use this for initialization

    void Awake ()
    {
		game_type = PlayerPrefs.GetInt("GAME_TYPE");
		language = PlayerPrefs.GetString("LANGUAGE");

		// The mission branches in Objective and purpose cover indices 0 to 38; any other index
		// gets no target and no text.
		if (game_type == 0)
		{
	        purpose_number = PlayerPrefs.GetInt("MISSION");
		}

		else if (game_type == 1)
		{
		    purpose_number = PlayerPrefs.GetInt("OPEN_MISSION");
		}

		else 
		{
		    purpose_number = 999; //Multi Mode
		}

				Debug.Log("game_type: " + game_type);

					Debug.Log("NewInfo purpose_number: " + purpose_number);


		// Must run before purpose reads TARGET. That key lives in PlayerPrefs, so without the
		// reset the first label would carry a count from an earlier session.
		Init_Data();

	    // Objective sets purpose_count and the timer before purpose formats them into the first
	    // label, for example 0/5.
	    Objective();
        purpose();
    }
	
	// Update is called once per frame
	void Update () 
	{
		// Label_Time returns at once unless a countdown is running.
		Label_Time();
	}

	/// <summary>
	/// Sets up the chosen mission. It keeps its data object, sets the kill target, starts the
	/// countdown for 7 and 24, and schedules Search_Target to tag matching spawned objects as
	/// Target after 0.1 s. Indices without a branch here, 999 included, only get the data step and
	/// the label cleanup.
	/// </summary>
	void Objective()
	{
		 Set_Mission_Data(purpose_number);

			if (purpose_number == 0) 
			{
				// Mission 0 needs no kills, and purpose leaves it out of the count check.
				purpose_count = 0;   
			}

		    else if (purpose_number == 1) 
			{
				// Mission 1 needs 5 kills of types 10001, 10002 or 10003 combined. The three man
				// variants and the dog are found through their AI component (type 1), the woman
				// through CharacterController (type 0).
				purpose_count = 5;


		StartCoroutine (Search_Target ("adult_Man_0(Clone)", 1));
		StartCoroutine (Search_Target ("adult_Man_1(Clone)", 1));
		StartCoroutine (Search_Target ("adult_Man_2(Clone)", 1));
		StartCoroutine (Search_Target ("dog(Clone)", 1));
		StartCoroutine (Search_Target ("adult_Women_0(Clone)", 0));

			} 

		    else if (purpose_number == 2)
	          {
				// Mission 2: 2 kills of type 1.
				purpose_count = 2;

				StartCoroutine (Search_Target ("FluffySheep(Clone)", 0));
	          }

            else if (purpose_number == 3)
	          {
				// Mission 3: 8 kills of type 101, with the wolves found through their AI
				// component.
				purpose_count = 8;

		StartCoroutine (Search_Target ("Wolf_Attack(Clone)", 1));

	          }

			 else if (purpose_number == 4) 
			 {
				// Mission 4 tags nothing; its 3 kills come from type 1001 reports.
				purpose_count = 3;

			 }

			  else if (purpose_number == 5)
	           {
				// Mission 5: 3 kills of type 2.
				purpose_count = 3;

	StartCoroutine(Search_Target("Stag(Clone)", 0));



		   }

			 else if (purpose_number == 6) 
			   {
				// Mission 6: 13 kills of type 101, with two wolf prefab names tagged.
				purpose_count = 13;

	StartCoroutine(Search_Target("Wolf_Attack(Clone)", 1));
	StartCoroutine(Search_Target("Wolf_Attack_Search(Clone)", 1));

			   }

             else if (purpose_number == 7) 
            {
                // Survival mission with a 180 s countdown and no kill target; purpose leaves 7 out
                // of the count check.
                time_value = 180f;
                Start_Label_Time();
            }

			else if (purpose_number == 8) 
            {
				// Mission 8: one kill reported as type 100.
				purpose_count = 1;

				StartCoroutine(Search_Target("Wolf_Boss(Clone)", 1));
            }

			else if (purpose_number == 9) 
			{
				 
			}

			else if (purpose_number == 10) 
			{
			  
		// Mission 10 only tags targets. Like 9 and 11, it assigns no purpose_count and is left out
		// of the count check in purpose.
		StartCoroutine (Search_Target ("rhino(Clone)", 0));


			}

			else if (purpose_number == 11) 
			{

		StartCoroutine (Search_Target ("Gemsbock Antelope(Clone)", 0));

			}

			else if (purpose_number == 12) 
	           {
				// Mission 12: 3 kills of type 0.
				purpose_count = 3;

	StartCoroutine(Search_Target("Rabbit(Clone)", 0));



		   }

			   else if (purpose_number == 13) 
			{
				// Mission 13: 3 kills of type 4.
				purpose_count = 3;

		StartCoroutine (Search_Target ("Giraffe(Clone)", 0));

			   }

			    else if (purpose_number == 14) 
			{
				// Mission 14: 8 kills of type 11.
				purpose_count = 8;

		StartCoroutine (Search_Target("WaterBuffalo(Clone)", 0));

			}


				 else if (purpose_number == 15) 
			{
				// Mission 15: 5 kills of type 15.
				purpose_count = 5;

		StartCoroutine (Search_Target("amberjack(Clone)", 0));


			}

				 else if (purpose_number == 16) 
			{
				// Mission 16: 10 kills of types 7 and 94 combined; for example, 7 pigs and 3 boars
				// finish it.
				purpose_count = 10;

				StartCoroutine (Search_Target("Boar_Boss(Clone)", 0));
				StartCoroutine (Search_Target("Pig(Clone)", 0));
			}


			else if (purpose_number == 17)
			 {
				
			 }

			   else if (purpose_number == 18) 
			{
				// Mission 18: 6 kills across types 2, 3 and 8, with three prefab names tagged.
				purpose_count = 6;

		StartCoroutine (Search_Target ("Gemsbock Antelope(Clone)", 0));
		StartCoroutine (Search_Target ("Stag(Clone)", 0));
		StartCoroutine (Search_Target ("KuduAntelope(Clone)", 0));

			}

				else if (purpose_number == 19) 
			{
				// Mission 19: one kill of type 92. A type 10004 kill in this mission triggers
				// Set_GameOver instead.
				purpose_count = 1;

		StartCoroutine (Search_Target ("Bear(Clone)", 0));

			}

				else if (purpose_number == 20) 
			{
				// Mission 20: one kill of type 1002, with nothing tagged.
				purpose_count = 1;		
			}

				else if (purpose_number == 21) 
			{
				// Mission 21: 5 kills of type 12.
				purpose_count = 5;

		StartCoroutine (Search_Target ("Bison(Clone)", 0));

			}

				else if (purpose_number == 22) 
			{
				// Mission 22: 3 kills of type 1001, with nothing tagged.
				purpose_count = 3;		
			}

				else if (purpose_number == 23) 
			{
				// Mission 23: 5 kills of type 5.
				purpose_count = 5;

		StartCoroutine (Search_Target ("Chicken(Clone)", 0));

			}

               else if (purpose_number == 24) 
            {
                // Second survival mission, with the same 180 s countdown as mission 7.
                time_value = 180f;
                Start_Label_Time();
            }

				else if (purpose_number == 25) 
			{
				// Mission 25: 3 kills of type 14, with the crocodile found through its AI
				// component.
				purpose_count = 3;

		StartCoroutine (Search_Target ("Crocodile(Clone)", 1));

			}

				else if (purpose_number == 26) 
			{
				// Mission 26: 10 kills of type 98.
				purpose_count = 10;

				StartCoroutine (Search_Target ("Beast_Wolf Attack Seek(Clone)", 1));

			}

				else if (purpose_number == 27) 
			{
				// Mission 27: one kill of type 99.
				purpose_count = 1;

				StartCoroutine (Search_Target ("Beast_Wolf_Boss(Clone)", 1));

			}

				else if (purpose_number == 28) 
			{
				// Mission 28: target of 1, with nothing tagged.
				purpose_count = 1;

			}

				else if (purpose_number == 29) 
			{
				// Mission 29: one kill of type 100, the same type mission 8 counts.
				purpose_count = 1;

		StartCoroutine (Search_Target ("Elephant(Clone)", 0));

			}

				else if (purpose_number == 30) 
			{
				// Mission 30: 18 kills of type 10002.
				purpose_count = 18;

		StartCoroutine (Search_Target ("adult_Man_Search_Target(Clone)", 1));

			}

				else if (purpose_number == 31) 
			{
				// Mission 31: 8 kills of type 10002, tagged the same way as 30.
				purpose_count = 8;

		StartCoroutine (Search_Target ("adult_Man_Search_Target(Clone)", 1));

			}

				else if (purpose_number == 32) 
			{
				// Mission 32: 80 kills of type 10002. On completion, purpose loads the movie scene
				// instead of reporting Mission_Accomplished.
				purpose_count = 80;

			}

				else if (purpose_number == 33) 
			{
				// Mission 33: one kill of type 90.
				purpose_count = 1;

			}

				else if (purpose_number == 34) 
			{
				// Mission 34: 6 kills across types 0, 3 and 92 combined.
				purpose_count = 6;

		StartCoroutine (Search_Target ("Bear(Clone)", 0));
		StartCoroutine (Search_Target ("Gemsbock Antelope(Clone)", 0));
		StartCoroutine (Search_Target ("Rabbit(Clone)", 0));

			}

				else if (purpose_number == 35) 
			{
				// Mission 35: 4 kills across types 92, 3 and 4.
				purpose_count = 4;

			}

				
				else if (purpose_number == 36) 
			{
				// Mission 36: 9 kills of type 1001.
				purpose_count = 9;
			}

				else if (purpose_number == 37) 
			{
				// Mission 37: one kill of type 10004.
				purpose_count = 1;

			}


				else if (purpose_number == 38) 
			{
				// Mission 38: one kill of type 90. Completion loads the movie scene, as for 32.
				purpose_count = 1;

			}

		// Removes the countdown label for every mission without a timer, multi mode included.
		// purpose writes to that label only for 7 and 24.
		if (purpose_number != 7 && purpose_number != 24)
		{
			Destroy(label_objective2.gameObject);
		}
	}

	/// <summary>
	/// Keeps only the data object whose index equals the mission. For example, mission 3 with five
	/// entries activates entry 3 and destroys 0, 1, 2 and 4. In multi mode (999) no index matches,
	/// so every entry is destroyed and only data_free survives.
	/// </summary>
	void Set_Mission_Data(int mission)
	{
		for (int i = 0; i < data_mission.Length; i++)
		{
			// Null slots are skipped, including ones destroyed earlier.
			if (data_mission[i])
			{
				if (mission == i)
				{
					data_mission[i].SetActive(true);
				}
				else
				{
					Destroy(data_mission[i]);
				}
			}
		}

		if (mission != 999)
		{
			Destroy(data_free);
		}
	}

	/// <summary>
	/// Rebuilds the objective text from TARGET and purpose_count in the stored language. Then, in
	/// story modes, it checks whether the count target is met. It runs once from Awake and again
	/// after every Hunt call.
	/// </summary>
	void purpose()
	{
		// TARGET holds progress for the current mission only; Init_Data zeroes it when the scene
		// starts.
		count_temp = PlayerPrefs.GetInt("TARGET");
            
        //messages 

		if (purpose_number == 7 || purpose_number == 24) 
		{
			label_objective2.text = "Time: " + (int)time_value;
		}

		// KOREAN

		if (language == SystemLanguage.Korean.ToString()) 
		{
		   // Korean branch. The stored language is matched against SystemLanguage names such as
		   // Korean, and any name no branch matches falls through to English.
		   if (purpose_number == 0)
            {
				label_objective.text = "얼음계곡을 지나간 인간들을 쫒아가라.";
            }
            else if (purpose_number == 1)
            {
                    // Counted missions append current/target; for example, TARGET 2 with
                    // purpose_count 5 gives a 2/5 suffix.
                    label_objective.text = "인간들 그리고 사냥개 사냥 " + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 2)
            {
                    label_objective.text = "산양을 사냥하고 먹어라 " + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 3)
            {
                    label_objective.text = "늑대들을 죽여라 " + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 4)
            {
                    label_objective.text = "늑대냄새를 찾아라 "  + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 5)
            {
                    label_objective.text = "사슴사냥 " + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 6)
            {
				label_objective.text = "모든 늑대를 죽여라 " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 7)
            {
				// Survival missions show only a sentence here, and the seconds go to
				// label_objective2.
				label_objective.text = "정해진 시간까지 살아남아라.";

            }

            else if (purpose_number == 8)
            {
                    label_objective.text = "보스 늑대를 죽여라 " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 9)
            {
                    label_objective.text = "암컷 호랑이를 따라가라";
            }

            else if (purpose_number == 10)
            {
                    label_objective.text = "코뿔소 가져다주기";
            }

            else if (purpose_number == 11)
            {


				label_objective.text = "샤모아영양 가져다주기";

            }

            else if (purpose_number == 12)
            {

				label_objective.text = "행복한 토끼사냥 " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 13)
            {

				label_objective.text = "기린사냥 " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 14)
            {

				label_objective.text = "물소사냥 " + count_temp + "/" + purpose_count;

            }


            else if (purpose_number == 15)
            {

				label_objective.text = "물고기사냥 " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 16)
            {

				label_objective.text = "멧돼지사냥 " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 17)
            {

				label_objective.text = "독수리 가져다주기";

            }

            else if (purpose_number == 18)
            {

				label_objective.text = "먹잇감 사냥" + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 19)
            {

				label_objective.text = "곰을 물리쳐라 " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 20)
            {

				label_objective.text = "버섯을 구해라 " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 21)
            {

				label_objective.text = "들소사냥 " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 22)
            {

				label_objective.text = "숲의 길을 가르쳐라 " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 23)
            {

				label_objective.text = "야생닭 사냥 " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 24)
            {
				// Mission 24's timer text was already written above; only the sentence is set
				// here.
				label_objective.text = "늑대들로부터 살아남아라.";

            }

            else if (purpose_number == 25)
            {

				label_objective.text = "악어사냥 " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 26)
            {

				label_objective.text = "들개들을 물리쳐라. " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 27)
            {

				label_objective.text = "들개보스를 물리쳐라 " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 28)
            {

				label_objective.text = "신선한 동물의 사체를 찾아서 먹어라";

            }

            else if (purpose_number == 29)
            {

				label_objective.text = "코끼리사냥 " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 30)
            {

				label_objective.text = "표범을 구해라 " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 31)
            {

				label_objective.text = "인간들을 물리쳐라 " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 32)
            {

				label_objective.text = "인간들을 모두 죽여라";

            }

            else if (purpose_number == 33)
            {

				label_objective.text = "검은 호랑이를 죽여라";

            }

            else if (purpose_number == 34)
            {

				label_objective.text = "동물사냥 " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 35)
            {

				label_objective.text = "동물의 사체에 독을 풀어라 " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 36)
            {

				label_objective.text = "숲에 불을 질러라 " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 37)
            {

				label_objective.text = "암컷 호랑이를 죽여라 " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 38)
            {

				label_objective.text = "검은 호랑이를 죽여라 " + count_temp + "/" + purpose_count;

            } 

		   else if (purpose_number == 999)
		   {
				// Multi mode has its own label in every language branch.
				label_objective.text = "멀티 모드";
		   }

		}

		// GERMAN

		else if (language == SystemLanguage.German.ToString()) 
		{
		   // German branch, in the same mission order as every other branch. It leaves the mission
		   // 7 timer text as written above.
		   if (purpose_number == 0)
            {
				label_objective.text = "verfolgen die Menschen, die durch Eisgebirgstal gegangen sind.";
            }
            else if (purpose_number == 1)
            {
                    label_objective.text = "Menschen jagd " + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 2)
            {
                    label_objective.text = "jagen die Ziegen und essen das " + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 3)
            {
                    label_objective.text = "Wolfs jagd " + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 4)
            {
                    label_objective.text = "Blutgeruch des Wolfs "  + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 5)
            {
                    label_objective.text = "Hirsch jagd " + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 6)
            {
				label_objective.text = "Kampf gegen Wölfe " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 7)
            {
				label_objective.text = "überleben bis an richtigen Zeitpunkt.";

            }

            else if (purpose_number == 8)
            {
                    label_objective.text = "töten den Boss der Wölfe " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 9)
            {
                    label_objective.text = "verfolgen den weiblichen Tiger.";
            }

            else if (purpose_number == 10)
            {
                    label_objective.text = "bringen Rhinozeros.";
            }

            else if (purpose_number == 11)
            {


				label_objective.text = "bringen Steinbock.";

            }

            else if (purpose_number == 12)
            {

				label_objective.text = "Glückliche Jagd " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 13)
            {

				label_objective.text = "Giraffen jagd " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 14)
            {

				label_objective.text = "Büffel jagd " + count_temp + "/" + purpose_count;

            }


            else if (purpose_number == 15)
            {

				label_objective.text = "Fische jagd " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 16)
            {

				label_objective.text = "Wildschweinen jagd " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 17)
            {

				label_objective.text = "Giraffen Adlers.";

            }

            else if (purpose_number == 18)
            {

				label_objective.text = "Tieren jagd " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 19)
            {

				label_objective.text = "Eindringung des Bärs " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 20)
            {

				label_objective.text = "Findung des Pilzes "  + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 21)
            {

				label_objective.text = "Auerochsen jagd " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 22)
            {

				label_objective.text = "Angenehme Familie "  + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 23)
            {

				label_objective.text = "Lehre "  + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 24)
            {
				label_objective.text = "Traum des Schwarztigers.";

            }

            else if (purpose_number == 25)
            {

				label_objective.text = "Krokodilen jagd " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 26)
            {

				label_objective.text = "Schütze " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 27)
            {

				label_objective.text = "Verrückte Wildhunde " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 28)
            {

				label_objective.text = "finden frische Leiche der Tiere und essen das.";

            }

            else if (purpose_number == 29)
            {

				label_objective.text = "Elefanten jagd " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 30)
            {

				label_objective.text = "retten Leopard " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 31)
            {

				label_objective.text = "Menschen jagd " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 32)
            {

				label_objective.text = "Junger Tiger.";

            }

            else if (purpose_number == 33)
            {

				label_objective.text = "Töte den Schwarztiger.";

            }

            else if (purpose_number == 34)
            {

				label_objective.text = "Tieren jagd " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 35)
            {

				label_objective.text = "streuen Gift in Tierenleiche " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 36)
            {

				label_objective.text = "legen Brand im Wald " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 37)
            {

				label_objective.text = "Der weibliche Tiger " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 38)
            {

				label_objective.text = "Rache " + count_temp + "/" + purpose_count;

            } 

		   else if (purpose_number == 999)
		   {
				label_objective.text = "Multi-Modus.";
		   }

		}

		// FRENCH

		else if (language == SystemLanguage.French.ToString()) 
		{
		   // French branch. From here on, mission 7 also rewrites the timer label.
		   if (purpose_number == 0)
            {
				label_objective.text = "popursuivez les hommes.";
            }
            else if (purpose_number == 1)
            {
                    label_objective.text = "Chasse à l’homme " + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 2)
            {
                    label_objective.text = "Chassez les chèvres et mangez-les " + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 3)
            {
                    label_objective.text = "Chasse aux loups " + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 4)
            {
                    label_objective.text = "L’odeur du sang des loups "  + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 5)
            {
                    label_objective.text = "Chasse aux cerfs " + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 6)
            {
				label_objective.text = "Bataille contre les loups " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 7)
            {
				label_objective.text = "Restez en vie pendant la période définie.";
                // Same text as the one written before the language branches, so the label does not
                // change.
                label_objective2.text = "Time: " + (int)time_value;
            }

            else if (purpose_number == 8)
            {
                    label_objective.text = "Tuez le chef des loups " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 9)
            {
                    label_objective.text = "Suivez la Tigresse.";
            }

            else if (purpose_number == 10)
            {
                    label_objective.text = "Apportez le rhinocéros.";
            }

            else if (purpose_number == 11)
            {


				label_objective.text = "Apportez aux chamois";

            }

            else if (purpose_number == 12)
            {

				label_objective.text = "La chasse dans le bonheur " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 13)
            {

				label_objective.text = "Chasse aux girafes " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 14)
            {

				label_objective.text = "Chasse aux buffles " + count_temp + "/" + purpose_count;

            }


            else if (purpose_number == 15)
            {

				label_objective.text = "Chasse aux poisons " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 16)
            {

				label_objective.text = "Chasse aux sangliers " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 17)
            {

				label_objective.text = "Apportez aux aigles.";

            }

            else if (purpose_number == 18)
            {

				label_objective.text = "Chasse aux animaux " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 19)
            {

				label_objective.text = "l’incursion d’un ours " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 20)
            {

				label_objective.text = "Chasse aux champignons "  + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 21)
            {

				label_objective.text = "chasse aux bisons " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 22)
            {

				label_objective.text = "Famille remplie de tendresse "  + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 23)
            {

				label_objective.text = "Apprentissage "  + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 24)
            {
				label_objective.text = "Le rêve du Tigre Noir.";

            }

            else if (purpose_number == 25)
            {

				label_objective.text = "Chasse aux crocodiles " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 26)
            {

				label_objective.text = "Protéction " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 27)
            {

				label_objective.text = "Les chiens sauvages fous " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 28)
            {

				label_objective.text = "Trouvez des corps d’animaux fraichement morts et mangez-les.";

            }

            else if (purpose_number == 29)
            {

				label_objective.text = "Chasse aux éléphants " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 30)
            {

				label_objective.text = "Sauvez le léopard " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 31)
            {

				label_objective.text = "Chasse à l’homme " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 32)
            {

				label_objective.text = "Le Petit Tigre.";

            }

            else if (purpose_number == 33)
            {

				label_objective.text = "Tuez le Tigre Noir.";

            }

            else if (purpose_number == 34)
            {

				label_objective.text = "Chasse aux animaux " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 35)
            {

				label_objective.text = "Empoisonnez les corps des animaux morts. " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 36)
            {

				label_objective.text = "Mettez le feu à la forêt " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 37)
            {

				label_objective.text = "La Tigresse " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 38)
            {

				label_objective.text = "Vengeance " + count_temp + "/" + purpose_count;

            } 

		   else if (purpose_number == 999)
		   {
				label_objective.text = "Mode multi";
		   }

		}

		// TURKISH

		else if (language == SystemLanguage.Turkish.ToString()) 
		{
		   // Turkish branch, with the same mission order and the same mission 7 timer rewrite as
		   // French.
		   if (purpose_number == 0)
            {
				label_objective.text = "Donmuş nehrinş geçen insanları takip et.";
            }
            else if (purpose_number == 1)
            {
                    label_objective.text = "İnsanları ve onların av köpeklerini avlayın " + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 2)
            {
                    label_objective.text = "Yaban koyunu avlayın " + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 3)
            {
                    label_objective.text = "Kurt avı " + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 4)
            {
                    label_objective.text = "Kurtların kan kokusu "  + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 5)
            {
                    label_objective.text = "Geyik avı " + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 6)
            {
				label_objective.text = "Kurtlarla savaş " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 7)
            {
				label_objective.text = "Belirli bir zaman hayatta kalın.";
                label_objective2.text = "Time: " + (int)time_value;
            }

            else if (purpose_number == 8)
            {
                    label_objective.text = "Kurtların Kralını fet edin. " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 9)
            {
                    label_objective.text = "Dişi kaplanı takip et.";
            }

            else if (purpose_number == 10)
            {
                    label_objective.text = "Gergedanı götür.";
            }

            else if (purpose_number == 11)
            {


				label_objective.text = "Antilop götür";

            }

            else if (purpose_number == 12)
            {

				label_objective.text = "Mutlu günler " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 13)
            {

				label_objective.text = "Zürafa avı " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 14)
            {

				label_objective.text = "Bizon avı " + count_temp + "/" + purpose_count;

            }


            else if (purpose_number == 15)
            {

				label_objective.text = "Balık avı " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 16)
            {

				label_objective.text = "yaban domuz avı " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 17)
            {

				label_objective.text = "Kartal götür.";

            }

            else if (purpose_number == 18)
            {

				label_objective.text = "Hayvan avı" + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 19)
            {

				label_objective.text = "Ayının saldırısı " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 20)
            {

				label_objective.text = "Mantar Araması "  + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 21)
            {

				label_objective.text = "Yabani öküz avı " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 22)
            {

				label_objective.text = "Mutlu aile "  + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 23)
            {

				label_objective.text = "Eğitim "  + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 24)
            {
				label_objective.text = "Siyah Kaplanın rüyası.";

            }

            else if (purpose_number == 25)
            {

				label_objective.text = "timsah avı " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 26)
            {

				label_objective.text = "Ailemi Korumalıyım" + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 27)
            {

				label_objective.text = "Kızgın köpekler " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 28)
            {

				label_objective.text = "taze hayvan ölüsü bul.";

            }

            else if (purpose_number == 29)
            {

				label_objective.text = "fil avı " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 30)
            {

				label_objective.text = "Leoparı kurtar. " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 31)
            {

				label_objective.text = "İnsan avı " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 32)
            {

				label_objective.text = "Bebek Kaplan";

            }

            else if (purpose_number == 33)
            {

				label_objective.text = "Siyah kaplanı fet edin.";

            }

            else if (purpose_number == 34)
            {

				label_objective.text = "Hayvan avı " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 35)
            {

				label_objective.text = "Hayvan çşüsüne zehir kat. " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 36)
            {

				label_objective.text = "Ormanı ateşe ver." + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 37)
            {

				label_objective.text = "Dişi kaplan " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 38)
            {

				label_objective.text = "İntikam " + count_temp + "/" + purpose_count;

            } 


		   else if (purpose_number == 999)
		   {
				label_objective.text = "Ikili oynama";
		   }

		}

		// SPANISH

		else if (language == SystemLanguage.Spanish.ToString()) 
		{
		   // Spanish branch, with the same mission order and the same mission 7 timer rewrite as
		   // French.
		   if (purpose_number == 0)
            {
				label_objective.text = "Perseguir a los humanos";
            }
            else if (purpose_number == 1)
            {
                    label_objective.text = "Cazar humanos " + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 2)
            {
                    label_objective.text = "Cazar a la cabra y comer " + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 3)
            {
                    label_objective.text = "Cazar el lobo " + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 4)
            {
                    label_objective.text = "Olor de sangre del lobo "  + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 5)
            {
                    label_objective.text = "Cazar ciervos " + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 6)
            {
				label_objective.text = "Lucha contra los lobos " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 7)
            {
				label_objective.text = "Sobre vivir hasta la hora indicada.";
                label_objective2.text = "Time: " + (int)time_value;
            }

            else if (purpose_number == 8)
            {
                    label_objective.text = "Matar al jefe de los lobos. " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 9)
            {
                    label_objective.text = "Perseguir al tigre hembra.";
            }

            else if (purpose_number == 10)
            {
                    label_objective.text = "Traer rinocerante.";
            }

            else if (purpose_number == 11)
            {


				label_objective.text = "Traer antilope.";

            }

            else if (purpose_number == 12)
            {

				label_objective.text = "La felicidad de cazar " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 13)
            {

				label_objective.text = "Cazar a la jirafa " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 14)
            {

				label_objective.text = "Cazar Bufalos " + count_temp + "/" + purpose_count;

            }


            else if (purpose_number == 15)
            {

				label_objective.text = "Pescar peces " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 16)
            {

				label_objective.text = "Cazar jabali " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 17)
            {

				label_objective.text = "Traer aguila";

            }

            else if (purpose_number == 18)
            {

				label_objective.text = "Cazar animales" + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 19)
            {

				label_objective.text = "Oso intruso " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 20)
            {

				label_objective.text = "Obteber hongos "  + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 21)
            {

				label_objective.text = "Cazar buey salvaje " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 22)
            {

				label_objective.text = "Familia cariñosa "  + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 23)
            {

				label_objective.text = "Enseñanza "  + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 24)
            {
				label_objective.text = "El sueño del tigre moreno.";

            }

            else if (purpose_number == 25)
            {

				label_objective.text = "Cazar cocodrilos " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 26)
            {

				label_objective.text = "Defender. " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 27)
            {

				label_objective.text = "Los perros rabiosos " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 28)
            {

				label_objective.text = "Buscar cadaver fresco de los animales y a comer";

            }

            else if (purpose_number == 29)
            {

				label_objective.text = "Cazar elefantes " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 30)
            {

				label_objective.text = "Salvar al leopardo. " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 31)
            {

				label_objective.text = "Cazar Humanos " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 32)
            {

				label_objective.text = "Tigre cachorro.";

            }

            else if (purpose_number == 33)
            {

				label_objective.text = "Sueño del hombre";

            }

            else if (purpose_number == 34)
            {

				label_objective.text = "Cazar animales " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 35)
            {

				label_objective.text = "Poner veneno en el cadaver de los animales " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 36)
            {

				label_objective.text = "Incendiar el bosque. " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 37)
            {

				label_objective.text = "El tigre hembra " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 38)
            {

				label_objective.text = "Venganza " + count_temp + "/" + purpose_count;

            } 

		   else if (purpose_number == 999)
		   {
				label_objective.text = "Multi Modo";
		   }

		}

		// RUSSIAN

		else if (language == SystemLanguage.Russian.ToString()) 
		{
		   // Russian branch, with the same mission order and the same mission 7 timer rewrite as
		   // French.
		   if (purpose_number == 0)
            {
				label_objective.text = "Преследовать людей.";
            }
            else if (purpose_number == 1)
            {
                    label_objective.text = "Охота на Люди и собаки " + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 2)
            {
                    label_objective.text = "Поймать козла и съесть. " + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 3)
            {
                    label_objective.text = "Охота на волков " + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 4)
            {
                    label_objective.text = "Запах крови волков "  + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 5)
            {
                    label_objective.text = "Охота на оленей " + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 6)
            {
				label_objective.text = "Охота на волков " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 7)
            {
				label_objective.text = "Выжить определенное время.";
                label_objective2.text = "Time: " + (int)time_value;
            }

            else if (purpose_number == 8)
            {
                    label_objective.text = "Убить босса волоков. " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 9)
            {
                    label_objective.text = "Следовать за тигрицей.";
            }

            else if (purpose_number == 10)
            {
                    label_objective.text = "Принести носорога.";
            }

            else if (purpose_number == 11)
            {


				label_objective.text = "Принести серн";

            }

            else if (purpose_number == 12)
            {

				label_objective.text = "Счастливая охота " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 13)
            {

				label_objective.text = "Охота на жирафов " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 14)
            {

				label_objective.text = "Охота на буйвола " + count_temp + "/" + purpose_count;

            }


            else if (purpose_number == 15)
            {

				label_objective.text = "Охота на рыб " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 16)
            {

				label_objective.text = "Охота на кабанов " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 17)
            {

				label_objective.text = "Принести орлов";

            }

            else if (purpose_number == 18)
            {

				label_objective.text = "Охота на зверей" + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 19)
            {

				label_objective.text = "Вторжение медведя " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 20)
            {

				label_objective.text = "Добыть грибы " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 21)
            {

				label_objective.text = "Охота на диких быков " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 22)
            {

				label_objective.text = "Любимая семья " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 23)
            {

				label_objective.text = "Обучение " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 24)
            {
				label_objective.text = "убегать.";

            }

            else if (purpose_number == 25)
            {

				label_objective.text = "Охота на крокодилов " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 26)
            {

				label_objective.text = "Защити " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 27)
            {

				label_objective.text = "Убить босса псы. " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 28)
            {

				label_objective.text = "Найти свежее тело и скормить.";

            }

            else if (purpose_number == 29)
            {

				label_objective.text = "Охота на слонов " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 30)
            {

				label_objective.text = "Найти леопарда. " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 31)
            {

				label_objective.text = "Охота на людей " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 32)
            {

				label_objective.text = "Охота на людей";

            }

            else if (purpose_number == 33)
            {

				label_objective.text = "Убить черного Тигра";

            }

            else if (purpose_number == 34)
            {

				label_objective.text = "Охота на зверей " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 35)
            {

				label_objective.text = "Распылить яд на мертвых телах животных. " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 36)
            {

				label_objective.text = "Пожечь лес. " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 37)
            {

				label_objective.text = "Убить тигрицей " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 38)
            {

				label_objective.text = "Месть " + count_temp + "/" + purpose_count;

            } 

		   else if (purpose_number == 999)
		   {
				label_objective.text = "Режим мультиплеера";
		   }

		}

		// ENGLISH

		else
		{
            // English, used for every language not matched above.
            if (purpose_number == 0)
            {
				label_objective.text = "Let’s follow human";
            }
            else if (purpose_number == 1)
            {
                    label_objective.text = "Human hunting " + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 2)
            {
                    label_objective.text = "Hunt goats and eat them " + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 3)
            {
                    label_objective.text = "Wolf hunting " + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 4)
            {
                    label_objective.text = "Smells of wolves’ blood "  + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 5)
            {
                    label_objective.text = "Deer hunting " + count_temp + "/" + purpose_count;
            }
            else if (purpose_number == 6)
            {
				label_objective.text = "Fight with wolves " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 7)
            {
				label_objective.text = "Survive till the fixed time.";
                label_objective2.text = "Time: " + (int)time_value;
            }

            else if (purpose_number == 8)
            {
                    label_objective.text = "Kill the boss of the wolves. " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 9)
            {
                    label_objective.text = "A female tiger";
            }

            else if (purpose_number == 10)
            {
                    label_objective.text = "Bring the rhino to her.";
            }

            else if (purpose_number == 11)
            {


				label_objective.text = "Bring the Samoan antelope to her.";

            }

            else if (purpose_number == 12)
            {

				label_objective.text = "Happy hunting " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 13)
            {

				label_objective.text = "Giraffe hunting " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 14)
            {

				label_objective.text = "Water buffalo hunting " + count_temp + "/" + purpose_count;

            }


            else if (purpose_number == 15)
            {

				label_objective.text = "Fish hunting " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 16)
            {

				label_objective.text = "Wild pigs hunting " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 17)
            {

				label_objective.text = "Bring the Eagle to her.";

            }

            else if (purpose_number == 18)
            {

				label_objective.text = "Animals hunting" + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 19)
            {

				label_objective.text = "Invasion by a bear " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 20)
            {

				label_objective.text = "Searching for mushrooms "  + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 21)
            {

				label_objective.text = "Buffalo hunting " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 22)
            {

				label_objective.text = "My loving family "  + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 23)
            {

				label_objective.text = "Training "  + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 24)
            {
				label_objective.text = "Dream of a black tiger.";

            }

            else if (purpose_number == 25)
            {

				label_objective.text = "Crocodile hunting " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 26)
            {

				label_objective.text = "Protect. " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 27)
            {

				label_objective.text = "Crazy wild dogs " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 28)
            {

				label_objective.text = "Find fresh animal corpses and eat them";

            }

            else if (purpose_number == 29)
            {

				label_objective.text = "Elephant hunting " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 30)
            {

				label_objective.text = "Rescue the leopard. " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 31)
            {

				label_objective.text = "Human hunting " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 32)
            {

				label_objective.text = "Baby tiger";

            }

            else if (purpose_number == 33)
            {

				label_objective.text = "The dream of human";

            }

            else if (purpose_number == 34)
            {

				label_objective.text = "Animal hunting " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 35)
            {

				label_objective.text = "Poison the animal corpses. " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 36)
            {

				label_objective.text = "Set the fire in the forest. " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 37)
            {

				label_objective.text = "The female tiger " + count_temp + "/" + purpose_count;

            }

            else if (purpose_number == 38)
            {

				label_objective.text = "Revenge " + count_temp + "/" + purpose_count;

            } 
			
		   else if (purpose_number == 999)
		   {
				label_objective.text = "Multi Mode";
		   }


		}

		// Only story (0) and open (1) modes finish a mission by count; multi mode never does here.
		if (game_type == 0 || game_type == 1)
		{

			// Missions 0, 7, 9, 10, 11, 17 and 24 are never finished by this count check.
			if (purpose_number != 0 && purpose_number != 7 && purpose_number != 9 && purpose_number != 10 && 
				purpose_number != 11 && purpose_number != 17 && purpose_number != 24) 
			{
		                    
					// Example: in mission 12 the third rabbit makes TARGET 3, which is at least 3,
					// and the flag is clear, so the mission ends. Later kills find the flag set
					// and do nothing.
					if (count_temp >= purpose_count && !game_end_flag)
					{
						game_end_flag = true;
						// Missions 32 and 38 load the movie scene instead of reporting
						// Mission_Accomplished.
						if (purpose_number == 32 || purpose_number == 38) 
						{
							if (purpose_number == 32) 
							{
								// Finishing 32 stores 33 in MISSION, and also in OPEN_MISSION in
								// open mode. Finishing 38 changes neither key.
								PlayerPrefs.SetInt ("MISSION", 33);

								if (game_type == 1) 
								{
									PlayerPrefs.SetInt ("OPEN_MISSION", 33);
								}
							}


							Camera.main.SendMessage ("Move_Scene", "Life Of Black Tiger Scene Movie", SendMessageOptions.DontRequireReceiver);

						} 
						else 
						{
							// Every other counted mission reports completion to the main camera.
							Camera.main.SendMessage ("Mission_Accomplished", SendMessageOptions.DontRequireReceiver);

						}

					}

			}

		}
	}

	/// <summary>
	/// Starts or restarts the countdown. The first tick comes time_delay seconds after this call.
	/// time_value is not reset here.
	/// </summary>
	public void Start_Label_Time()
	{
		time_start_flag = true;
		time_start = Time.time;

	}

    /// <summary>
    /// Stops the countdown without reporting completion; time_value keeps its current value.
    /// </summary>
    public void End_Label_Time()
    {
		Debug.Log ("End_Label_Time");
        time_start_flag = false;

    }

	/// <summary>
	/// Ticks once per time_delay while running. For example, 180 s at one step per tick reaches 0
	/// on the 180th tick, then reports completion and stops.
	/// </summary>
	public void Label_Time()
	{
		if (time_start_flag == false) 
		{
			return;

		}

		// Each tick restarts the wait from the current frame's time, so there is at most one tick
		// per frame.
		if (Time.time >= time_start + time_delay)
        {
			time_start = Time.time;

			time_value--;

			// Clamped so the label never shows a negative time.
			if (time_value <= 0) 
			{
				time_value = 0;
			}
            
            // (int) drops the fraction. time_value moves in whole steps from 180, so the label
            // reads 180, 179, down to 0.
            label_objective2.text = "Time: " + (int)time_value;

			// Fires once: the flag is cleared in the same tick, so later frames return early.
			if (time_value == 0) 
			{
				Camera.main.SendMessage ("Mission_Accomplished", SendMessageOptions.DontRequireReceiver);

				time_start_flag = false;
			}
        }
	}

	/// <summary>
	/// Entry point for a reported kill. It bumps the species counter for the type, adds that type's
	/// points, updates mission progress and redraws the label. Codes without a branch, such as
	/// 10004, score 0 but still count toward ANIMALS_HUNTED and still reach the mission check.
	/// </summary>
	public void Hunt(int type)
	{
		// Stays 0 for codes without a branch.
		int point = 0;

		if (type == 0) 
		{
			// Each branch reads its species key into count_temp and writes it back plus one.
			// count_temp is overwritten again before purpose draws anything.
			count_temp = PlayerPrefs.GetInt("RABBIT");
			PlayerPrefs.SetInt("RABBIT", count_temp + 1);

			point = 100;
		}

		else if (type == 1) 
		{
			count_temp = PlayerPrefs.GetInt("FLUFFYSHEEP");
			PlayerPrefs.SetInt("FLUFFYSHEEP", count_temp + 1);

			point = 280;
		}

		else if (type == 2) 
		{
			count_temp = PlayerPrefs.GetInt("STAG");
			PlayerPrefs.SetInt("STAG", count_temp + 1);

			point = 300;
		}

		else if (type == 3) 
		{
			count_temp = PlayerPrefs.GetInt("GEMSBOCKANTELOPE");
			PlayerPrefs.SetInt("GEMSBOCKANTELOPE", count_temp + 1);

			point = 500;

		}

		else if (type == 4) 
		{
			count_temp = PlayerPrefs.GetInt("GIRAFFE");
			PlayerPrefs.SetInt("GIRAFFE", count_temp + 1);

			point = 800;

		}

		else if (type == 5) 
		{
			count_temp = PlayerPrefs.GetInt("CHICKEN");
			PlayerPrefs.SetInt("CHICKEN", count_temp + 1);

			point = 100;

		}

		else if (type == 6) 
		{
			count_temp = PlayerPrefs.GetInt("GOAT");
			PlayerPrefs.SetInt("GOAT", count_temp + 1);

			point = 180;

		}

		else if (type == 7) 
		{
			count_temp = PlayerPrefs.GetInt("PIG");
			PlayerPrefs.SetInt("PIG", count_temp + 1);

			point = 180;

		}

		else if (type == 8) 
		{
			count_temp = PlayerPrefs.GetInt("KUDUANTELOPE");
			PlayerPrefs.SetInt("KUDUANTELOPE", count_temp + 1);

			point = 1080;
		}

		else if (type == 9) 
		{
			count_temp = PlayerPrefs.GetInt("HORSE");
			PlayerPrefs.SetInt("HORSE", count_temp + 1);

			point = 1300;
		}

		else if (type == 10) 
		{
			count_temp = PlayerPrefs.GetInt("REDFOX");
			PlayerPrefs.SetInt("REDFOX", count_temp + 1);

			point = 100;
		}

		else if (type == 11) 
		{
			count_temp = PlayerPrefs.GetInt("WATERBUFFALO");
			PlayerPrefs.SetInt("WATERBUFFALO", count_temp + 1);

			point = 500;
		}

		else if (type == 12) 
		{
			count_temp = PlayerPrefs.GetInt("BISON");
			PlayerPrefs.SetInt("BISON", count_temp + 1);

			point = 1300;
		}

		else if (type == 13) 
		{
			count_temp = PlayerPrefs.GetInt("EAGLE");
			PlayerPrefs.SetInt("EAGLE", count_temp + 1);

			point = 800;
		}

		else if (type == 14) 
		{
			count_temp = PlayerPrefs.GetInt("CROCODILE");
			PlayerPrefs.SetInt("CROCODILE", count_temp + 1);

			point = 1800;
		}

		else if (type == 15)
	    {
			            count_temp = PlayerPrefs.GetInt("AMBERJACK");
			            PlayerPrefs.SetInt("AMBERJACK", count_temp + 1);

			            point = 300;
	    }

		else if (type == 90) 
		{
			// From 90 up, the codes skip 91 and 97, which score 0 like any other unlisted code.
			count_temp = PlayerPrefs.GetInt("BLACKTIGER");
			PlayerPrefs.SetInt("BLACKTIGER", count_temp + 1);

			point = 1800;

		}

		else if (type == 92) 
		{
			count_temp = PlayerPrefs.GetInt("BEAR");
			PlayerPrefs.SetInt("BEAR", count_temp + 1);

			point = 1800;

		}

		else if (type == 93) 
		{
			count_temp = PlayerPrefs.GetInt("LEOPARD");
			PlayerPrefs.SetInt("LEOPARD", count_temp + 1);

			point = 1800;

		}

		else if (type == 94) 
		{
			count_temp = PlayerPrefs.GetInt("BOAR");
			PlayerPrefs.SetInt("BOAR", count_temp + 1);

			point = 1800;

		}


		else if (type == 95) 
		{
			count_temp = PlayerPrefs.GetInt("TIGER");
			PlayerPrefs.SetInt("TIGER", count_temp + 1);

			point = 3800;

		}

		else if (type == 96) 
		{
			count_temp = PlayerPrefs.GetInt("RHINO");
			PlayerPrefs.SetInt("RHINO", count_temp + 1);

			point = 1800;
						
		}


		else if (type == 98) 
		{
			count_temp = PlayerPrefs.GetInt("ENEMYWOLF");
			PlayerPrefs.SetInt("ENEMYWOLF", count_temp + 1);

			point = 300;

		}

		else if (type == 99) 
		{
			count_temp = PlayerPrefs.GetInt("ENEMYWOLFBOSS");
			PlayerPrefs.SetInt("ENEMYWOLFBOSS", count_temp + 1);

			point = 800;

		}


		else if (type == 100) 
		{
			count_temp = PlayerPrefs.GetInt("ELEPHANT");
			PlayerPrefs.SetInt("ELEPHANT", count_temp + 1);

			point = 8800;

		}

		else if (type == 101) 
		{
			count_temp = PlayerPrefs.GetInt("BUNNY");
			PlayerPrefs.SetInt("BUNNY", count_temp + 1);

			point = 300;

		}

		else if (type == 1001) 
		{
			// 1001 and 1002 give points but have no species key. In the mission check, 1001 counts
			// for missions 4, 22 and 36, and 1002 for mission 20.
			point = 300;

		}


		else if (type == 1002) 
		{
			point = 800;

		}


		else if (type == 10001 || type == 10002) 
		{
			// 10001 and 10002 both add to HUMAN, but missions 30 to 32 count only 10002.
			count_temp = PlayerPrefs.GetInt("HUMAN");
			PlayerPrefs.SetInt("HUMAN", count_temp + 1);

			point = 1000;

		}

		else if (type == 10003) 
		{
			count_temp = PlayerPrefs.GetInt("DOG");
			PlayerPrefs.SetInt("DOG", count_temp + 1);

			point = 300;

		}

		// Progress is updated before purpose, so the redraw and the completion check both see the
		// new TARGET.
		Check_HuntAnimal_Mission(type);

		purpose ();

        // POINTS and ANIMALS_HUNTED are per session and zeroed by Init_Data, while the _TOTAL keys
        // keep growing across sessions. For example, a giraffe (type 4) adds 800 to both point
        // keys.
        points = PlayerPrefs.GetInt("POINTS");
        points += point;
        PlayerPrefs.SetInt("POINTS", points);
        PlayerPrefs.SetInt("POINTS_TOTAL", PlayerPrefs.GetInt("POINTS_TOTAL") + point);      
        PlayerPrefs.SetInt("ANIMALS_HUNTED", PlayerPrefs.GetInt("ANIMALS_HUNTED") + 1);      
        PlayerPrefs.SetInt("ANIMALS_HUNTED_TOTAL", PlayerPrefs.GetInt("ANIMALS_HUNTED_TOTAL") + 1);      

	}

	/// <summary>
	/// Raises TARGET by one when the kill type is one the current mission counts. A kill adds at
	/// most one, even in missions that accept several types. Missions 0, 7, 9, 10, 11, 24 and 28,
	/// and indices outside 0 to 38, count nothing.
	/// </summary>
	void Check_HuntAnimal_Mission(int animal_type)
	{
		if (purpose_number == 0) 
		{
			
		}

	    else if (purpose_number == 1) 
		{
			// Humans of either code and dogs count together toward mission 1's 5.
			if (animal_type == 10001 || animal_type == 10002 || animal_type == 10003) 
			{
				SetAdd_PlayerPrefs("TARGET");

			}

		} 

	    else if (purpose_number == 2)
         {
			if (animal_type == 1) 
			{
				SetAdd_PlayerPrefs("TARGET");

			}
				}

        else if (purpose_number == 3)
         {
			if (animal_type == 101) 
			{
				SetAdd_PlayerPrefs("TARGET");

			}

	         }

		 else if (purpose_number == 4) 
		 {
			if (animal_type == 1001) 
			{
				SetAdd_PlayerPrefs("TARGET");

			}
		 }

		  else if (purpose_number == 5)
          {
			if (animal_type == 2) 
			{
				SetAdd_PlayerPrefs("TARGET");

			}

          }

		 else if (purpose_number == 6) 
		   {
			if (animal_type == 101) 
			{
				SetAdd_PlayerPrefs("TARGET");

			}

		   }

         else if (purpose_number == 7) 
		 {

	     }

			else if (purpose_number == 8) 
             {
				// Type 100 also counts for mission 29.
				if (animal_type == 100) 
				{
					SetAdd_PlayerPrefs("TARGET");

				}

             }

			else if (purpose_number == 9) 
			{
				//목표물 없음
			}

			else if (purpose_number == 10) 
			{
				//목표물 없음

			}

			else if (purpose_number == 11) 
			{
				// 목표물 없음

			}

			else if (purpose_number == 12) 
	           {
				if (animal_type == 0) 
				{
					SetAdd_PlayerPrefs ("TARGET");

				}


		   }

			   else if (purpose_number == 13) 
			{
				if (animal_type == 4) 
				{
					SetAdd_PlayerPrefs ("TARGET");

				}

			   }

			    else if (purpose_number == 14) 
			{
				if (animal_type == 11) 
				{
					SetAdd_PlayerPrefs ("TARGET");

				}

			}


		 	else if (purpose_number == 15) 
			{
				if (animal_type == 15) 
				{
					SetAdd_PlayerPrefs ("TARGET");

				}

			}
			else if (purpose_number == 16) 
			{
				// Either type adds one toward the shared 10.
				if (animal_type == 7 || animal_type == 94) 
				{
					SetAdd_PlayerPrefs ("TARGET");

				}

			}


			else if (purpose_number == 17) 
			{
				// TARGET rises for mission 17 too, though purpose leaves 17 out of its count
				// check.
				if (animal_type == 13) 
				{
					SetAdd_PlayerPrefs ("TARGET");

				}
			}

			   else if (purpose_number == 18) 
			{
				if (animal_type == 2 || animal_type == 3 || animal_type == 8) 
				{
					SetAdd_PlayerPrefs ("TARGET");

				}

			}

				else if (purpose_number == 19) 
			{
				// In mission 19, a type 10004 kill is not counted; it sends Set_GameOver to the
				// main camera instead.
				if (animal_type == 92)
				{
					SetAdd_PlayerPrefs ("TARGET");

				}

				else if (animal_type == 10004)
				{
					Camera.main.SendMessage ("Set_GameOver", true, SendMessageOptions.DontRequireReceiver);
				}

			}

				else if (purpose_number == 20) 
			{
				if (animal_type == 1002) 
				{
					SetAdd_PlayerPrefs ("TARGET");

				}
			}

				else if (purpose_number == 21) 
			{
				if (animal_type == 12) 
				{
					SetAdd_PlayerPrefs ("TARGET");

				}

			}

				else if (purpose_number == 22) 
			{
				// 1001 counts for missions 4, 22 and 36.
				if (animal_type == 1001) 
				{
					SetAdd_PlayerPrefs ("TARGET");

				}
			}

				else if (purpose_number == 23) 
			{
				if (animal_type == 5) 
				{
					SetAdd_PlayerPrefs ("TARGET");

				}

			}

               else if (purpose_number == 24) 
            {
		
              
            }

				else if (purpose_number == 25) 
			{
				if (animal_type == 14) 
				{
					SetAdd_PlayerPrefs ("TARGET");

				}
			}

				else if (purpose_number == 26) 
			{
				if (animal_type == 98) 
				{
					SetAdd_PlayerPrefs ("TARGET");

				}

			}

				else if (purpose_number == 27) 
			{
				if (animal_type == 99) 
				{
					SetAdd_PlayerPrefs ("TARGET");

				}

			}

				else if (purpose_number == 28) 
			{
			
				

			}

				else if (purpose_number == 29) 
			{
				if (animal_type == 100) 
				{
					SetAdd_PlayerPrefs ("TARGET");

				}
			}

				else if (purpose_number == 30) 
			{
				// Missions 30, 31 and 32 all count only type 10002, not 10001.
				if (animal_type == 10002)
				{
					SetAdd_PlayerPrefs ("TARGET");

				}

			}

				else if (purpose_number == 31) 
			{
				if (animal_type == 10002) 
				{
					SetAdd_PlayerPrefs ("TARGET");

				}
			}

				else if (purpose_number == 32) 
			{
				if (animal_type == 10002) 
				{
					SetAdd_PlayerPrefs ("TARGET");

				}
			}

				else if (purpose_number == 33) 
			{
				if (animal_type == 90) 
				{
					SetAdd_PlayerPrefs ("TARGET");

				}

			}

				else if (purpose_number == 34) 
			{
				// Three types are accepted, and each kill still adds only one.
				if (animal_type == 0 || animal_type == 3 || animal_type == 92) 
				{
					SetAdd_PlayerPrefs ("TARGET");

				}


			}

				else if (purpose_number == 35) 
			{
				if (animal_type == 92 || animal_type == 3 || animal_type == 4) 
				{
					SetAdd_PlayerPrefs ("TARGET");

				}


			}

				else if (purpose_number == 36) 
			{
				if (animal_type == 1001) 
				{
					SetAdd_PlayerPrefs ("TARGET");

				}


			}

				else if (purpose_number == 37) 
			{
				if (animal_type == 10004) 
				{
					SetAdd_PlayerPrefs ("TARGET");

				}

			}

				else if (purpose_number == 38) 
			{
				// Mission 38 counts type 90, as mission 33 does.
				if (animal_type == 90) 
				{
					SetAdd_PlayerPrefs ("TARGET");

				}

			}
	}


	/// <summary>
	/// Increments an int pref. PlayerPrefs.GetInt gives 0 for a missing key, so the first call
	/// stores 1. The old value is left in count_temp.
	/// </summary>
	void SetAdd_PlayerPrefs(string name)
	{
		count_temp = PlayerPrefs.GetInt (name);
		PlayerPrefs.SetInt (name, count_temp + 1);
	}

	/// <summary>
	/// Zeroes only the per-session keys; the _TOTAL keys and species counters are kept.
	/// </summary>
	void Init_Data()
	{
		PlayerPrefs.SetInt ("TARGET", 0);
		PlayerPrefs.SetInt ("POINTS", 0);
		PlayerPrefs.SetInt ("ANIMALS_HUNTED", 0);

	}

	/// <summary>
	/// Tags every CharacterController object whose name matches exactly; Unity names an
	/// instantiated Rabbit prefab Rabbit(Clone). FindObjectsOfType returns only active objects
	/// present at call time.
	/// </summary>
	void Search_Target_Animal(string name)
	{

		CharacterController[] _controllers = FindObjectsOfType<CharacterController>();
	
		foreach (CharacterController controller in _controllers) 
		{
			if (controller.name == name) 
			{
				controller.tag = "Target";
			}

		}
	}

	/// <summary>
	/// Same exact-name tagging, over objects with Attack_Animal_AI.
	/// </summary>
	void Search_Target_Animal2(string name)
	{
		Attack_Animal_AI[] _animals = FindObjectsOfType<Attack_Animal_AI>();

		foreach (Attack_Animal_AI animal in _animals) 
		{
			if (animal.name == name) 
			{
				animal.tag = "Target";
			}

		}
	}



	void Search_CheckForPlayers()
	{
	}

	/// <summary>
	/// Waits 0.1 s before searching, so objects that appear within that delay are included;
	/// anything spawned later stays untagged.
	/// </summary>
	IEnumerator Search_Target(string name, int type)
	{
		yield return new WaitForSeconds(0.1f);

		_Search_Target (name, type);

	}

	/// <summary>
	/// type 0 searches CharacterController objects, and any other value searches Attack_Animal_AI
	/// objects.
	/// </summary>
	void _Search_Target(string name, int type)
	{
        if (type == 0)
        {
            Search_Target_Animal(name);
        }

        else
        {
            Search_Target_Animal2(name);
        }
		
		Search_CheckForPlayers ();

	}

    void SetTarget(GameObject _player)
    {
        player = _player;
    }
}
