// Group L: the UI kit helpers, the demo connectors and the small scripts.
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Covers the UI kit demo, the network demo scenes and a scene of small scripts; the network parts
/// wait on real frames through WaitForPings.
/// </summary>
public class RemainingScriptsTests
{
	[Fact]
	public void UI_kit_assigns_slots_closes_windows_steps_bars_and_loads_when_full()
	{
		Play.Start("RnMUI Demo");
		Assert.Equal("Fur Cloak", Play.Find<RnMUI_ItemSlot>().itemInfo.Name);
		Assert.Equal(UIEquipmentType.Weapon, Play.Find<RnMUI_EquipSlot>().itemInfo.EquipType);
		Assert.Equal("Howl", Play.Find<RnMUI_SpellSlot>().spellInfo.Name);
		// The slots already hold their items and no assigner remains after the first frame.
		Assert.Null(Play.Find<RnMUI_Assign_ItemSlot>());

		// The first Escape closes the open windows 1 and 5; the second reopens window 5.
		Play.Do("key Escape", "wait 0.1");
		Assert.False(UIWindow.GetWindow(1).IsOpen);
		Assert.False(UIWindow.GetWindow(5).IsOpen);
		Play.Do("key Escape", "wait 0.1");
		Assert.True(UIWindow.GetWindow(5).IsOpen);

		// One minus step leaves the slider at 0.4; three plus steps keep the scene, and the fourth
		// fills the bar and loads WolfOnline_Main.
		Play.Do("click OnClickMinus");
		Assert.Equal(0.4f, Play.Find<UISlider>().value, 3);
		Play.Do("click OnClickPlus", "click OnClickPlus", "click OnClickPlus");
		Assert.Equal("RnMUI Demo", Play.Scene);
		Play.Do("click OnClickPlus");
		Assert.Equal("WolfOnline_Main", Play.Scene);
	}

	[Fact]
	public void A_full_bar_at_the_first_progress_call_does_not_load()
	{
		Play.Start("RnMUI Demo");
		var load = Play.Find<RnMUI_LoadScene>();
		// With ignoreFirst set, a bar already full at the first progress call does not load; only
		// the explicit OnProgress call that follows does.
		load.ignoreFirst = true;
		load.bar.value = 1f;
		Engine.Frame();
		Assert.Equal("RnMUI Demo", Play.Scene);
		load.OnProgress();
		Engine.Frame();
		Assert.Equal("WolfOnline_Main", Play.Scene);
	}

	[Fact]
	public void An_assigner_without_a_database_leaves_the_slot_empty_and_removes_itself()
	{
		// No scene is loaded, so the assigner has no database: the slot's spellInfo stays null and
		// the assigner is gone after one frame.
		Engine.Reset();
		var g = new GameObject("slot", typeof(RnMUI_SpellSlot), typeof(RnMUI_Assign_SpellSlot));
		Engine.Frame();
		Assert.Null(g.GetComponent<RnMUI_SpellSlot>().spellInfo);
		Assert.Null(g.GetComponent<RnMUI_Assign_SpellSlot>());
	}

	[Theory]
	[InlineData("PhotonInit Demo", "Cube(Clone)")]
	[InlineData("Network Demo", "Tiger Player Network(Clone)")]
	[InlineData("ConnectionManager Demo", "Tiger Player Network(Clone)")]
	public void Demo_connectors_join_or_create_a_room_and_spawn(string scene, string spawned)
	{
		Play.Start(scene);
		// Connecting, joining and spawning need real round trips to this machine, so frames run
		// until the spawned object appears.
		WaitForPings(() => GameObject.Find(spawned) != null);
		Assert.NotNull(PhotonNetwork.room);
		Assert.NotNull(GameObject.Find(spawned));
		// Only the ConnectionManager demo is expected to store NETWORK as 1.
		if (scene.StartsWith("Connection")) Assert.Equal(1, PlayerPrefs.GetInt("NETWORK"));
	}

	/// <summary>Real pings to this machine take real time: frames run until they are answered (at most 10 s).</summary>
	static void WaitForPings(Func<bool> done)
	{
		var until = DateTime.UtcNow.AddSeconds(10);
		// Sleeping 5 ms per frame lets real time pass; after 10 s the loop just stops and the
		// caller's asserts report the failure.
		while (!done() && DateTime.UtcNow < until) { Engine.Frame(); System.Threading.Thread.Sleep(5); }
	}

	[Fact]
	public void Small_scripts_do_what_they_say()
	{
		var log = new StringWriter();
		var stdout = Console.Out;
		// Console output is captured to read the printed ping time; finally restores stdout even
		// if the start throws.
		Console.SetOut(log);
		try
		{
			Play.Start("Small Scripts Demo");
			// Waits for a line that is only an integer, optionally negative, as the ping time
			// prints.
			WaitForPings(() => System.Text.RegularExpressions.Regex.IsMatch(log.ToString(), @"(?m)^-?\d+\r?$"));
		}
		finally { Console.SetOut(stdout); }
		Assert.Matches(@"(?m)^-?\d+\r?$", log.ToString()); // PingTest's time, from 127.0.0.1
		Assert.Contains("123.46", log.ToString()); // and the format line of its other half
		Assert.Contains("_Camera.orthographicSize: 0.444", log.ToString()); // the scroll view reads the UI camera
		var runner = GameObject.Find("Runner").transform;
		float x = runner.position.x, alpha = GUI.color.a;
		Play.Do("wait 1");
		// Over one second the runner moves 3 units and the GUI alpha falls by 0.3, not below 0.
		Assert.Equal(x + 3f, runner.position.x, 1);
		Assert.Equal(Mathf.Max(0f, alpha - 0.3f), GUI.color.a, 2);
		// 320 divided by 720 gives the 0.444 also printed in the log.
		Assert.Equal(320f / 720f, GameObject.Find("UI Root/Camera").GetComponent<Camera>().orthographicSize, 3);
		Assert.Equal(440f, Play.Find<UIPanel>().width, 1);
		Assert.Equal("Wolf_Snow", GameObject.Find("Banner").renderer.material.mainTexture.name);
		Assert.Equal(4, WaypointCam.waypoints.Length);
		var wolf = GameObject.Find("Wolf");
		Assert.True(wolf.animation.IsPlaying("swim"));
		Play.Do("key Fire1");
		Assert.True(wolf.animation.IsPlaying("eat"));
		// Dragging from x 640 to 600, 40 pixels to the left, turns the wolf to a yaw of 40
		// degrees.
		Play.Do("mouse 640 360", "mouse 600 360", "mouse up");
		Assert.Equal(40f, wolf.transform.eulerAngles.y, 1);
		alpha = GUI.color.a;
		// After fadeOut the GUI alpha rises again, StartZoom sets smooth to 1 and ChangeTexture
		// puts Wolf_Snow on the wolf.
		Play.Do("click StartZoom", "click fadeOut", "click ChangeTexture Textures/Wolf_Snow", "wait 0.5");
		Assert.Equal(1f, Play.Find<CameraZoom>().smooth);
		Assert.True(GUI.color.a > alpha);
		Assert.Equal("Wolf_Snow", wolf.renderer.material.mainTexture.name);
	}
}
