// Scene table, group A: boot and menu scenes.
using UnityEngine;

public static partial class SceneTable
{
	/// <summary>n child objects under a parent, for inspector arrays whose size the scene fixes.</summary>
	public static GameObject[] Children(GameObject parent, string name, int n)
	{
		var list = new GameObject[n];
		// Names run from name_0 to name_(n-1), so Children(cam, "wolf", 3) gives wolf_0, wolf_1
		// and wolf_2 in array order; an n of 0 gives an empty array.
		for (int i = 0; i < n; i++) list[i] = Child(parent, name + "_" + i);
		return list;
	}

	static void Group_A()
	{
		// Main_Loading is Program.FirstScene, the scene booted when no scene argument is given.
		Engine.Scene("Main_Loading", () => MainCamera(typeof(Main_Loading)));
		Engine.Scene("Default", () => { MainCamera(typeof(Default)); Obj("Banner_Clear", typeof(Banner_Clear)); });
		Engine.Scene("Intro_1", () => MainCamera(typeof(Intro_1)));
		Engine.Scene("WolfOnline_Main", () =>
		{
			MainCamera(typeof(WolfOnline_Main));
			Obj("UI Root/Popup", typeof(HUDRoot_Popup));
		});
		Engine.Scene("WolfOnline_Select_Wolf", () =>
		{
			var cam = MainCamera(typeof(WolfOnline_Select_Wolf));
			var s = cam.Get<WolfOnline_Select_Wolf>();
			// These arrays are not empty, so Placeholders.Fill leaves them as they are and does
			// not swap in its own arrays of three blank entries.
			s.wolf = Children(cam, "wolf", 3);
			s.sprite_Blood = Children(cam, "sprite_Blood", 6);
			s.Sprite_Select_Focus = Children(cam, "Sprite_Select_Focus", 4);
			s.sprite_server_focus = Children(cam, "sprite_server_focus", 2);
		});
		Engine.Scene("WolfOnline_Tutorial", () =>
		{
			var cam = MainCamera(typeof(WolfOnline_Tutorial));
			cam.Get<WolfOnline_Tutorial>().tutorial = Children(cam, "tutorial", 10);
		});
		Engine.Prefab("Popup_Best_Player", g => g.AddComponent<Popup_Best_Player>());
	}
}
