// Group M: offline tutorial, hunt-list areas, animal viewer.
using UnityEngine;
using Xunit;

public class OfflineTutorialTests
{
	/// <summary>
	/// Reads Scene_Tutorial's private instance field "step" by reflection. It throws if there is no
	/// Scene_Tutorial or the field is renamed.
	/// </summary>
	static int Step() { return (int)typeof(Scene_Tutorial).GetField("step", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Play.Find<Scene_Tutorial>()); }

	[Fact]
	public void Tutorial_steps_through_to_mission_accomplished()
	{
		Play.Start("Scene Tutorial");
		var tutorial = Play.Find<Scene_Tutorial>();
		// Closing the objective and holding the stick for 1.2 s reaches step 1 and shows the move
		// hint.
		Play.Do("click Button_Objective_Close", "stick 0.5 0.5", "wait 1.2");
		Assert.Equal(1, Step());
		Assert.True(tutorial.texture_Move.enabled);
		// A drag from (100, 100) leaves the step at 1. The drags at (320, 360) and (960, 360) take
		// it to 3 and show the attack button.
		Play.Do("drag 100 100 0.7");
		Assert.Equal(1, Step());
		Play.Do("drag 320 360 0.7", "drag 960 360 0.7");
		Assert.Equal(3, Step());
		Assert.True(tutorial.button_Attack.activeSelf);
		// An attack plus a small stick reaches step 4, and a full stick for 0.2 s reaches step 6
		// with the dog gone.
		Play.Do("click AttackON", "stick 0.4 0.4", "wait 0.3");
		Assert.Equal(4, Step());
		Play.Do("stick 1 1", "wait 0.2", "stick 0 0");
		Assert.Equal(6, Step());
		Assert.Null(GameObject.Find("dog(Clone)"));
		// After 18 s a dog clone has spawned again.
		Play.Do("wait 18");
		Assert.NotNull(GameObject.Find("dog(Clone)"));
		// Killing the animals beside the player leaves a body under it: eating it heals and ends the tutorial.
		var player = Play.Find<ThirdPersonController2>();
		// With hp set to 50, one attack kills the animals at hand. Eating the body raises hp to
		// 60, the mission ends, control is taken away and the attack button is hidden.
		player.hp = 50;
		Play.Do("click AttackON", "wait 0.1");
		Assert.Equal(60, player.hp);
		Assert.True(Play.Find<Label_Mission_Accomplished>().button_next.activeSelf);
		Assert.False(Play.Find<ThirdPersonController2>().isControllable);
		Assert.False(tutorial.button_Attack.activeSelf);
	}

	[Fact]
	public void Hunt_list_counts_the_current_animal_and_moves_through_the_areas()
	{
		// The Resolution scene moves straight on to the Main area.
		Play.Start("Resolution");
		Assert.Equal("Life Of Leopard Main", Play.Scene);
		var info = Play.Find<Info>();
		// With HUNTLIST at 1 the first objective is two rabbits.
		Assert.Equal("Hunt Rabbit 0/2", info.objectives_animal_info.text);
		Assert.Equal(1, PlayerPrefs.GetInt("HUNTLIST"));
		Play.Do("click ObjectivesClose", "click GamePausedOpen");
		Assert.True(info.gamePaused.activeSelf);
		Play.Do("click HunterListOpen");
		Assert.True(info.huntList.activeSelf);
		Assert.False(info.gamePaused.activeSelf);
		Assert.StartsWith("RABBIT: 0 / 2", info.label_huntList.text);
		// One attack hunts both rabbits. RABBIT reaches 2, RABBIT_DREAMLAND and
		// SUB_MISSION_DATA_CUR reach 1, POINT reaches 260, and the sheep become the next targets.
		Play.Do("click HunterListClose", "wait 1", "click AttackON");
		Assert.Equal(2, PlayerPrefs.GetInt("RABBIT"));
		Assert.Equal(1, PlayerPrefs.GetInt("RABBIT_DREAMLAND"));
		Assert.Equal(1, PlayerPrefs.GetInt("SUB_MISSION_DATA_CUR"));
		Assert.Equal(260, PlayerPrefs.GetInt("POINT"));
		Assert.True(info.sub_mission_accomplished.activeSelf);
		Assert.Equal("Target", GameObject.Find("FluffySheep0").tag);
		Play.Do("click SubMissionAccomplished_Close");
		Assert.Equal("Hunt Fluffy Sheep 0/2", info.objectives_animal_info.text);
		// NextArea loads Story 1 and resets RABBIT to 0 for the new area.
		Play.Do("click NextArea");
		Assert.Equal("Life Of Leopard Story 1", Play.Scene);
		Assert.Equal(0, PlayerPrefs.GetInt("RABBIT"));

		// At HUNTLIST 4 one hunt clears the whole area and sets ALLCLEAR_4. NextArea then goes to
		// DreamLand with GAME_TYPE 1.
		Play.Start("Life Of Leopard Story 4", ("HUNTLIST", 4));
		Play.Do("click ObjectivesClose", "wait 1", "click AttackON");
		Assert.True(Play.Find<Info>().mission_accomplished.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("ALLCLEAR_4"));
		Play.Do("click NextArea");
		Assert.Equal("Life Of Leopard DreamLand", Play.Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("GAME_TYPE"));
	}

	[Fact]
	public void DreamLand_hunts_save_points()
	{
		// In DreamLand the same hunt adds 260 points but leaves the RABBIT count at 0.
		Play.Start("Life Of Leopard DreamLand", ("GAME_TYPE", 1));
		Play.Do("wait 1", "click AttackON");
		Assert.Equal(260, PlayerPrefs.GetInt("POINT"));
		Assert.Equal(0, PlayerPrefs.GetInt("RABBIT"));
	}

	[Fact]
	public void Animal_viewer_steps_and_turns_the_camera()
	{
		Play.Start("Scene Open Hunt Animals", ("OPEN_HUNT_ANIMAL_CUR", 3));
		var cam = Play.Find<CameraMove>();
		var viewer = Play.Find<Scene_Open_Hunt_Animals>();
		Assert.Same(viewer.animals[3], cam.target);
		// The index wraps in both directions: Right from 3 gives 0, and Left twice from 0 gives 2.
		// The camera target follows the index each time.
		Play.Do("click Button_Right");
		Assert.Equal(0, PlayerPrefs.GetInt("OPEN_HUNT_ANIMAL_CUR"));
		Play.Do("click Button_Left", "click Button_Left");
		Assert.Equal(2, PlayerPrefs.GetInt("OPEN_HUNT_ANIMAL_CUR"));
		Assert.Same(viewer.animals[2], cam.target);
		// Three seconds are enough for the camera to come within 10.5 units of the new target.
		Play.Do("wait 3");
		Assert.True((cam.transform.position - viewer.animals[2].position).magnitude < 10.5f);
		Play.Do("click Button_Next");
		Assert.Equal("Scene Animals", Play.Scene);
	}

	[Fact]
	public void A_restart_after_the_area_s_last_sub_mission_shows_it_accomplished()
	{
		// the saves left by clearing the first area's five sub-missions, before Next was pressed
		Play.Start("Resolution", ("HUNTLIST", 1), ("SUB_MISSION_DATA_CUR", 5), ("ALLCLEAR_0", 1));
		var info = Play.Find<Info>();
		// With the area's save showing five sub-missions and ALLCLEAR_0, the restart opens on the
		// accomplished panel instead of the objectives.
		Assert.True(info.mission_accomplished.activeSelf);
		Assert.False(info.objectives.activeSelf);
		Play.Do("click NextArea");
		Assert.Equal("Life Of Leopard Story 1", Play.Scene);
	}
}
