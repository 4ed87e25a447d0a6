/*
 * Draws gizmos from a camera at several spots and checks the "Start" label over a box. The label
 * must be wider from nearer, sit high on screen, fade when viewed level and not be drawn from
 * behind.
 */
using UnityEngine;
using Xunit;

public class LabelTests : SceneTest {
	[Fact]
	public void TheLabelStandsAboveItsObjectLargerWhenNearFadedWhenLevelAndNotBehind() {
		Program.Box("Marked", Vector3.zero, new Vector3(1, 1, 1), false).gameObject.AddComponent<EditorLabel>().text = "Start";
		Camera view = new GameObject("View").AddComponent<Camera>();
		// Moves and pitches the camera and draws gizmos through it, then returns the drawing
		// carrying the label's text, or null if there is none.
		Drawing Label(Vector3 at, float pitch) {
			view.transform.position = at;
			view.transform.rotation = Quaternion.Euler(pitch, 0, 0);
			Host.DrawGizmos(view);
			return Host.drawn.Find(drawing => drawing.text == "Start");
		}
		Drawing far = Label(new Vector3(0, 8, -8), 45);
		Drawing near = Label(new Vector3(0, 2, -2), 45);
		Assert.True(near.rect.width > far.rect.width);
		Assert.True(near.rect.y + near.rect.height < Screen.height / 2f);
		Assert.True(near.color.a > 0.8f);
		// With the camera at pitch 0 and level with the box, the label's alpha must drop to zero
		// or below.
		Assert.True(Label(new Vector3(0, 0.5f, -5), 0).color.a <= 0);
		Assert.Null(Label(new Vector3(0, 2, 4), 45));
	}
}
