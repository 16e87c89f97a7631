using UnityEngine;

public class Item_Point : MonoBehaviour {

	public int index;

	Shop_Point _Shop_Point;

	// Use this for initialization
	void Start () {
		index = 0;
		foreach (Transform child in transform.parent) {
			if(child == transform) {
				break;
			}
			index++;
		}

		_Shop_Point = GameObject.Find("Shop_Point").GetComponent<Shop_Point>();
	}
	
	void OnClick () {
		Debug.Log(index+"번 째 아이템 클릭됨");
		if(_Shop_Point) {
			_Shop_Point.Buy_Point(index);
		}
	}

	// Update is called once per frame
	void Update () {
	}
}
