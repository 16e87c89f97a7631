// Group K: offline story menu, briefing, loading, mission play, result, story text.
using UnityEngine;
using Xunit;

public class OfflineStoryTests
{
	/// <summary>
	/// Prefix shared by every story scene name below.
	/// </summary>
	const string S = SceneTable.Story;

	/// <summary>
	/// Text of the UILabel on the named object; it throws if no object has that name.
	/// </summary>
	static string Label(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }

	[Fact]
	public void Menu_briefing_and_loading_reach_the_missions_map()
	{
		Play.Start(S + "Main2", ("MISSION", 3), ("LANGUAGE", "Korean"));
		// The life-story button sets GAME_TYPE to 0 and opens the briefing, and its title is
		// checked in Korean because LANGUAGE is Korean.
		Play.Do("click Button_LifeStory");
		Assert.Equal(0, PlayerPrefs.GetInt("GAME_TYPE"));
		Assert.Equal("Scene Mission", Play.Scene);
		Assert.Equal("늑대사냥", Label("title"));
		// At 2.9 s after closing the briefing the loading scene is up, and half a second later
		// mission 3 has reached Forest 0.
		Play.Do("click MissionButton_Close", "wait 2.9");
		Assert.Equal(S + "Loading", Play.Scene);
		Play.Do("wait 0.5");
		Assert.Equal(S + "Forest 0", Play.Scene);

		// OPEN_MISSION 9 with the open-mission button plays mission 9, which loads Forest 3
		// instead.
		Play.Start(S + "Main2", ("OPEN_MISSION", 9));
		Play.Do("click Button_Open_Mission", "click MissionButton_Close", "wait 3.5");
		Assert.Equal(9, PlayerPrefs.GetInt("PLAY_MISSION"));
		Assert.Equal(S + "Forest 3", Play.Scene);
	}

	[Fact]
	public void Hunting_the_targets_accomplishes_the_mission_and_unlocks_the_next()
	{
		Play.Start(S + "Snow", ("MISSION", 1), ("PLAY_MISSION", 1));
		Play.Do("wait 0.2");
		// Mission 1 puts the player at (100, 0, 0) and tags both the man and the dog as targets.
		Assert.Equal(new Vector3(100, 0, 0), GameObject.FindWithTag("Player").transform.position);
		Assert.Equal("Target", GameObject.Find("adult_Man_0(Clone)").tag);
		Assert.Equal("Target", GameObject.Find("dog(Clone)").tag);
		// One attack at 2 s hunts all five targets: TARGET and ANIMALS_HUNTED reach 5, POINTS
		// reaches 4300, PLAYEDTIME stops at 2 and player control is taken away.
		Play.Do("wait 2", "click AttackON");
		Assert.Equal(5, PlayerPrefs.GetInt("TARGET"));
		Assert.Equal(4300, PlayerPrefs.GetInt("POINTS"));
		Assert.Equal(5, PlayerPrefs.GetInt("ANIMALS_HUNTED"));
		Assert.True(GameObject.Find("Label Mission Accomplished/MissionAccomplished_Button_Next").activeSelf);
		Assert.False(GameObject.FindWithTag("Player").GetComponent<ThirdPersonController2>().isControllable);
		Assert.Equal(2, PlayerPrefs.GetInt("PLAYEDTIME"));

		// A later hunt neither accomplishes the mission again nor lets the spawners refill.
		Play.Do("wait 20");
		// Hunt is sent to Info by hand 20 s after the mission ended. PLAYEDTIME must stay 2 and no
		// new man clone may appear.
		GameObject.Find("Info").SendMessage("Hunt", 10001);
		Assert.Equal(2, PlayerPrefs.GetInt("PLAYEDTIME"));
		Assert.Null(GameObject.Find("adult_Man_0(Clone)"));

		Play.Do("click MissionAccomplished_Button_Next");
		Assert.Equal(S + "Game Result", Play.Scene);
		Assert.Equal("MISSION SUCCESS", Label("title"));
		// The result screen formats PLAYEDTIME 2 as minutes and seconds, and MISSION has moved
		// from 1 to 2.
		Assert.Contains("0 MINS     2 SEC", Label("content_played_time"));
		Assert.Equal(2, PlayerPrefs.GetInt("MISSION"));
		Play.Do("click Button_Next");
		Assert.Equal(S + "Mission", Play.Scene);
		// The mission left no network flag behind: the next briefing loads the next map, not the network test.
		Play.Do("click MissionButton_Close", "wait 3.5");
		Assert.Equal(S + "Forest 0", Play.Scene);
	}

	[Fact]
	public void Two_sheep_accomplish_mission_2()
	{
		Play.Start(S + "Forest 0", ("MISSION", 2), ("PLAY_MISSION", 2));
		Play.Do("wait 2", "click AttackON");
		// The first sheep dies at once. The spawner puts out a second within 16.5 s, and killing
		// it brings the objective to 2/2.
		GameObject.Find("FluffySheep(Clone)").SendMessage("Damage", 1);
		Play.Do("wait 16.5");
		GameObject.Find("FluffySheep(Clone)").SendMessage("Damage", 1);
		Assert.EndsWith("2/2", Play.Find<NewInfo>().label_objective.text);
		Play.Do("click MissionAccomplished_Button_Next");
		Assert.Equal("MISSION SUCCESS", Label("title"));
		Assert.Equal(3, PlayerPrefs.GetInt("MISSION"));
	}

	[Fact]
	public void The_hidden_Next_of_a_mission_just_started_cant_be_tapped()
	{
		// A MISSION_RESULT of 1 left from earlier must not let a click on the still-hidden Next
		// leave Forest 0 or advance MISSION.
		Play.Start(S + "Forest 0", ("MISSION", 2), ("PLAY_MISSION", 2), ("MISSION_RESULT", 1)); // mission 1's result left behind
		Play.Do("wait 1", "click MissionAccomplished_Button_Next", "wait 1");
		Assert.Equal(S + "Forest 0", Play.Scene);
		Assert.Equal(2, PlayerPrefs.GetInt("MISSION"));
	}

	[Fact]
	public void Leaving_Ice_Valley_starts_mission_1()
	{
		Play.Start(S + "Ice Valley");
		// Holding the stick fully right for 2 s walks out of Ice Valley into Snow and sets MISSION
		// to 1.
		Play.Do("stick 1 0.01", "wait 2");
		Assert.Equal(S + "Snow", Play.Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("MISSION"));
	}

	[Fact]
	public void Standing_on_the_mushroom_accomplishes_mission_20()
	{
		Play.Start(S + "Forest 3", ("MISSION", 20), ("PLAY_MISSION", 20));
		// The mushroom goal is not met at 2.9 s but is met by 3.2 s. By then the mana regeneration
		// effect is gone and Next is showing.
		Play.Do("wait 2.9");
		Assert.Equal(0, PlayerPrefs.GetInt("TARGET"));
		Play.Do("wait 0.3");
		Assert.Equal(1, PlayerPrefs.GetInt("TARGET"));
		Assert.Null(Play.Find<ManaRegenaerationEffect>());
		Assert.True(GameObject.Find("Label Mission Accomplished/MissionAccomplished_Button_Next").activeSelf);
	}

	[Fact]
	public void Game_over_shows_failure_and_retry()
	{
		// Mission 7 is a timer mission: its time running out after the player's death accomplishes nothing.
		Play.Start(S + "Forest 0", ("MISSION", 7), ("PLAY_MISSION", 7), ("MISSION_RESULT", 1));
		// The player is dead within 15 s and the game-over panel is up.
		Play.Do("wait 15");
		Assert.Null(Play.Find<ThirdPersonController2>());
		Assert.True(GameObject.Find("gameOver").activeSelf);
		// After 170 s more the timer reads 0 but Next stays hidden. The click still leads to
		// MISSION FAILED with retry and no next, and MISSION stays 7.
		Play.Do("wait 170");
		Assert.Equal("Time: 0", Play.Find<NewInfo>().label_objective2.text);
		Assert.False(Play.Find<Label_Mission_Accomplished>().button_next.activeSelf);
		Play.Do("click MissionAccomplished_Button_Next");
		Assert.Equal("MISSION FAILED", Label("title"));
		Assert.NotNull(GameObject.Find("button_retry"));
		Assert.Null(GameObject.Find("button_next"));
		Assert.Equal(7, PlayerPrefs.GetInt("MISSION"));
	}

	[Fact]
	public void Story_text_ending_and_cards_move_on()
	{
		Play.Start(S + "Text", ("MISSION", 0), ("STEP", 0));
		// Step 0 opens with Next hidden. At 13.1 s Next sets STEP to 1 and opens Movie, which
		// returns to Text after 8.1 s. The following Next resets STEP to 0 and goes to Loading.
		Assert.StartsWith("Born as a black tiger", Play.Find<Scene_Text>().label.text);
		Assert.False(Play.Find<Scene_Text>().button_next.activeSelf);
		Play.Do("wait 13.1", "click Button_Next");
		Assert.Equal(1, PlayerPrefs.GetInt("STEP"));
		Assert.Equal(S + "Movie", Play.Scene);
		Assert.Equal("You have a strong spirit.", Label("label_0"));
		Play.Do("wait 8.1");
		Assert.Equal(S + "Text", Play.Scene);
		Play.Do("wait 10", "click Button_Next");
		Assert.Equal(0, PlayerPrefs.GetInt("STEP"));
		Assert.Equal(S + "Loading", Play.Scene);

		Play.Start(S + "End", ("LANGUAGE", "Korean"));
		// The ending text starts with a red colour tag because LANGUAGE is Korean.
		Assert.StartsWith("[FF0000]떠돌이 늑대", Play.Find<End>().label.text);
		Play.Do("click Button_Next"); // hidden for its first 3 s
		Assert.Equal(S + "End", Play.Scene);
		// After 3.1 s Next is live and leads to Main.
		Play.Do("wait 3.1", "click Button_Next");
		Assert.Equal("Main", Play.Scene);
	}

	[Fact]
	public void A_killing_hit_on_an_animal_that_never_found_a_player_still_kills_it()
	{
		Play.Start(S + "Forest 0", ("MISSION", 2), ("PLAY_MISSION", 2));
		Play.Do("wait 1");
		Object.Destroy(GameObject.FindWithTag("Player")); // the player gone: no Player-tagged object left
		Play.Do("wait 0.1");
		GameObject.Find("FluffySheep(Clone)").SendMessage("Damage", 1);
		Play.Do("wait 18"); // the spawner's next sheep finds no player, so its target stays null
		// This is the sheep spawned after the player was destroyed, so it never had a target. One
		// Damage must still remove it, and FLUFFYSHEEP must count both kills.
		var sheep = GameObject.Find("FluffySheep(Clone)");
		sheep.SendMessage("Damage", 1);
		Play.Do("wait 0.1");
		Assert.False(sheep);
		Assert.Equal(2, PlayerPrefs.GetInt("FLUFFYSHEEP"));
	}

	[Fact]
	public void The_menu_sets_the_animal_defaults_on_the_first_run_only()
	{
		Play.Start(S + "Main2");
		// A fresh run sets the focus to 1 and the attack to 18.
		Assert.Equal(1, PlayerPrefs.GetInt("SELECT_ANIMALS_FOCUS"));
		Assert.Equal(18, PlayerPrefs.GetInt("SELECT_ANIMAL_CUR_ATTACK"));
		PlayerPrefs.SetInt("SELECT_ANIMALS_FOCUS", 3);
		PlayerPrefs.SetInt("SELECT_ANIMAL_CUR_ATTACK", 5);
		// Reloading Main2 keeps the values 3 and 5 set just above, so the defaults apply only
		// while the keys are unset.
		Play.Do("click Move_Scene " + S + "Main2", "wait 0.1");
		Assert.Equal(3, PlayerPrefs.GetInt("SELECT_ANIMALS_FOCUS"));
		Assert.Equal(5, PlayerPrefs.GetInt("SELECT_ANIMAL_CUR_ATTACK"));
	}
}
