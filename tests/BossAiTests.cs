// Group E: the bosses on the master (chase, attack, capped damage, death), their special moves, their network halves,
// the hellgate waves and the golem's pieces.
using System.Linq;
using UnityEngine;
using Xunit;

public class BossAiTests
{
	/// <summary>A barbarian (camp 0) joins a boss map with this raid boss (or the arena of a boss no raid spawns) and walks through the gate.</summary>
	public static void Raid(string boss, params (string, object)[] more)
	{
		var prefs = new System.Collections.Generic.List<(string, object)> { ("START_CHARACTER", 1), ("DATA_CAMP_0", 0), ("DATA_CHARACTER_0", 1), ("USER_WOLF_LAYER", "Player"), ("LOAD_RAID_BOSS", boss) };
		prefs.AddRange(more);
		bool raid = SceneTable.Hellgates.Any(h => h.Contains(boss));
		Play.Start(raid ? SceneTable.BossMaps[0] : "Boss Arena " + boss, prefs.ToArray());
		Play.Do("wait 0.5", "axis 0 1", "wait 1", "axis 0 0");
	}

	static GameObject Boss(string name) { return GameObject.Find(name + "(Clone)"); }

	[Theory]
	[InlineData("bullhound")] [InlineData("fishman")] [InlineData("gargoyle")] [InlineData("CERBERUS")] [InlineData("CHIMERA")]
	[InlineData("DRAGONIDE")] [InlineData("Snow_queen")] [InlineData("Mountain_Wolf_Guardian")] [InlineData("Wild_Wolf_Guardian")]
	[InlineData("Barghest")] [InlineData("VAMPIRE")] [InlineData("Hellhound")] [InlineData("Hellhound_Boss")] [InlineData("GOLEM")]
	public void A_boss_beside_the_player_chases_and_hits_it(string boss)
	{
		Raid(boss);
		var player = Play.Find<ThirdPersonController>();
		Play.Do("wait 30");
		Assert.True(player.hp < player.hpmax, boss + " never hit the player");
	}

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
}
