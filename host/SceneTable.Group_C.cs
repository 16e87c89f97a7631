// Scene table, group C: combat. The "Animals/…" prey and predators with their corpses, the player's
// ragdoll, the treasure box, the notices RPC_Damage loads, and the world spawners that every field
// scene (group B's table) gets.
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
		Engine.Prefab("tresure_box", g => { g.tag = "Tresure_box"; g.AddComponent<PhotonView>(); g.AddComponent<BoxCollider>(); });

		// Notices: a label that removes itself (Popup_Infomation has the Set_Label receiver).
		foreach (var path in new[] { "Notice/Popup_Message", "Popup_information", "Popup_Label_Point" })
			Engine.Prefab(path, g => g.AddComponent<Popup_Infomation>().label = Child(g, "Label", typeof(UILabel)).Get<UILabel>());
		Engine.Prefab("Notice/Popup_LevelUP", g => { var p = g.AddComponent<Popup_Infomation>(); p.label = Child(g, "Label", typeof(UILabel)).Get<UILabel>(); p.label.text = "Level Up"; });

		// Every field scene of group B gets the world spawners.
		foreach (var scene in Engine.Scenes.Where(s => IsField(s.Key)).ToList())
		{
			var build = scene.Value;
			Engine.Scene(scene.Key, () => { build(); Spawners(); });
		}
	}

	static bool IsField(string scene)
	{
		return scene.StartsWith("WolfOnline_Map_") || scene.StartsWith("4Force Online ") && Engine.Scenes.Any(s => s.Key == scene) && !new[] { "Start Game", "Select Camp", "Select Character", "Shop Point" }.Any(scene.EndsWith);
	}

	/// <summary>Respawn_Animals (with Respawn_Animals_OnOff) and Respawn_treasure_box, each with its spawn points.</summary>
	public static void Spawners()
	{
		var animals = Obj("Respawn_Animals", typeof(PhotonView), typeof(Respawn_Animals), typeof(Respawn_Animals_OnOff));
		var r = animals.Get<Respawn_Animals>();
		r.prey_animals = Prey;
		r.predator_animals = Predators;
		r.fantasy_animals = new string[0];
		r.respawn_prey_animals_check_time = 30;
		r.respawn_Predator_animals_check_time = 60;
		var points = new[] { new Vector3(8, 0, 8), new Vector3(12, 0, -6), new Vector3(-10, 0, 10), new Vector3(25, 0, 25) };
		for (int i = 0; i < points.Length; i++) Child(animals, "point_" + i).transform.position = points[i];
		var box = Obj("Respawn_treasure_box", typeof(PhotonView), typeof(Respawn_treasure_box));
		box.Get<Respawn_treasure_box>().time_respawn = 60;
		Placeholders.Leave.Add("Respawn_treasure_box.treasure");
		for (int i = 0; i < 2; i++) Child(box, "point_" + i).transform.position = new Vector3(-20, 0, 10 * i);
	}

	static AnimationClip Clip(string name, float length = 1f) { return new AnimationClip { name = name, length = length }; }

	/// <summary>Layer Animal, the animation (its default clip the first idle), the body, the network view and the damage RPCs.</summary>
	static void Animal(GameObject g, MonoBehaviour remote, AnimationClip idle)
	{
		g.layer = LayerMask.NameToLayer("Animal");
		g.AddComponent<Animation>().clip = idle;
		g.AddComponent<Rigidbody>();
		g.AddComponent<PhotonView>().observed = remote;
		var rpc = g.AddComponent<RPC_Damage>();
		rpc.damage = 10;
		rpc.exp = 60;
		rpc.point = 10;
		foreach (var f in new[] { "pet", "label_point", "ex_label_point", "grade_label_point" }) Placeholders.Leave.Add("RPC_Damage." + f);
	}

	static void Prey_Animal(GameObject g)
	{
		g.tag = "DefenseAnimal";
		g.AddComponent<BoxCollider>();
		var w = g.AddComponent<Weak_Animals>();
		w.health = w.health_Max = 20;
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
		a.health = a.health_Max = 40;
		a.ragdoll_name = g.name + "_Ragdoll";
		Placeholders.Leave.Add("Attack_Animals.ragdoll");
		a.idleAnimation = new[] { Clip("idle"), Clip("sniff", 2) };
		a.walkAnimation = Clip("walk");
		a.runAnimation = Clip("run");
		a.attackAnimation = Clip("bite");
		g.AddComponent<AudioSource>().clip = new AudioClip { name = "bite" };
		Animal(g, g.AddComponent<Attack_Animals_Remote>(), a.idleAnimation[0]);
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
