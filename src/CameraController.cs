/*
 * Follows the Player-tagged object, keeping the x and y offsets it had at Start while holding its
 * own starting z and rotation. The player is looked up again every frame, so the camera picks up a
 * newly spawned Player. While no Player exists, the camera stays where it is.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {
	
	float startY;
	float startZ;
	float XOffset;
	float YOffset;
	Quaternion startRotation;
	// Use this for initialization
	void Start () {
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		
		startRotation = transform.rotation;
		
		YOffset = transform.position.y - player.transform.position.y;
		XOffset = transform.position.x - player.transform.position.x;
		
		startZ = transform.position.z;
	}
	
	// Update is called once per frame
	void Update () {
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		
		if(player == null)
			return;
		
		transform.position = new Vector3(player.transform.position.x+XOffset,player.transform.position.y+YOffset,startZ);
		transform.rotation = startRotation;
	}
}
