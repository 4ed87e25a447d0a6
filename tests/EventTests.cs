using UnityEngine;
using Xunit;

public class EventTests : SceneTest {
	[Fact]
	public void TheMoverPassesEachKeyframeAtItsTimeBothWays() {
		Program.LevelTime();
		DynamicFrequentyEvents mover = Program.Mover(Vector3.zero);
		Run(30);
		Assert.Equal(2.5f, mover.transform.position.x, 0.1f);
		Run(90);
		Assert.Equal(10, mover.transform.position.x, 0.1f);
		Host.Press(KeyCode.Space);
		Run(90);
		Assert.Equal(2.5f, mover.transform.position.x, 0.1f);
	}

	[Fact]
	public void TheUnevenSpikeStandsAtTheSameHeightRunningOnAndRewinding() {
		Program.LevelTime();
		UnevenSpikeEvent spike = Program.UnevenSpike(Vector3.zero);
		float[] heights = new float[60];
		for (int frame = 1; frame < 60; frame++) {
			Run(1);
			heights[frame] = spike.transform.position.y;
		}
		Assert.Equal(0, heights[59], 0.05f);
		Host.Press(KeyCode.Space);
		for (int frame = 58; frame > 0; frame--) {
			Run(1);
			Assert.Equal(heights[frame], spike.transform.position.y, 0.1f);
		}
	}
}
