using UnityEngine;

/// <summary>
/// Loops through keyframed positions. times must ascend, and positions needs at least as many
/// entries as times.
/// </summary>
public class DynamicFrequentyEvents : FrequentyEvent {

	public struct PosTimer
	{	
		public float Time;
		public Vector3 Pos;
	}
	
	public float[] times;
	public Vector3[] positions;
	public float Timer;
	
	
	public PosTimer[] ListOfTimes;
	public int currentTimeIndex;
	
	// Use this for initialization
	void Start () {
		ListOfTimes = new PosTimer[times.Length];
		
		for( int i = 0; i < times.Length; i++)
		{
			ListOfTimes[i] = new PosTimer();
			ListOfTimes[i].Time = times[i];
			ListOfTimes[i].Pos = positions[i];
		}
		
		// The cycle length is the last keyframe's time.
		timePerTick = times[times.Length-1];
	}
	
	// Update is called once per frame
	void Update () {
		// Timer adds the signed frame delta, so rewinding runs the path backwards.
		Timer += LevelTimeController.TimeOffset;
		
		if (Timer < 0)
		{
			transform.position = ListOfTimes[0].Pos;
			return;
		}
		
		int index0 = currentTimeIndex-1;
		int index1 = currentTimeIndex;

		if (index1 == times.Length)
			index1 = 0;
		if (index0 < 0) 
			index0 = times.Length-1;
		
		float index1time = ListOfTimes[index1].Time;
		
		// Passing a keyframe spends the frame without moving. After the last keyframe Timer drops
		// by one cycle.
		if(Timer > index1time)
		{
			currentTimeIndex++;
			
			if(currentTimeIndex == ListOfTimes.Length)
			{
				Timer -= ListOfTimes[ListOfTimes.Length-1].Time;
				currentTimeIndex =0;
			}
			
			return;
		}
		
		// Rewinding past the leg's first keyframe steps back to the leg before it.
		if(currentTimeIndex > 1 && Timer < ListOfTimes[index0].Time)
		{
			currentTimeIndex--;
			return;
		}
		
		Vector3 pos0 = ListOfTimes[index0].Pos;
		Vector3 pos1 = ListOfTimes[index1].Pos;
		
		float distanceTimer = index1time - Timer;
		
		if(distanceTimer == 0)
			return;
		
		//Get the distance to the goal in a scale from 0-1 where 0 is pos 1 and one is pos0
		distanceTimer /= (ListOfTimes[index1].Time - ListOfTimes[index0].Time);

		if((pos1-pos0).sqrMagnitude == 0)
			return;
		
		Vector3 offset = (pos1-pos0)*distanceTimer;
		
		Debug.Log ("offset" +offset + "  " + index1 + "   " + index0);
		
		transform.position = pos1 - offset;
	}
}
