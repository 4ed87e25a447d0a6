using UnityEngine;

public class NextLevel : MonoBehaviour {

	public float rotationspeed = 10;

	// Update is called once per frame
	void Update () {
		transform.Rotate(new Vector3(0,rotationspeed * Time.deltaTime,0));
	}
	
	void OnTriggerEnter(Collider col)
	{
		// Marks the level complete on Retry.main, saves the next build index as the resume point unless
		// a later one is saved, then starts loading it. Any collider entering triggers this.
		Retry.main.completeOn = true;
		PlayerPrefs.SetInt("ResumeLevel",Mathf.Max(PlayerPrefs.GetInt("ResumeLevel"),Application.loadedLevel + 1));
		Application.LoadLevelAsync(Application.loadedLevel+1);
	}
}
