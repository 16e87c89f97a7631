// Group D: boss select, the raid on a boss map and its result, the hearts of the cleared bosses, map travel.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Covers boss select, boss-map raids and their results, the boss-heart scene and town map travel;
/// each test begins from a fresh engine through Play.Start or BossAiTests.Raid.
/// </summary>
public class RaidTests
{
	[Fact]
	public void Picking_a_hellgate_and_a_boss_then_hunting_loads_its_map()
	{
		// Slot 0's grade is preset to 4, and with it the wyvern picked on hellgate 2 shows the
		// lock and the 'Limited Level 35' label, so hunting is not offered.
		Play.Start("4Force Online Select Boss", ("START_CHARACTER", 1), ("PLAYER_GRADE_0", 4));
		var s = Play.Find<Scene_Select_Boss>();
		// Next followed by two Prevs steps through the boss carousel; after them the saved raid
		// boss is 'wyvern'.
		Play.Do("click Button_Hellgate_2", "click Create_Character_Next", "click Create_Character_Prev", "click Create_Character_Prev");
		Assert.Equal("wyvern", PlayerPrefs.GetString("LOAD_RAID_BOSS"));
		Assert.True(s.button_lock.activeSelf);
		Assert.Equal("Limited Level 35", s.label_limited_level.text);
		Play.Do("click Button_Hunting"); // the hidden button can't be tapped
		Assert.Equal("4Force Online Select Boss", Play.Scene);
		// Hellgate 1 with one Next gives a boss this slot may hunt; Button_Play then shows the
		// hunting button and plays the boss model's attack1, which is back to idle about a second
		// later.
		Play.Do("click Button_Hellgate_1", "click Create_Character_Next", "wait 0.1", "click Button_Play", "wait 0.5");
		Assert.True(s.button_hunting.activeSelf);
		Assert.True(s.create_boss.GetComponent<Animation>().IsPlaying("attack1"));
		Play.Do("wait 1");
		Assert.True(s.create_boss.GetComponent<Animation>().IsPlaying("idle"));
		// The toggle value is set before its click so the handler reads single mode as on;
		// BOSS_SINGLE_FLAG then holds 1.
		s.toggle_single.value = true;
		Play.Do("click Toggle_Game_mode_single", "click Toggle_Game_mode_hard");
		Assert.Equal(1, PlayerPrefs.GetInt("BOSS_SINGLE_FLAG"));
		// Hunting loads the jungle boss map; the saved boss becomes DRAGONIDE and BOSS_MODE 1
		// comes from the hard toggle.
		Play.Do("click Button_Hunting", "wait 0.1");
		Assert.Equal("4Force Online Map Boss 3 Jungle", Play.Scene);
		Assert.Equal("DRAGONIDE", PlayerPrefs.GetString("LOAD_RAID_BOSS"));
		Assert.Equal(1, PlayerPrefs.GetInt("BOSS_MODE"));
	}

	/// <summary>
	/// Starts a werewolf raid on hellgate 0, level 0, stores this device's camp layer, hits the
	/// boss four times and returns the result popup, or null if none appeared; the layer alone
	/// decides victory or fail.
	/// </summary>
	static GameObject Kill_The_Boss(string layer)
	{
		BossAiTests.Raid("WEREWOLF", ("HELLGATE_LEVEL_SELECT", 0), ("HELLGATE_LEVEL_SELECT_CUR_0", 0));
		EncryptedPlayerPrefs.SetString("USER_WOLF_LAYER", layer); // this device's camp (the barbarian killer's is "Player")
		var player = Play.Find<ThirdPersonController>().gameObject;
		// A damage of 100000 makes the four hits below enough to kill the boss.
		player.GetComponent<RPC_Damage>().damage = 100000;
		for (int i = 0; i < 4; i++) player.SendMessage("Send_Damage", GameObject.Find("WEREWOLF(Clone)"));
		return GameObject.Find("Popup_Raid(Clone)");
	}

	[Fact]
	public void The_killers_team_wins_the_raid_saves_the_clear_and_closes_the_room()
	{
		// 'Player' is the killer's camp, so this device is on the winning side.
		var popup = Kill_The_Boss("Player");
		// The raid room allows 10 players; the win saves the clear of hellgate 0 boss 0 and 100
		// points, then closes the room and hides it from listings.
		Assert.Equal(10, PhotonNetwork.room.maxPlayers);
		Assert.True(popup.GetComponent<Popup_Raid_Result>().victory.activeSelf);
		Assert.Equal("victory", popup.GetComponent<AudioSource>().clip.name);
		Assert.Equal(1, PlayerPrefs.GetInt("BOSS_CLEAR_HELLGATE_0_0"));
		Assert.Equal(100f, EncryptedPlayerPrefs.GetFloat("PLAYER_POINT_0"));
		Assert.False(PhotonNetwork.room.open);
		Assert.False(PhotonNetwork.room.visible);
	}

	[Fact]
	public void Another_camps_kill_shows_the_fail_popup_and_saves_nothing()
	{
		// 'Player_2' differs from the killer's camp, so the popup names the barbarian camp as
		// victor and neither the clear nor any points are saved.
		var popup = Kill_The_Boss("Player_2");
		Assert.True(popup.GetComponent<Popup_Raid_Result>().fail.activeSelf);
		Assert.Equal("Victory Camp is BARBARIAN", popup.GetComponent<Popup_Raid_Result>().label.GetComponent<UILabel>().text);
		Assert.Equal("fail", popup.GetComponent<AudioSource>().clip.name);
		Assert.Equal(0, PlayerPrefs.GetInt("BOSS_CLEAR_HELLGATE_0_0"));
		Assert.Equal(0f, EncryptedPlayerPrefs.GetFloat("PLAYER_POINT_0"));
	}

	[Fact]
	public void The_hard_hellhound_raid_is_won_only_when_the_big_cyclopes_fall_too()
	{
		// BOSS_MODE 1 is hard mode, where the hellhound raid also holds two big cyclopes.
		BossAiTests.Raid("Hellhound_Boss", ("BOSS_MODE", 1));
		var player = Play.Find<ThirdPersonController>().gameObject;
		player.GetComponent<RPC_Damage>().damage = 100000;
		// The popup is checked absent before each kill, so a result shown after only some of the
		// three bosses fall fails the test.
		foreach (var boss in new[] { "Hellhound_Boss", "CYCLOP_big", "CYCLOP_big" })
		{
			Assert.Null(GameObject.Find("Popup_Raid(Clone)"));
			// Ragdolls left by a killed cyclops are skipped, so the second 'CYCLOP_big' pass finds
			// the living one.
			var target = Object.FindObjectsOfType<Transform>().First(t => t.name == boss + "(Clone)" && t.tag != "Ragdoll").gameObject;
			for (int i = 0; i < 4; i++) player.SendMessage("Send_Damage", target);
		}
		Assert.True(GameObject.Find("Popup_Raid(Clone)").GetComponent<Popup_Raid_Result>().victory.activeSelf);
	}

	[Fact]
	public void The_paper_bag_boy_leaves_after_180_seconds()
	{
		BossAiTests.Raid("gargoyle");
		// Setting the timer to half a second before 180 means one second of waiting crosses the
		// limit and the boy is gone.
		Play.Find<Paperbag_boy>().check_time = 179.5f;
		Play.Do("wait 1");
		Assert.Null(Play.Find<Paperbag_boy>());
	}

	[Fact]
	public void The_hearts_show_exactly_the_cleared_bosses_and_the_map_travels()
	{
		// The clears are written after the scene starts and show once Button_Hellgate_2 is
		// clicked; the keys count hellgates from 0, so 'HELLGATE_1' belongs to the button numbered
		// 2.
		Play.Start("4Force Online Boss Heart", ("HELLGATE_LEVEL_SELECT", 1));
		PlayerPrefs.SetInt("BOSS_CLEAR_HELLGATE_1_0", 1);
		PlayerPrefs.SetInt("BOSS_CLEAR_HELLGATE_1_3", 1);
		Play.Do("click Button_Hellgate_2");
		var h = Play.Find<Scene_Boss_Heart>();
		// Only bosses 0 and 3, the cleared ones, get 'heart_red'; every other heart has no sprite
		// name.
		for (int i = 0; i < h.hellgate_2_heart.Length; i++)
			Assert.Equal(i == 0 || i == 3 ? "heart_red" : null, h.hellgate_2_heart[i].GetComponent<UISprite>().spriteName);
		Assert.Equal("Defence 2%", h.label_percent.text);
		Assert.Equal("CERBERUS", h.label_boss_name.text);
		Assert.True(h.hellgate[1].activeSelf);
		Assert.False(h.hellgate[0].activeSelf);

		// A fresh start in the dwarf town; the map's hellgate_3 button saves HELLGATE_LEVEL_SELECT
		// 2, again one below the button number, and loads boss select.
		Play.Start("4Force Online Dwarf's Town", ("START_CHARACTER", 1), ("DATA_CAMP_0", 1), ("DATA_CHARACTER_0", 3));
		Play.Do("wait 0.5", "click Create_Map", "click Button_hellgate_3", "wait 0.1");
		Assert.Equal(2, PlayerPrefs.GetInt("HELLGATE_LEVEL_SELECT"));
		Assert.Equal("4Force Online Select Boss", Play.Scene);
	}
}
