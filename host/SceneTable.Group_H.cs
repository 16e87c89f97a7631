// Scene table, group H: the point shop (and the pet, with the field session).
using UnityEngine;

public static partial class SceneTable
{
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
	}
}
