// Group I: the friend list: add, delete, refresh (who is online, in which room), join a friend, back.
using System.Linq;
using UnityEngine;
using Xunit;

public class FriendsTests
{
	/// <summary>
	/// Collects the id label of every Friend_Cell in the scene. The asserts compare the result as
	/// an ordered array, so the cells must come back in list order.
	/// </summary>
	static string[] Cells() { return Object.FindObjectsOfType<Friend_Cell>().Select(c => c.label_id.text).ToArray(); }

	/// <summary>
	/// Types the id into the input and presses the add button, which is the path one friend takes
	/// into the list.
	/// </summary>
	static void Add(string id) { Play.Do("submit " + id, "click Button_FriendADD"); }

	[Fact]
	public void Friends_are_added_deleted_found_online_and_joined()
	{
		Play.Start("4Force Online Friend List", ("START_CHARACTER", 1));
		Add("Bob"); Add("Carol"); Add("Carol"); Add("Ca");
		Play.Do("click Button_FriendADD");
		Assert.Equal(new[] { "Bob", "Carol", "Ca" }, Cells());
		// Button_Delete#2 removes the third cell ("Ca"). The saved FRIEND_LIST then joins the
		// remaining ids with "/".
		Play.Do("click Button_Delete#2");
		Assert.Equal(new[] { "Bob", "Carol" }, Cells());
		Assert.Equal("Bob/Carol", PlayerPrefs.GetString("FRIEND_LIST"));

		Play.Do("click Button_Delete#0");
		Assert.Equal("Carol", PlayerPrefs.GetString("FRIEND_LIST"));
		// Restarting with only the saved FRIEND_LIST checks that the list is rebuilt from that
		// pref alone.
		Play.Start("4Force Online Friend List", ("START_CHARACTER", 1), ("FRIEND_LIST", PlayerPrefs.GetString("FRIEND_LIST")));
		Assert.Equal(new[] { "Carol" }, Cells());

		// The loopback Carol sits in Room_7 under the town's version with the "_0" suffix, and
		// that room is what the refresh is expected to report.
		PhotonNetwork.AddLoopbackPlayer("4Force Online Dwarf's Town_0", "Room_7", "Carol");
		Play.Do("click Button_Refresh", "wait 2");
		var cell = Play.Find<Friend_Cell>();
		Assert.Equal("online Room_7", cell.label_state.text);
		Assert.Equal("1 completed search", Play.Find<Friend_List>().label_server_state.text);

		// Join writes the move flag, the room and the version with "_0" stripped, then loads that
		// scene. The flag reads 0 again once Room_7 is joined.
		Play.Do("click Button_Join");
		Assert.Equal(1, PlayerPrefs.GetInt("SEARHC_FRIEND_MOVE_SCENE"));
		Assert.Equal("Room_7", PlayerPrefs.GetString("SEARHC_FRIEND_MOVE_SCENE_room"));
		Assert.Equal("4Force Online Dwarf's Town", PlayerPrefs.GetString("SEARHC_FRIEND_MOVE_SCENE_appVersion"));
		Assert.Equal("4Force Online Dwarf's Town", Play.Scene);
		Play.Do("wait 0.5");
		Assert.Equal("Room_7", PhotonNetwork.room.name);
		Assert.Equal(0, PlayerPrefs.GetInt("SEARHC_FRIEND_MOVE_SCENE"));
	}

	[Fact]
	public void An_offline_friend_cannot_be_joined_and_back_goes_by_the_previous_scene()
	{
		Play.Start("4Force Online Friend List", ("FRIEND_LIST", "Dan"), ("START_CHARACTER", 1), ("DATA_CAMP_0", 3));
		Play.Do("click Button_Refresh", "wait 15");
		Assert.Equal("offline ", Play.Find<Friend_Cell>().label_state.text);
		Play.Do("click Button_Join");
		Assert.Equal(0, PlayerPrefs.GetInt("SEARHC_FRIEND_MOVE_SCENE"));
		Assert.Equal("4Force Online Friend List", Play.Scene);

		PlayerPrefs.SetString("MOVE_SCENE_PREV", "WolfOnline_Main");
		Play.Do("click Button_Back");
		Assert.Equal("4Force Online Troll's Stone", Play.Scene);
		Play.Start("4Force Online Friend List");
		Play.Do("click Button_Back");
		Assert.Equal("4Force Online Start Game", Play.Scene);
	}

	[Theory]
	[InlineData("4Force Online Map Boss 3 Jungle_hard_private_WEREWOLF", 0, "online Room_7")] // the first boss group: any grade
	[InlineData("4Force Online Map Boss 4 Lava_hard_private_Hellhound_Boss", 59, "online ")] // the last version: grade 60
	[InlineData("4Force Online Map Boss 4 Lava_hard_private_Hellhound_Boss", 60, "online Room_7")]
	public void A_friend_s_boss_room_is_shown_from_the_grade_that_boss_asks(string version, int grade, string state)
	{
		Play.Start("4Force Online Friend List", ("START_CHARACTER", 1), ("FRIEND_LIST", "Carol"), ("PLAYER_GRADE_0", grade));
		Play.Do("player Carol Room_7 " + version + "_0", "click Button_Refresh", "wait 15");
		Assert.Equal(state, Play.Find<Friend_Cell>().label_state.text);
	}
}
