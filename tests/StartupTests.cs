// Group F: start routing, server info, server population, region and language options, server select.
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Start tests boot the start scene and repeat its loading with a click on Move_Scene after
/// changing platform, network, culture or the content folder.
/// </summary>
public class StartupTests
{
	const string Start = SceneTable.StartScene;

	/// <summary>
	/// Points the content host at a local folder's file URI; the trailing slash keeps the folder's
	/// last segment when relative paths are resolved against it.
	/// </summary>
	static void ServeFrom(string folder) { WWW.Redirect[SceneTable.ContentHost] = new System.Uri(folder + "/").AbsoluteUri; }

	[Fact]
	public void Start_routes_to_camp_select_or_saved_game_once_info_and_ads_are_done()
	{
		// With save position 2 and no saved game, the route goes to camp select and resets the
		// position to 0; the ads are already finished at boot.
		Play.Start(Start, ("CREATE_PLAYER_SAVE_POSITION", 2));
		Assert.True(Play.Find<UnityAds>().end_flag);
		// Still on the start scene at 0.9 s and moved by 1.1 s, so the route runs about one second
		// after the start.
		Play.Do("wait 0.9");
		Assert.Equal(Start, Play.Scene);
		Play.Do("wait 0.2");
		Assert.Equal("4Force Online Select Camp", Play.Scene);
		Assert.Equal(0, PlayerPrefs.GetInt("CREATE_PLAYER_SAVE_POSITION"));

		// With DATA_SAVE_3 set, the same wait leads to the start-game scene instead.
		Play.Start(Start, ("DATA_SAVE_3", 1));
		Play.Do("wait 1.1");
		Assert.Equal("4Force Online Start Game", Play.Scene);
	}

	[Fact]
	public void Without_network_only_the_error_notice_appears()
	{
		Play.Start(Start);
		// Reachability changes after boot, so only the reload sees no network, shows the error
		// notice and stays on the start scene.
		Application.internetReachability = NetworkReachability.NotReachable;
		Play.Do("click Move_Scene " + Start, "wait 2");
		Assert.NotNull(GameObject.Find("Preferences_Error_Network(Clone)"));
		Assert.Equal(Start, Play.Scene);
	}

	[Fact]
	public void A_desktop_player_quits_before_loading_the_server_info()
	{
		Play.Start(Start);
		// The platform changes after boot; on reload a desktop player requests quit and the server
		// info never finishes loading.
		Application.platform = RuntimePlatform.WindowsPlayer;
		Play.Do("click Move_Scene " + Start, "wait 2");
		Assert.True(Application.QuitRequested);
		Assert.False(Play.Find<Load_Server_Info>().end_flag);
		Assert.Equal(Start, Play.Scene);
	}

	[Fact]
	public void Server_info_is_saved_and_a_newer_version_opens_the_update_popup()
	{
		Play.Start(Start);
		// The default server info sets all three ad flags, a performance key and the point cap of
		// 5000000, and shows no update popup.
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("UNITY3D_ADS_FLAG"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("ADMOB_INTERTITIAL_FLAG"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("ADMOB_BANNER_FLAG"));
		Assert.True(PlayerPrefs.HasKey("SERVER_PERFORMANCE"));
		Assert.Equal(5000000f, EncryptedPlayerPrefs.GetFloat("HACK_FREE_MAX_POINT"));
		Assert.Null(Play.Find<Popup_Server>());

		// A unique temp folder holds an info file at version 1.1, newer than the default 1.0, in
		// the subfolder and file name the loader requests.
		string dir = Path.Combine(Path.GetTempPath(), "newer_info_" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(dir, "4Force_Online"));
		File.WriteAllText(Path.Combine(dir, "4Force_Online", "Force_Online_ServerInfo.xml"), "<FORCE_ONLINE><SERVER_VERSION_ANDROID>1.1</SERVER_VERSION_ANDROID></FORCE_ONLINE>");
		Play.Start(Start);
		// German is set after Start because Play.Start resets the language to Play.Language; the
		// reload then shows the popup text in German under HUDRoot_Popup.
		Application.systemLanguage = SystemLanguage.German;
		ServeFrom(dir);
		Play.Do("click Move_Scene " + Start, "wait 2");
		var popup = Play.Find<Popup_Server>();
		Assert.Same(HUDRoot_Popup.go.transform, popup.transform.parent);
		Assert.Equal("Neue Version erstellt. Bitte machen Sie Update.", popup.transform.Find("Label Content").GetComponent<UILabel>().text);
		Assert.Equal(Start, Play.Scene);
		// Yes opens the store page, which the host records in OpenedUrls.
		Play.Do("click Button_Yes");
		Assert.Contains("market://details?id=com.lanmeVan.ForceOnline", Application.OpenedUrls);
		Directory.Delete(dir, true);
	}

	[Fact]
	public void Unreachable_server_info_still_lets_the_start_go_on()
	{
		Play.Start(Start);
		// A folder that does not exist makes the info load fail: the ads flag set to 0 keeps its
		// value and the start still moves on to camp select.
		ServeFrom(Path.Combine(Path.GetTempPath(), "no_such_content_" + System.Guid.NewGuid().ToString("N")));
		EncryptedPlayerPrefs.SetInt("UNITY3D_ADS_FLAG", 0);
		Play.Do("click Move_Scene " + Start, "wait 1.1");
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("UNITY3D_ADS_FLAG"));
		Assert.Equal("4Force Online Select Camp", Play.Scene);
	}

	[Fact]
	public void Room_count_is_loaded_only_when_the_network_is_on()
	{
		Play.Start("Scene Network Option");
		Play.Do("wait 0.2");
		// Without NETWORK no room count is stored; with NETWORK 1 the loopback reports 10.
		Assert.False(PlayerPrefs.HasKey("ROOM COUNT"));

		Play.Start("Scene Network Option", ("NETWORK", 1));
		Play.Do("wait 0.2");
		Assert.Equal(10, PlayerPrefs.GetInt("ROOM COUNT"));
	}

	[Fact]
	public void Option_counts_players_of_each_version_on_every_server_then_back_disconnects()
	{
		Play.Start("WolfOnline_Option");
		// Three loopback players: two on version 'a' in one room, one on version 'b' on another
		// region's server.
		PhotonNetwork.AddLoopbackPlayer("WolfOnline_Map_Snow_0", "a", "u1");
		PhotonNetwork.AddLoopbackPlayer("WolfOnline_Map_Snow_0", "a", "u2");
		PhotonNetwork.AddLoopbackPlayer("WolfOnline_Map_Wild_0", "b", "u3", "app-jp.exitgamescloud.com");
		Play.Do("wait 1");
		var o = Play.Find<WolfOnline_Option>();
		Assert.Equal(new[] { "0", "0", "1" }, System.Array.ConvertAll(o.label_count, l => l.text)); // the last region's counts
		// The total adds players over all regions, 3, while the per-version labels and the server
		// label show only the last region queried.
		Assert.Equal("3", o.label_total_count.text);
		Assert.Equal(o.server[o.server.Length - 1], o.label_server.text);
		Play.Do("click Button_Back");
		Assert.Equal(ConnectionState.Disconnected, PhotonNetwork.connectionState);
		Assert.Equal("WolfOnline_Main", Play.Scene);
	}

	[Fact]
	public void Network_option_regions_reconnect_and_language_is_saved()
	{
		// MASTER_SERVER 2 preselects the third toggle.
		Play.Start("Scene Network Option", ("MASTER_SERVER", 2));
		var n = Play.Find<Scene_Network_Option>();
		Assert.True(n.toggle[2].value);
		// One player waits on the EU server, so the reconnection reports one total user.
		PhotonNetwork.AddLoopbackPlayer("1.0", "r", "u1", "app-eu.exitgamescloud.com");
		Play.Do("click Button_EU");
		Assert.Equal(1, PlayerPrefs.GetInt("MASTER_SERVER"));
		Assert.Equal("app-eu.exitgamescloud.com", PlayerPrefs.GetString("MASTER_SERVER_ADDRESS"));
		Play.Do("wait 0.2");
		Assert.Equal("Connection Total User: 1", n.label.text);

		Play.Do("click Korean", "click Button_Select_Languge");
		Assert.Equal("Korean", PlayerPrefs.GetString("LANGUAGE"));
		Play.Do("click Button_Back");
		// Back disconnects and returns to the main scene named here.
		Assert.False(PhotonNetwork.connected);
		Assert.Equal("Life Of Black Tiger Scene Main2", Play.Scene);
	}

	[Fact]
	public void Server_select_next_and_back()
	{
		Play.Start("4Force Online Select Server");
		Play.Do("click Next_Button");
		Assert.Equal("4Force Online Select Camp", Play.Scene);
		Play.Start("4Force Online Select Server");
		Play.Do("click Back_Button");
		Assert.Equal("4Force Online Start Game", Play.Scene);
	}

	[Fact]
	public void A_device_with_a_decimal_comma_reads_the_server_version_as_written()
	{
		var culture = System.Globalization.CultureInfo.CurrentCulture;
		// Under de-DE, where decimals use a comma, the info's 1.0 is still read as 1.0; the
		// culture is restored right after Start, which includes boot and the first frame.
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		try { Play.Start(Start); }
		finally { System.Globalization.CultureInfo.CurrentCulture = culture; }
		Assert.Null(Play.Find<Popup_Server>()); // the info's 1.0 is no newer version
	}
}
