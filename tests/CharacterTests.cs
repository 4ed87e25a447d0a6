using UnityEngine;
using Xunit;

public class CharacterTests : SceneTest {
	GameObject runner;

	/// <summary>A floor, a runner at x = 0 and a trigger box of that tag at x.</summary>
	Collider Build(string tag, float x) {
		Program.Box("Floor", new Vector3(0, -0.5f, 0), new Vector3(40, 1, 4), false);
		runner = Program.Player(new Vector3(0, 3, 0));
		return Program.Box(tag, new Vector3(x, 3, 0), new Vector3(1, 6, 4), true, tag);
	}

	bool Plays(string state) { return runner.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state); }

	[Fact]
	public void TheRunnerRunsAlongItsFacingFallsTurnsBackAndHoldsWhilePaused() {
		Build("TurnNow", 4);
		Run(30);
		Assert.Equal(2, runner.transform.position.x, 0.05f);
		Assert.Equal(1.75f, runner.transform.position.y, 0.05f);
		Run(30);
		Assert.True(runner.transform.position.x < 2.5f);
		Assert.Equal(1, runner.transform.position.y, 0.05f);
		Assert.Equal(-1, runner.GetComponent<Character>().Model.transform.forward.z, 0.01f);
		LevelTimeController.isPaused = true;
		Vector3 still = runner.transform.position;
		Run(10);
		Assert.Equal(still, runner.transform.position);
	}

	[Fact]
	public void AJumpHoldsThenLiftsAndRunningFollows() {
		Build("JumpNow", 1);
		Run(30);
		Assert.True(Plays("Jumping"));
		Vector3 held = runner.transform.position;
		Run(10);
		Assert.Equal(held, runner.transform.position);
		Run(20);
		Assert.True(runner.transform.position.y > held.y + 1);
		RunUntil(() => !runner.GetComponent<Character>().jump);
		Assert.True(Plays("DuckingEnd"));
		RunUntil(() => Plays("Running"));
		Assert.True(Plays("Running"));
	}

	[Fact]
	public void DuckingPlaysItsClipAndStallsTheRunUntilTheRunnerLeaves() {
		Collider duck = Build("DuckNow", 2);
		Run(40);
		Assert.True(Plays("DuckingStart"));
		float x = runner.transform.position.x;
		Run(30);
		Assert.Equal(x, runner.transform.position.x, 0.001f);
		duck.enabled = false;
		Run(30);
		Assert.Equal(x + 2, runner.transform.position.x, 0.1f);
	}

	[Fact]
	public void TheAmbushShowsTheNinjaForTwoSecondsAndTheBulletFliesBackFiveSeconds() {
		Collider ambush = Build("NinjaNow", 2);
		Renderer ninja = Program.Put<Ninja>("Ninja", new Vector3(5, 1, 2)).renderer;
		Renderer bullet = Program.Put<Bullet>("Bullet", new Vector3(10, 1, 0)).renderer;
		Run(30);
		Assert.True(ninja.enabled && bullet.enabled);
		Run(120);
		Assert.False(ninja.enabled);
		Assert.True(bullet.enabled);
		Assert.True(bullet.transform.position.x < 0);
		Run(180);
		Assert.False(bullet.enabled);
		ambush.transform.position = runner.transform.position;
		Run(30);
		Assert.True(ninja.enabled && bullet.enabled);
		Assert.Equal(10 - 0.09f * 30, bullet.transform.position.x, 0.2f);
	}
}
