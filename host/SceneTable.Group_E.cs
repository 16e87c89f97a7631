// Scene table, group E: the "Raid Monsters/…" boss prefabs, and small boss arenas (a field map with one boss beside the camp).
using System;
using System.Reflection;
using UnityEngine;

public static partial class SceneTable
{
	/// <summary>Every boss prefab: name under "Raid Monsters/", its AI and its network half (null: the prefab ticks isControll).</summary>
	public static readonly (string name, Type ai, Type remote)[] Bosses = {
		("bullhound", typeof(Attack_Animals_Bullhound), typeof(Attack_Animals_Bullhound_Remote)),
		("fishman", typeof(Attack_Animals_Fishman), typeof(Attack_Animals_Fishman_Remote)),
		("gargoyle", typeof(Attack_Animals_Gargoyle), typeof(Attack_Animals_Gargoyle_Remote)),
		("CERBERUS", typeof(Attack_Animals_Cerberus), typeof(Attack_Animals_Cerberus_Remote)),
		("CHIMERA", typeof(Attack_Animals_Chimera), typeof(Attack_Animals_Chimera_Remote)),
		("DRAGONIDE", typeof(Attack_Animals_Dragon), typeof(Attack_Animals_Dragon_Remote)),
		("Snow_queen", typeof(Attack_Animals_Snow_Wolf_Guardian), typeof(Attack_Animals_Snow_Wolf_Guardian_Remote)),
		("Mountain_Wolf_Guardian", typeof(Attack_Animals_Mountain_Wolf_Guardian), typeof(Attack_Animals_Mountain_Wolf_Guardian_Remote)),
		("Wild_Wolf_Guardian", typeof(Attack_Animals_Wild_Wolf_Guardian), typeof(Attack_Animals_Wild_Wolf_Guardian_Remote)),
		("Barghest", typeof(Attack_Animals_Barghest), typeof(Attack_Animals_Barghest_Remote)),
		("VAMPIRE", typeof(Attack_Animals_Vampire), null),
		("Hellhound", typeof(Attack_Animals_Hellhound), null),
		("Hellhound_Boss", typeof(Attack_Animals_Hellhound_Boss), null),
		("GOLEM", typeof(Attack_Animals_Golem), null),
		// The raid bosses with no AI of their own: a flyer's (the gargoyle's) or a ground boss's (the chimera's) halves, blank art.
		("wyvern", typeof(Attack_Animals_Gargoyle), typeof(Attack_Animals_Gargoyle_Remote)),
		("EVIL_WATCHER", typeof(Attack_Animals_Gargoyle), typeof(Attack_Animals_Gargoyle_Remote)),
		("WEREWOLF", typeof(Attack_Animals_Chimera), typeof(Attack_Animals_Chimera_Remote)),
		("MUMMY", typeof(Attack_Animals_Chimera), typeof(Attack_Animals_Chimera_Remote)),
		("skeleton", typeof(Attack_Animals_Chimera), typeof(Attack_Animals_Chimera_Remote)),
		("Demon", typeof(Attack_Animals_Chimera), typeof(Attack_Animals_Chimera_Remote)),
		("ogre", typeof(Attack_Animals_Chimera), typeof(Attack_Animals_Chimera_Remote)),
		("TREE_ENT", typeof(Attack_Animals_Chimera), typeof(Attack_Animals_Chimera_Remote)),
		("TROLL", typeof(Attack_Animals_Chimera), typeof(Attack_Animals_Chimera_Remote)),
		("CYCLOP", typeof(Attack_Animals_Chimera), typeof(Attack_Animals_Chimera_Remote)),
		("CYCLOP_big", typeof(Attack_Animals_Chimera), typeof(Attack_Animals_Chimera_Remote)),
		("Cave_Monster", typeof(Attack_Animals_Chimera), typeof(Attack_Animals_Chimera_Remote)),
	};

	/// <summary>A boss as its prefab holds it: PhotonView, body, animation, sounds, RPC_Damage, the AI and its network half,
	/// its bite and reward (RPC_Damage), a trigger the players' bites reach, the prefab's own references between them, six clips (speeds 1) in each clip list, a default clip.</summary>
	public static Component Boss(GameObject g, Type ai, Type remote)
	{
		// Only the bosses that wait behind the gate answer to its tag (Hellhound_Boss_Cube, Hell_Controller find them by it), and the
		// guardians, whose map's spawner stays off while one lives (Respawn_Animals.Get_Count_Fantasy_Animals counts them by it).
		g.tag = ai == typeof(Attack_Animals_Hellhound_Boss) || ai == typeof(Attack_Animals_Bullhound) || ai.Name.EndsWith("_Guardian") ? "Fantasy_AttackAnimal" : "AttackAnimal";
		g.layer = LayerMask.NameToLayer("Animal");
		foreach (var t in new[] { typeof(PhotonView), typeof(Rigidbody), typeof(SphereCollider), typeof(Animation), typeof(AudioSource), typeof(Effect_Sound), typeof(RPC_Damage), ai })
			g.AddComponent(t);
		if (remote != null) g.AddComponent(remote);
		var rpc = g.Get<RPC_Damage>();
		rpc.damage = 10; rpc.exp = 1000; rpc.point = 100;
		g.Get<Animation>().clip = new AnimationClip { name = "idle" };
		var brain = g.GetComponent(ai);
		var mesh = Child(g, "Mesh", typeof(SkinnedMeshRenderer), typeof(Change_Shader));
		var hit = Child(g, "Hit_Area", typeof(BoxCollider));
		hit.layer = g.layer;
		hit.Get<BoxCollider>().isTrigger = true;
		hit.Get<BoxCollider>().size = new Vector3(3, 3, 3);
		foreach (var c in g.GetComponents<Component>())
			foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (f.FieldType == ai || f.FieldType == typeof(Effect_Sound) || f.FieldType == typeof(PhotonView)) f.SetValue(c, g.GetComponent(f.FieldType));
				else if (f.FieldType == typeof(_ExtraShaders_Dissolve)) f.SetValue(c, mesh.GetComponent<_ExtraShaders_Dissolve>() ?? mesh.AddComponent<_ExtraShaders_Dissolve>());
				else if (f.FieldType == typeof(float[]) || f.FieldType == typeof(int[])) f.SetValue(c, f.FieldType == typeof(float[]) ? (object)new[] { 1f, 1f, 1f, 1f, 1f, 1f } : new[] { 1, 1, 1, 1, 1, 1 });
				else if (f.FieldType == typeof(AnimationClip[])) { var clips = new AnimationClip[6]; for (int i = 0; i < 6; i++) clips[i] = new AnimationClip { name = f.Name + "_" + i }; f.SetValue(c, clips); }
				else if (f.Name == "isControll" && remote == null) f.SetValue(c, true);
				else if (f.Name == "BloodEffect" && f.FieldType == typeof(GameObject)) f.SetValue(c, Resources.Load("Effects/Blood")); // the animals' one-shot blood
			}
		return brain;
	}

	static void Group_E()
	{
		foreach (var (name, ai, remote) in Bosses)
			Engine.Prefab("Raid Monsters/" + name, g =>
			{
				var brain = Boss(g, ai, remote);
				// The guardians take at most health_Max/500 a hit: their prefabs hold a large health.
				if (name.EndsWith("_Guardian")) { ai.GetField("health").SetValue(brain, 50000f); ai.GetField("health_Max").SetValue(brain, 50000f); }
			});
		Placeholders.Leave.Add("Attack_Animals_Dragon.waypoints"); // the dragon takes its arena's flight points
		Engine.Prefab("Raid Monsters/DRAGONIDE", g =>
		{
			var d = (Attack_Animals_Dragon)Boss(g, typeof(Attack_Animals_Dragon), typeof(Attack_Animals_Dragon_Remote));
			d.flame = Child(g, "Flame", typeof(ParticleSystem), typeof(Flame_Emit));
			d.flame.Get<Flame_Emit>()._ParticleSystem = d.flame.Get<ParticleSystem>();
		});
		Engine.Prefab("Raid Monsters/Hellhound", g =>
		{
			Boss(g, typeof(Attack_Animals_Hellhound), null);
			g.transform.Find("Mesh").gameObject.AddComponent<ChangeTexture_Hellhound>();
		});
		for (int i = 0; i < 10; i++) Engine.Assets["Hellhound/zd_" + i] = typeof(Texture2D);
		Engine.Prefab("Raid Monsters/Snow_queen", g =>
		{
			var q = (Attack_Animals_Snow_Wolf_Guardian)Boss(g, typeof(Attack_Animals_Snow_Wolf_Guardian), typeof(Attack_Animals_Snow_Wolf_Guardian_Remote));
			q.health = q.health_Max = 50000;
			q.frostWave = Resources.Load("FrostWave") as GameObject;
			q.frostStakes = Resources.Load("FrostStakes") as GameObject;
		});
		Engine.Prefab("FrostWave", g =>
		{
			g.AddComponent<Rigidbody>().useGravity = false;
			g.AddComponent<SphereCollider>().isTrigger = true;
			g.AddComponent<FrostWave>();
		});
		Engine.Prefab("FrostStakes", g =>
		{
			var stakes = g.AddComponent<FrostStakes>();
			foreach (var stake in Children(g, "Stake", 3))
			{
				stake.AddComponent<MeshRenderer>();
				stake.AddComponent<BoxCollider>().isTrigger = true;
				stake.AddComponent<FrostStake>()._FrostStakes = stakes;
			}
		});
		Engine.Prefab("Raid Monsters/GOLEM_Controller", g =>
		{
			g.AddComponent<PhotonView>();
			var c = g.AddComponent<Attack_Animals_Golem_Controller>();
			c.Golem = Child(g, "GOLEM");
			c.Golem_Pieces = Child(g, "GOLEM_Pieces");
			c.Golem.SetActive(false);
			c.Golem_Pieces.SetActive(false);
		});
		Engine.Prefab("Raid Monsters/GOLEM_Pieces", g => { g.AddComponent<PhotonView>(); g.AddComponent<Animation>(); g.AddComponent<Attack_Animals_Golem_Pieces>(); });

		// A boss arena per boss: a field map whose LoadSceneObject puts the boss beside the barbarian camp's points.
		foreach (var (name, _, _) in Bosses)
			Engine.Scene("Boss Arena " + name, () => { Field(); Arena(name); });
		Engine.Scene("Boss Arena GOLEM_Controller", () => { Field(); Arena("GOLEM_Controller"); });
		Engine.Scene("Boss Arena DRAGONIDE", () => { Field(); Arena("DRAGONIDE"); Dragon_Flight(); });

		// The guardians' maps (Popup_Map travels there): the guardian at its respawn point; on the snow map, the safe area
		// at the camps that sends intruders back to its start point.
		Engine.Scene("WolfOnline_Map_Mountain_Guardian", () => { Field(); Arena("Mountain_Wolf_Guardian").tag = "Respawn_Guardian"; Respawn_Animals(Obj("Respawn_Animals")); });
		Engine.Scene("WolfOnline_Map_Snow_Guardian", () =>
		{
			Field();
			Arena("Snow_queen").tag = "Respawn_Guardian";
			Respawn_Animals(Obj("Respawn_Animals"));	// the spawner the guardian switches, under the name it looks up
			var safe = Obj("SafeArea", typeof(BoxCollider), typeof(SnowWolf_SafeArea));
			safe.transform.position = new Vector3(30, 0, 10);
			safe.Get<BoxCollider>().isTrigger = true;
			safe.Get<BoxCollider>().size = new Vector3(10, 4, 10);
			safe.Get<SnowWolf_SafeArea>().init_transform = Child(safe, "Start").transform;
			safe.Get<SnowWolf_SafeArea>().init_transform.position = new Vector3(30, 0, -20);
		});

		// The hellgate: Hell_Controller with ten hellhound points (the master fills them on joining, the last wave again),
		// the hellhounds sleeping (tag AttackAnimal) until a wave wakes them, and the sleeping Hellhound_Boss; the same on the
		// wolves' hellgate map (Popup_Map's Button_HellGate).
		foreach (var hellgate in new[] { "Boss Arena Hellgate", "WolfOnline_Map_Hell" }) Engine.Scene(hellgate, () =>
		{
			Field();
			var hell = Obj("Hell_Controller", typeof(PhotonView), typeof(Hell_Controller));
			var respawn = Child(hell, "respawn_hellhound");
			hell.Get<Hell_Controller>().respawn_hellhound = respawn;
			foreach (var point in Children(respawn, "Point", 10)) Hellhound_Point(point, "Hellhound");
			Hellhound_Point(Obj("Boss"), "Hellhound_Boss");
			CameraShaker(); // the boss shakes it as it lands and head-butts
		});
	}

	static LoadSceneObject Hellhound_Point(GameObject point, string boss)
	{
		point.transform.position = new Vector3(2, 0, 20);
		var load = point.AddComponent<LoadSceneObject>();
		load.load_object_name = "Raid Monsters/" + boss;
		return load;
	}

	/// <summary>The dragon's flight points where it fights: two high over the bosses' side, then its landing point (tag Waypoint_Dragon, in this order).</summary>
	static void Dragon_Flight()
	{
		var flight = new[] { new Vector3(-10, 12, 26), new Vector3(14, 12, 30), new Vector3(4, 0, 22) };
		for (int i = 0; i < flight.Length; i++)
		{
			var point = Obj("Waypoint_Dragon_" + i);
			point.tag = "Waypoint_Dragon";
			point.transform.position = flight[i];
		}
	}

	/// <summary>The camera shaker the bosses find by its tag (CameraShake).</summary>
	static void CameraShaker()
	{
		Obj("CameraShake", typeof(CameraShake_Controller), typeof(ThinksquirrelSoftware.Utilities.CameraShake)).tag = "CameraShake";
	}

	/// <summary>The camera shaker and a LoadSceneObject for the boss 6 m in front of the camp.</summary>
	static GameObject Arena(string boss)
	{
		UnityEngine.Object.DestroyImmediate(GameObject.Find("Load_Animals")); // the boss alone, no wild animals
		CameraShaker();
		var load = Obj("Load_Boss", typeof(LoadSceneObject));
		load.transform.position = new Vector3(2, 0, 16);
		load.transform.rotation = Quaternion.Euler(0, 180, 0);
		load.Get<LoadSceneObject>().load_object_name = "Raid Monsters/" + boss;
		return load;
	}
}
