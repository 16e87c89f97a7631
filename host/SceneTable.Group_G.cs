// Scene table, group G: character slots, new character (camp, class, name), stats popup, ads and store links.
using System;
using UnityEngine;

public static partial class SceneTable
{
	/// <summary>Nested objects along a path under a parent ("Sprite Attack/Label Attack Level"); the last one gets the components.</summary>
	public static GameObject Nested(GameObject parent, string path, params Type[] components)
	{
		var names = path.Split('/');
		var g = parent;
		for (int i = 0; i < names.Length; i++)
		{
			var t = g.transform.Find(names[i]);
			g = t != null ? t.gameObject : Child(g, names[i], i == names.Length - 1 ? components : new Type[0]);
		}
		return g;
	}

	/// <summary>n children with one component each, for inspector arrays of components.</summary>
	static T[] Parts<T>(GameObject parent, string name, int n) where T : Component
	{
		var list = new T[n];
		for (int i = 0; i < n; i++)
		{
			var g = Child(parent, name + "_" + i);
			list[i] = g.GetComponent<T>() ?? g.AddComponent<T>();
		}
		return list;
	}

	/// <summary>The ad object of a menu: the banner and the end-of-game interstitial.</summary>
	public static GameObject AdObject(string name = "Admob") { return Obj(name, typeof(Admob), typeof(Admob_Interstitial)); }

	static void Group_G()
	{
		Engine.Scene("4Force Online Start Game", () =>
		{
			var cam = MainCamera(typeof(Scene_Start_Game));
			var s = cam.Get<Scene_Start_Game>();
			s.respawn_players = Parts<Transform>(cam, "respawn_player", 4);
			s.sprite_camp = Parts<UISprite>(cam, "sprite_camp", 4);
			s.toggle_focus = Parts<UIToggle>(cam, "toggle_focus", 4);
			var banner = Obj("Banner", typeof(Banner));
			Parts<UISprite>(banner, "Sprite Banner", 3);
			Obj("Button Google WolfOnline", typeof(UIButton), typeof(Google_WolfOnline));
		});
		Engine.Scene("4Force Online Select Camp", () =>
		{
			var cam = MainCamera(typeof(Scene_Select_Camp));
			var s = cam.Get<Scene_Select_Camp>();
			s.respawn_players = Parts<Transform>(cam, "respawn_player", 4);
			s.info_Camp = Children(cam, "info_Camp", 4);
			s.icon_camp = Parts<UISprite>(cam, "icon_camp", 4);
			AdObject();
		});
		Engine.Scene("4Force Online Select Character", () =>
		{
			var cam = MainCamera(typeof(Scene_Select_Character));
			var s = cam.Get<Scene_Select_Character>();
			s.respawn_players = Parts<Transform>(cam, "respawn_player", 4);
			s.info_Camp = Children(cam, "info_Camp", 4);
			AdObject();
		});

		// The character models: each camp's fighters stand on that camp's player layer.
		var camps = new[] { ("barbarian_", 15, "Player"), ("dwarf_", 10, "Player_1"), ("FH_Knights_", 9, "Player_2"), ("Troll_", 4, "Player_3") };
		foreach (var (model, count, layer) in camps)
			for (int i = 1; i <= count; i++)
				Engine.Prefab("Players/model/" + model + i, g => g.layer = LayerMask.NameToLayer(layer));

		// Notices close through their Obj_Destroy (NGUI button message on the popup).
		Engine.Prefab("Notice/Popup_Delete_Character", g => g.AddComponent<Popup_Skill>());
		Engine.Prefab("Notice/Popup_Input_ID", g =>
		{
			g.AddComponent<Popup_Skill>();
			Child(g, "Input ID", typeof(UIInput), typeof(String_Replace), typeof(Input_ID));
		});
		Engine.Prefab("Notice/Popup_Review", g => g.AddComponent<_Popup_Review>());
		Engine.Prefab("Notice/Popup_Skill_LevelUP", g => { g.tag = "Popup_Notice"; g.AddComponent<Popup_Skill>(); });
		// The stats popup with its labels (replaces group B's bare entry; "Popup_Point" is group B's).
		Engine.Prefab("Popup_Info", g =>
		{
			g.tag = "Popup_Info";
			g.AddComponent<AudioSource>();
			g.AddComponent<Popup_Info>();
			foreach (var p in new[] { "Label User ID", "Label User Grade", "Sprite Kill/Label User Kill", "Sprite Death/Label User Death",
				"Sprite Honor/Label User Assist", "Sprite Point/Label User Point", "Sprite Pet Grade/Label Pet Grade", "Sprite Pet Strength/Label Pet Stregnth" })
				Nested(g, p, typeof(UILabel));
			foreach (var stat in new[] { "Attack", "Defence", "Speed", "Strength" })
			{
				Nested(g, "Sprite " + stat + "/Label " + stat + " Level Point", typeof(UILabel));
				Nested(g, "Sprite " + stat + "/Label " + stat + " Level", typeof(UILabel));
			}
		});
	}
}
