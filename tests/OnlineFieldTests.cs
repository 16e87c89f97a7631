// Group B: the online field session (join, move and attack, failures, chat, HUD, pack call and pause).
using UnityEngine;
using Xunit;

public class OnlineFieldTests
{
	/// <summary>
	/// Dwarf-town scene name. It is also the start of the room names and the version strings the
	/// loopback players use.
	/// </summary>
	const string Dwarf = "4Force Online Dwarf's Town";

	// Character slot 1 of the dwarf camp (camp 1), character 3.
	static void Join(params (string, object)[] more)
	{
		// Slot 1, camp 1, character 3 and the user "wolfy". Later asserts look for these as
		// dwarf_3(Clone), Respawn_Camp_1 and the chat name.
		var prefs = new System.Collections.Generic.List<(string, object)> { ("START_CHARACTER", 1), ("DATA_CAMP_0", 1), ("DATA_CHARACTER_0", 3), ("USER_ID_0", "wolfy") };
		// Extra pairs follow the base ones in the array passed to Play.Start.
		prefs.AddRange(more);
		Play.Start(Dwarf, prefs.ToArray());
	}

	[Fact]
	public void A_field_creates_a_room_and_spawns_the_player_at_a_camp_point_and_the_scene_objects()
	{
		Join();
		Play.Do("wait 0.5");
		// With no matching room in the lobby, the field creates one named "TestRoom" plus the
		// scene name.
		Assert.StartsWith("TestRoom" + Dwarf, PhotonNetwork.room.name);
		var player = GameObject.Find("dwarf_3(Clone)");
		// The spawn point must be exactly one of the Point transforms under the camp-1 respawn
		// group.
		Assert.Contains(GameObject.Find("Master_Join/Respawn_Camp_1").GetComponentsInChildren<Transform>(), p => p.name.StartsWith("Point") && p.position == player.transform.position);
		Assert.NotNull(GameObject.Find("New_Hack_Search(Clone)"));
		Assert.NotNull(GameObject.Find("Respawn_Animals(Clone)"));
	}

	[Fact]
	public void Travelling_to_another_field_while_connected_joins_a_room_there()
	{
		Join();
		// The map popup's Barbarian's Wood button changes field while connected. A room is joined
		// there and the player is created again.
		Play.Do("wait 0.5", "click Create_Map", "click Button_barbarians_wood", "wait 0.5");
		Assert.StartsWith("TestRoom4Force Online Barbarian's Wood", PhotonNetwork.room.name);
		Assert.NotNull(GameObject.Find("dwarf_3(Clone)"));
	}

	[Fact]
	public void A_wolf_without_a_character_slot_spawns_and_new_wolves_and_pets_send_their_state_at_once()
	{
		// A wolf scene with no slot prefs at all still spawns barbarian_0 with its controller.
		Play.Start("WolfOnline_Map_Snow");
		Play.Do("wait 0.5");
		Assert.NotNull(GameObject.Find("barbarian_0(Clone)").GetComponent<ThirdPersonController>());
		var wolf = new PhotonStream(true, null);
		var pet = new PhotonStream(true, null);
		PhotonNetwork.Instantiate("Players/barbarian_0", Vector3.zero, Quaternion.identity, 0).GetComponent<ThirdPersonNetwork>().OnPhotonSerializeView(wolf, null);
		PhotonNetwork.Instantiate("Pet_Wolf", Vector3.zero, Quaternion.identity, 0).GetComponent<Pet_Wolf_Remote>().OnPhotonSerializeView(pet, null);
		Assert.Equal(new[] { 10, 7 }, new[] { wolf.ToArray().Length, pet.ToArray().Length });
	}

	[Fact]
	public void The_version_string_carries_scene_server_version_and_pass()
	{
		// SERVER_VERSION_ANDROID 1.5 and PASS 1 make the version scene name + "_1.5_pass". Room1
		// exists only under that version, so joining it with two players proves the string.
		Join(("SERVER_VERSION_ANDROID", 1.5f), ("PASS", 1));
		PhotonNetwork.AddLoopbackPlayer(Dwarf + "_1.5_pass", "Room1", "other");
		Play.Do("wait 0.5");
		Assert.Equal("Room1", PhotonNetwork.room.name);
		Assert.Equal(2, PhotonNetwork.room.playerCount);
	}

	/// <summary>
	/// Damage receiver that adds up every amount it is sent, so the test can read the total.
	/// </summary>
	class Prey : MonoBehaviour { public float taken; void Damage(float d) { taken += d; } }

	[Fact]
	public void Keys_move_the_wolf_and_an_attack_on_an_animal_in_reach_sends_the_damage_from_the_saved_stats()
	{
		// Stat levels 10 and 4 are expected to give damage 6 and hp 200.
		Join(("STATUS_LEVEL_0_0", 10), ("STATUS_LEVEL_3_0", 4));
		Play.Do("wait 0.5");
		var wolf = Play.Find<ThirdPersonController>();
		Assert.Equal(6f, wolf.damage, 3);
		Assert.Equal(200f, wolf.hp);
		float z = wolf.transform.position.z;
		// Forward input for 1 s, then 0.5 s to settle, must move the wolf between 1 and 3 units
		// along z.
		Play.Do("axis 0 1", "wait 1", "axis 0 0", "wait 0.5");
		Assert.InRange(wolf.transform.position.z - z, 1f, 3f);

		// Smallest animal the attack can hit: Animal layer, a trigger collider on the wolf's spot,
		// and PhotonView with RPC_Damage so the hit runs through the RPC path into Prey.
		var animal = new GameObject("Deer");
		animal.layer = LayerMask.NameToLayer("Animal");
		animal.transform.position = wolf.transform.position;
		animal.AddComponent<BoxCollider>().isTrigger = true;
		animal.AddComponent<PhotonView>();
		animal.AddComponent<RPC_Damage>();
		var prey = animal.AddComponent<Prey>();
		// Fire3 must deliver exactly the wolf's damage of 6.
		Play.Do("wait 0.1", "key Fire3", "wait 1");
		Assert.Equal(6f, prey.taken, 3);
	}

	[Theory]
	[InlineData(3, 1)]
	[InlineData(10, 0)]
	public void A_grade_75_player_who_started_within_a_week_joins_the_pass_lobby(int days, int pass)
	{
		// Grade 75 with a start 3 days ago goes to the "_pass" lobby, and 10 days ago does not.
		// Room1 exists only under the expected version, and PASS is saved to match.
		Join(("PLAYER_GRADE_0", 75), ("PLAYER_START_TIME", System.DateTime.Now.AddDays(-days).ToString()));
		PhotonNetwork.AddLoopbackPlayer(Dwarf + "_0" + (pass == 1 ? "_pass" : ""), "Room1", "other");
		Play.Do("wait 0.5");
		Assert.Equal("Room1", PhotonNetwork.room.name);
		Assert.Equal(pass, EncryptedPlayerPrefs.GetInt("PASS"));
	}

	[Fact]
	public void Losing_the_connection_leaves_for_the_start_scene_with_an_interstitial()
	{
		Join();
		// A pause during the session leaves for the start scene and sets the interstitial key on
		// the way.
		Play.Do("wait 0.5", "click OnApplicationPause 1");
		Assert.True(PlayerPrefs.HasKey("ADMOB_INTERTITIAL"));	// set on leaving; the start scene asks for the interstitial and sets it back to 0
		Assert.Equal("4Force Online Start Game", Play.Scene);
	}

	[Fact]
	public void Join_error_and_network_popups_reload_on_yes_and_leave_on_no()
	{
		// The friend-move flag points at room "Gone", so the join fails and the reconnect popup
		// opens. No clears the flag and leaves for the start scene.
		Join(("SEARHC_FRIEND_MOVE_SCENE", 1), ("SEARHC_FRIEND_MOVE_SCENE_room", "Gone"));
		Play.Do("wait 0.5");
		Assert.Equal("Error. Failed to connect. Would you like to reconnect?", Play.Find<Popup_Error_Join>().label_notice.text);
		Play.Do("click Button_No");
		Assert.Equal(0, PlayerPrefs.GetInt("SEARHC_FRIEND_MOVE_SCENE"));
		Assert.Equal("4Force Online Start Game", Play.Scene);

		Play.Start("WolfOnline_Main");
		Object.Instantiate(Resources.Load("Notice/Popup_Network"));
		Play.Do("wait 0.1");
		Assert.Equal("The network connection has been lost. Would you like to reconnect?", Play.Find<Popup_Network>().label.text);
		// Yes saves the current scene in MOVE_SCENE and closes the popup.
		Play.Do("click Button_Yes");
		Assert.Equal("WolfOnline_Main", PlayerPrefs.GetString("MOVE_SCENE"));
		Assert.Null(Play.Find<Popup_Network>());
		Object.Instantiate(Resources.Load("Notice/Popup_Network"));
		Play.Do("click Button_No");
		Assert.True(PlayerPrefs.HasKey("ADMOB_INTERTITIAL"));	// set on leaving; the start scene asks for the interstitial and sets it back to 0
		Assert.Equal("4Force Online Start Game", Play.Scene);
	}

	[Fact]
	public void A_chat_line_is_masked_shown_and_sent_and_the_name_tag_follows_the_wolf()
	{
		Join();
		// The swear word is masked and the line lowercased. The local copy shows the name in cyan,
		// while the relayed SendChatMessage carries it in orange.
		Play.Do("wait 0.5", "submit Oh DAMN it");
		var list = Play.Find<UITextList>().lines;
		Assert.Equal("[55FFFF]wolfy: [-][FFFFFF]oh **** it[-]", list[list.Count - 1]);
		var sent = PhotonNetwork.Relayed.Find(r => r.Key == "SendChatMessage");
		Assert.Equal("[FF8A00]wolfy: [-][FFFFFF]oh **** it[-]", sent.Value[0]);

		var tag = Play.Find<HUDText>();
		// The name tag shows the user id, follows the wolf's transform and hangs under HUDRoot.
		Assert.Equal("wolfy", tag.Get_mList_Label());
		Assert.Same(Play.Find<ThirdPersonController>().transform, tag.GetComponent<UIFollowTarget>().target);
		Assert.Same(HUDRoot.go.transform, tag.transform.parent);

		// Set_ChatOnoff removes the chat input and the second press brings it back.
		Play.Do("click Set_ChatOnoff");
		Assert.Null(GameObject.Find("Chat Input"));
		Play.Do("click Set_ChatOnoff");
		Assert.NotNull(GameObject.Find("Chat Input"));
	}

	[Fact]
	public void Join_messages_are_yellow_for_the_own_camp_and_red_for_others()
	{
		Join();
		Play.Do("wait 0.5");
		var chat = GameObject.Find("Chat Input");
		// Send_Join_Message relays the name with the sender's camp 1.
		chat.SendMessage("Send_Join_Message", "wolfy");
		Assert.Equal(new object[] { "wolfy", 1 }, PhotonNetwork.Relayed.Find(r => r.Key == "JoinWolfMessage").Value);
		// A received join is yellow when the camp matches the player's camp 1 and red for camp 2.
		chat.GetComponent<PhotonView>().RPC("JoinWolfMessage", PhotonTargets.All, "ally", 1);
		chat.GetComponent<PhotonView>().RPC("JoinWolfMessage", PhotonTargets.All, "foe", 2);
		var list = Play.Find<UITextList>().lines;
		Assert.Equal(new[] { "[FFE400]ally Joined[-]", "[FF0000]foe Joined[-]" }, list.GetRange(list.Count - 2, 2));
	}

	[Fact]
	public void GameUI_opens_each_popup_once_and_CharacterHUD_Switch_turns_the_HUD_off_and_on()
	{
		Join();
		Play.Do("wait 0.5");
		var ui = Play.Find<GameUI>();
		var hud = Play.Find<CharacterHUD>();
		// Each button is clicked and its GameUI method is then invoked again directly, yet only
		// one popup with that tag exists, placed under HUDRoot_Popup. While it is open, GameUI,
		// the HUD flag and RadarArrows are off.
		foreach (var (button, tag) in new[] { ("Create_Map", "Popup_Map"), ("Create_Info", "Popup_Info"), ("Create_Notice", "Popup_Point"), ("Create_Report", "Popup_Player_List") })
		{
			Camera.main.SendMessage("CharacterHUD_SetOnOff", true);
			Assert.True(ui.gameObject.activeSelf && hud.onOff_Flag);
			Play.Do("click " + button);
			typeof(GameUI).GetMethod(button).Invoke(ui, null);
			var popup = Assert.Single(GameObject.FindGameObjectsWithTag(tag));
			Assert.Same(HUDRoot_Popup.go.transform, popup.transform.parent);
			Assert.False(ui.gameObject.activeSelf || hud.onOff_Flag || Camera.main.GetComponent<RadarArrows>().enabled);
		}
		// With a popup still open, asking for the HUD leaves it and the name label off.
		// Button_Close brings both back.
		Camera.main.SendMessage("CharacterHUD_SetOnOff", true);
		Assert.False(ui.gameObject.activeSelf || hud.GetComponentInChildren<UILabel>().enabled);	// the name tag is hidden too
		Play.Do("click Button_Close");
		Assert.True(ui.gameObject.activeSelf && hud.GetComponentInChildren<UILabel>().enabled);
	}

	[Fact]
	public void The_point_notice_waits_for_its_answer_no_brings_the_HUD_back_and_yes_opens_the_point_shop()
	{
		Join();
		Play.Do("wait 0.5");
		var ui = Play.Find<GameUI>().gameObject;
		// The point popup is still open after 6 s with GameUI hidden. No closes it and restores
		// GameUI, and Yes opens the point shop.
		Play.Do("click Create_Notice", "wait 6");
		Assert.NotNull(GameObject.FindWithTag("Popup_Point"));
		Assert.False(ui.activeSelf);
		Play.Do("click Button_No");
		Assert.Null(GameObject.FindWithTag("Popup_Point"));
		Assert.True(ui.activeSelf);
		Play.Do("click Create_Notice", "click Button_Yes");
		Assert.Equal("WolfOnline_Shop_Point", Play.Scene);
	}

	[Fact]
	public void The_pack_call_reaches_far_pack_members_and_the_menu_pauses()
	{
		Join();
		Play.Do("wait 0.5");
		// Two OurWolf objects owned by the loopback mate, placed 50 and 5 units away along x.
		var mate = PhotonNetwork.AddLoopbackPlayer(Dwarf + "_0", PhotonNetwork.room.name, "mate");
		foreach (float d in new[] { 50f, 5f })
		{
			var wolf = new GameObject("Mate");
			wolf.tag = "OurWolf";
			wolf.transform.position = Play.Find<ThirdPersonController>().transform.position + new Vector3(d, 0, 0);
			wolf.AddComponent<PhotonView>().ownerId = mate.ID;
		}
		Play.Do("gui Call ON");
		// Exactly one Net_Call_ON is relayed, and it carries the caller's own position.
		var call = Assert.Single(PhotonNetwork.Relayed, r => r.Key == "Net_Call_ON");
		Assert.Equal(Play.Find<ThirdPersonController>().transform.position, call.Value[0]);

		// The menu button pauses time and swaps the attack button for the menu. Resume restores
		// time and the joystick.
		Play.Do("click Button_Click");
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(GameObject.Find("Menu"));
		Assert.Null(GameObject.Find("Button Attack"));
		Play.Do("click Resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(GameObject.Find("Menu"));
		Assert.NotNull(GameObject.Find("Joystick"));
	}

	[Fact]
	public void Remote_wolves_are_tagged_by_camp_lose_their_controller_and_follow_the_stream()
	{
		Join();
		Play.Do("wait 0.5");
		// Remote wolves are tagged by their prefab's camp: dwarf as OurWolf and barbarian as
		// EnemyWolf. They have no CharacterController, and their view id is appended to their
		// name.
		var rival = PhotonNetwork.AddLoopbackPlayer(Dwarf + "_0", PhotonNetwork.room.name, "rival");
		var ally = PhotonNetwork.AddLoopbackObject(rival, "Players/dwarf_1", Vector3.zero, Quaternion.identity);
		var foe = PhotonNetwork.AddLoopbackObject(rival, "Players/barbarian_2", Vector3.zero, Quaternion.identity);
		Assert.Equal("OurWolf", ally.tag);
		Assert.Equal("EnemyWolf", foe.tag);
		Assert.Null(ally.GetComponent<CharacterController>());
		Assert.Equal("dwarf_1(Clone)" + ally.GetComponent<PhotonView>().viewID, ally.name);

		var pose = new Vector3(5, 0, 5);
		// Reading stream in the same order the writer uses. The third value becomes hp and the
		// fifth the position.
		ally.GetComponent<ThirdPersonNetwork>().OnPhotonSerializeView(new PhotonStream(false, new object[] { CharacterState.Idle, 0, 80f, 100f, pose, Quaternion.identity, true, 1, "idle", 1f }), null);
		Assert.Equal(pose, ally.transform.position);
		Assert.Equal(80f, ally.GetComponent<ThirdPersonController>().hp);
	}

	[Fact]
	public void A_rival_added_from_the_host_stays_where_spawned_takes_bites_and_its_client_reports_the_kill()
	{
		Join();
		// The rival's barbarian is spawned half a unit beside the player. It stays on that spot
		// and the bite relays Net_Damage.
		Play.Do("wait 0.5", "player rival");
		var at = Play.Find<ThirdPersonController>().transform.position + new Vector3(0.5f, 0, 0);
		Play.Do(System.FormattableString.Invariant($"spawn rival Players/barbarian_2 {at.x} {at.y} {at.z}"), "wait 0.5", "key Fire3", "wait 1");
		Assert.Equal(at, GameObject.FindWithTag("EnemyWolf").transform.position);
		Assert.Contains(PhotonNetwork.Relayed, r => r.Key == "Net_Damage");
		// Net_Last_Damage_Hunter for the rival's kill adds one assist to PLAYER_ASSIST_0.
		Play.Do("rpc JoinWolfMessage rival 0", "rpc Net_Last_Damage_Hunter#0 60 5 Player");
		Assert.Equal("[FF0000]rival Joined[-]", Play.Find<UITextList>().lines[^1]);
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("PLAYER_ASSIST_0"));
	}

	[Fact]
	public void Remote_network_objects_drop_their_controller_and_go_kinematic()
	{
		Join();
		Play.Do("wait 0.5");
		// Test prefab carrying the view, controller, rigidbody and both network scripts.
		Engine.Prefab("Test/Network_Object", g => { foreach (var t in new[] { typeof(PhotonView), typeof(CharacterController), typeof(Rigidbody), typeof(Network_Object_Optimization), typeof(Network_Rigidbody_Remote) }) g.AddComponent(t); });
		var own = PhotonNetwork.Instantiate("Test/Network_Object", Vector3.zero, Quaternion.identity, 0);
		// Same prefab, but owned by a loopback rival. After 0.1 s only the owned copy keeps its
		// controller and a non-kinematic body.
		var copy = PhotonNetwork.AddLoopbackObject(PhotonNetwork.AddLoopbackPlayer(Dwarf + "_0", PhotonNetwork.room.name, "rival"), "Test/Network_Object", Vector3.zero, Quaternion.identity);
		Play.Do("wait 0.1");
		Assert.NotNull(own.GetComponent<CharacterController>());
		Assert.False(own.GetComponent<Rigidbody>().isKinematic);
		Assert.Null(copy.GetComponent<CharacterController>());
		Assert.Null(copy.GetComponent<Network_Object_Optimization>());
		Assert.True(copy.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void The_hunter_notice_shows_its_text_and_goes_after_five_seconds()
	{
		Join();
		Play.Do("wait 0.5");
		// Net_Show_Hunter opens an info popup under HUDRoot_Popup with the sent text. It is gone
		// by 5.1 s.
		Play.Find<RPC_Damage>().GetComponent<PhotonView>().RPC("Net_Show_Hunter", PhotonTargets.All, "wolfy hunted a deer");
		var notice = Play.Find<Popup_Infomation>();
		Assert.Equal("wolfy hunted a deer", notice.label.text);
		Assert.Same(HUDRoot_Popup.go.transform, notice.transform.parent);
		Play.Do("wait 5.1");
		Assert.Null(Play.Find<Popup_Infomation>());
	}

	[Fact]
	public void A_remote_wolf_healed_after_a_hit_bleeds_again_on_a_smaller_hit()
	{
		Join();
		Play.Do("wait 0.5");
		var rival = PhotonNetwork.AddLoopbackPlayer(Dwarf + "_0", PhotonNetwork.room.name, "rival");
		var ally = PhotonNetwork.AddLoopbackObject(rival, "Players/dwarf_1", Vector3.zero, Quaternion.identity);
		var net = ally.GetComponent<ThirdPersonNetwork>();
		// Counts Blood clones anywhere in the scene.
		System.Func<int> blood = () => System.Linq.Enumerable.Count(Object.FindObjectsOfType<Transform>(), t => t.name == "Blood(Clone)");
		int before = blood();
		// The drop to 50 and the drop to 80 each leave one Blood clone, and the rise back to 100
		// leaves none, so the count goes up by 2.
		foreach (var hp in new[] { 100f, 50f, 100f, 80f }) // hit, healed to full, a smaller hit
			net.OnPhotonSerializeView(new PhotonStream(false, new object[] { CharacterState.Idle, 0, hp, 100f, Vector3.zero, Quaternion.identity, false, 1, "idle", 1f }), null);
		Assert.Equal(before + 2, blood());
	}

	[Theory]
	[InlineData(Dwarf, 0)]
	[InlineData("4Force Online Map Boss 0 Wildland", 1)] // a single raid
	public void An_empty_lobby_starts_one_room_creation_only(string scene, int single)
	{
		// Console output is captured to search for "CreateRoom failed". The finally restores the
		// writer even if the start throws.
		var log = new System.IO.StringWriter();
		var stdout = System.Console.Out;
		System.Console.SetOut(log);
		try
		{
			Play.Start(scene, ("START_CHARACTER", 1), ("DATA_CAMP_0", 1), ("DATA_CHARACTER_0", 3), ("USER_ID_0", "wolfy"), ("LOAD_RAID_BOSS", "WEREWOLF"), ("BOSS_SINGLE_FLAG", single));
			Play.Do("wait 0.5");
		}
		finally { System.Console.SetOut(stdout); }
		// The town and a single Wildland raid must both end in a room with no failed creation.
		Assert.NotNull(PhotonNetwork.room);
		Assert.DoesNotContain("CreateRoom failed", log.ToString());
	}

	[Fact]
	public void A_remote_rigidbody_moves_on_toward_where_its_owners_update_puts_it()
	{
		Join();
		Play.Do("wait 0.5");
		// Minimal rigidbody prefab with only the remote rigidbody script.
		Engine.Prefab("Test/Rigid_Object", g => { g.AddComponent<PhotonView>(); g.AddComponent<Rigidbody>(); g.AddComponent<Network_Rigidbody_Remote>(); });
		var copy = PhotonNetwork.AddLoopbackObject(PhotonNetwork.AddLoopbackPlayer(Dwarf + "_0", PhotonNetwork.room.name, "rival"), "Test/Rigid_Object", new Vector3(2, 0, 0), Quaternion.identity);
		copy.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 1); // the owner's body runs along z in its update
		Play.Do("wait 1");
		Assert.Equal(2f, copy.transform.position.x);
		Assert.True(copy.transform.position.z > 0.3f, "at " + copy.transform.position);
	}
}
