// Scene table, group D: boss select, the boss maps (a field map with Raid_manager and the boss gate), the hearts scene,
// the raid result popup and the boss previews "Raid Monsters/model/…".
using UnityEngine;

public static partial class SceneTable
{
	/// <summary>The bosses of each hellgate, in the order of the select scene's spawn points and the hearts.</summary>
	public static readonly string[][] Hellgates = {
		new[] { "WEREWOLF", "DRAGONIDE", "EVIL_WATCHER", "Hellhound", "MUMMY", "ogre", "TREE_ENT", "VAMPIRE", "TROLL", "skeleton", "CYCLOP", "gargoyle" },
		new[] { "CERBERUS", "CHIMERA", "Demon", "fishman", "GOLEM", "Cave_Monster", "wyvern" },
		new[] { "CYCLOP_big", "bullhound", "Snow_queen" },
		new[] { "Hellhound_Boss" } };

	public static readonly string[] BossMaps = {
		"4Force Online Map Boss 0 Wildland", "4Force Online Map Boss 1 Wildland Lava", "4Force Online Map Boss 2 Water",
		"4Force Online Map Boss 3 Jungle", "4Force Online Map Boss 4 Lava", "4Force Online Map Boss 5 Snow" };

	/// <summary>A boss map: the field with Master_Join in raid mode, the camera shaker, Raid_manager with ten boss points
	/// 6 m ahead of the camps' points, the gate (Hellhound_Boss_Cube) as a trigger between the camps and the bosses, the paper-bag boy,
	/// the dragon's flight points.</summary>
	static void BossMap()
	{
		Field(true);
		Object.DestroyImmediate(GameObject.Find("Load_Animals")); // a raid map has its bosses and no wild animals
		CameraShaker();
		var raid = Obj("Raid_manager", typeof(PhotonView), typeof(Raid_manager));
		var points = Children(raid, "Respawn_Boss", 10);
		var rm = raid.Get<Raid_manager>();
		rm.respawn_boss = new Transform[10];
		for (int i = 0; i < 10; i++)
		{
			points[i].transform.position = new Vector3(2 * i - 8, 0, 16);
			points[i].transform.rotation = Quaternion.Euler(0, 180, 0);
			rm.respawn_boss[i] = points[i].transform;
		}
		var gate = Obj("Hellhound_Boss_Cube", typeof(BoxCollider), typeof(PhotonView), typeof(Hellhound_Boss_Cube));
		gate.transform.position = new Vector3(2, 0, 13);
		var box = gate.Get<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(30, 4, 2);
		gate.Get<Hellhound_Boss_Cube>().respawn_boss = new[] { rm.respawn_boss[0], rm.respawn_boss[9] };
		Obj("Load_Paperbag_boy", typeof(LoadSceneObject)).Get<LoadSceneObject>().load_object_name = "Paperbag_boy";
		Dragon_Flight();
	}

	static void Group_D()
	{
		Placeholders.Leave.Add("Scene_Select_Boss.create_boss");
		Placeholders.Leave.Add("model.idle_animation");
		Placeholders.Leave.Add("model.attack_animation");
		foreach (var map in BossMaps) Engine.Scene(map, BossMap);

		Engine.Scene("4Force Online Select Boss", () =>
		{
			var cam = MainCamera(typeof(Scene_Select_Boss));
			var s = cam.Get<Scene_Select_Boss>();
			var rows = new Transform[4][];
			for (int h = 0; h < 4; h++)
			{
				rows[h] = new Transform[Hellgates[h].Length];
				for (int i = 0; i < rows[h].Length; i++) rows[h][i] = Child(cam, Hellgates[h][i]).transform;
			}
			s.respawn_hellgate_1 = rows[0]; s.respawn_hellgate_2 = rows[1]; s.respawn_hellgate_3 = rows[2]; s.respawn_hellgate_4 = rows[3];
			s.toggle_single = Child(cam, "Toggle_Single", typeof(UIToggle)).Get<UIToggle>();
		});
		Engine.Scene("4Force Online Boss Heart", () =>
		{
			var cam = MainCamera(typeof(Scene_Boss_Heart));
			var s = cam.Get<Scene_Boss_Heart>();
			s.hellgate = Children(cam, "Hellgate", 4);
			var hearts = new GameObject[4][];
			for (int h = 0; h < 4; h++)
			{
				hearts[h] = Children(s.hellgate[h], "Heart", Hellgates[h].Length);
				foreach (var heart in hearts[h]) foreach (var t in new[] { typeof(UISprite), typeof(UIButton), typeof(TweenScale), typeof(UIToggle) }) heart.AddComponent(t);
			}
			s.hellgate_1_heart = hearts[0]; s.hellgate_2_heart = hearts[1]; s.hellgate_3_heart = hearts[2]; s.hellgate_4_heart = hearts[3];
		});

		// The preview of each boss in the select scene: its Animation holds the idle and attack1 clips that model falls back to.
		foreach (var row in Hellgates)
			foreach (var boss in row)
				Engine.Prefab("Raid Monsters/model/" + boss, g =>
				{
					var a = g.AddComponent<Animation>();
					a.AddClip(new AnimationClip { name = "idle", length = 2 }, "idle");
					a.AddClip(new AnimationClip { name = "attack1", length = 1.2f }, "attack1");
					g.AddComponent<model>();
				});
		Engine.Prefab("Notice/Popup_Raid", g =>
		{
			var p = g.AddComponent<Popup_Raid_Result>();
			g.AddComponent<AudioSource>();
			p.sound = g.AddComponent<Effect_Sound>();
			p.sound.sound_clip = new[] { new AudioClip { name = "victory" }, new AudioClip { name = "fail" } };
			p.label = Child(g, "label", typeof(UILabel));
		});
		Engine.Prefab("Paperbag_boy", g => { g.AddComponent<PhotonView>(); g.AddComponent<Paperbag_boy>(); });
	}
}
