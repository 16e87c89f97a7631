// Scene table, group H: the point shop, and the pet: its button on the field maps and its network prefab.
using UnityEngine;

public static partial class SceneTable
{
	/// <summary>The field HUD's pet button (tag Button_Pet, hidden by ThirdPersonNetwork without the paid pet flag).</summary>
	public static void PetButton(GameObject ui)
	{
		var b = Child(ui, "Button_Pet", typeof(Create_Pet));
		b.tag = "Button_Pet";
		b.Get<Create_Pet>().pet = (GameObject)Resources.Load("Pet_Wolf");
	}

	static void Group_H()
	{
		foreach (var name in new[] { "WolfOnline_Shop_Point", "4Force Online Shop Point" })
			Engine.Scene(name, () =>
			{
				MainCamera();
				var shop = Obj("Shop_Point", typeof(Shop_Point), typeof(Scene_Move)).Get<Shop_Point>();
				shop.label_point = Child(shop.gameObject, "label_point", typeof(UILabel)).Get<UILabel>();
				shop.label_point.tag = "Shop_Point_LabelPoint";
				var grid = Child(shop.gameObject, "Grid");
				shop.label_price = new UILabel[7];
				for (int i = 0; i < 7; i++)
					shop.label_price[i] = Child(Child(grid, "Item_" + i, typeof(Item_Point)), "label_price", typeof(UILabel)).Get<UILabel>();
			});

		Placeholders.Leave.Add("Pet_Wolf.player");
		Engine.Prefab("Pet_Wolf", g =>
		{
			g.tag = "Pet_Wolf";
			g.layer = LayerMask.NameToLayer("Pet");
			foreach (var t in new[] { typeof(PhotonView), typeof(Rigidbody), typeof(Animation), typeof(AudioSource), typeof(SphereCollider),
				typeof(RPC_Damage), typeof(Effect_Wolf_Fire), typeof(Pet_Wolf), typeof(Pet_Wolf_Remote) })
				g.AddComponent(t);
			var pet = g.Get<Pet_Wolf>();
			g.Get<Animation>().clip = new AnimationClip { name = "idle" };
			var remote = g.Get<Pet_Wolf_Remote>();
			pet._PhotonView = remote._PhotonView = g.Get<PhotonView>();
			pet.body_collider = g.Get<SphereCollider>();
			remote.pet_wolf = pet;
			g.Get<PhotonView>().observed = remote;
		});
	}
}
