// Scene table, group F: the online start (server info, ad step, routing), server population, region and
// language options, server select. The content host's XML is read from data/ on this machine.
using System;
using System.IO;
using UnityEngine;

public static partial class SceneTable
{
	public const string ContentHost = "http://www.content-host.example/";
	public const string StartScene = "4Force Online Preferences";

	/// <summary>The content host's files on this machine: data/ (copied next to the host), or the folder
	/// named by the environment variable CONTENT_DATA.</summary>
	public static string ContentData
	{
		get
		{
			string s = Environment.GetEnvironmentVariable("CONTENT_DATA");
			if (string.IsNullOrEmpty(s)) s = Path.Combine(AppContext.BaseDirectory, "data");
			return new Uri(Path.GetFullPath(s) + "/").AbsoluteUri;
		}
	}

	static void Group_F()
	{
		WWW.Redirect[ContentHost] = ContentData;

		Engine.Scene(StartScene, () =>
		{
			var cam = MainCamera(typeof(ForceOnline_Preferences), typeof(Load_Server_Info), typeof(UnityAds));
			var p = cam.Get<ForceOnline_Preferences>();
			p._Load_Server_Info = cam.Get<Load_Server_Info>();
			p._UnityAds = cam.Get<UnityAds>();
			Obj("UI Root/Popup", typeof(HUDRoot_Popup));
		});
		Engine.Prefab("Notice/Preferences_Error_Network", g => { });
		Engine.Prefab("Popup_Server", g =>
		{
			g.AddComponent<Popup_Server>();
			Child(g, "Label Content", typeof(UILabel));
		});

		// The versions the wolf maps join with (Master_Join: the scene name and SERVER_VERSION_ANDROID, 0 on the wolves' start, which loads no server info).
		string[] versions = { "WolfOnline_Map_Mountain_0", "WolfOnline_Map_Snow_0", "WolfOnline_Map_Wild_0" };
		Engine.Scene("WolfOnline_Option", () =>
		{
			var cam = MainCamera(typeof(WolfOnline_Option));
			var o = cam.Get<WolfOnline_Option>();
			o.server = new[] { "app-us.exitgamescloud.com", "app-eu.exitgamescloud.com", "app-asia.exitgamescloud.com", "app-jp.exitgamescloud.com" };
			o.appVersion = versions;
			o.user_count = new int[versions.Length];
			o.label_count = new UILabel[versions.Length];
			for (int i = 0; i < versions.Length; i++) o.label_count[i] = Child(cam, "label_count_" + i, typeof(UILabel)).Get<UILabel>();
		});

		Engine.Scene("Scene Network Option", () =>
		{
			var cam = MainCamera(typeof(Scene_Network_Option), typeof(LoadXML));
			var n = cam.Get<Scene_Network_Option>();
			n.toggle = new UIToggle[4];
			string[] regions = { "US", "EU", "Asia", "Japan" };
			for (int i = 0; i < 4; i++) n.toggle[i] = Child(cam, "Toggle_" + regions[i], typeof(UIToggle)).Get<UIToggle>();
		});
		Engine.Scene("4Force Online Select Server", () => MainCamera(typeof(Scene_Select_Server)));
	}
}
