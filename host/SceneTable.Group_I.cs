// Scene table, group I: the friend list, with its reuse grid of friend cells.
using UnityEngine;

public static partial class SceneTable
{
	static void Group_I()
	{
		Engine.Scene("4Force Online Friend List", () =>
		{
			var cam = MainCamera(typeof(Friend_List));
			var grid = Child(cam, "Grid", typeof(UIReuseGrid)).Get<UIReuseGrid>();
			grid.cellPrefab = (GameObject)Resources.Load("Friend_Cell");
			var input = Child(cam, "Input_ID", typeof(UIInput)).Get<UIInput>();
			input.label = cam.Get<Friend_List>().searchID_Label = Child(input.gameObject, "Label", typeof(UILabel)).Get<UILabel>();
		});
		Engine.Prefab("Friend_Cell", g => g.AddComponent<Friend_Cell>());
	}
}
