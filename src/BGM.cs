using UnityEngine;

public class BGM : MonoBehaviour {

	
	// Update is called once per frame
	void Update () {
		// Keeps the music object alive across scene loads. It is called every frame rather than
		// once.
		DontDestroyOnLoad(this);
	}
}
