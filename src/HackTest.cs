/*
 * Sums the upgrade cost of the four levels set on this component on Start, with the same formula
 * as HackCheck, and logs the total in need_point; hack_flag and heck_point are not read here.
 */
using UnityEngine;

public class HackTest : MonoBehaviour
{
	public int Attack_Level;
	public int Defence_Level;
	public int Speed_Level;
	public int Strngth_Level;
	public float need_point;
	public bool hack_flag;
	
	public float heck_point = 30000000f;
	// Use this for initialization
	void Start ()
	{
		Check_Hack();
	}
	
	public void Check_Hack() {
		need_point = LevelUP(0, Attack_Level);
		need_point += LevelUP(1, Defence_Level);
		need_point += LevelUP(2, Speed_Level);
		need_point += LevelUP(3, Strngth_Level);
		Debug.Log("need_point: " + need_point);
	}
	
	//업그레이드에 필요한 점수를 구한다.
	float LevelUP(int type, int level) {
		float sum = 0;
		for(int i=1; i<level+1; i++) {
			sum += Level_NeedPoint(type, i);	
		}
		
		return sum;
	}
	
	int Level_NeedPoint(int type, int level)
	{
    	int need_pieces = 1000+(int)(1000*(level+1)*(0.48-type*0.1));
	    return need_pieces;
	}
}
