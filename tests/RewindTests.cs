/*
 * Checks the rewind toggle on the level clock. It checks the clock's time and direction, the HUD
 * drawings driven by that time, and the runner's colour switch.
 */
using UnityEngine;
using Xunit;

public class RewindTests : SceneTest {
	[Fact]
	public void SpaceRunsTheClockBackThenOnAndTheTapeFollowsIt() {
		Program.LevelTime();
		Run(60);
		Assert.Equal(1, LevelTimeController.currentTime, 2);
		Host.Press(KeyCode.Space);
		Run(30);
		Assert.True(InputController.Pressed);
		Assert.True(LevelTimeController.TimeOffset < 0);
		// Rewinding 30 frames from 1 s leaves 0.5 s, and 30 frames on return to 1 s.
		Assert.Equal(0.5f, LevelTimeController.currentTime, 1);
		Host.Press(KeyCode.Space);
		Run(30);
		Assert.True(LevelTimeController.TimeOffset > 0);
		Assert.Equal(1, LevelTimeController.currentTime, 1);
		Drawing[] hud = Host.drawn.ToArray();
		// The first HUD drawing moves its texture by the time, and the next two turn 90 degrees
		// per second of time, which is 90 at 1 s.
		Assert.Equal(LevelTimeController.currentTime, hud[0].texCoords.x);
		Assert.Equal(LevelTimeController.currentTime * 90, hud[1].turn, 3);
		Assert.Equal(LevelTimeController.currentTime * 90, hud[2].turn, 3);
	}

	[Fact]
	public void TheRunnerTurnsColourWhileRewinding() {
		Program.LevelTime();
		Material look = Program.Player(Vector3.zero).GetComponentInChildren<ShaderController>().renderer.material;
		Run(1);
		Assert.Equal(1, look.GetFloat("_ColorSwitch"));
		Host.Press(KeyCode.Space);
		Run(1);
		// One rewound frame is enough to flip _ColorSwitch from 1 to 0.
		Assert.Equal(0, look.GetFloat("_ColorSwitch"));
	}
}
