// Stand-in for NGUI's reuse-grid add-on: keeps the cell data and shows one cell (a child made from cellPrefab) per item.
using System.Collections.Generic;
using UnityEngine;

public interface IReuseCellData
{
	int Index { get; set; }
}

public class UIReuseGrid : MonoBehaviour
{
	public GameObject cellPrefab;
	readonly List<IReuseCellData> items = new List<IReuseCellData>();
	readonly List<GameObject> cells = new List<GameObject>();

	public int MaxCellData { get { return items.Count; } }

	public void AddItem(IReuseCellData data, bool refresh)
	{
		items.Add(data);
		if (refresh) UpdateAllCellData();
	}

	public void RemoveItem(IReuseCellData data, bool refresh)
	{
		items.Remove(data);
		if (refresh) UpdateAllCellData();
	}

	// Each cell is sent UpdateData with its item.
	public void UpdateAllCellData()
	{
		cells.RemoveAll(c => c == null);
		while (cells.Count > items.Count)
		{
			Destroy(cells[cells.Count - 1]);
			cells.RemoveAt(cells.Count - 1);
		}
		if (cellPrefab == null) return;
		while (cells.Count < items.Count)
			cells.Add(NGUITools.AddChild_NoCreateObject(gameObject, (GameObject)Instantiate(cellPrefab)));
		for (int i = 0; i < items.Count; i++)
			cells[i].SendMessage("UpdateData", items[i], SendMessageOptions.DontRequireReceiver);
	}
}
