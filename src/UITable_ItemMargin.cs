/*
 * Holds per-item margin data and a position condition for an extended table; it has only fields
 * and no behaviour.
 */
using UnityEngine;

[AddComponentMenu("RPG and MMO UI/Table Extended Item Margin")]
public class UITable_ItemMargin : MonoBehaviour 
{
	[SerializeField]
	public enum Condition {None, IfFirst, IfLast, IgnoreIfFirst, IgnoreIfLast}	// Make serialized Dropdown menu
	/// <summary>
	/// Picks which child position the margins below apply to.
	/// </summary>
	public Condition contidion;		// Required Child Position
	public int left;
	public int right;	
	public int top;
	public int bottom;
}
