/*
 * Shows a three-step title menu in OnGUI. First a press-any-key prompt, then Resume or Level
 * Select, then a grid of seven level buttons. The PlayerPrefs key ResumeLevel holds the highest
 * unlocked build index. Resume loads that index directly, and each level button loads its scene
 * only when ResumeLevel is at least that level's number.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	
	private int menuMode;
	
	public GUIStyle skin;
	public AudioSource click;
	
	// Use this for initialization
	void Start () 
	{
		// Without this seed, GetInt would return its default of 0. Resume would then load build
		// index 0, and every level button would stay locked.
		if(!PlayerPrefs.HasKey("ResumeLevel"))
			PlayerPrefs.SetInt("ResumeLevel",1);
		
		menuMode = 1;
	}
	
	void Update()
	{
		Debug.Log( PlayerPrefs.GetInt("ResumeLevel"));
	}
	
	void OnGUI () 
	{
	
		if (menuMode == 1) 
		{
			GUI.Label(new Rect((Screen.width/2-100),(Screen.height/2-10), 200, 20), "Press any key to continue", skin);
			if (Input.anyKey) 
			{
				menuMode = 2;
				click.Play();
			}
		}

		
		else if (menuMode == 2) 
		{
			if(GUI.Button(new Rect((Screen.width/2-100),(Screen.height/2-30), 200, 20), "Resume Level", skin)) 
			{
				Application.LoadLevel(PlayerPrefs.GetInt("ResumeLevel"));
				click.Play();
			}
			if(GUI.Button(new Rect((Screen.width/2-100),(Screen.height/2+ 10), 200, 20), "Level Select", skin)) 
			{
				menuMode = 3;
				click.Play();
			}
		}
		
		else if (menuMode == 3) 
		{
			// The buttons form two columns at centre minus 75 and plus 75, in rows 40 pixels apart
			// starting 80 above the centre.
			if(GUI.Button(new Rect((Screen.width/2-75),(Screen.height/2 -80), 75, 20), "Level 1", skin)) 
			{
				// A locked level still plays the click, so the press is heard even though nothing
				// loads.
				if (PlayerPrefs.GetInt("ResumeLevel") >= 1)
					Application.LoadLevel("Scene 1");
				click.Play();
			}
			if(GUI.Button(new Rect((Screen.width/2+75),(Screen.height/2-80), 75, 20), "Level 2", skin)) 
			{
				if (PlayerPrefs.GetInt("ResumeLevel") >= 2)
					Application.LoadLevel("Scene 2");
				click.Play();
			}
			if(GUI.Button(new Rect((Screen.width/2-75),(Screen.height/2-40), 75, 20), "Level 3", skin)) 
			{
				if (PlayerPrefs.GetInt("ResumeLevel") >= 3)
					Application.LoadLevel("Scene 3");
				click.Play();
			}
			if(GUI.Button(new Rect((Screen.width/2+75),(Screen.height/2-40), 75, 20), "Level 4", skin)) 
			{
				if (PlayerPrefs.GetInt("ResumeLevel") >= 4)
					Application.LoadLevel("Scene 4");
				click.Play();
			}
			if(GUI.Button(new Rect((Screen.width/2-75),(Screen.height/2), 75, 20), "Level 5", skin)) 
			{
				if (PlayerPrefs.GetInt("ResumeLevel") >= 5)
					Application.LoadLevel("Scene 5");
				click.Play();
			}
			if(GUI.Button(new Rect((Screen.width/2+75),(Screen.height/2), 75, 20), "Level 6", skin)) 
			{
				if (PlayerPrefs.GetInt("ResumeLevel") >= 6)
					Application.LoadLevel("Scene 6");
				click.Play();
			}
			if(GUI.Button(new Rect((Screen.width/2-75),(Screen.height/2+40), 75, 20), "Level 7", skin)) 
			{
				if (PlayerPrefs.GetInt("ResumeLevel") >= 7)
					Application.LoadLevel("Scene 7");
				click.Play();
			}
			
		}
	}
	
}
