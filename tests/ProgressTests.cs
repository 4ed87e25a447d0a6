using UnityEngine;
using Xunit;

public class ProgressTests : SceneTest {
	/// <summary>Runs a level whose runner dies that many times before the way to the goal opens; what the HUD showed last.</summary>
	static string Complete(int deaths) {
		int level = Application.loadedLevel;
		Program.Box("Floor", new Vector3(0, -0.5f, 0), new Vector3(20, 1, 4), false);
		Program.Player(new Vector3(0, 1, 0));
		Collider death = Program.Box("Death", new Vector3(2, 1, 0), new Vector3(1, 2, 4), true, "DieNow");
		Program.Box("Goal", new Vector3(4, 1, 0), new Vector3(1, 2, 4), true).gameObject.AddComponent<NextLevel>();
		for (int frame = 0; frame < 1000 && !Program.Shown().Contains("Amount of deaths: " + deaths); frame++)
			Run(1);
		death.enabled = false;
		for (int frame = 0; frame < 1000 && Application.loadedLevel == level; frame++)
			Run(1);
		Assert.Equal(level + 1, Application.loadedLevel);
		return Program.Shown();
	}

	[Fact]
	public void TheHighScoreKeepsTheFewestDeathsOfACompletedLevel() {
		Assert.Equal("Amount of deaths: 2, Highscore: 2", Complete(2));
		Assert.Equal("Amount of deaths: 1, Highscore: 1", Complete(1));
		Assert.Equal("Amount of deaths: 3, Highscore: 1", Complete(3));
	}
}
