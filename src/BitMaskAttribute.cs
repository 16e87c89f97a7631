/*
 * Inspector attribute that records the enum type of a flags field.
 */
using UnityEngine;

public class BitMaskAttribute : PropertyAttribute {
	 public System.Type propType;

	 public BitMaskAttribute (System.Type aType) {
			 propType = aType;
	 }
}
