using UnityEngine;

public class Ninja : MonoBehaviour {
	
	/// <summary>
	/// Static, set by Character on NinjaNow. It hides again once the timer passes 2 s.
	/// </summary>
	public static bool visible;
	
	float time;
	
	// Use this for initialization
	void Start () {
		visible= false;
		this.renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(visible){
			this.renderer.enabled = true;
			time+= Time.deltaTime;
			if(time > 2)
				visible = false;
		}
		
		else
		{
			this.renderer.enabled = false;
			time = 0;
		}
	}
}
