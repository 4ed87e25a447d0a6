/*
 * Slides the object in a straight line from startingpos to EndPos over ClosingTime seconds of
 * shared level time, starting at startTime. Because it reads LevelTimeController.currentTime,
 * rewinding time moves the door back.
 */
using UnityEngine;

public class ClosingDoor : FixedTimeEvent {

	public float ClosingTime;
	public Vector3 startingpos;
	public Vector3 EndPos;
	public bool useBaseAsStart = true;
	// Use this for initialization
	void Start () {

		if(useBaseAsStart)
		{
			startingpos = transform.position;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(LevelTimeController.currentTime < startTime)
		{
			transform.position = startingpos;
			return;
		}
		
		if(LevelTimeController.currentTime > startTime + ClosingTime)
		{
			transform.position = EndPos;
			return;
		}
		
		Vector3 diff = EndPos-startingpos;
		// For example, with startTime 2, ClosingTime 4 and currentTime 4, the door sits at the
		// midpoint.
		transform.position = startingpos + diff/(ClosingTime)*(LevelTimeController.currentTime-startTime);
	}
}
