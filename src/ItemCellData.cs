/*
 * Row data: a player id plus the list Index.
 */
using UnityEngine;

public class ItemCellData : IReuseCellData {

	public int Index { get; set; }
	public string player_id;
}
