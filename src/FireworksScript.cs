using UnityEngine;

public class FireworksScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// The fireworks sound starts as soon as the object enters the scene.
		SoundManager._obj.PlayFireworksMusic();
		
	}
}
