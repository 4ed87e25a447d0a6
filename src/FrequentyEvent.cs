using UnityEngine;

public class FrequentyEvent : Event {

	public float timePerTick = 1.0f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	protected float GetCurrentTime()
	{
		float currtime = LevelTimeController.currentTime;
		// Folds level time into [0, timePerTick]. With a tick of 2, time 5 gives 1 and time -0.5
		// gives 1.5. timePerTick must be positive.
		while (currtime > timePerTick)
		{
			currtime -= timePerTick;
		}
		
		while(currtime < 0)
			currtime +=timePerTick;

		return currtime;
	}
}
