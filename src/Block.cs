/*
 * Moves the object back and forth along x, 0.09 units per frame, between its starting x and that x
 * plus distance. It sets the static dive flag only on frames when x is exactly its starting x.
 */
using UnityEngine;

public class Block : MonoBehaviour {
	
	Vector3 temp;
	float posX;
	public float distance;
	bool left;
	
	public static bool dive;
	
	// Use this for initialization
	void Start () {
		left = false;
		dive = false;
		posX = this.transform.position.x;
	}
	
	// Update is called once per frame
	void Update () {
		temp = this.transform.position;
		// Direction flips only at the two ends. Between them, left keeps its last value.
		if(temp.x <= posX)
		{
			left = true;
		}
		else if(temp.x >= posX + distance)
		{
			left = false;
		}
		
		if(temp.x == posX)
			dive = true;
		else
			dive = false;
		
		if(left)
		{
			temp.x += 0.09f;
		}
		else
		{
			temp.x -= 0.09f;
		}
		
		this.transform.position = temp;
		
	}
}
