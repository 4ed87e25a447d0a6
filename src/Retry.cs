/*
 * Counts deaths in the current level and respawns the player from a prefab at the Player's
 * starting pose. When a level is completed, it saves the lowest death count as HighScore. Other
 * scripts reach it through the static main: NextLevel sets completeOn, and Character calls Respawn
 * after its death delay.
 */
using UnityEngine;

public class Retry : MonoBehaviour {
	int  amountDeaths;
	public static Retry main;
	bool respawnOn =false;
	public bool completeOn = false;
	public GameObject player;
	public Vector3 originalPos;
	public Quaternion originalOri;
	
	// Use this for initialization
	void Start () {
		Retry.main = this;
		
		amountDeaths = 0;
		respawnOn = false;
		completeOn = false;
		
		// The pose is captured once here, so every respawn returns to the level's opening
		// position.
		originalPos = (GameObject.FindGameObjectWithTag("Player")).transform.position;
		originalOri = (GameObject.FindGameObjectWithTag("Player")).transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
		if (completeOn)
		{
			completeOn = false;
			// HighScore keeps the lowest death count. The first completed level saves it.
			if(!PlayerPrefs.HasKey("HighScore") || PlayerPrefs.GetInt("HighScore") > amountDeaths)
				PlayerPrefs.SetInt("HighScore",amountDeaths);
		}
	}

	public void Respawn()
	{
		amountDeaths +=1;
		
		GameObject temp = (GameObject)Instantiate(player);
		temp.transform.position = originalPos;
		temp.transform.rotation =  originalOri;
		temp.tag = "Player";

		temp.GetComponent<Animator>().enabled = true;
	}

	void OnGUI () {
		GUI.Label(new Rect(20,20,200, 20), "Amount of deaths: " + amountDeaths);
		GUI.Label(new Rect(20,60,200, 20), "Highscore: " + PlayerPrefs.GetInt("HighScore"));
	}
}
