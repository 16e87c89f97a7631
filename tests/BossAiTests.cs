// Group E: the bosses on the master (chase, attack, capped damage, death), their special moves, their network halves,
// the hellgate waves and the golem's pieces.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test loads a scene with Play.Start, drives it with Play.Do scripts or single Engine.Frame
/// steps, and reads boss state through the helpers below. Most reads go by reflection on whichever
/// component Brain picks, so one test body serves bosses whose classes share field names but no
/// common type.
/// </summary>
public class BossAiTests
{
	/// <summary>A barbarian (camp 0) joins a boss map with this raid boss (or the arena of a boss no raid spawns) and walks through the gate.</summary>
	public static void Raid(string boss, params (string, object)[] more)
	{
		// The list starts character slot 0 as a barbarian in camp 0 on the player layer and names
		// the boss to load. Entries in more are appended after these defaults.
		var prefs = new System.Collections.Generic.List<(string, object)> { ("START_CHARACTER", 1), ("DATA_CAMP_0", 0), ("DATA_CHARACTER_0", 1), ("USER_WOLF_LAYER", "Player"), ("LOAD_RAID_BOSS", boss) };
		prefs.AddRange(more);
		// A boss named in any hellgate list is reached through the first boss map, where the raid
		// spawns it. Any other boss has its own scene named "Boss Arena " followed by the boss
		// name.
		bool raid = SceneTable.Hellgates.Any(h => h.Contains(boss));
		Play.Start(raid ? SceneTable.BossMaps[0] : "Boss Arena " + boss, prefs.ToArray());
		// After a half-second settle, the stick is held forward for one second to walk the player
		// through the gate. The axis is then zeroed, so later steps start from standing still.
		Play.Do("wait 0.5", "axis 0 1", "wait 1", "axis 0 0");
	}

	/// <summary>
	/// Spawned prefabs carry the "(Clone)" suffix, so this finds a boss by its prefab name.
	/// GameObject.Find returns null when nothing matches, which several asserts rely on.
	/// </summary>
	static GameObject Boss(string name) { return GameObject.Find(name + "(Clone)"); }

	/// <summary>
	/// Each boss gets 30 seconds of play from the gate, and the test only checks that the player's
	/// hp fell below its maximum, so any single hit passes. The extra 1 on Hellhound_Boss becomes
	/// its BOSS_MODE.
	/// </summary>
	[Theory]
	[InlineData("bullhound")] [InlineData("fishman")] [InlineData("gargoyle")] [InlineData("CERBERUS")] [InlineData("CHIMERA")]
	[InlineData("DRAGONIDE")] [InlineData("Snow_queen")] [InlineData("Mountain_Wolf_Guardian")] [InlineData("Wild_Wolf_Guardian")]
	[InlineData("Barghest")] [InlineData("VAMPIRE")] [InlineData("Hellhound")] [InlineData("Hellhound_Boss", 1)] [InlineData("GOLEM")]
	public void A_boss_beside_the_player_chases_and_hits_it(string boss, int hard = 0)
	{
		Raid(boss, ("BOSS_MODE", hard)); // hard mode: the hellhound boss without its gargoyles
		var player = Play.Find<ThirdPersonController>();
		Play.Do("wait 30");
		Assert.True(player.hp < player.hpmax, boss + " never hit the player");
	}

	/// <summary>
	/// The player's damage is set far above the boss's health, yet one hit must take exactly 27 off
	/// 100, so the cap holds. Three more hits make 108 in all, past 100, so the gargoyle must be in
	/// Death and tagged Ragdoll, while the raid manager's clear count stays 0.
	/// </summary>
	[Fact]
	public void Hits_are_capped_by_damage_max_and_the_boss_dies_with_Death_Boss()
	{
		Raid("gargoyle");
		var g = Boss("gargoyle").GetComponent<Attack_Animals_Gargoyle>();
		var player = Play.Find<ThirdPersonController>().gameObject;
		player.GetComponent<RPC_Damage>().damage = 100000;
		player.SendMessage("Send_Damage", g.gameObject);
		Assert.Equal(100f - 27, g.health);
		for (int i = 0; i < 3; i++) player.SendMessage("Send_Damage", g.gameObject);
		Assert.Equal(Monster_States_Gargoyle.Death, g.monster_States);
		Assert.Equal("Ragdoll", g.gameObject.tag);
		Assert.Equal(0, Play.Find<Raid_manager>().boss_clear_count);
	}

	/// <summary>
	/// Reads a field of any visibility on the component's runtime type. A name the type lacks makes
	/// GetField return null and the call throw, so a misspelled field fails the test instead of
	/// passing.
	/// </summary>
	static object Field(Component c, string name) { return c.GetType().GetField(name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(c); }

	/// <summary>
	/// Picks the AI half by naming: the first MonoBehaviour whose type starts with Attack_Animals_
	/// and is not the _Remote network half. First throws if a boss has none.
	/// </summary>
	static Component Brain(GameObject g) { return g.GetComponents<MonoBehaviour>().First(m => m.GetType().Name.StartsWith("Attack_Animals_") && !m.GetType().Name.EndsWith("_Remote")); }

	/// <summary>
	/// Matches names exactly, so clones must be asked for with their "(Clone)" suffix.
	/// </summary>
	static int Count(string name) { return Object.FindObjectsOfType<Transform>().Count(t => t.name == name); }

	// The condition comes (a timer runs out, the player is out of reach or far, the health falls) → the move is seen.
	[Theory]
	[InlineData("gargoyle", "fly_attack_check_time", 1000f, "monster_States", "Flying_Target")]
	[InlineData("DRAGONIDE", "fly_check_time", 1000f, "status", "4")]
	[InlineData("DRAGONIDE", "flame_check_time", 1000f, "status", "8")]
	[InlineData("CERBERUS", "running_attack_check_time", 1000f, "monster_States", "Flame")]
	[InlineData("fishman", "swim_attack_check_time", 1000f, "monster_States", "Jump_to_Water")]
	[InlineData("GOLEM", "running_attack_check_time", 1000f, "monster_States", "Running_Attack")]
	[InlineData("VAMPIRE", "running_attack_check_time", 1000f, "monster_States", "Running_Attack")]
	[InlineData("VAMPIRE", "health", 50f, "transparent_state", "1")]
	[InlineData("Hellhound_Boss", "health", 50f, "transparent_state", "1")]
	[InlineData("Snow_queen", "other_self_check_time", 1000f, null, "Snow_queen(Clone)")]
	[InlineData("Snow_queen", "run_speed", 0f, null, "FrostWave(Clone)")]
	[InlineData("Mountain_Wolf_Guardian", "run_speed", 0f, "attack_type", "4")]
	[InlineData("Wild_Wolf_Guardian", "far", 40f, "attack_type", "1")]
	public void A_special_move_comes_with_its_condition(string boss, string push, float value, string watch, string expected)
	{
		// Each row names a field to set (push) with its value, and what to watch. That is either a
		// field whose ToString must equal expected or, when watch is null, an object name that
		// must appear in the scene.
		Raid(boss);
		var ai = Brain(Boss(boss));
		// "far" is not a field: it moves the player value units back along world z (40 for the
		// wild guardian) to set off the far-target move.
		if (push == "far") Play.Find<ThirdPersonController>().transform.position += new Vector3(0, 0, -value);
		else if (push != null) ai.GetType().GetField(push).SetValue(ai, value);
		// Once health is lowered to 50, one hit from the player runs the boss's damage path, which
		// is where the health-based switch happens.
		if (push == "health") Play.Find<ThirdPersonController>().SendMessage("Send_Damage", ai.gameObject);
		bool seen = false;
		// Polls for at most 30 * 40 frames and stops on the first frame the move is seen.
		for (int f = 0; f < 30 * 40 && !seen; f++)
		{
			Engine.Frame();
			// When the expected object is the boss's own clone name, at least 3 are needed, since
			// the boss itself already counts as one. For any other object, such as
			// FrostWave(Clone), one is enough.
			seen = watch == null ? Count(expected) >= (expected == boss + "(Clone)" ? 3 : 1) : Field(ai, watch).ToString() == expected;
		}
		Assert.True(seen, boss + ": " + (watch ?? "object") + " never " + expected);
	}

	[Fact]
	public void The_dragon_flies_over_its_arena_and_lands()
	{
		// A large fly_check_time makes the dragon take off. The loop waits up to 30 * 40 frames
		// for status 4, then the asserts require it to move more than 5 units in one second while
		// above y 1, and to leave status 4 within 15 more seconds.
		Raid("DRAGONIDE");
		var d = Boss("DRAGONIDE").GetComponent<Attack_Animals_Dragon>();
		d.fly_check_time = 1000;
		for (int f = 0; f < 30 * 40 && d.status != 4; f++) Engine.Frame();
		var start = d.transform.position;
		Play.Do("wait 1");
		Assert.True(Vector3.Distance(start, d.transform.position) > 5, "the dragon stayed at " + start);
		Assert.True(d.transform.position.y > 1);
		Play.Do("wait 15");
		Assert.NotEqual(4, d.status);
	}

	// The master's _Remote writes position and health; a copy that reads the stream takes the health and bleeds when it falls.
	[Theory]
	[InlineData("bullhound")] [InlineData("fishman")] [InlineData("gargoyle")] [InlineData("CERBERUS")] [InlineData("CHIMERA")] [InlineData("DRAGONIDE")]
	[InlineData("Snow_queen")] [InlineData("Mountain_Wolf_Guardian")] [InlineData("Wild_Wolf_Guardian")] [InlineData("Barghest")]
	public void The_network_half_writes_the_state_and_mirrors_it(string boss)
	{
		// Round-trips the _Remote's own serializer. It first fills a writing stream, then replays
		// the same object array through reading streams, as a copy on another client would.
		Raid(boss);
		var g = Boss(boss);
		var ai = Brain(g);
		var remote = g.GetComponents<MonoBehaviour>().First(m => m.GetType().Name.EndsWith("_Remote"));
		// Found by reflection with public and non-public flags because the _Remote type differs
		// from boss to boss.
		var serialize = remote.GetType().GetMethod("OnPhotonSerializeView", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		var write = new PhotonStream(true, null);
		serialize.Invoke(remote, new object[] { write, null });
		var data = write.ToArray();
		float health = (float)Field(ai, "health");
		// The written array must hold the boss's current position as a Vector3 and its health as a
		// float. h is the slot where that health sits, found by value.
		Assert.Contains(g.transform.position, data.OfType<Vector3>());
		int h = System.Array.IndexOf(data, health);
		// The first read carries unchanged health and only sets the baseline. The blood count is
		// taken after it, so only the second read's effect is measured.
		serialize.Invoke(remote, new object[] { new PhotonStream(false, data), null });
		int blood = Count("Blood(Clone)");
		// Lowering the value in the same slot by 10 must set the AI's health to it and spawn
		// exactly one more Blood(Clone).
		data[h] = health - 10;
		serialize.Invoke(remote, new object[] { new PhotonStream(false, data), null });
		Assert.Equal(health - 10, (float)Field(ai, "health"));
		Assert.Equal(blood + 1, Count("Blood(Clone)"));
	}

	[Fact]
	public void Spawn_takes_a_prefab_path_with_spaces_and_the_copy_holds_where_it_was_put()
	{
		Play.Start("4Force Online Barbarian's Wood", ("START_CHARACTER", 1), ("DATA_CHARACTER_0", 1));
		// The spawn line uses a prefab path that contains a space. Three seconds later the copy
		// must still sit exactly at (8, 0, 20).
		Play.Do("wait 0.5", "player Bob", "spawn Bob Raid Monsters/Snow_queen 8 0 20", "wait 3");
		Assert.Equal(new Vector3(8, 0, 20), Boss("Snow_queen").transform.position);
	}

	// In a room another client entered first, that client is the master: its boss's copy here runs no AI and mirrors it.
	[Theory]
	[InlineData("gargoyle")] [InlineData("DRAGONIDE")]
	public void A_copy_of_the_masters_boss_runs_no_AI_here(string boss)
	{
		Play.Start("Boss Arena " + boss);
		Play.Do("player Bob Room_9 Boss Arena " + boss + "_0", "wait 1");
		Assert.Equal("Room_9", PhotonNetwork.room.name);
		Assert.False(PhotonNetwork.isMasterClient);
		Assert.Null(Boss(boss));	// the arena's boss is the master's to make
		// Bob spawns the boss at (8, 0, 20). After 5 s the copy here must have isControll false
		// and must not have moved from that exact spot.
		Play.Do("spawn Bob Raid Monsters/" + boss + " 8 0 20", "wait 5");
		var copy = Boss(boss);
		Assert.False((bool)Field(Brain(copy), "isControll"));
		Assert.Equal(new Vector3(8, 0, 20), copy.transform.position);
	}

	[Fact]
	public void The_dragon_copy_dies_and_flames_as_its_stream_says()
	{
		Raid("DRAGONIDE");
		var d = Boss("DRAGONIDE").GetComponent<Attack_Animals_Dragon>();
		var remote = d.GetComponent<Attack_Animals_Dragon_Remote>();
		var write = new PhotonStream(true, null);
		remote.OnPhotonSerializeView(write, null);
		var data = write.ToArray();
		// Reading the array back with 8 in slot 5 must turn the flame object on. Reading it with
		// -99 in that slot must turn the flame off and retag the dragon Ragdoll.
		data[5] = 8;
		remote.OnPhotonSerializeView(new PhotonStream(false, data), null);
		Assert.True(d.flame.activeSelf);
		data[5] = -99;
		remote.OnPhotonSerializeView(new PhotonStream(false, data), null);
		Assert.False(d.flame.activeSelf);
		Assert.Equal("Ragdoll", d.gameObject.tag);
	}

	static GameObject[] Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag); }

	static void Kill(string tag)
	{
		// Sends Damage 100000 five times to each object with the tag, then waits 1.5 s for deaths
		// to settle before the next count.
		foreach (var g in Tagged(tag)) for (int i = 0; i < 5; i++) g.SendMessage("Damage", 100000);
		Play.Do("wait 1.5");
	}

	[Fact]
	public void The_hellgate_wakes_the_hellhounds_wave_by_wave_and_then_the_boss()
	{
		Play.Start("WolfOnline_Map_Hell", ("START_CHARACTER", 1), ("DATA_CHARACTER_0", 1));
		// Four extra players join the local one. After 5 s the first wave must hold 3 hellhounds,
		// all with start_flag set.
		Play.Do("wait 0.5", "player p0", "player p1", "player p2", "player p3");
		Play.Do("wait 5");
		Assert.Equal(3, Tagged("EnemyWolf").Length);
		Assert.All(Tagged("EnemyWolf"), g => Assert.True(g.GetComponent<Attack_Animals_Hellhound>().start_flag));
		// Each cleared wave wakes the next: 3, then 6 after 6 s, then 10 after 11 s. At the third
		// wave the count is all Hellhound clones minus those retagged Ragdoll, and it must be 11.
		Kill("EnemyWolf");
		Play.Do("wait 6");
		Assert.Equal(6, Tagged("EnemyWolf").Length);
		Kill("EnemyWolf");
		Play.Do("wait 11");
		Assert.Equal(10, Tagged("EnemyWolf").Length);
		Assert.Equal(11, Count("Hellhound(Clone)") - Tagged("Ragdoll").Length);
		// After the last wave dies, the boss must carry the EnemyWolf tag and a status other than
		// -1. Its landing within 5 s must raise CameraShake.shakeCount.
		Kill("EnemyWolf");
		Play.Do("wait 2");
		var boss = Boss("Hellhound_Boss");
		Assert.Equal("EnemyWolf", boss.tag);
		Assert.NotEqual(-1, boss.GetComponent<Attack_Animals_Hellhound_Boss>().status);
		int shakes = ThinksquirrelSoftware.Utilities.CameraShake.shakeCount;
		Play.Do("wait 5");
		Assert.True(ThinksquirrelSoftware.Utilities.CameraShake.shakeCount > shakes, "the boss landed without shaking the camera");
	}

	[Fact]
	public void The_golem_pieces_assemble_when_a_player_comes_and_fall_apart_at_its_death()
	{
		Raid("GOLEM");
		// Before the golem dies, its controller and body exist but no pieces object does.
		Assert.NotNull(Boss("GOLEM_Controller"));
		Assert.NotNull(Boss("GOLEM"));
		Assert.Null(Boss("GOLEM_Pieces"));
		var player = Play.Find<ThirdPersonController>().gameObject;
		player.GetComponent<RPC_Damage>().damage = 100000;
		// One hit is sent per frame until the GOLEM object is destroyed, so the loop ends only at
		// its death. Then the pieces must be in IntoPices and the controller back in Wait.
		while (Boss("GOLEM") != null) { player.SendMessage("Send_Damage", Boss("GOLEM")); Engine.Frame(); }
		Play.Do("wait 2");
		Assert.Equal(Monster_States_Golem_Pieces.IntoPices, Boss("GOLEM_Pieces").GetComponent<Attack_Animals_Golem_Pieces>().monster_States);
		Assert.Null(Boss("GOLEM"));
		Assert.Equal(Monster_States_Golem_Controller.Wait, Boss("GOLEM_Controller").GetComponent<Attack_Animals_Golem_Controller>().monster_States);
	}

	[Theory]
	[InlineData(0, -20f)]
	[InlineData(1, 10f)]
	public void The_snow_safe_area_sends_other_camps_back_to_its_start(int camp, float z)
	{
		Play.Start("WolfOnline_Map_Snow_Guardian", ("START_CHARACTER", 1), ("DATA_CAMP_0", camp), ("DATA_CHARACTER_0", 1));
		Play.Do("wait 0.5");
		var player = Play.Find<ThirdPersonController>().transform;
		// The player is dropped at (30, 0, 10) inside the safe area. After 0.1 s, camp 0 must be
		// at z -20 and camp 1 must still be at z 10, to one decimal.
		player.position = new Vector3(30, 0, 10);
		Play.Do("wait 0.1");
		Assert.Equal(z, player.position.z, 1);
	}

	[Fact]
	public void Below_half_health_the_vampire_turns_transparent_and_back()
	{
		Raid("VAMPIRE");
		var v = Boss("VAMPIRE").GetComponent<Attack_Animals_Vampire>();
		var material = v.GetComponentInChildren<Renderer>().material;
		// Health 50 plus one hit takes the vampire below half. Within 0.1 s the material must use
		// the transparent shader at alpha 0.2, and 10 s later its alpha must be back to 1.
		v.health = 50;
		Play.Find<ThirdPersonController>().SendMessage("Send_Damage", v.gameObject);
		Play.Do("wait 0.1");
		Assert.Same(v.change_shader.transparent_Shader, material.shader);
		Assert.Equal(0.2f, material.color.a);
		Play.Do("wait 10");
		Assert.Null(material.shader);
		Assert.Equal(1f, material.color.a);
	}

	// A player two metres ahead of the cerberus: it leaps, and after the leap's short pause it chases on (not back to idle).
	[Fact]
	public void After_its_jump_the_cerberus_chases_on()
	{
		// The test joins the arena directly instead of through Raid, so the player never walks the
		// gate and can be placed two metres in front of the cerberus.
		Play.Start("Boss Arena CERBERUS", ("START_CHARACTER", 1), ("DATA_CAMP_0", 0), ("DATA_CHARACTER_0", 1), ("USER_WOLF_LAYER", "Player"));
		Play.Do("wait 0.5");
		var c = Boss("CERBERUS").GetComponent<Attack_Animals_Cerberus>();
		Play.Find<ThirdPersonController>().transform.position = c.transform.position + c.transform.forward * 2;
		// Waits up to 30 * 20 frames for Jump_Attack_End, then up to 30 * 2 frames while that
		// state lasts. The state after the pause must be Chasing, and one frame later it must
		// still not be Idle.
		for (int f = 0; f < 30 * 20 && c.monster_States != Monster_States_Cerberus.Jump_Attack_End; f++) Engine.Frame();
		for (int f = 0; f < 30 * 2 && c.monster_States == Monster_States_Cerberus.Jump_Attack_End; f++) Engine.Frame();
		Assert.Equal(Monster_States_Cerberus.Chasing, c.monster_States);
		Engine.Frame();
		Assert.NotEqual(Monster_States_Cerberus.Idle, c.monster_States);
	}

	/// <summary>
	/// Returns the angle of a point around the transform's up axis, in degrees.
	/// InverseTransformPoint gives local coordinates, and Atan2(x, z) is 0 straight ahead, +90 to
	/// the right and -90 to the left. For example, a point at local (-0.5, 0, 0) gives -90.
	/// </summary>
	static float Bearing(Transform from, Vector3 to) { var v = from.InverseTransformPoint(to); return Mathf.Atan2(v.x, v.z) * Mathf.Rad2Deg; }

	// The player keeps to the boss's left at attack range until the boss starts its attack (the watched field takes the value):
	// the boss turns to the player, not away from it.
	[Theory]
	[InlineData("Hellhound_Boss", "attack_flag", "True")]
	[InlineData("Hellhound", "attack_flag", "True")]
	[InlineData("VAMPIRE", "monster_States", "Attack")]
	[InlineData("VAMPIRE", "attack_flag", "True")]
	[InlineData("Snow_queen", "attack_flag", "True")]
	[InlineData("Mountain_Wolf_Guardian", "status", "6|7")]
	[InlineData("Barghest", "monster_States", "Attack")] [InlineData("CERBERUS", "monster_States", "Attack")] [InlineData("CHIMERA", "monster_States", "Attack")]
	[InlineData("gargoyle", "monster_States", "Attack")] [InlineData("GOLEM", "monster_States", "Attack")]
	[InlineData("fishman", "monster_States", "Attack")] [InlineData("DRAGONIDE", "attack_flag", "True")]
	public void A_boss_starting_its_attack_on_a_player_at_its_left_turns_to_face_it(string boss, string watch, string begun)
	{
		Raid(boss, ("BOSS_MODE", 1)); // hard mode: the hellhound boss without its gargoyles
		var ai = Brain(Boss(boss));
		var me = ai.transform;
		var player = Play.Find<ThirdPersonController>().transform;
		// A row may list several accepted values separated by '|'. For Mountain_Wolf_Guardian,
		// status 6 or 7 both count as an attack begun.
		System.Func<bool> attacking = () => begun.Split('|').Contains(Field(ai, watch).ToString());
		int f = 0;
		// The first loop skips an attack already under way, so the second loop sees a fresh start.
		// Both loops share f, so together they get at most 30 * 60 frames.
		for (; f < 30 * 60 && attacking(); f++) Engine.Frame();
		for (; f < 30 * 60 && !attacking(); f++)
		{
			// Every frame the player is put half a unit to the boss's left, a bearing of -90,
			// until the attack starts. A bearing within ±10 after that shows the boss turned
			// toward the player.
			player.position = me.position - me.right * 0.5f;
			Engine.Frame();
		}
		Assert.True(attacking(), boss + " never attacked");
		Assert.InRange(Bearing(me, player.position), -10f, 10f);
	}

	// Of two players beside the boss, the one behind it is out of a narrow attack aimed at the one in front.
	[Theory]
	[InlineData("Mountain_Wolf_Guardian")] [InlineData("Snow_queen")] [InlineData("Wild_Wolf_Guardian")]
	public void An_area_attack_takes_the_angle_of_each_player(string boss)
	{
		Raid(boss);
		var player = Play.Find<ThirdPersonController>();
		Play.Do("player Bob", "spawn Bob Players/barbarian_1 0 0 0", "wait 1.5");
		var ai = Brain(Boss(boss));
		var me = ai.transform;
		var bob = Object.FindObjectsOfType<ThirdPersonController>().First(t => t != player).transform;
		// The local player stands half a unit in front and Bob half a unit behind. target is set
		// by reflection so the attack aims at the player in front.
		player.transform.position = me.position + me.forward * 0.5f;
		bob.position = me.position - me.forward * 0.5f;
		ai.GetType().GetField("target", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(ai, player.transform);
		float hp = player.hp;
		// Relayed is emptied so that only messages sent by this one call are checked.
		PhotonNetwork.Relayed.Clear();
		var check = ai.GetType().GetMethod("Check_Multiple_Attack");
		// Some bosses' Check_Multiple_Attack takes an angle and some take none, so 45 is passed
		// only when a parameter exists.
		check.Invoke(ai, check.GetParameters().Length == 0 ? null : new object[] { 45 });
		Assert.True(player.hp < hp, "the player in front was not hit");
		// The player in front must lose hp, and no Net_Damage may be relayed, since that relay is
		// how Bob behind the boss would be hit.
		Assert.DoesNotContain(PhotonNetwork.Relayed, r => r.Key == "Net_Damage");
	}

	// A guardian takes at most 1/500 of its health a hit: with a small stored health that is under one point, not nothing.
	[Theory]
	[InlineData("Mountain_Wolf_Guardian", "MOUNTAIN_WOLF_GUARDIAN_HP")] [InlineData("Wild_Wolf_Guardian", "WILD_WOLF_GUARDIAN_HP")] [InlineData("Snow_queen", "SNOW_WOLF_GUARDIAN_HP")]
	public void A_guardian_with_a_small_health_still_takes_its_capped_hit(string boss, string key)
	{
		// Stores 300 health under the boss's key. At most 1/500 per hit means one hit takes 300 /
		// 500 = 0.6, so 299.4 is expected to three decimals.
		Raid(boss, (key, 300));
		var ai = Brain(Boss(boss));
		Play.Find<ThirdPersonController>().SendMessage("Send_Damage", ai.gameObject);
		Assert.Equal(300f - 300f / 500, (float)Field(ai, "health"), 3);
	}
}
