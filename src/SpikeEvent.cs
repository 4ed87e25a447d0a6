/*
 * Moves a spike in a triangle wave, from BasePos out to BasePos plus Offset and back, once per
 * timePerTick of wrapped level time.
 */
using UnityEngine;

public class SpikeEvent : FrequentyEvent {
	
	public GameObject spikemodel;
	public Vector3 BasePos;
	public Vector3 Offset;
	public float ShowCurrentTime;
	
	public bool UseModelPosAsBase = true;
	// Use this for initialization
	void Start () {
		if(spikemodel == null)
		{
			spikemodel = this.gameObject;
		}
		
		if(UseModelPosAsBase)
		{
			BasePos = spikemodel.transform.position;
		}
	}
	
	// Update is called once per frame
	void Update () {
		float time = GetCurrentTime();

		ShowCurrentTime  = time;
		// For example, with timePerTick 2 and time 1.5, pa is 0.75 and then becomes 0.5, halfway
		// back down.
		float pa = time/timePerTick;
		if(pa > 0.5f)
		{
			pa = 1 - (pa-0.5f)*2;
		}
		else
		{
			pa *= 2;
		}
		
		spikemodel.transform.position = BasePos+Offset*pa;
	}
	
	
}
