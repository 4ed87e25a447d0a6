using UnityEngine;

public class Bullet : MonoBehaviour {

	Vector3 temp;
	Vector3 start;
	/// <summary>
	/// Static and shared by every Bullet. Character sets it on a NinjaNow trigger.
	/// </summary>
	public static bool visible;
	float time;
	// Use this for initialization
	void Start () {
		start = this.transform.position;
		this.renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(visible){
			this.renderer.enabled = true;
			
			temp = this.transform.position;

			// Moves 0.09 units per frame along -x while visible.
			temp.x -= 0.09f;
			this.transform.position = temp;
			
			time+= Time.deltaTime;
			
			if(time > 5)
				visible = false;
			}
		
		else
		{
			this.renderer.enabled = false;
			// Hidden, it waits at its start for the next NinjaNow.
			this.transform.position = start;
			time = 0;
		}
		
	}
}
