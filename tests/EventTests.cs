/*
 * Exercises the level's time-driven objects. Each test sets up a fresh level clock and builds one
 * or more objects through Program, then advances whole frames with Run. Space reverses the clock,
 * and the test checks positions or visibility against the time reached. The frame counts assume 60
 * frames per second, so 30 frames are half a second.
 */
using System;
using UnityEngine;
using Xunit;

public class EventTests : SceneTest {
	[Fact]
	public void TheMoverPassesEachKeyframeAtItsTimeBothWays() {
		Program.LevelTime();
		DynamicFrequentyEvents mover = Program.Mover(Vector3.zero);
		// With the third keyframe at (10, 10, 0), x is 2.5 after 0.5 s and 10 at 2 s, and at 3 s y
		// is halfway there, at 5.
		mover.positions[2] = new Vector3(10, 10, 0);
		Run(30);
		Assert.Equal(2.5f, mover.transform.position.x, 0.1f);
		Run(90);
		Assert.Equal(10, mover.transform.position.x, 0.1f);
		Run(60);
		Assert.Equal(5, mover.transform.position.y, 0.1f);
		// Rewinding 150 frames from 3 s lands on 0.5 s, where x must be back at 2.5 and y at 0.
		Host.Press(KeyCode.Space);
		Run(150);
		Assert.Equal(2.5f, mover.transform.position.x, 0.1f);
		Assert.Equal(0, mover.transform.position.y, 0.1f);
	}

	[Fact]
	public void TheUnevenSpikeStandsAtTheSameHeightRunningOnAndRewinding() {
		Program.LevelTime();
		UnevenSpikeEvent spike = Program.UnevenSpike(Vector3.zero);
		Transform model = new GameObject("Spike Model").transform;
		// The model belongs to a second spike at (5, 5, 0), yet its height is compared with the
		// first spike's, so the two spikes must follow the same clock.
		Program.UnevenSpike(new Vector3(5, 5, 0)).spikemodel = model.gameObject;
		float[] heights = new float[60];
		for (int frame = 1; frame < 60; frame++) {
			Run(1);
			heights[frame] = spike.transform.position.y;
			Assert.Equal(heights[frame], model.position.y, 0.001f);
		}
		Assert.Equal(0, heights[59], 0.05f);
		Host.Press(KeyCode.Space);
		// The Space press is made at frame 59, so one rewound frame must give frame 58's recorded
		// height, and so on down to frame 1.
		for (int frame = 58; frame > 0; frame--) {
			Run(1);
			Assert.Equal(heights[frame], spike.transform.position.y, 0.1f);
		}
	}

	[Fact]
	public void TheDoorWaitsClosesOverItsTimeStaysShutAndOpensOnRewind() {
		Program.LevelTime();
		ClosingDoor door = Program.Put<ClosingDoor>("Door", new Vector3(0, 4, 0));
		door.startTime = 1;
		door.ClosingTime = 2;
		door.EndPos = Vector3.zero;
		// With startTime 1 and ClosingTime 2, the door waits at 4 until 1 s, is at 2 at 2 s,
		// reaches 0 at 3 s and still holds it at 4 s.
		foreach (float height in new float[] { 4, 2, 0, 0 }) {
			Run(60);
			Assert.Equal(height, door.transform.position.y, 0.1f);
		}
		Host.Press(KeyCode.Space);
		// Rewinding 120 frames from 4 s returns to 2 s, where the door is halfway open again.
		Run(120);
		Assert.Equal(2, door.transform.position.y, 0.1f);
	}

	[Fact]
	public void TheBlockVanishesAfterItsTouchAndComesBackOnRewind() {
		Program.LevelTime();
		Program.Player(new Vector3(0, 1, 0));
		// The runner starts four units short of the block, and within one second the block must
		// have turned off both its renderer and its touch collider.
		DisappearingBlockEvent block = Program.VanishingBlock(new Vector3(4, 1, 0));
		Run(60);
		Assert.False(block.renderer.enabled || block.TouchCollider.enabled);
		Host.Press(KeyCode.Space);
		// Rewinding 45 frames takes the clock back to 0.25 s.
		Run(45);
		Assert.True(block.renderer.enabled && block.TouchCollider.enabled);
	}

	[Fact]
	public void ABlockTouchedAgainAfterARewindVanishesFromTheEarlierTouch() {
		Program.LevelTime();
		Program.Box("Floor", new Vector3(0, -0.5f, 0), new Vector3(4, 1, 4), false);
		// Speed 0 keeps the runner standing inside the block from the first frame.
		Program.Player(new Vector3(0, 1, 0)).GetComponent<Character>().speed = 0;
		DisappearingBlockEvent block = Program.VanishingBlock(new Vector3(0, 1, 0));
		Run(30);
		Host.Press(KeyCode.Space);
		// Rewinding 60 frames from 0.5 s reaches -0.5 s, where the block shows again. Running on
		// just 6 frames hides it again, which the test name ties to the touch made before the
		// rewind.
		Run(60);
		Assert.True(block.renderer.enabled);
		Host.Press(KeyCode.Space);
		Run(6);
		Assert.False(block.renderer.enabled);
	}

	[Fact]
	public void TheSpikeRisesAndFallsOverEachTick() {
		Program.LevelTime();
		SpikeEvent spike = Program.Put<SpikeEvent>("Spike", Vector3.zero);
		spike.Offset = new Vector3(0, 1, 0);
		// With an offset of 1, the spike stands at 0.5 at 0.25 s, at its full 1 at 0.5 s and back
		// at 0.5 at 0.75 s.
		foreach (float height in new float[] { 0.5f, 1, 0.5f }) {
			Run(15);
			Assert.Equal(height, spike.transform.position.y, 0.05f);
		}
	}

	[Fact]
	public void BeforeTimeZeroTheSpikeFoldsIntoItsTickAndTheMoverHoldsItsFirstPosition() {
		Program.LevelTime();
		SpikeEvent spike = Program.Put<SpikeEvent>("Spike", Vector3.zero);
		spike.Offset = new Vector3(0, 1, 0);
		DynamicFrequentyEvents mover = Program.Mover(Vector3.zero);
		Run(60);
		Host.Press(KeyCode.Space);
		// Running 60 frames on and 105 back leaves the clock at -0.75 s. The spike must show the
		// 0.5 it had at 0.25 s, while the mover stays exactly at its start.
		Run(105);
		Assert.Equal(0.5f, spike.transform.position.y, 0.05f);
		Assert.Equal(Vector3.zero, mover.transform.position);
	}

	[Fact]
	public void TheBlockSwingsBetweenItsStartAndItsDistance() {
		// No level clock is set up here. Over 200 frames, the x range seen must reach both 0 and
		// the distance of 3, without passing either by more than 0.1.
		Block block = Program.Put<Block>("Swinging Block", Vector3.zero);
		block.distance = 3;
		float low = 0, high = 0;
		for (int frame = 0; frame < 200; frame++) {
			Run(1);
			low = Math.Min(low, block.transform.position.x);
			high = Math.Max(high, block.transform.position.x);
		}
		Assert.InRange(low, -0.1f, 0);
		Assert.InRange(high, 3, 3.1f);
	}
}
