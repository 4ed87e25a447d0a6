/*
 * Runs the shared level clock that the timed events read. currentTime grows with frame time, runs
 * backward while InputController.Pressed is set, and stops while isPaused is set. TimeOffset holds
 * the signed step from the last unpaused frame, for components that keep their own timers. OnGUI
 * draws a tape bar with a wheel at each end; the tape's texture offset and the wheels' angle
 * follow currentTime, so they visibly reverse during a rewind.
 */
using UnityEngine;

public class LevelTimeController : MonoBehaviour {

	public float rotationspeed;
	
	public static float currentTime;
	public float currentshowTime;
	public Texture ScrollTape;
	public Texture ScrollWheel;
	
	public static bool isPaused;
	public static float TimeOffset;

	public float ScrollSize;
	public float barWidth;
	public float barheight;
	public float barYOffset;
	// Use this for initialization
	void Start () {
		currentTime = 0;
	
	}
	
	// Update is called once per frame
	void Update () {
		if( !isPaused)
		{
			if(InputController.Pressed)
			{
				currentTime -= Time.deltaTime;
				
				// While paused, TimeOffset keeps this last value.
				TimeOffset = -Time.deltaTime;
			}
			else
			{
				currentTime += Time.deltaTime;
				
				TimeOffset = Time.deltaTime;
			}
		}
		currentshowTime = currentTime;
		
	}
	
	void OnGUI()
	{
		float SWidth = ScrollSize*Screen.height;
		float WheelCenter = SWidth/2;
		
		ScrollTape.wrapMode = TextureWrapMode.Repeat;
		
		float yAxisBox = Screen.height -  Screen.height*(1-barYOffset);
		float BoxHalfWidth = (Screen.width * barWidth)/2;
		float XLeft = Screen.width/2 - BoxHalfWidth;
		float XRight =Screen.width/2  + BoxHalfWidth;
		float boxheight = barheight*Screen.height;
		
		float yAxisbarMiddle = yAxisBox + boxheight/2;

		GUI.DrawTextureWithTexCoords(new Rect(XLeft+WheelCenter,yAxisBox,XRight - XLeft - WheelCenter, boxheight),ScrollTape,  new Rect(currentTime,0,10,1));

		// Rotating the GUI matrix about the wheel centre and then undoing it confines the spin to
		// this one wheel.
		GUIUtility.RotateAroundPivot(currentTime*rotationspeed,new Vector2(XLeft+WheelCenter,yAxisbarMiddle));
		GUI.DrawTexture(new Rect(XLeft,yAxisbarMiddle - SWidth/2,SWidth,SWidth),ScrollWheel);
		GUIUtility.RotateAroundPivot(-currentTime*rotationspeed,new Vector2(XLeft+WheelCenter,yAxisbarMiddle));
		
		GUIUtility.RotateAroundPivot(currentTime*rotationspeed,new Vector2(XRight,yAxisbarMiddle));
		GUI.DrawTexture(new Rect(XRight-WheelCenter,yAxisbarMiddle - SWidth/2,SWidth,SWidth),ScrollWheel);
		
	}
}
