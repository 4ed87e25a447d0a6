/*
 * Builds a short straight level and drives runners through it. Build stores the death box and goal
 * in static fields for the tests to read. Complete waits for a given death count on the HUD, then
 * turns the death box off so the next runner reaches the goal. It then checks that the next level
 * index was loaded.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest {
	static Collider death;
	static NextLevel goal;

	/// <summary>A floor, a runner at x = 0, a DieNow box at x = 2 and the goal at x = 4; the runner.</summary>
	static GameObject Build() {
		Program.Box("Floor", new Vector3(0, -0.5f, 0), new Vector3(20, 1, 4), false);
		GameObject runner = Program.Player(new Vector3(0, 1, 0));
		death = Program.Box("Death", new Vector3(2, 1, 0), new Vector3(1, 2, 4), true, "DieNow");
		goal = Program.Box("Goal", new Vector3(4, 1, 0), new Vector3(1, 2, 4), true).gameObject.AddComponent<NextLevel>();
		return runner;
	}

	/// <summary>Runs a level whose runner dies that many times before the way to the goal opens; what the HUD showed last.</summary>
	static string Complete(int deaths) {
		int level = Application.loadedLevel;
		Build();
		// RunUntil stops after 2000 frames without failing, so a count that never shows is caught
		// by the level check below.
		RunUntil(() => Program.Shown().Contains("Amount of deaths: " + deaths));
		// Only the collider is switched off, so later runners pass through the box.
		death.enabled = false;
		RunUntil(() => Application.loadedLevel != level);
		Assert.Equal(level + 1, Application.loadedLevel);
		return Program.Shown();
	}

	[Fact]
	public void TheGoalSpinsThenSavesAndLoadsTheNextLevel() {
		Complete(0);
		// A positive forward x shows that the goal has turned.
		Assert.True(goal.transform.forward.x > 0);
		Assert.Equal(1, PlayerPrefs.GetInt("ResumeLevel"));
		// Completing level 1 leads to level 2, yet the stored 5 stays, so a saved level is not
		// replaced by a lower one.
		PlayerPrefs.SetInt("ResumeLevel", 5);
		Complete(0);
		Assert.Equal(5, PlayerPrefs.GetInt("ResumeLevel"));
	}

	[Fact]
	public void TheHighScoreKeepsTheFewestDeathsOfACompletedLevel() {
		// Each call completes the next level. The count follows each run, while the high score
		// keeps the fewest deaths so far: 2, then 1, then still 1 after 3.
		Assert.Equal("Amount of deaths: 2, Highscore: 2", Complete(2));
		Assert.Equal("Amount of deaths: 1, Highscore: 1", Complete(1));
		Assert.Equal("Amount of deaths: 3, Highscore: 1", Complete(3));
	}

	[Fact]
	public void ADeadRunnerFallsLimpAndANewOneStartsAtTheSpawn() {
		GameObject body = Build();
		// A dead runner loses its Player tag but stays in the scene, with its animator, controller
		// and shader switch off and its second collider on.
		RunUntil(() => body.tag != "Player");
		Assert.False(body.GetComponent<Animator>().enabled);
		Assert.False(body.GetComponent<CharacterController>().enabled);
		Assert.True(body.GetComponentsInChildren<Collider>()[1].enabled);
		Assert.False(body.GetComponentInChildren<ShaderController>().enabled);
		// The replacement runner must appear at the spawn (0, 1, 0), turned 90 degrees about y.
		RunUntil(() => GameObject.FindGameObjectWithTag("Player") != null);
		GameObject next = GameObject.FindGameObjectWithTag("Player");
		Assert.Equal(new Vector3(0, 1, 0), next.transform.position);
		Assert.Equal(Quaternion.Euler(0, 90, 0), next.transform.rotation);
		Assert.True(next.GetComponent<Animator>().enabled);
		Assert.Equal(LayerMask.NameToLayer("ragdoll"), body.layer);
		// One more frame must be enough for the HUD to show the first death.
		Run(1);
		Assert.Contains("Amount of deaths: 1", Program.Shown());
	}

	[Fact]
	public void TheCameraFollowsEachRunnerAtItsOffsetAndWaitsWhileNoneRuns() {
		GameObject runner = Build();
		// The camera starts at (0, 3, -10) and the runner at (0, 1, 0), so the kept offset is (0,
		// 2, -10).
		Transform view = Program.View(new Vector3(0, 3, -10));
		Run(20);
		Assert.Equal(runner.transform.position + new Vector3(0, 2, -10), view.position);
		// While no runner carries the Player tag, the camera must not move. Two frames after a new
		// runner appears, the camera is over it again in x.
		RunUntil(() => GameObject.FindGameObjectWithTag("Player") == null);
		Vector3 still = view.position;
		Run(10);
		Assert.Equal(still, view.position);
		RunUntil(() => GameObject.FindGameObjectWithTag("Player") != null);
		Run(2);
		Assert.Equal(GameObject.FindGameObjectWithTag("Player").transform.position.x, view.position.x, 0.1f);
	}
}
