// Group J: detectors, the upgrade-cost check, the master's hack search with its auto timer, quarantine via PASS.
using CodeStage.AntiCheat.Detectors;
using UnityEngine;
using Xunit;

public class AntiCheatTests
{
	const string Dwarf = "4Force Online Dwarf's Town";

	static void Field(params (string, object)[] more)
	{
		var prefs = new System.Collections.Generic.List<(string, object)> { ("START_CHARACTER", 1), ("DATA_CAMP_0", 1), ("DATA_CHARACTER_0", 3), ("USER_ID_0", "wolfy") };
		prefs.AddRange(more);
		Play.Start(Dwarf, prefs.ToArray());
		Play.Do("wait 0.5");
	}

	[Fact]
	public void A_detection_on_a_client_that_was_not_master_at_start_quits()
	{
		Field();
		var first = Play.Find<Anti_Cheet_Controller>();
		Assert.False(Application.QuitRequested);
		// Now in the room and master: a controller starting now starts no detector of its own.
		var late = new GameObject("late").AddComponent<Anti_Cheet_Controller>();
		late.speedHack = true;
		Engine.Frame();
		SpeedHackDetector.Instance.RaiseDetection();
		Assert.True(first.speedHackDetected);
		Assert.False(late.speedHackDetected);
		Assert.True(Application.QuitRequested);
		Application.QuitRequested = false;
		WallHackDetector.Instance.RaiseDetection();
		Assert.True(first.wallHackCheatDetected && Application.QuitRequested);
	}

	[Theory]
	[InlineData(400, 0, 1)]
	[InlineData(400, 2, 0)]
	[InlineData(300, 0, 0)]
	public void Check_hack_sets_PASS_when_the_upgrade_cost_reaches_the_hack_point_unless_paid(int attack, int fire, int pass)
	{
		Field(("STATUS_LEVEL_0_0", attack), ("EFFECT_WOLF_FIRE", fire));
		Play.Do("click Check_Hack");
		Assert.Equal(pass, EncryptedPlayerPrefs.GetInt("PASS"));
	}

	[Theory]
	[InlineData(10, 70, 0, true)]   // grade under 21, cost over 1,000,000
	[InlineData(30, 250, 0, true)]  // grade under 41, cost over 10,000,000
	[InlineData(50, 250, 0, false)] // grade under 71 needs over 50,000,000
	[InlineData(30, 250, 2, false)] // paid
	[InlineData(80, 0, 0, true)]    // grade over the limit
	public void The_master_kicks_a_player_over_the_limits_when_kicking_is_on(int grade, int attack, int fire, bool kicked)
	{
		Field(("AUTOHACK_FLAG", 1), ("PLAYER_GRADE_0", grade), ("STATUS_LEVEL_0_0", attack), ("EFFECT_WOLF_FIRE", fire));
		Play.Do("rpc Net_Rcv_And_Send_Player_Data");
		Assert.Equal(kicked, Application.QuitRequested);
		Assert.Equal(kicked ? 1 : 0, EncryptedPlayerPrefs.GetInt("PASS"));
	}

	[Fact]
	public void Without_the_auto_flag_nobody_is_kicked_with_it_the_search_repeats()
	{
		Field(("PLAYER_GRADE_0", 80));
		Play.Do("rpc Net_Rcv_And_Send_Player_Data");
		Assert.False(Application.QuitRequested);

		Field(("AUTOHACK_FLAG", 1), ("AUTOHACK_TIME", 40f));
		var auto = Play.Find<AutoHack>();
		Assert.True(auto.hackSearch.player_out_flag);
		Play.Do("wait 29"); // the first search comes 30 s in
		Assert.True(auto.check_time > 38f);
		Play.Do("wait 1");
		Assert.True(auto.check_time < 1f);
	}

	[Fact]
	public void A_kicked_player_joins_the_quarantine_lobby_next_time()
	{
		Field(("PLAYER_GRADE_0", 80), ("AUTOHACK_FLAG", 1));
		Play.Do("rpc Net_Rcv_And_Send_Player_Data");
		PhotonNetwork.Disconnect();
		PhotonNetwork.AddLoopbackPlayer(Dwarf + "_0_pass", "Quarantine", "other");
		Engine.Boot(Dwarf);
		Play.Do("wait 0.5");
		Assert.Equal("Quarantine", PhotonNetwork.room.name);
	}

	// Bob in this client's room: its master (his room, where his hack search object stands) or a plain member.
	static void WithBob(bool bobIsMaster, params (string, object)[] more)
	{
		var prefs = new System.Collections.Generic.List<(string, object)> { ("START_CHARACTER", 1), ("DATA_CAMP_0", 1), ("DATA_CHARACTER_0", 3), ("USER_ID_0", "wolfy") };
		prefs.AddRange(more);
		Play.Start(Dwarf, prefs.ToArray());
		if (bobIsMaster) Play.Do("player Bob Room_9 " + Dwarf + "_0", "wait 0.5", "spawn Bob New_Hack_Search 0 0 0");
		else Play.Do("wait 0.5", "player Bob");
		Assert.Equal(bobIsMaster, !PhotonNetwork.isMasterClient);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void Only_the_master_client_can_make_this_client_quit_or_overwrite_its_saves(bool bobIsMaster)
	{
		WithBob(bobIsMaster);
		Play.Do("rpc Net_Player_Set_Data 2 75 480 450 307 806");
		Assert.Equal(bobIsMaster ? 75 : 0, EncryptedPlayerPrefs.GetInt("PLAYER_GRADE"));
		Play.Do("rpc Net_Player_Quit");
		Assert.Equal(bobIsMaster, Application.QuitRequested);
		Assert.Equal(bobIsMaster ? 1 : 0, EncryptedPlayerPrefs.GetInt("PASS"));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void Only_the_master_client_gets_this_client_s_data_and_only_it(bool bobIsMaster)
	{
		WithBob(bobIsMaster, ("AUTOHACK_FLAG", 1), ("PLAYER_GRADE_0", 10), ("STATUS_LEVEL_0_0", 70)); // over the limits: its own check would kick it
		Play.Do("rpc Net_Rcv_And_Send_Player_Data"); // names this client as the one to answer
		var answers = PhotonNetwork.Relayed.FindAll(r => r.Key == "Net_Rcv_Player_Data");
		Assert.Equal(bobIsMaster ? 2 : 0, answers.Count); // the hack search and the new one answer Bob
		Assert.All(answers, a => Assert.Equal("wolfy", a.Value[1]));
		// nothing answered to this client: its own check did not see its data, the new search logged none
		Assert.False(Application.QuitRequested);
		var search = Play.Find<New_Hack_Search>();
		Assert.Equal(0f, (float)typeof(New_Hack_Search).GetField("need_point", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(search));
	}

	[Fact]
	public void The_master_kicks_only_the_player_whose_data_it_receives()
	{
		WithBob(false, ("AUTOHACK_FLAG", 1));
		Play.Do("rpc Net_Rcv_Player_Data#0 rival 0 80 0 0 0 0 0 device"); // Bob's data naming this client
		Assert.False(Application.QuitRequested);
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("PASS"));
	}
}
