using UnityEngine;

public class FixedTimeEvent : MonoBehaviour {

	/// <summary>
	/// The level time, in seconds of LevelTimeController.currentTime, at which this event starts.
	/// </summary>
	public float startTime;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
