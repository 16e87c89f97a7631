// Scene table, group K: the offline story (menu, briefing, loading, mission maps, result, story text).
using UnityEngine;

public static partial class SceneTable
{
	public const string Story = "Life Of Black Tiger Scene ";

	/// <summary>The mission maps the loading scene picks from.</summary>
	public static readonly string[] MissionMaps = { "Ice Valley", "Snow", "Forest 0", "Forest 3", "Field", "Forest Drought", "Water" };

	/// <summary>The animals every map spawns: prefab name, Hunt type, damage per bite, offset from the player's start.</summary>
	static readonly (string name, int type, float damage, Vector3 at)[] MapAnimals =
	{
		("adult_Man_0", 10001, 5, new Vector3(1, 0, 1)), ("adult_Man_1", 10001, 5, new Vector3(-1, 0, 1)),
		("adult_Man_2", 10001, 5, new Vector3(1, 0, -1)), ("dog", 10003, 5, new Vector3(-1, 0, -1)),
		("adult_Women_0", 10002, 5, new Vector3(0, 0, 1.5f)),
		("FluffySheep", 1, 1, new Vector3(40, 0, 0)), ("Wolf_Attack", 101, 1, new Vector3(0, 0, 40)), ("Stag", 2, 1, new Vector3(-40, 0, 0)),
	};

	/// <summary>An animal driven by Attack_Animal_AI (a prefab root or a scene object).</summary>
	public static GameObject Animal(GameObject g, int type, float damage)
	{
		g.AddComponent<CharacterController>();
		g.AddComponent<Animation>();
		g.AddComponent<AudioSource>();
		var ai = g.AddComponent<Attack_Animal_AI>();
		ai.type = type;
		ai.damage = damage;
		ai.FloatingText = (GameObject)Resources.Load("FloatingText");
		Child(g, "mesh", typeof(SkinnedMeshRenderer));
		g.layer = LayerMask.NameToLayer("Animal");
		return g;
	}

	/// <summary>The offline player's surroundings: the "Camera" it looks for, the joystick (named Joystick, tagged NGUI_JOYSTICK)
	/// under GameUI, and Create_Player with a start point per mission (x = mission * 100). Returns the joystick.</summary>
	public static GameObject OfflinePlayer()
	{
		Obj("Camera");
		var joystick = Child(Obj("GameUI"), "Joystick", typeof(UIJoystick));
		joystick.tag = "NGUI_JOYSTICK";
		var cp = Obj("Create_Player", typeof(Create_Player)).Get<Create_Player>();
		cp.player = new[] { (GameObject)Resources.Load("Black_Tiger"), (GameObject)Resources.Load("Tiger_Cub"), (GameObject)Resources.Load("Hunter") };
		cp.create_position = new Transform[39];
		for (int i = 0; i < cp.create_position.Length; i++)
		{
			cp.create_position[i] = Obj("create_position_" + i).transform;
			cp.create_position[i].position = new Vector3(i * 100, 0, 0);
		}
		return joystick;
	}

	/// <summary>Spawners of the map animals around the player's start, creating at once or when told to.</summary>
	public static void Spawners(bool create)
	{
		Vector3 start = new Vector3(Mathf.Clamp(PlayerPrefs.GetInt("PLAY_MISSION"), 0, 38) * 100, 0, 0);
		foreach (var a in MapAnimals)
		{
			var r = Obj("Respawn " + a.name, typeof(Respawn_Animal)).Get<Respawn_Animal>();
			r.transform.position = start + a.at;
			r.animal = (GameObject)Resources.Load(a.name);
			r.create_flag = create;
		}
	}

	/// <summary>A mission map: Scene_Game on the camera, the Info object, the player and the animal spawners.</summary>
	static void MissionMap()
	{
		var cam = MainCamera(typeof(Scene_Game), typeof(MobileSimpleRpgCamera), typeof(RadarSystem));
		AdObject("AdMob");
		cam.Get<Scene_Game>().gameUI = OfflinePlayer().transform.parent.gameObject;
		Obj("Label Mission Accomplished", typeof(Label_Mission_Accomplished));
		Obj("Info", typeof(NewInfo)).tag = "Info";
		Spawners(true);
		// Mission 20's mushroom, right at the player's start point.
		if (PlayerPrefs.GetInt("PLAY_MISSION") == 20)
			Object.Instantiate(Resources.Load("MagicMushroom"), new Vector3(2000, 0, 0), Quaternion.identity);
	}

	static void Group_K()
	{
		Engine.Scene(Story + "Main2", () => MainCamera(typeof(Scene_Main)));
		foreach (var s in new[] { "Scene Mission", "Scene Open Mission", Story + "Mission", Story + "Open Mission" })
			Engine.Scene(s, () => MainCamera(typeof(Missions)));
		Engine.Scene(Story + "Loading", () => MainCamera(typeof(EnterLoadPage)));
		foreach (var m in MissionMaps)
			Engine.Scene(Story + m, MissionMap);
		Engine.Scene(Story + "Game Result", () => MainCamera(typeof(GameResult)));
		Engine.Scene(Story + "Text", () => MainCamera(typeof(Scene_Text)));
		Engine.Scene(Story + "End", () => MainCamera(typeof(End)));
		// The movie between passages: an intro/outro card that moves on to the story text.
		Engine.Scene(Story + "Movie", () => MainCamera(typeof(First_and_Last)).Get<First_and_Last>().move_scene = Story + "Text");

		foreach (var p in new[] { "Black_Tiger", "Tiger_Cub", "Hunter" })
			Engine.Prefab(p, g =>
			{
				g.AddComponent<CharacterController>();
				g.AddComponent<Animation>();
				g.AddComponent<ThirdPersonController2>().FloatingText = (GameObject)Resources.Load("FloatingText");
				g.tag = "Player";
				g.layer = LayerMask.NameToLayer("Player");
			});
		foreach (var a in MapAnimals)
		{
			var x = a;
			Engine.Prefab(x.name, g => Animal(g, x.type, x.damage));
		}
		Engine.Prefab("FloatingText", g => g.AddComponent<FloatingText>());
		Engine.Prefab("MagicMushroom", g =>
		{
			g.AddComponent<SphereCollider>().isTrigger = true;
			g.AddComponent<MagicMushroom>();
			g.AddComponent<ManaRegenaerationEffect>().type = 1002;
		});
	}
}
