// Group C: damage through RPC_Damage, prey and predators, rewards and level-up, death and respawn,
// world spawners, corpses.
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests
{
	const string Field = "4Force Online Barbarian's Wood";

	/// <summary>Joins the field as character slot 1; the spawners' own animals are cleared unless kept.</summary>
	static GameObject Join(bool keepSpawns = false, params (string, object)[] prefs)
	{
		// The given prefs come first and the slot defaults after, so a test can add keys such as
		// DATA_CAMP_0 or PLAYER_GRADE_0 to the same save.
		Play.Start(Field, prefs.Concat(new (string, object)[] { ("START_CHARACTER", 1), ("DATA_CHARACTER_0", 1) }).ToArray());
		Play.Do("wait 1");
		if (!keepSpawns)
		{
			// Unless spawns are kept, the spawner is switched off and every DefenseAnimal and
			// AttackAnimal is destroyed, so a test sees only the animals it spawns. The frame lets
			// the destroys take effect before the player is looked up.
			Play.Find<Respawn_Animals>().enabled = false;
			foreach (var tag in new[] { "DefenseAnimal", "AttackAnimal" })
				foreach (var a in GameObject.FindGameObjectsWithTag(tag)) PhotonNetwork.Destroy(a);
			Engine.Frame();
		}
		return GameObject.FindWithTag("Player");
	}

	static GameObject Spawn(string animal, GameObject near, float distance)
	{
		// Places a scene-owned animal distance units along world +z from the given object, not
		// along that object's facing.
		return PhotonNetwork.InstantiateSceneObject("Animals/" + animal, near.transform.position + Vector3.forward * distance, Quaternion.identity, 0, null);
	}

	static int Count(string name) { return Object.FindObjectsOfType<Transform>().Count(t => t.name == name); }

	[Fact]
	public void Bites_go_through_Net_Damage_to_the_animals_int_Damage_and_it_bleeds()
	{
		var player = Join();
		var deer = Spawn("Deer", player, 0.5f);
		Engine.Frame();
		deer.Get<Weak_Animals>().isControll = false;
		// Two Fire3 bites 1.5 s apart must leave the deer at 20 - 2 × damage. One blood must exist
		// 1 s after the second bite and none 1.5 s later.
		Play.Do("key Fire3", "wait 1.5", "key Fire3", "wait 1");
		Assert.Equal(20 - 2 * (int)player.Get<RPC_Damage>().damage, deer.Get<Weak_Animals>().health);
		Assert.Equal(1, Count("Blood(Clone)"));
		Play.Do("wait 1.5");
		Assert.Equal(0, Count("Blood(Clone)"));
	}

	[Fact]
	public void Prey_wanders_flees_and_its_death_leaves_a_corpse_and_rewards_the_hunter()
	{
		var player = Join();
		var deer = Spawn("Deer", player, 30);
		var start = deer.transform.position;
		// 22 s of wandering must move the deer. It is then put 2 units in front of the player and
		// must switch to Running within 0.2 s.
		Play.Do("wait 22");
		Assert.NotEqual(start, deer.transform.position);
		deer.transform.position = player.transform.position + Vector3.forward * 2;
		Play.Do("wait 0.2");
		Assert.Equal(CharacterState.Running, deer.Get<Weak_Animals>()._characterState);

		// Hits are sent every frame until the deer is destroyed. Its death must leave one
		// Deer_Ragdoll, pay 10 points and 60 experience, and show "10" in the info popup.
		while (deer) { player.SendMessage("Send_Damage", deer); Engine.Frame(); }
		Assert.Equal(1, Count("Deer_Ragdoll(Clone)"));
		Assert.Equal(10f, EncryptedPlayerPrefs.GetFloat("PLAYER_POINT_0"));
		Assert.Equal(60f, EncryptedPlayerPrefs.GetFloat("PLAYER_EX_0"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("PLAYER_TOTAL_KILL"));
		Assert.Equal("10", Play.Find<Popup_Infomation>().label.text);
	}

	[Fact]
	public void A_running_player_catches_a_fleeing_prey_and_bites_it()
	{
		var player = Join();
		var deer = Spawn("Deer", player, 4).Get<Weak_Animals>();
		// Runs for at most 300 steps and stops once health drops below 20. Closer than 0.7 the
		// player bites; otherwise it pushes the stick 1.5 toward the deer. Invariant formatting
		// keeps '.' as the decimal separator in any culture.
		for (int i = 0; i < 300 && deer.health == 20; i++)
		{
			var to = (deer.transform.position - player.transform.position).normalized * 1.5f;
			Play.Do(Vector3.Distance(deer.transform.position, player.transform.position) < 0.7f ? "key Fire3" : System.FormattableString.Invariant($"stick {to.x} {to.z}"));
		}
		Assert.True(deer.health < 20);
	}

	[Fact]
	public void A_predator_chases_and_bites_the_nearest_player_and_is_killed_for_a_reward()
	{
		var player = Join();
		// After 3 s a bear spawns 10 units ahead. Within 6 s it must lower the player's hp and
		// play "bite".
		Play.Do("wait 3");
		var bear = Spawn("Bear", player, 10);
		float hp = player.Get<ThirdPersonController>().hp;
		Play.Do("wait 6");
		Assert.True(player.Get<ThirdPersonController>().hp < hp);
		Assert.Contains("bite", bear.Get<AudioSource>().Played);

		// Killing the bear must pay 30 points. Two seconds later every blood effect, the player's
		// included, must be gone.
		while (bear) { player.SendMessage("Send_Damage", bear); Engine.Frame(); }
		Assert.Equal(1, Count("Bear_Ragdoll(Clone)"));
		Assert.Equal(30f, EncryptedPlayerPrefs.GetFloat("PLAYER_POINT_0"));
		Play.Do("wait 2");
		Assert.Equal(0, Count("Blood(Clone)") + Count("BloodEffect(Clone)")); // the player's blood too goes when played
	}

	[Fact]
	public void The_predators_network_copy_mirrors_its_clip_bite_sound_and_bleeding()
	{
		var player = Join();
		var bear = Spawn("Bear", player, 20);
		Engine.Frame();
		var write = new PhotonStream(true, null);
		bear.Get<Attack_Animals_Remote>().OnPhotonSerializeView(write, null);
		// After position and rotation, the bear must write its clip name, 1f and its health of 18.
		Assert.Equal(new object[] { bear.animation.clip.name, 1f, 18f }, write.ToArray().Skip(2));

		int blood = Count("Blood(Clone)");
		// Two streams are read, with health 18 and then 12. Only the drop makes blood, so there is
		// one new Blood(Clone), and the stream's "bite" clip and sound must be applied.
		foreach (var health in new[] { 18f, 12f })
			bear.Get<Attack_Animals_Remote>().OnPhotonSerializeView(new PhotonStream(false, new object[] { Vector3.one, Quaternion.identity, "bite", 1f, health }), null);
		Assert.Equal(12f, bear.Get<Attack_Animals>().health);
		Assert.Equal(blood + 1, Count("Blood(Clone)"));
		Assert.Equal("bite", bear.animation.clip.name);
		Assert.Contains("bite", bear.Get<AudioSource>().Played);
	}

	[Fact]
	public void A_boss_kill_without_a_raid_rewards_the_hunters_camp_and_names_it_to_the_others()
	{
		var player = Join();
		// A bare object on layer Player_1, owned by the local player and carrying RPC_Damage,
		// plays a player of another camp.
		var other = new GameObject("dwarf") { layer = LayerMask.NameToLayer("Player_1") };
		other.AddComponent<PhotonView>().ownerId = PhotonNetwork.player.ID;
		other.AddComponent<RPC_Damage>();
		var boss = Spawn("Bear", player, 20);
		Engine.Frame();
		// One hit makes the player the bear's hunter before Death_Boss. The hunter's camp must get
		// 30 points, and the congratulation and key messages must appear.
		player.SendMessage("Send_Damage", boss);
		boss.SendMessage("Death_Boss");
		Assert.Equal(30f, EncryptedPlayerPrefs.GetFloat("PLAYER_POINT_0"));
		var messages = Object.FindObjectsOfType<Popup_Infomation>().Select(p => p.label.text).ToList();
		Assert.Contains("congraturation=======", messages);
		Assert.Contains("Barbarian is key", messages);
	}

	[Fact]
	public void Experience_raises_the_grade_with_its_popup_and_thirty_player_kills_make_a_hellrot()
	{
		var player = Join(false, ("PLAYER_GRADE_0", 6), ("PLAYER_EX_0", 8950f), ("PLAYER_ASSIST_0", 2));
		// Grade 6 with 8950 experience plus 60 gives 9010. The asserts expect grade 7 with 20
		// left, so 8990 is used up. Assists go from 2 to 3, and the player-kill count to 1 because
		// the victim tag is Player.
		player.Get<RPC_Damage>().Net_Last_Damage_Hunter(60, 5, "Player");
		Assert.Equal(7, EncryptedPlayerPrefs.GetInt("PLAYER_GRADE_0"));
		Assert.Equal(20f, EncryptedPlayerPrefs.GetFloat("PLAYER_EX_0"));
		Assert.Equal(3, EncryptedPlayerPrefs.GetInt("PLAYER_ASSIST_0"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("PLAYER_USER_KILL"));
		Assert.Equal(1, Count("Popup_LevelUP(Clone)"));
		// The level-up must also set REVIEW_FLAG and open the review popup.
		Assert.Equal(1, PlayerPrefs.GetInt("REVIEW_FLAG"));
		Assert.NotNull(Play.Find<_Popup_Review>());

		// A DefenseAnimal kill must add no grade and no second level-up popup.
		player.Get<RPC_Damage>().Net_Last_Damage_Hunter(10, 5, "DefenseAnimal");
		Assert.Equal(7, EncryptedPlayerPrefs.GetInt("PLAYER_GRADE_0"));
		Assert.Equal(1, Count("Popup_LevelUP(Clone)"));

		// 29 player kills plus this one reach 30. The player object must be destroyed, the count
		// reset to 0, and its replacement must have hellrot_flag set.
		EncryptedPlayerPrefs.SetInt("PLAYER_USER_KILL", 29);
		player.Get<RPC_Damage>().Net_Last_Damage_Hunter(10, 5, "Player");
		Engine.Frame();
		Assert.False(player);
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("PLAYER_USER_KILL"));
		Assert.True(Play.Find<ThirdPersonController>().hellrot_flag);
	}

	[Fact]
	public void A_dead_player_becomes_a_ragdoll_and_comes_back_after_ten_seconds()
	{
		var player = Join();
		Play.Do("wait 3");
		// Damage 1000 is sent each frame until the player object is gone. The death count must
		// become 1 and a Ragdoll_Player appear. No new player may exist at 9.5 s, but one must
		// exist by 10.5 s.
		while (player) { player.SendMessage("Damage", 1000f); Engine.Frame(); }
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("PLAYER_DEATH"));
		var ragdoll = Play.Find<Ragdoll_Player>();
		Assert.NotNull(ragdoll);
		Play.Do("wait 9.5");
		Assert.Null(Play.Find<ThirdPersonController>());
		Play.Do("wait 1");
		Assert.NotNull(Play.Find<ThirdPersonController>());
	}

	[Fact]
	public void A_network_ragdoll_counts_down_by_the_death_count_then_dissolves_into_a_new_player()
	{
		// Camp 3 gives a Troll, whose ragdoll is the networked kind. One second after death the
		// label must read "Respawn: 7". The ragdoll must still stand at 8.5 s with no player, and
		// by 12 s it must be gone, replaced by a new Troll_1.
		var player = Join(false, ("DATA_CAMP_0", 3));
		Play.Do("wait 3");
		while (player) { player.SendMessage("Damage", 1000f); Engine.Frame(); }
		var ragdoll = Play.Find<Ragdoll_Network>();
		Assert.Equal("Troll_1_Ragdoll(Clone)", ragdoll.name);
		Play.Do("wait 1");
		Assert.Equal("Respawn: 7", GameObject.Find("Label Count").Get<UILabel>().text);
		Play.Do("wait 7.5");
		Assert.True(ragdoll);
		Assert.Null(Play.Find<ThirdPersonController>());
		Play.Do("wait 3.5");
		Assert.False(ragdoll);
		Assert.Equal("Troll_1(Clone)", Play.Find<ThirdPersonController>().name);
	}

	[Fact]
	public void Spawners_keep_their_counts_and_guardians_switch_them()
	{
		Join(true);
		// With spawns kept, the field must hold 5 prey, 1 predator and 1 treasure box.
		Assert.Equal(5, GameObject.FindGameObjectsWithTag("DefenseAnimal").Length);
		Assert.Single(GameObject.FindGameObjectsWithTag("AttackAnimal"));
		Assert.Single(GameObject.FindGameObjectsWithTag("Tresure_box"));

		var spawner = Play.Find<Respawn_Animals>();
		// After Set_Respawn_Animals false and clearing the prey, none may return within 60.5 s,
		// though the spawner stays enabled. Thirty seconds later the five must be back.
		spawner.SendMessage("Set_Respawn_Animals", false);
		foreach (var a in GameObject.FindGameObjectsWithTag("DefenseAnimal")) PhotonNetwork.Destroy(a);
		Play.Do("wait 60.5");
		Assert.Empty(GameObject.FindGameObjectsWithTag("DefenseAnimal"));
		Assert.True(spawner.enabled);
		Play.Do("wait 30");
		Assert.Equal(5, GameObject.FindGameObjectsWithTag("DefenseAnimal").Length);
	}

	[Theory]
	[InlineData("WolfOnline_Map_Mountain_Guardian")] [InlineData("WolfOnline_Map_Snow_Guardian")]
	public void A_living_guardian_keeps_its_maps_spawner_off(string map)
	{
		// The player joins a guardian map where the guardian is alive.
		Play.Start(map, ("START_CHARACTER", 1), ("DATA_CHARACTER_0", 1));
		Play.Do("wait 62");	// past Respawn_Animals_OnOff's 60 s check
		Assert.False(GameObject.Find("Respawn_Animals").GetComponent<Respawn_Animals>().enabled);
		Assert.Empty(GameObject.FindGameObjectsWithTag("DefenseAnimal"));
	}

	[Fact]
	public void A_corpse_dissolves_unless_a_hunter_holds_it()
	{
		var player = Join();
		// Two deer corpses are made, and only the second gets the player as its hunter.
		var corpse = PhotonNetwork.InstantiateSceneObject("Animals/Deer_Ragdoll", Vector3.zero, Quaternion.identity, 0, null);
		var claimed = PhotonNetwork.InstantiateSceneObject("Animals/Deer_Ragdoll", Vector3.one, Quaternion.identity, 0, null);
		Engine.Frame();
		claimed.SendMessage("Set_Hunter", player);
		// After 11 s the unclaimed corpse must be dissolving, and by 14 s it must be gone, while
		// the claimed one stays with its hunter. Set_Destroy must then remove the claimed corpse
		// within 4 s.
		Play.Do("wait 11");
		Assert.True(corpse.GetComponentInChildren<_ExtraShaders_Dissolve>().enabled);
		Play.Do("wait 3");
		Assert.False(corpse);
		Assert.True(claimed);
		Assert.Same(player, claimed.Get<Ragdoll_Animals>().hunter);

		claimed.SendMessage("Set_Destroy");
		Play.Do("wait 4");
		Assert.False(claimed);
	}

	[Fact]
	public void Wandering_prey_walks_at_its_walk_speed()
	{
		var player = Join();
		var deer = Spawn("Deer", player, 30).Get<Weak_Animals>();
		// Waits up to 3000 frames for Walking, then half a second to settle, then measures one
		// second of travel. The distance must be within 10% of walkSpeed.
		for (int i = 0; i < 3000 && deer._characterState != CharacterState.Walking; i++) Engine.Frame();
		Play.Do("wait 0.5");
		var from = deer.transform.position;
		Play.Do("wait 1");
		Assert.Equal(CharacterState.Walking, deer._characterState);
		Assert.InRange(Vector3.Distance(from, deer.transform.position), 0.9f * deer.walkSpeed, 1.1f * deer.walkSpeed);
	}
}
