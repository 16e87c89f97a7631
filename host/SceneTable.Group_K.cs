// Scene table, group K: the offline story (menu, briefing, loading, mission maps, result, story text).
using UnityEngine;

public static partial class SceneTable
{
	public const string Story = "Life Of Black Tiger Scene ";

	/// <summary>The mission maps the loading scene picks from.</summary>
	public static readonly string[] MissionMaps = { "Ice Valley", "Snow", "Forest 0", "Forest 3", "Field", "Forest Drought", "Water" };
	/// <summary>The missions each of those maps holds, as the loading scene sends them there.</summary>
	static readonly int[][] MapMissions = { new[] { 0 }, new[] { 1, 33 }, new[] { 2, 3, 5, 7, 8, 12, 18, 23, 31, 34, 36 },
		new[] { 9, 10, 11, 13, 16, 17, 19, 20, 22, 37 }, new[] { 4, 6, 14, 21, 24, 29 }, new[] { 26, 27, 28, 30, 32, 35, 38 }, new[] { 15, 25 } };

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
		ai.ragdoll = (GameObject)Resources.Load("Animal_Ragdoll");
		Child(g, "mesh", typeof(SkinnedMeshRenderer));
		g.layer = LayerMask.NameToLayer("Animal");
		return g;
	}

	/// <summary>The offline player's surroundings: the "Camera" it looks for, the joystick (named Joystick, tagged NGUI_JOYSTICK)
	/// under GameUI, and Create_Player with the first `points` start points (x = mission * 100; missions past them start at the
	/// first). Returns the joystick.</summary>
	public static GameObject OfflinePlayer(int points)
	{
		Obj("Camera");
		var joystick = Child(Obj("GameUI"), "Joystick", typeof(UIJoystick));
		joystick.tag = "NGUI_JOYSTICK";
		var cp = Obj("Create_Player", typeof(Create_Player)).Get<Create_Player>();
		cp.player = new[] { (GameObject)Resources.Load("Black_Tiger"), (GameObject)Resources.Load("Tiger_Cub"), (GameObject)Resources.Load("Hunter") };
		cp.create_position = new Transform[39];
		for (int i = 0; i < points; i++)
		{
			cp.create_position[i] = Obj("create_position_" + i).transform;
			cp.create_position[i].position = new Vector3(i * 100, 0, 0);
		}
		return joystick;
	}

	/// <summary>Spawners of the map animals around a start point, under a parent, creating at once or when told to.</summary>
	public static void Spawners(GameObject parent, Vector3 start, bool create)
	{
		foreach (var a in MapAnimals)
		{
			var r = Child(parent, "Respawn " + a.name, typeof(Respawn_Animal)).Get<Respawn_Animal>();
			r.transform.position = start + a.at;
			r.animal = (GameObject)Resources.Load(a.name);
			r.create_flag = create;
		}
	}

	/// <summary>A mission map: Scene_Game on the camera, the Info object, the player, and under Info's data_mission each of the
	/// map's missions' content (inactive until NewInfo keeps the one played): the animal spawners around that mission's start.</summary>
	static void MissionMap(int map)
	{
		var cam = MainCamera(typeof(Scene_Game), typeof(MobileSimpleRpgCamera), typeof(RadarSystem));
		AdObject("AdMob");
		var game = cam.Get<Scene_Game>();
		game.gameUI = OfflinePlayer(39).transform.parent.gameObject;
		// The accomplished panel's Next and the game-over panel's button call MissionAccomplished_Button_Next, named for it; both panels start hidden.
		var accomplished = Obj("Label Mission Accomplished", typeof(Label_Mission_Accomplished));
		accomplished.Get<Label_Mission_Accomplished>().button_next = Child(accomplished, "MissionAccomplished_Button_Next");
		game.gameOver = Child(cam, "gameOver");
		Child(game.gameOver, "MissionAccomplished_Button_Next");
		game.gameOver.SetActive(false);
		var info = Obj("Info", typeof(NewInfo));
		info.tag = "Info";
		var data = info.Get<NewInfo>().data_mission = new GameObject[39];
		foreach (int m in MapMissions[map])
		{
			data[m] = Child(info, "data_mission_" + m);
			data[m].SetActive(false);
			Spawners(data[m], new Vector3(m * 100, 0, 0), true);
		}
		// Mission 20's mushroom, right at the player's start point.
		if (data[20])
			((GameObject)Object.Instantiate(Resources.Load("MagicMushroom"), new Vector3(2000, 0, 0), Quaternion.identity)).transform.SetParent(data[20].transform);
		// Ice Valley's exit: leaving this box around the start moves on to mission 1.
		if (map == 0)
		{
			var exit = Obj("Cube", typeof(Cube), typeof(BoxCollider)).Get<BoxCollider>();
			exit.isTrigger = true;
			exit.size = new Vector3(10, 4, 10);
		}
	}

	static void Group_K()
	{
		Engine.Scene(Story + "Main2", () => MainCamera(typeof(Scene_Main)));
		foreach (var s in new[] { "Scene Mission", "Scene Open Mission", Story + "Mission", Story + "Open Mission" })
			Engine.Scene(s, () => MainCamera(typeof(Missions)));
		Engine.Scene(Story + "Loading", () => MainCamera(typeof(EnterLoadPage)));
		for (int i = 0; i < MissionMaps.Length; i++)
		{
			int map = i;
			Engine.Scene(Story + MissionMaps[map], () => MissionMap(map));
		}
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
		// The animals' body: a player standing on it eats it (Ragdoll_Humans heals).
		Engine.Prefab("Animal_Ragdoll", g =>
		{
			g.AddComponent<BoxCollider>().isTrigger = true;
			g.AddComponent<Ragdoll_Humans>().dissolve = new[] { Child(g, "body", typeof(MeshRenderer), typeof(_ExtraShaders_Dissolve)).Get<_ExtraShaders_Dissolve>() };
			g.layer = LayerMask.NameToLayer("Ragdoll");
		});
		Engine.Prefab("MagicMushroom", g =>
		{
			g.AddComponent<SphereCollider>().isTrigger = true;
			g.AddComponent<MagicMushroom>();
			g.AddComponent<ManaRegenaerationEffect>().type = 1002;
		});
	}
}
