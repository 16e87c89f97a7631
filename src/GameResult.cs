/*
 * Shows the result screen after a mission, reading the outcome, mission number, game type and
 * statistics from PlayerPrefs. A success hides retry and unlocks the next mission for game types 0
 * and 1; a failure hides next. Button_Next and Button_Main send the chosen scene name to the main
 * camera's Move_Scene receiver, and Button_Next uses the values Set_Result stored, so Start must
 * have run first.
 */
using UnityEngine;

public class GameResult : MonoBehaviour
{
    public UILabel title;

    public UILabel content_played_time;
    public UILabel content_points;
    public UILabel content_animal_hunted;

    public UILabel content_points_total;
    public UILabel content_animal_hunted_total;

    public GameObject button_retry;
    public GameObject button_next;

	/// <summary>
	/// Copied from PlayerPrefs in Set_Result so that Button_Next can choose a scene later.
	/// </summary>
	int mission_result;
	int mission;
	int game_type;

    void Start()
    {
        Set_Result();
    }

    void Set_Result()
    {
		mission_result = PlayerPrefs.GetInt("MISSION_RESULT");
		mission = PlayerPrefs.GetInt("PLAY_MISSION");
		game_type = PlayerPrefs.GetInt("GAME_TYPE");
		Debug.Log("game_type: " + game_type);
        Debug.Log("PLAY_MISSION: " + mission);
        // Any positive MISSION_RESULT counts as success.
        if (mission_result > 0)
        {
            title.text = "MISSION SUCCESS";
            button_retry.SetActive(false);
			// For game type 0, MISSION is set to the next mission, including when replaying an
			// earlier one; no mission is unlocked once the mission is 38 or higher.
			if(game_type == 0 && mission < 38)
			{
				PlayerPrefs.SetInt ("MISSION", mission + 1);
			}
			else if(game_type == 1 && mission < 38)
			{
				// For game type 1, MISSION only ever rises, while OPEN_MISSION always records the
				// mission after the one just played.
				if(mission >= PlayerPrefs.GetInt("MISSION"))
				{
					PlayerPrefs.SetInt ("MISSION", mission + 1);
				}
				PlayerPrefs.SetInt ("OPEN_MISSION", mission + 1);
			}

            Debug.Log("Set_Result: " + PlayerPrefs.GetInt("MISSION"));
        }
        else
        {
            title.text = "MISSION FAILED";
            button_next.SetActive(false);
        }

        int time = PlayerPrefs.GetInt("PLAYEDTIME");
        // Splits seconds into hours, minutes and seconds; for example, 3725 gives 1 hour, 2
        // minutes and 5 seconds.
        int hour = time / 3600;
        int temp_time = time % 3600;
        int min = temp_time / 60;
        int sec = temp_time % 60;

        content_played_time.text = "PLAYED TIME:                        " + hour + " HRS     " + min + " MINS     " + sec + " SEC";
        content_points.text = "POINTS PENALIZED:                   " + PlayerPrefs.GetInt("POINTS");
        content_animal_hunted.text = "ANIMALS HUNTED:                    " + PlayerPrefs.GetInt("ANIMALS_HUNTED");

        content_points_total.text = "TOTAL POINTS:                     " + PlayerPrefs.GetInt("POINTS_TOTAL");
        content_animal_hunted_total.text = "TOTAL ANIMALS HUNTED:     " + PlayerPrefs.GetInt("ANIMALS_HUNTED_TOTAL");
    }

    /// <summary>
    /// 다음 버튼은 미션 결과에 따라 다음 장면으로 이동
    /// </summary>
    public void Button_Next()
    {
        Debug.Log("game_type: " + game_type);

		// After a success, missions 7, 25, 27, 30 and 31 lead to the movie scene and 21 to the
		// text scene; any other mission, or a failure, goes back to the mission list of its game
		// type, and other game types move nowhere.
		if(mission_result > 0)
		{
				//7, 25, 27, 30, 31 : mission영화보기
				//21 : mission문자보기
				//나머지 : select미션선택으로 이동
				if(mission == 7 || mission == 25 || mission == 27 || mission == 30 || mission == 31)
				{
						Camera.main.SendMessage("Move_Scene", "Life Of Black Tiger Scene Movie", SendMessageOptions.DontRequireReceiver);
				}
				else if(mission == 21)
				{
						Camera.main.SendMessage("Move_Scene", "Life Of Black Tiger Scene Text", SendMessageOptions.DontRequireReceiver);
				}
				else if(game_type == 0)
				{
						Camera.main.SendMessage("Move_Scene", "Life Of Black Tiger Scene Mission", SendMessageOptions.DontRequireReceiver);
				}
				else if(game_type == 1)
				{
						Camera.main.SendMessage("Move_Scene", "Life Of Black Tiger Scene Open Mission", SendMessageOptions.DontRequireReceiver);
				}
		}
		else
		{
				if(game_type == 0)
				{
						Camera.main.SendMessage("Move_Scene", "Life Of Black Tiger Scene Mission", SendMessageOptions.DontRequireReceiver);
				}
				else if(game_type == 1)
				{
						Camera.main.SendMessage("Move_Scene", "Life Of Black Tiger Scene Open Mission", SendMessageOptions.DontRequireReceiver);
				}
		}

    }

    /// <summary>
    /// 메인화면
    /// </summary>
    public void Button_Main()
    {
		Camera.main.SendMessage("Move_Scene", "Life Of Black Tiger Scene Main2", SendMessageOptions.DontRequireReceiver);
    }

}
