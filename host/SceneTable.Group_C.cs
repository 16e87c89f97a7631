// Scene table, group C: combat. The "Animals/…" prey and predators with their corpses, the player's
// ragdolls, the treasure box, the notices RPC_Damage loads, and the world spawners that the field
// scenes (group B's table) load.
using System;
using System.Linq;
using UnityEngine;

public static partial class SceneTable
{
	/// <summary>Prey (Weak_Animals) and predators (Attack_Animals) with the name of their corpse.</summary>
	public static readonly string[] Prey = { "Deer", "Rabbit" }, Predators = { "Bear" };

	static void Group_C()
	{
		foreach (var name in Prey) Engine.Prefab("Animals/" + name, g => Prey_Animal(g));
		foreach (var name in Predators) Engine.Prefab("Animals/" + name, g => Predator_Animal(g));
		foreach (var name in Prey.Concat(Predators)) Engine.Prefab("Animals/" + name + "_Ragdoll", g => Corpse(g));
		// The blood a bitten animal sheds: a one-shot particle that removes itself when it has played.
		Engine.Prefab("Effects/Blood", g =>
		{
			var p = g.AddComponent<ParticleSystem>();
			p.loop = false;
			p.duration = 1.5f;
			g.AddComponent<PhotonView>();
			g.AddComponent<Particle_Destroy>();
		});
		Engine.Prefab("tresure_box", g => { g.tag = "Tresure_box"; g.AddComponent<PhotonView>(); g.AddComponent<BoxCollider>(); });

		// Notices: a label that removes itself (Popup_Infomation has the Set_Label receiver).
		foreach (var path in new[] { "Notice/Popup_Message", "Popup_Label_Point" })
			Engine.Prefab(path, g => g.AddComponent<Popup_Infomation>().label = Child(g, "Label", typeof(UILabel)).Get<UILabel>());
		Engine.Prefab("Notice/Popup_LevelUP", g => { var p = g.AddComponent<Popup_Infomation>(); p.label = Child(g, "Label", typeof(UILabel)).Get<UILabel>(); p.label.text = "Level Up"; });

		// The world spawners: network scene objects the master loads (LoadSceneObject) on joining a field.
		Engine.Prefab("Respawn_Animals", g => Respawn_Animals(g));
		Engine.Prefab("Respawn_treasure_box", g => Respawn_Treasure_Box(g));
		foreach (var scene in Engine.Scenes.Where(s => FieldMaps.Contains(s.Key)).ToList())
		{
			var build = scene.Value;
			Engine.Scene(scene.Key, () =>
			{
				build();
				Obj("Load_Treasure_Box", typeof(LoadSceneObject)).Get<LoadSceneObject>().load_object_name = "Respawn_treasure_box";
				Obj("Label Count", typeof(UILabel)).Get<UILabel>().enabled = false;
			});
		}

		// Each player's ragdoll ("Players/<character>_Ragdoll", ThirdPersonController.ragdoll): the first two camps
		// wait with Ragdoll_Player, the other two with Ragdoll_Network.
		for (int c = 0; c < Camps.Length; c++)
			for (int i = 0; i <= Camps[c].count; i++)
			{
				string name = "Players/" + Camps[c].cls + i;
				bool network = c >= 2;
				var player = Engine.Prefabs[name];
				Engine.Prefab(name, g => { player(g); g.Get<ThirdPersonController>().ragdoll = Resources.Load(name + "_Ragdoll") as GameObject; });
				Engine.Prefab(name + "_Ragdoll", g => Player_Ragdoll(g, network));
			}
		// The form a player takes after 30 player kills (RPC_Damage → Master_Join.Create_Hellrot): stronger, no saved stats.
		Engine.Prefab("Players/HELLROT", g =>
		{
			Player(g, 0);
			var t = g.Get<ThirdPersonController>();
			t.hellrot_flag = true;
			t.damage = 10;
			t.hp = t.hpmax = 300;
			t.ragdoll = Resources.Load("Players/HELLROT_Ragdoll") as GameObject;
		});
		Engine.Prefab("Players/HELLROT_Ragdoll", g => Player_Ragdoll(g, false));
	}

	/// <summary>Respawn_Animals (with Respawn_Animals_OnOff, which guardians switch) and its spawn points near the camps.</summary>
	static void Respawn_Animals(GameObject g)
	{
		g.AddComponent<PhotonView>().observed = g.AddComponent<Respawn_Animals>();
		g.AddComponent<Respawn_Animals_OnOff>();
		var r = g.Get<Respawn_Animals>();
		r.prey_animals = Prey;
		r.predator_animals = Predators;
		r.fantasy_animals = new string[0];
		r.respawn_Predator_animals_check_time = 60;
		for (int c = 0; c < Camps.Length; c++)
		{
			Child(g, "point_" + c + "_0").transform.localPosition = new Vector3(20 * c + 8, 0, 20);
			Child(g, "point_" + c + "_1").transform.localPosition = new Vector3(20 * c - 6, 0, 28);
		}
	}

	static void Respawn_Treasure_Box(GameObject g)
	{
		g.AddComponent<PhotonView>().observed = g.AddComponent<Respawn_treasure_box>();
		g.Get<Respawn_treasure_box>().time_respawn = 60;
		Placeholders.Leave.Add("Respawn_treasure_box.treasure");
		for (int i = 0; i < 2; i++) Child(g, "point_" + i).transform.localPosition = new Vector3(-20, 0, 10 * i);
	}

	/// <summary>The dead player's body: on the Ragdoll layer (Player_Info and Send_Damage pass it by); the owner's copy
	/// waits and then has Master_Join create the player again.</summary>
	static void Player_Ragdoll(GameObject g, bool network)
	{
		g.layer = LayerMask.NameToLayer("Ragdoll");
		g.AddComponent<PhotonView>();
		g.AddComponent<AudioSource>();
		g.AddComponent<PlayerSound>();
		g.AddComponent<Rigidbody>();
		g.AddComponent<Set_Ragdoll>();
		if (network)
		{
			g.AddComponent<Ragdoll_Network>();
			Child(g, "body", typeof(MeshRenderer), typeof(_ExtraShaders_Dissolve));
		}
		else
		{
			g.AddComponent<Ragdoll_Player>();
			g.AddComponent<Wolf_Ragdoll>();
		}
	}

	static AnimationClip Clip(string name, float length = 1f) { return new AnimationClip { name = name, length = length }; }

	/// <summary>Layer Animal, the animation (its default clip the first idle), a trigger a bite reaches, the network view and the damage RPCs.</summary>
	static void Animal(GameObject g, MonoBehaviour remote, AnimationClip idle)
	{
		g.layer = LayerMask.NameToLayer("Animal");
		g.AddComponent<Animation>().clip = idle;
		var hit = Child(g, "Hit_Area", typeof(BoxCollider));
		hit.layer = g.layer;
		hit.Get<BoxCollider>().isTrigger = true;
		hit.Get<BoxCollider>().size = new Vector3(2, 2, 2);
		g.AddComponent<Rigidbody>();
		g.AddComponent<PhotonView>().observed = remote;
		var rpc = g.AddComponent<RPC_Damage>();
		rpc.damage = 10;
		rpc.exp = 60;
		rpc.point = 10;
	}

	static void Prey_Animal(GameObject g)
	{
		g.tag = "DefenseAnimal";
		g.AddComponent<BoxCollider>();
		var w = g.AddComponent<Weak_Animals>();
		w.health = w.health_Max = 20;
		// Slower than a player's run (6): a running player catches up, and the bite that lands at half its attack clip still reaches it.
		w.runSpeed = 2f;
		w.BloodEffect = Resources.Load("Effects/Blood") as GameObject;
		w.ragdoll_name = g.name + "_Ragdoll";
		Placeholders.Leave.Add("Weak_Animals.ragdoll");
		w.idleAnimation = new[] { Clip("idle"), Clip("graze", 2) };
		w.walkAnimation = Clip("walk");
		w.runAnimation = Clip("run");
		Animal(g, g.AddComponent<Weak_Animals_Remote>(), w.idleAnimation[0]);
	}

	static void Predator_Animal(GameObject g)
	{
		g.tag = "AttackAnimal";
		var a = g.AddComponent<Attack_Animals>();
		a.body_collider = g.AddComponent<BoxCollider>();
		a.health = a.health_Max = 18;
		a.BloodEffect = Resources.Load("Effects/Blood") as GameObject;
		a.ragdoll_name = g.name + "_Ragdoll";
		Placeholders.Leave.Add("Attack_Animals.ragdoll");
		a.idleAnimation = new[] { Clip("idle"), Clip("sniff", 2) };
		a.walkAnimation = Clip("walk");
		a.runAnimation = Clip("run");
		a.attackAnimation = Clip("bite");
		g.AddComponent<AudioSource>().clip = new AudioClip { name = "bite" };
		Animal(g, g.AddComponent<Attack_Animals_Remote>(), a.idleAnimation[0]);
		g.Get<RPC_Damage>().damage = 6;
		g.Get<RPC_Damage>().exp = 200;
		g.Get<RPC_Damage>().point = 30;
	}

	/// <summary>An animal's corpse: dissolves when nobody claims it; its catch point is what a hunter holds.</summary>
	static void Corpse(GameObject g)
	{
		g.layer = LayerMask.NameToLayer("Ragdoll");
		g.AddComponent<Rigidbody>();
		g.AddComponent<AudioSource>().clip = new AudioClip { name = "fall" };
		var c = g.AddComponent<Ragdoll_Animals>();
		g.AddComponent<PhotonView>().observed = c;
		g.AddComponent<Set_Ragdoll>();
		g.AddComponent<Ragdoll_AddForce>();
		Child(g, "CatchPoint", typeof(CatchPoint), typeof(Rigidbody), typeof(BoxCollider)).layer = g.layer;
		c.dissolve = new[] { Child(g, "body", typeof(MeshRenderer), typeof(_ExtraShaders_Dissolve)).Get<_ExtraShaders_Dissolve>() };
		Placeholders.Leave.Add("Ragdoll_Animals.hunter");
	}
}
