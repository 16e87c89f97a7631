// Group B: the online field session (join, move and attack, failures, chat, HUD, pack call and pause).
using UnityEngine;
using Xunit;

public class OnlineFieldTests
{
	const string Dwarf = "4Force Online Dwarf's Town";

	// Character slot 1 of the dwarf camp (camp 1), character 3.
	static void Join(params (string, object)[] more)
	{
		var prefs = new System.Collections.Generic.List<(string, object)> { ("START_CHARACTER", 1), ("DATA_CAMP_0", 1), ("DATA_CHARACTER_0", 3), ("USER_ID_0", "wolfy") };
		prefs.AddRange(more);
		Play.Start(Dwarf, prefs.ToArray());
	}

	[Fact]
	public void A_field_creates_a_room_and_spawns_the_player_at_a_camp_point_and_the_scene_objects()
	{
		Join();
		Play.Do("wait 0.5");
		Assert.StartsWith("TestRoom" + Dwarf, PhotonNetwork.room.name);
		var player = GameObject.Find("dwarf_3(Clone)");
		Assert.Contains(GameObject.Find("Master_Join/Respawn_Camp_1").GetComponentsInChildren<Transform>(), p => p.name.StartsWith("Point") && p.position == player.transform.position);
		Assert.NotNull(GameObject.Find("New_Hack_Search(Clone)"));
		Assert.NotNull(GameObject.Find("Respawn_Animals(Clone)"));
	}

	[Fact]
	public void The_version_string_carries_scene_server_version_and_pass()
	{
		Join(("SERVER_VERSION_ANDROID", 1.5f), ("PASS", 1));
		PhotonNetwork.AddLoopbackPlayer(Dwarf + "_1.5_pass", "Room1", "other");
		Play.Do("wait 0.5");
		Assert.Equal("Room1", PhotonNetwork.room.name);
		Assert.Equal(2, PhotonNetwork.room.playerCount);
	}
}
