using System;
using UnityEngine;
using Xunit;

// The scripts keep static state: one test at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest {
	protected SceneTest() {
		Host.Reset();
		Host.levels = Program.Levels;
		InputController.Pressed = false;
		LevelTimeController.currentTime = 0;
		LevelTimeController.isPaused = false;
		AudioController.main = null;
		Bullet.visible = false;
	}

	protected static void Run(int frames) {
		for (int i = 0; i < frames; i++)
			Host.Frame(Program.Step);
	}

	protected static void RunUntil(Func<bool> done) {
		for (int frame = 0; frame < 2000 && !done(); frame++)
			Host.Frame(Program.Step);
	}
}
