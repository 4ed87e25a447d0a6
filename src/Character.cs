using UnityEngine;

/// <summary>
/// An auto-runner whose actions are driven by trigger tags: DuckNow, DieNow, JumpNow, NinjaNow and
/// TurnNow.
/// </summary>
public class Character : MonoBehaviour {
	
	public float speed = 1.0f;
	public float jumpSpeed = 6.0f;
	Vector3 dir = Vector3.zero;
	bool duck;
	float runSpeed;
	public static float gravity = 150.0f;
	float jumpDelay  = 0.75f;
	
	public bool jump = false;
	float jumpTimer;
	
	CharacterController cc;
	
	public GameObject Model;
	
	float startTime;
	public float DelayTime = 1.0f;
	bool delay = false;

	Animator animator;
	
	// Use this for initialization
	void Start ()
	{
		cc = GetComponent<CharacterController>();
		duck = false;
		
		animator = gameObject.GetComponent<Animator>();
		animator.enabled = true;
		
		//Little trick to work around the bug that stops ragdoll triggers resetting at the start.
		Collider[] listcol = gameObject.GetComponentsInChildren<Collider>();

		
		// Turns off every child collider, which are the ragdoll parts, and keeps the root's own.
		// DieNow turns them all back on.
		for(int i = 0; i < listcol.Length;i++)
		{
			if(listcol[i].gameObject!= gameObject)
			{
				listcol[i].enabled = false;
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(LevelTimeController.isPaused)
		{
			return;
		}

		dir = new Vector3(0,0,speed);
		dir = transform.TransformDirection(dir);
		// Applying speed twice makes the magnitude speed². With a negative speed the two signs
		// cancel; the flip below restores reverse motion. For example, speed 2 moves 4 units per
		// second.
		dir*= speed;
		
		// Lift starts only after 0.75 s inside a JumpNow trigger. Until then x is zeroed. No
		// gravity is applied while jump is true.
		if (jump && jumpTimer > jumpDelay) 
		{
			dir.y += jumpSpeed;
		}
		else if(jump)
		{
			//We don't want to be running if we're jumping
			dir.x = 0.0f;
			jumpTimer += Time.deltaTime;
		}
		else
		{
			if(animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1.0f && !animator.IsInTransition(0))
				animator.Play("Running");
			
			//Not jumping apply gravity
			dir.y -= gravity * Time.deltaTime;
		}
		
			
		if(speed < 0.0f)
			dir = new Vector3(-dir.x, dir.y, -dir.z);
		
		cc.Move(dir * Time.deltaTime);
		
		// Ducking or death stalls forward motion by setting speed near zero. Leaving the DuckNow
		// trigger restores the speed it had on entering.
		if(duck)
			speed = 0.00001f;
		
		if (delay)
			startTime += Time.deltaTime;
		else 
			startTime = 0;
		
		// After DelayTime seconds dead, Retry spawns a fresh player. This body stays behind on the
		// "ragdoll" layer.
		if (startTime > DelayTime) 
		{
			Retry.main.Respawn ();
			gameObject.layer = LayerMask.NameToLayer ("ragdoll");
			delay = false;
		}
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "DuckNow")
		{
			animator.Play("DuckingStart");
			runSpeed = speed;
			duck = true;
		}
		
		if(col.gameObject.tag == "DieNow")
		{
			
			//Ragdoll trigger
			gameObject.GetComponent<Animator>().enabled = false;
			Debug.Log ("DIE");
			
			duck = true;
			
			Collider[] listcol = gameObject.GetComponentsInChildren<Collider>();
			foreach(Collider col2 in listcol)
			{
				col2.enabled = true;
			}
			
			cc.enabled = false;
			
			// Clearing the tag hides this body from CameraController's Player lookup.
			transform.gameObject.tag = "Untagged";
			
			ShaderController sc = gameObject.GetComponentInChildren<ShaderController>();

			sc.enabled = false;
			
			delay = true;
		}
		
		if(col.gameObject.tag == "JumpNow")
		{
			animator.Play("Jumping");
			jump = true;
			jumpTimer = 0.0f;
		}
		
		if(col.gameObject.tag == "NinjaNow")
		{
			Ninja.visible = true;
			Bullet.visible = true;
		}
		
		if(col.gameObject.tag == "TurnNow")
		{
			Model.transform.Rotate(new Vector3(0,180,0));
			// Reverses the run direction. The model turns 180° and speed changes sign.
			speed *=-1;
		}
	} 
	
	void OnTriggerExit(Collider col)
	{
		if(col.gameObject.tag == "DuckNow")
		{
			
			duck = false;
			speed = runSpeed;
		}
		
		if(col.gameObject.tag == "JumpNow")
		{
			jump = false;
			animator.Play("DuckingEnd");
		}
	}
}
