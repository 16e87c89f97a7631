// Scene table, group J: the anti-cheat objects of the field maps (detectors on the scene, the hack search with its
// auto timer and the upgrade-cost check on a scene view), added to group B's field scenes.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class SceneTable
{
	static void Group_J()
	{
		foreach (var map in FieldMaps)
		{
			int i = Engine.Scenes.FindIndex(s => s.Key == map);
			if (i < 0) continue;
			Action field = Engine.Scenes[i].Value;
			Engine.Scenes[i] = new KeyValuePair<string, Action>(map, () => { field(); AntiCheat(); });
		}
	}

	static void AntiCheat()
	{
		var ac = Obj("Anti_Cheat", typeof(Anti_Cheet_Controller)).Get<Anti_Cheet_Controller>();
		ac.speedHack = ac.injection = ac.obscuredTypeCheat = ac.wallHackCheat = true;
		var hs = Obj("Hack_Search", typeof(PhotonView), typeof(HackSearch), typeof(AutoHack), typeof(HackCheck), typeof(HackTest));
		hs.Get<AutoHack>().hackSearch = hs.Get<HackSearch>();
	}
}
