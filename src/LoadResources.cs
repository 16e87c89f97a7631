using UnityEngine;

public class LoadResources : MonoBehaviour {

	public string name;
	// Use this for initialization
	// Load texture and apply
	void Start(){
		ChangeTexture(name); // change texture of cube at beginning
	}

	// load texture at 'path' and set it for renderer's material
	void ChangeTexture(string name){
		if(name == string.Empty) {
			return;
		}
		renderer.material.mainTexture = Resources.Load(name) as Texture;
	}
}
