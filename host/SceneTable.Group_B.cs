// Scene table, group B: the online field maps (Master_Join, HUD, chat, joystick) and the "Players/…" prefabs.
using UnityEngine;

public static partial class SceneTable
{
	/// <summary>The player classes of the four camps (Master_Join.Get_Character) and how many characters each has.</summary>
	public static readonly (string cls, int count)[] Camps = { ("barbarian_", 15), ("dwarf_", 10), ("FH_Knights_", 9), ("Troll_", 4) };

	/// <summary>The field scenes that Master_Join joins.</summary>
	public static readonly string[] FieldMaps = {
		"4Force Online Barbarian's Wood", "4Force Online Dwarf's Town", "4Force Online knights's field", "4Force Online Troll's Stone",
		"WolfOnline_Map_Mountain", "WolfOnline_Map_Snow", "WolfOnline_Map_Wild" };

	/// <summary>A field map's objects: camera with the HUD switch, Master_Join with a respawn point group per camp,
	/// the scene objects the master loads, Player_Info, the HUD (joystick, attack, menu, chat) under "UI Root".
	/// The raid maps build on it (raidBoss sets Master_Join.raid_boss).</summary>
	public static GameObject Field(bool raidBoss = false)
	{
		MainCamera(typeof(CharacterHUD_Switch), typeof(GameUI_OnOff), typeof(GrayscaleEffect), typeof(RadarArrows), typeof(MobileSimpleRpgCamera), typeof(SimpleRpgCamera), typeof(CameraCheck));
		Obj("Camera");
		var master = Obj("Master_Join", typeof(PhotonView), typeof(Master_Join));
		var mj = master.Get<Master_Join>();
		mj.raid_boss = raidBoss;
		mj.respawn_positions = Children(master, "Respawn_Camp", Camps.Length);
		for (int c = 0; c < Camps.Length; c++)
			foreach (var p in Children(mj.respawn_positions[c], "Point", 3))
				p.transform.localPosition = new Vector3(20 * c + 2 * p.transform.GetSiblingIndex(), 0, 10);
		Obj("Load_Animals", typeof(LoadSceneObject)).Get<LoadSceneObject>().load_object_name = "Respawn_Animals";
		Obj("Player_Info", typeof(Player_Info));
		AdObject();
		Obj("Howl_String", typeof(Howl_String));
		Obj("Sound_Effect", typeof(AudioSource), typeof(Sound_Effect));

		var root = Obj("UI Root");
		Child(root, "HUD", typeof(HUDRoot));
		Child(root, "Popup", typeof(HUDRoot_Popup));
		Child(root, "Panel_Progress", typeof(UISlider), typeof(Loading_Bar_Network)).Get<Loading_Bar_Network>().slider = root.transform.Find("Panel_Progress").gameObject.Get<UISlider>();
		var ui = Child(root, "GameUI", typeof(GameUI));
		PetButton(ui);
		var attack = Child(ui, "Button Attack");
		var joystick = Child(ui, "Joystick", typeof(UIJoystick));
		joystick.tag = "NGUI_JOYSTICK";
		Child(ui, "Progress Bar Ex", typeof(UISlider)).tag = "Progress Bar Ex";
		foreach (var tag in new[] { "Label_Point", "Ex Label Point", "Grade_Label_Point" }) Child(ui, tag, typeof(UILabel)).tag = tag;
		var menu = Child(ui, "Button_Menu", typeof(Button_Menu)).Get<Button_Menu>();
		menu.menu = Child(ui, "Menu");
		menu.button_attack = attack;
		menu.button_joystick = joystick;

		var chat = Child(root, "Chat", typeof(ChatOnoff)).Get<ChatOnoff>();
		chat.chat_area = Child(chat.gameObject, "Chat Area", typeof(UITextList));
		chat.chat_input = Child(chat.gameObject, "Chat Input", typeof(UIInput), typeof(PhotonView), typeof(ChatInput));
		chat.chat_input.Get<ChatInput>().textList = chat.chat_area.Get<UITextList>();
		chat.sprite_chat_on = Child(chat.gameObject, "Sprite_Chat_On");
		chat.sprite_chat_off = Child(chat.gameObject, "Sprite_Chat_Off");
		return master;
	}

	/// <summary>A networked player as the "Players/…" prefabs hold it: tagged Player, on its camp's layer.</summary>
	public static void Player(GameObject g, int camp)
	{
		g.tag = "Player";
		g.layer = LayerMask.NameToLayer(camp == 0 ? "Player" : "Player_" + camp);
		foreach (var t in new[] { typeof(PhotonView), typeof(CharacterController), typeof(Animation), typeof(AudioSource), typeof(PlayerSound),
			typeof(ThirdPersonController), typeof(ThirdPersonNetwork), typeof(RPC_Damage), typeof(Call_Same_Family), typeof(ChatParticipant), typeof(Effect_Wolf_Fire) })
			g.AddComponent(t);
		Child(g, "Pivot");
		g.AddComponent<BoxCollider>().isTrigger = true; // the body that other players' bites reach on a copy, which loses its CharacterController
		var tpc = g.Get<ThirdPersonController>();
		g.Get<Animation>().clip = tpc.idleAnimation = new AnimationClip { name = "idle" }; // the default clip, which a copy sends before its controller plays any
		tpc._attackAnimation = new[] { new AnimationClip { name = "attack_0" }, new AnimationClip { name = "attack_1" } };
		tpc._attackAnimationSpeed = new[] { 1f, 1f };
		tpc.BloodEffect = Resources.Load("Effects/Blood") as GameObject;
		var cp = g.Get<ChatParticipant>();
		cp.prefab = Resources.Load("Player_Name_Tag") as GameObject;
		cp.lookAt = g.transform.Find("Pivot");
		var splash = Child(g, "Water_Splash", typeof(ParticleEmitter), typeof(WaterSplashSizer));
		var damage = Child(g, "Sound_Damage", typeof(Sound_Effect_Damage));
		Children(damage, "AudioSource", 2);
		foreach (Transform a in damage.transform) a.gameObject.AddComponent<AudioSource>();
	}

	static void Group_B()
	{
		Placeholders.Leave.Add("ThirdPersonController.attackAnimal");
		Placeholders.Leave.Add("ThirdPersonController.catch_animal");
		Placeholders.Leave.Add("ThirdPersonController.NGUI_Joystic");
		foreach (var f in new[] { "RPC_Damage.pet", "RPC_Damage.label_point", "RPC_Damage.ex_label_point", "RPC_Damage.grade_label_point", "ChatParticipant.child_label" })
			Placeholders.Leave.Add(f);
		foreach (var map in FieldMaps) Engine.Scene(map, () => Field());

		for (int c = 0; c < Camps.Length; c++)
		{
			int camp = c;
			// character 0: no slot started (START_CHARACTER unset, as after WolfOnline_Select_Wolf) forms "Players/barbarian_0"
			for (int i = 0; i <= Camps[c].count; i++) Engine.Prefab("Players/" + Camps[c].cls + i, g => Player(g, camp));
		}
		// The name tag over a player (ChatParticipant.prefab), kept under the HUD root.
		Engine.Prefab("Player_Name_Tag", g =>
		{
			foreach (var t in new[] { typeof(PhotonView), typeof(HUDText), typeof(HUDText_Parent_Check), typeof(CharacterHUD) }) g.AddComponent(t);
			g.Get<HUDText_Parent_Check>().grade_label = Child(g, "Label_Grade", typeof(UILabel)).Get<UILabel>();
		});
		// Scene objects the master instantiates on joining; the groups that own them add their scripts.
		Engine.Prefab("New_Hack_Search", g => { g.AddComponent<PhotonView>(); g.AddComponent("New_Hack_Search"); });
		Engine.Prefab("Server_Performance", g => g.AddComponent<PhotonView>());
		Engine.Prefab("Respawn_Animals", g => { g.AddComponent<PhotonView>(); g.AddComponent("Respawn_Animals"); });
		// Popups and notices.
		Engine.Prefab("Notice/Popup_Error_Friend_Join", g => g.AddComponent<Popup_Error_Join>());
		Engine.Prefab("Notice/Popup_Network", g => g.AddComponent<Popup_Network>());
		Engine.Prefab("Popup_information", g => g.AddComponent<Popup_Infomation>());
		// Each popup carries the script of its name; the point notice asks its question (Set_Label) with its yes and no buttons.
		foreach (var path in new[] { "Popup_Map", "Popup_Info", "Popup_Point", "Popup_Player_List" })
			Engine.Prefab(path, g =>
			{
				g.tag = path;
				if (!(g.AddComponent(path) is Popup_Point p)) return;
				p.label = Child(g, "Label", typeof(UILabel)).Get<UILabel>();
				Child(g, "Button_Yes");
				Child(g, "Button_No");
			});
	}
}
