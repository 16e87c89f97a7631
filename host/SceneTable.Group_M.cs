// Scene table, group M: the offline tutorial, the hunt-list areas (Info) and the animal viewer.
using System.Reflection;
using UnityEngine;

public static partial class SceneTable
{
	/// <summary>Info's objective animals by number (objectives_animal); each name is also the tag of that animal's group.</summary>
	public static readonly string[] HuntAnimals = { "Elephant", "Bear", "Bison", "BrownHorse", "Chicken", "None", "DonkeyColt", "Cow", "Pig", "FluffySheep",
		"GemsbokAntelope", "Giraffe", "Goat", "Impala", "Rabbit", "RedFox", "Rhino", "Stag", "Tiger", "Wildebeest", "Wolf", "Zebra" };
	/// <summary>The Hunt type each of those animals reports.</summary>
	static readonly int[] HuntTypes = { 20, 11, 3, 7, 10, -1, 1, 12, 13, 4, 6, 2, 14, 8, 0, 15, 16, 5, 19, 17, 9, 18 };
	/// <summary>The animals of each area, as Info lists them; the first one's group stands beside the player.</summary>
	static readonly int[][] AreaAnimals = { new[] { 14, 9, 17, 10, 11 }, new[] { 4, 8, 12, 7, 1, 0 }, new[] { 14, 6, 13, 3, 2, 20 }, new[] { 21, 19, 15, 16 }, new[] { 18 } };

	/// <summary>A touch area (GUITexture sized by Drag_Texture) centred at the viewport point (x, 0.5).</summary>
	static GUITexture TouchTexture(string name, float x)
	{
		var g = Obj(name, typeof(GUITexture), typeof(Drag_Texture));
		g.transform.position = new Vector3(x, 0.5f, 0);
		var t = g.Get<GUITexture>();
		t.pixelInset = new Rect(0, -100, 200, 200);
		return t;
	}

	/// <summary>A hunt-list area: Info (with the Move_Scene receiver) on the object named Info, the player (one start point), and
	/// two animals of each of the area's kinds under a group tagged with the animal's name.</summary>
	static void LeopardArea(int area)
	{
		MainCamera(typeof(MobileSimpleRpgCamera), typeof(RadarSystem));
		OfflinePlayer(1);
		var g = Obj("Info", typeof(Info), typeof(Scene_Move));
		var info = g.Get<Info>();
		info.huntList_Count = area;
		foreach (var f in typeof(Info).GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (f.Name.StartsWith("purpose_")) f.SetValue(info, 2);
		info.objectives_animal = new GameObject[HuntAnimals.Length];
		for (int i = 0; i < HuntAnimals.Length; i++) info.objectives_animal[i] = Child(g, HuntAnimals[i]);
		info.objectives_animal_info = Child(g, "objectives_animal_info", typeof(UILabel)).Get<UILabel>();

		var list = AreaAnimals[Mathf.Min(area, 4)];
		for (int k = 0; k < list.Length; k++)
		{
			var group = Obj(HuntAnimals[list[k]] + " Group");
			group.tag = HuntAnimals[list[k]];
			group.transform.position = new Vector3(k * 20, 0, 1);
			for (int n = 0; n < 2; n++)
				Animal(Child(group, HuntAnimals[list[k]] + n), HuntTypes[list[k]], 1).transform.localPosition = new Vector3(n - 0.5f, 0, 0);
		}
	}

	static void Group_M()
	{
		Engine.Scene("Scene Tutorial", () =>
		{
			var cam = MainCamera(typeof(Scene_Tutorial), typeof(MobileSimpleRpgCamera), typeof(RadarSystem));
			var t = cam.Get<Scene_Tutorial>();
			t.button_Joystick = OfflinePlayer(1);
			t.label = Children(cam, "label", 5);
			t.label_objective = Child(cam, "label_objective", typeof(UILabel), typeof(TweenPosition), typeof(TweenScale));
			t.texture_Move = TouchTexture("texture_Move", 0.25f);
			t.texture_Zoom = TouchTexture("texture_Zoom", 0.75f);
			Obj("Label Mission Accomplished", typeof(Label_Mission_Accomplished));
			Obj("Info", typeof(NewInfo)).tag = "Info";
			Spawners(Obj("Respawn Animals"), Vector3.zero, false);
		});
		Engine.Scene("Life Of Leopard Main", () => LeopardArea(0));
		for (int i = 1; i <= 4; i++)
		{
			int area = i;
			Engine.Scene("Life Of Leopard Story " + area, () => LeopardArea(area));
		}
		Engine.Scene("Life Of Leopard DreamLand", () => LeopardArea(0));
		Engine.Scene("Resolution", () => Obj("Resolution", typeof(Resolution)));
		Engine.Scene("Scene Open Hunt Animals", () =>
		{
			var cam = MainCamera(typeof(Scene_Open_Hunt_Animals), typeof(CameraMove));
			var s = cam.Get<Scene_Open_Hunt_Animals>();
			s.animals = new Transform[4];
			for (int i = 0; i < s.animals.Length; i++)
			{
				s.animals[i] = Obj("Open Hunt Animal " + i).transform;
				s.animals[i].position = new Vector3(i * 10, 0, 0);
			}
		});
	}
}
