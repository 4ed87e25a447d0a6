using UnityEngine;

public class ShaderController : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// The material gets _ColorSwitch 0 while rewinding and 1 otherwise. Accessing .material
		// gives this renderer its own copy.
		if(InputController.Pressed)
		{
			renderer.material.SetFloat("_ColorSwitch", 0.0f);
		}
		else
		{
			renderer.material.SetFloat("_ColorSwitch", 1.0f);
		}
	}
}
