// Scene table, group L: the UI kit's demo, the demo connectors and the small scripts, each in a scene of its own.
using UnityEngine;

public static partial class SceneTable
{
	/// <summary>
	/// Registers five scenes, two prefabs and one asset path. RegisterAll finds this method by its
	/// Group_ prefix and, sorting by name, runs it before Group_M.
	/// </summary>
	static void Group_L()
	{
		// Slots and bars on the same object: the scripts take them with GetComponent.
		foreach (var f in new[] { "RnMUI_Assign_ItemSlot.slot", "RnMUI_Assign_EquipSlot.slot", "RnMUI_Assign_SpellSlot.slot", "RnMUI_ProgressBar_Buttons.bar", "RnMUI_Slider_Buttons.bar" })
			Placeholders.Leave.Add(f);
		// Builds UI windows, three slots filled from small in-memory databases, a loading bar and
		// a volume slider; each Obj call adds its components in the listed order.
		Engine.Scene("RnMUI Demo", () =>
		{
			MainCamera(typeof(RnMUI_EscapeListener));
			var inventory = Obj("Window Inventory", typeof(UIWindow)).Get<UIWindow>();
			// The inventory and the game menu get distinct ids, 1 and 5, and only the inventory
			// has Show called.
			inventory.WindowId = 1; inventory.Show();
			Obj("Window Game Menu", typeof(UIWindow)).Get<UIWindow>().WindowId = 5;
			var items = ScriptableObject.CreateInstance<NewUI_ItemDatabase>();
			// Two items, with ids 1 and 7; the slot assigners below pick from these by id.
			items.items = new[] { new UIItemInfo { ID = 1, Name = "Wolf Fang", EquipType = UIEquipmentType.Weapon }, new UIItemInfo { ID = 7, Name = "Fur Cloak", EquipType = UIEquipmentType.Chest } };
			var spells = ScriptableObject.CreateInstance<NewUI_SpellDatabase>();
			spells.spells = new[] { new UISpellInfo { ID = 3, Name = "Howl", Flags = UISpellInfo_Flags.InstantCast } };
			var item = Obj("Item Slot", typeof(RnMUI_ItemSlot), typeof(RnMUI_Assign_ItemSlot)).Get<RnMUI_Assign_ItemSlot>();
			// 7 is the Fur Cloak entry.
			item.itemDatabase = items; item.assignItem = 7;
			var equip = Obj("Equip Slot", typeof(RnMUI_EquipSlot), typeof(RnMUI_Assign_EquipSlot)).Get<RnMUI_Assign_EquipSlot>();
			// 1 is the Wolf Fang, whose EquipType is Weapon.
			equip.itemDatabase = items; equip.assignItem = 1;
			var spell = Obj("Spell Slot", typeof(RnMUI_SpellSlot), typeof(RnMUI_Assign_SpellSlot)).Get<RnMUI_Assign_SpellSlot>();
			// 3 matches Howl, the only spell.
			spell.spellDatabase = spells; spell.assignSpell = 3;
			var loading = Obj("Loading Bar", typeof(UIProgressBar), typeof(RnMUI_ProgressBar_Buttons), typeof(RnMUI_LoadScene));
			var bar = loading.Get<UIProgressBar>();
			// The bar starts empty, with five steps.
			bar.numberOfSteps = 5; bar.value = 0f;
			var load = loading.Get<RnMUI_LoadScene>();
			load.sceneName = "WolfOnline_Main"; load.bar = bar;
			// Links the two both ways: the loader holds the bar, and the bar's onChange calls the
			// loader's OnProgress.
			bar.onChange = load.OnProgress;
			Obj("Volume Slider", typeof(UISlider), typeof(RnMUI_Slider_Buttons)).Get<UISlider>().value = 0.5f;
		});

		Engine.Scene("PhotonInit Demo", () => MainCamera(typeof(PhotonInit)));
		// Gives each instance the PhotonView that Photon's network instantiation works through.
		Engine.Prefab("Cube", g => g.AddComponent<PhotonView>());
		// The PhotonView is added before Network on the same object.
		Engine.Scene("Network Demo", () => Obj("Network", typeof(PhotonView), typeof(Network)));
		Engine.Scene("ConnectionManager Demo", () =>
		{
			// Both servers point at this machine; no named host is resolved or pinged.
			MainCamera(typeof(ConnectionManager)).Get<ConnectionManager>().servers = new[] { "127.0.0.1", "127.0.0.1" };
		});
		Engine.Prefab("Tiger Player Network", g => g.AddComponent<PhotonView>());

		// This is the texture path that the Banner's LoadResources is set to below.
		Engine.Assets["Textures/Wolf_Snow"] = typeof(Texture2D);
		Engine.Scene("Small Scripts Demo", () =>
		{
			// One camera carries all five small scripts, and PingTest is pointed at the local
			// address.
			var cam = MainCamera(typeof(CameraZoom), typeof(FadeInOut), typeof(Cube_Click), typeof(Drag_GameObject), typeof(PingTest));
			cam.Get<PingTest>().ping_address = "127.0.0.1";
			var ui = Obj("UI Root", typeof(NGUI_Resoultion));
			var uiCamera = Child(ui, "Camera", typeof(Camera));
			var scroll = Child(ui, "Scroll View", typeof(UIPanel), typeof(NGUI_Resoultion_ScrollView), typeof(UITable_ItemMargin));
			// The scroll view's _Camera is the camera child of the same UI root.
			scroll.Get<NGUI_Resoultion_ScrollView>()._Camera = uiCamera.Get<Camera>();
			scroll.Get<UIPanel>().width = 400; scroll.Get<UIPanel>().height = 300;
			var wolf = Obj("Wolf", typeof(MeshRenderer), typeof(TextureSwapper), typeof(BoxCollider), typeof(Animation), typeof(AnimationBlending));
			// Tagged and layered as Player and placed 10 units ahead along z.
			wolf.tag = "Player"; wolf.layer = LayerMask.NameToLayer("Player");
			wolf.transform.position = new Vector3(0, 0, 10);
			var anims = wolf.Get<AnimationBlending>();
			anims.Anims = new AnimationClip[4];
			// Four blank clips named clip_0 to clip_3, crossfaded over the 0.3 seconds given as
			// fadeTime.
			for (int i = 0; i < 4; i++) anims.Anims[i] = new AnimationClip { name = "clip_" + i };
			anims.fadeTime = 0.3f;
			wolf.Get<Animation>().wrapMode = WrapMode.Loop;
			Obj("Banner", typeof(MeshRenderer), typeof(LoadResources)).Get<LoadResources>().name = "Textures/Wolf_Snow";
			Obj("FPS", typeof(GUIText), typeof(FPS));
			Obj("Runner", typeof(Rigidbody), typeof(Character_Rigidbody));
			var path = Obj("Waypoints", typeof(WaypointCam));
			// Three waypoint children under the path object.
			Children(path, "Waypoint", 3);
			Obj("Particles", typeof(Edit_ParticleEmitter), typeof(TS));
		});
	}
}
