/*
 * Hides a block, its child renderers and its touch collider once level time passes the moment the
 * player touched it. It shows them again when time is rewound to that moment or earlier. startTime
 * holds the touch time and starts at a huge value, so nothing fires before a touch.
 */
using UnityEngine;

public class DisappearingBlockEvent : FixedTimeEvent {

	bool istouching;

	public Collider TouchCollider;

	public bool isactive = true;

	// Use this for initialization
	void Start () {
		// This is far beyond any level time the clock reaches, so the block stays visible until a
		// touch records a real time.
		startTime = 100000000;
	}
	
	// Update is called once per frame
	void Update () {
		// This only ever moves startTime earlier. After a rewind, a player still touching records
		// the earlier time.
		if(istouching && LevelTimeController.currentTime < startTime)
		{
			Debug.Log ("set starttime");
			startTime = LevelTimeController.currentTime;
		}
		
		// isactive makes each hide or show run once per crossing of startTime instead of every
		// frame.
		if(LevelTimeController.currentTime > startTime && isactive)
		{
			Renderer[] renders = this.gameObject.GetComponents<Renderer>();
			
			for(int i = 0; i < renders.Length;i++)
			{
				renders[i].enabled = false;
				TouchCollider.enabled = false;
			}
			
			Renderer[] childRenderers = this.gameObject.GetComponentsInChildren<Renderer>();
			
			for(int i = 0; i < childRenderers.Length;i++)
			{
				childRenderers[i].enabled = false;
				TouchCollider.enabled = false;
			}
			
			isactive = false;
		}
		else if(LevelTimeController.currentTime <= startTime && !isactive)
		{
			Renderer[] renders = this.gameObject.GetComponents<Renderer>();
			
			for(int i = 0; i < renders.Length;i++)
			{
				renders[i].enabled = true;
				TouchCollider.enabled = true;
			}
			
			Renderer[] childRenderers = this.gameObject.GetComponentsInChildren<Renderer>();
			
			for(int i = 0; i < childRenderers.Length;i++)
			{
				childRenderers[i].enabled = true;
				TouchCollider.enabled = true;
			}
			isactive = true;
		}
	}
	
	void OnTriggerEnter(Collider col){
		Debug.Log ("hit");
		if(col.gameObject.tag == "Player")
		{
			istouching = true;
		}
	}
	
	void OnTriggerExit(Collider col)
	{
		Debug.Log ("left");
		if(col.gameObject.tag == "Player")
		{
			istouching = false;
		}
	}
}
