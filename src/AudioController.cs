/*
 * Keeps audio clips alive across scene loads and returns them by index through the static main
 * instance.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {
	
	public static AudioController main;
	public AudioClip[] clips = new AudioClip[9];
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this);
		
		if(main == null)
			main = this;
	}
	
	public AudioClip GetClip(int index)
	{
		return clips[index];
	}
}
