using UnityEngine;

public class InputController : MonoBehaviour {

	public static bool Pressed;

	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space))
			Pressed = !Pressed;
	}
}
