// Group A: scene changes, boot, online main menu, bloodline choice, online tutorial.
using UnityEngine;
using Xunit;

/// <summary>
/// Drives scenes through Play.Start with optional (key, value) prefs, Play.Do clicks and waits, and
/// Engine.Frame. Each test then checks the scene now loaded and the values saved in PlayerPrefs and
/// EncryptedPlayerPrefs.
/// </summary>
public class BootAndMenuTests
{
	[Fact]
	public void Move_Scene_records_the_scenes_and_loads_at_the_end_of_the_frame()
	{
		Play.Start("WolfOnline_Main");
		Camera.main.SendMessage("Move_Scene", "WolfOnline_Option");
		// Move_Scene only records the two names; the old scene stays loaded until a frame has run.
		Assert.Equal("WolfOnline_Main", Play.Scene);
		Assert.Equal("WolfOnline_Main", PlayerPrefs.GetString("MOVE_SCENE_PREV"));
		Assert.Equal("WolfOnline_Option", PlayerPrefs.GetString("MOVE_SCENE"));
		Engine.Frame();
		Assert.Equal("WolfOnline_Option", Play.Scene);
	}

	[Fact]
	public void Boot_scenes_move_on()
	{
		Play.Start("Main_Loading");
		// The 4.5 s and then 1 s waits bracket the switch: the loading scene is still there at 4.5
		// s and has moved on by 5.5 s.
		Play.Do("wait 4.5");
		Assert.Equal("Main_Loading", Play.Scene);
		Play.Do("wait 1");
		Assert.Equal("WolfOnline_Main", Play.Scene);

		Play.Start("Default");
		Assert.Equal("Life Of Black Tiger Scene Main2", Play.Scene);

		Play.Start("Intro_1");
		var next = GameObject.Find("button_next");
		// The next button does not exist at start; it has been created by the time 3.1 s have
		// passed.
		Assert.Null(next);
		Play.Do("wait 3.1");
		Assert.NotNull(GameObject.Find("button_next"));
		Play.Do("click Button_Next");
		Assert.Equal(1, PlayerPrefs.GetInt("INTRO_PLAY"));
		Assert.Equal("Main", Play.Scene);
	}

	[Theory]
	[InlineData("Button_Hunting", "WolfOnline_Select_Wolf")]
	[InlineData("Button_Option", "WolfOnline_Option")]
	[InlineData("Button_Point_Shop", "WolfOnline_Shop_Point")]
	public void Main_menu_buttons_open_their_scenes(string button, string scene)
	{
		Play.Start("WolfOnline_Main");
		Play.Do("click " + button);
		Assert.Equal(scene, Play.Scene);
	}

	[Fact]
	public void Main_menu_shows_the_language_label_and_maybe_the_best_player_popup()
	{
		bool popupSeen = false;
		// The popup shows only for some random seeds, so up to 20 seeds are tried until one shows
		// it. The label check afterwards reads the last scene started.
		for (int seed = 0; seed < 20 && !popupSeen; seed++)
		{
			UnityEngine.Random.seed = seed;
			Play.Language = SystemLanguage.French;
			// With PLAYER_ASSIST_0 set to 10, the popup is expected to copy 10 into
			// PLAYER_ASSIST_TEMP.
			Play.Start("WolfOnline_Main", ("PLAYER_ASSIST_0", 10));
			var popup = Play.Find<Popup_Best_Player>();
			if (popup != null)
			{
				popupSeen = true;
				Assert.Same(HUDRoot_Popup.go.transform, popup.transform.parent);
				Assert.Equal(10, EncryptedPlayerPrefs.GetInt("PLAYER_ASSIST_TEMP"));
			}
		}
		Assert.True(popupSeen);
		Assert.StartsWith("Ajouter des amis", Play.Find<WolfOnline_Main>().label.text);
	}

	[Fact]
	public void Bloodline_and_server_choice_saves_and_routes()
	{
		Play.Start("WolfOnline_Select_Wolf");
		Play.Do("click Select_Snow_Wolf", "click Button_Server_Local", "click Button_Ok");
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("WOLF_BLOOD"));
		Assert.Equal("Player_1", EncryptedPlayerPrefs.GetString("USER_WOLF_LAYER"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("SERVER_SELECTED"));
		Assert.Equal("Unnamed", EncryptedPlayerPrefs.GetString("USER_ID"));
		Assert.Equal("WolfOnline_Tutorial", Play.Scene);

		// Once the first-time flag is set, OK skips the tutorial and goes straight to the chosen
		// bloodline's map.
		Play.Start("WolfOnline_Select_Wolf", ("WOLFONLINE_SELECT_WOLF_FIRST_FLAG", 1));
		Play.Do("click Select_Wild_Wolf", "click Button_Ok");
		Assert.Equal("WolfOnline_Map_Wild", Play.Scene);

		Play.Start("WolfOnline_Select_Wolf");
		Play.Do("click Button_Back");
		Assert.Equal("WolfOnline_Main", Play.Scene);
	}

	[Fact]
	public void Online_tutorial_steps_through_its_panels_to_the_bloodline_map()
	{
		Play.Start("WolfOnline_Tutorial", ("WOLF_BLOOD", 1));
		// Eight touches reach the last panel without leaving the scene. The ninth sets the flag
		// and opens the snow map, which matches WOLF_BLOOD 1.
		for (int i = 0; i < 8; i++) Play.Do("click Button_Touch_Screen");
		Assert.Equal("WolfOnline_Tutorial", Play.Scene);
		Assert.Equal("The tutorial will end. Meet your wolf friends now.", Play.Find<WolfOnline_Tutorial>().label.text);
		Play.Do("click Button_Touch_Screen");
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("WOLFONLINE_SELECT_WOLF_FIRST_FLAG"));
		Assert.Equal("WolfOnline_Map_Snow", Play.Scene);
	}
}
