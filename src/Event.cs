using UnityEngine;

/// <summary>
/// An empty base; the Unity messages here do nothing.
/// </summary>
public class Event : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
