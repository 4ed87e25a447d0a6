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
}
