/*
 * Drives the main menu through its prompt, level list and resume button. It checks which clicks
 * load a level and that each click plays the sound. It also checks that the first of two audio
 * controllers serves clips and outlives a level load.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest {
	MainMenu menu;

	/// <summary>Whether the press plays the click sound.</summary>
	bool Sounds(Action press) {
		// Adding a fresh AudioSource each time means isPlaying reflects only this press.
		menu.click = menu.gameObject.AddComponent<AudioSource>();
		press();
		return menu.click.isPlaying;
	}

	void Open() {
		menu = Program.BuildMenu();
		Run(3);
		Assert.Equal("Press any key to continue", Program.Shown());
		Assert.True(Sounds(() => { Host.Press(KeyCode.Space); Run(2); }));
	}

	[Fact]
	public void TheMenuOpensOnlyTheLevelsReached() {
		Open();
		Assert.True(Sounds(() => Program.Click("Level Select")));
		Run(1);
		// With no level saved, clicking Level 2 still plays the sound, but level 0 stays loaded.
		Assert.True(Sounds(() => Program.Click("Level 2")));
		Assert.Equal(0, Application.loadedLevel);
		Program.Click("Level 1");
		Assert.Equal("Scene 1", Application.loadedLevelName);
		// With 3 saved, Resume loads level 3, and clicking Level 4 later leaves level 3 loaded.
		PlayerPrefs.SetInt("ResumeLevel", 3);
		Open();
		Assert.True(Sounds(() => Program.Click("Resume Level")));
		Assert.Equal(3, Application.loadedLevel);
		Open();
		Program.Click("Level Select");
		Run(1);
		Program.Click("Level 4");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void TheFirstAudioControllerServesItsClipsAndBothOutliveLevels() {
		AudioController first = new GameObject("Audio").AddComponent<AudioController>();
		first.clips[3] = new AudioClip();
		new GameObject("Audio 2").AddComponent<AudioController>();
		BGM music = new GameObject("BGM").AddComponent<BGM>();
		Run(1);
		// main must point at the first controller added, not the second.
		Assert.Same(first.clips[3], AudioController.main.GetClip(3));
		Application.LoadLevel(1);
		Run(1);
		Assert.Contains(first.gameObject, Host.objects);
		Assert.Contains(music.gameObject, Host.objects);
	}
}
