using UnityEngine;

public class TS : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	class MyThread{
		public MyThread(){
		
		}

		public void run(){
			for(int i=0;i<1000;i++){
				Debug.Log("test: "+i);
			}
		}
	}
}
