// The host's part: on the engine, which is not on this machine, the engine builds the scripts'
// objects and calls them. Here this program builds the main menu and one small level in code and
// runs them through the stand-in's frames, presses and clicks. Art is blank.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	public static readonly string[] Levels = { "Main Menu", "Scene 1", "Scene 2", "Scene 3", "Scene 4", "Scene 5", "Scene 6", "Scene 7" };
	public const float Step = 1 / 60f;

	public static void Main() {
		Host.levels = Levels;
		Screen.width = 1024;
		Screen.height = 768;
		AudioSource click = BuildMenu().click;
		Host.Frame(Step);
		Console.WriteLine("menu: " + Shown());
		Host.Press(KeyCode.Space);
		Host.Frame(Step);
		Host.Frame(Step);
		Console.WriteLine("a key pressed, click sound " + click.isPlaying + ": " + Shown());
		Click("Level Select");
		Host.Frame(Step);
		Console.WriteLine("Level Select: " + Shown());
		Click("Level 1");
		Console.WriteLine("Level 1 clicked, loaded " + Application.loadedLevelName);
		BuildLevel();
		for (int frame = 1; frame <= 720; frame++) {
			if (frame == 240 || frame == 360)
				Host.Press(KeyCode.Space);
			Host.Frame(Step);
			if (Application.loadedLevel != 1) {
				Console.WriteLine("goal reached: ResumeLevel " + PlayerPrefs.GetInt("ResumeLevel") + ", loaded " + Application.loadedLevelName);
				break;
			}
			GameObject runner = GameObject.FindGameObjectWithTag("Player");
			if (frame % 60 == 0)
				Console.WriteLine((frame / 60) + " s: level time " + LevelTimeController.currentTime.ToString("F2") + (InputController.Pressed ? " rewinding" : "")
					+ ", player " + (runner == null ? "down" : runner.transform.position.ToString()) + ", HUD: " + Shown());
		}
	}

	/// <summary>The texts that the last frame drew.</summary>
	public static string Shown() { return string.Join(", ", Host.drawn.Where(drawing => drawing.text != null).Select(drawing => drawing.text)); }

	/// <summary>Clicks, in one frame, the button of that text that the last frame drew.</summary>
	public static void Click(string text) {
		Vector2 middle = Host.drawn.First(drawing => drawing.what == "Button" && drawing.text == text).rect.center;
		Host.Click(middle.x, middle.y);
		Host.Frame(Step);
	}

	public static MainMenu BuildMenu() {
		GameObject menu = new GameObject("Main Menu");
		MainMenu mainMenu = menu.AddComponent<MainMenu>();
		mainMenu.click = menu.AddComponent<AudioSource>();
		mainMenu.skin = new GUIStyle();
		new GameObject("BGM").AddComponent<BGM>();
		AudioController audio = new GameObject("Audio").AddComponent<AudioController>();
		for (int i = 0; i < audio.clips.Length; i++)
			audio.clips[i] = new AudioClip();
		return mainMenu;
	}

	public static void BuildLevel() {
		Box("Floor", new Vector3(25, -0.5f, 0), new Vector3(70, 1, 4), false);
		Player(new Vector3(0, 1, 0));
		View(new Vector3(0, 3, -10));
		LevelTime();
		Box("Jump", new Vector3(6, 3, 0), new Vector3(2, 6, 4), true, "JumpNow");
		Box("Ambush", new Vector3(12, 1, 0), new Vector3(1, 2, 4), true, "NinjaNow");
		Put<Ninja>("Ninja", new Vector3(14, 1, 2));
		Put<Bullet>("Bullet", new Vector3(18, 1.5f, 0));
		VanishingBlock(new Vector3(16, 1, 0));
		Box("Death", new Vector3(20, 1, 0), new Vector3(1, 2, 4), true, "DieNow");
		ClosingDoor door = Put<ClosingDoor>("Door", new Vector3(30, 3, 0));
		door.startTime = 2;
		door.ClosingTime = 2;
		door.EndPos = new Vector3(30, 1, 0);
		SpikeEvent spike = Put<SpikeEvent>("Spike", new Vector3(24, -1, 0));
		spike.Offset = new Vector3(0, 1, 0);
		UnevenSpike(new Vector3(26, -1, 0));
		Mover(new Vector3(32, 5, 0));
		Put<Block>("Swinging Block", new Vector3(34, 4, 0)).distance = 3;
		Box("Goal", new Vector3(45, 1, 0), new Vector3(1, 2, 4), true).gameObject.AddComponent<NextLevel>();
	}

	/// <summary>The player's prefab, kept out of the scene; its live copy, turned to run along +x; the Retry that respawns it.</summary>
	public static GameObject Player(Vector3 at) {
		GameObject prefab = new GameObject("Player");
		prefab.transform.position = at;
		prefab.AddComponent<CharacterController>().size = new Vector3(1, 2, 1);
		prefab.AddComponent<Animator>();
		Character character = prefab.AddComponent<Character>();
		character.speed = 2;
		character.Model = Put<ShaderController>("Model", at).gameObject;
		character.Model.transform.SetParent(prefab.transform);
		Collider ragdoll = Box("Ragdoll", at, new Vector3(1, 1, 1), false);
		ragdoll.gameObject.layer = LayerMask.NameToLayer("ragdoll");
		ragdoll.transform.SetParent(prefab.transform);
		Host.KeepOut(prefab);
		GameObject player = (GameObject)UnityEngine.Object.Instantiate(prefab);
		player.transform.rotation = Quaternion.Euler(0, 90, 0);
		player.tag = "Player";
		new GameObject("Retry").AddComponent<Retry>().player = prefab;
		return player;
	}

	/// <summary>A camera that follows the Player.</summary>
	public static Transform View(Vector3 at) {
		GameObject view = new GameObject("Camera");
		view.transform.position = at;
		view.AddComponent<Camera>();
		view.AddComponent<CameraController>();
		return view.transform;
	}

	/// <summary>A block with a blank renderer and a trigger as its TouchCollider.</summary>
	public static DisappearingBlockEvent VanishingBlock(Vector3 at) {
		Collider touch = Box("Vanishing Block", at, new Vector3(1, 2, 4), true);
		touch.gameObject.AddComponent<Renderer>();
		DisappearingBlockEvent block = touch.gameObject.AddComponent<DisappearingBlockEvent>();
		block.TouchCollider = touch;
		return block;
	}

	public static LevelTimeController LevelTime() {
		GameObject clock = new GameObject("Level Time");
		clock.AddComponent<InputController>();
		LevelTimeController time = clock.AddComponent<LevelTimeController>();
		time.ScrollTape = new Texture();
		time.ScrollWheel = new Texture();
		time.rotationspeed = 90;
		time.ScrollSize = 0.1f;
		time.barWidth = 0.6f;
		time.barheight = 0.05f;
		time.barYOffset = 0.9f;
		return time;
	}

	/// <summary>Down, moving up, up and moving down over the fractions 0.2, 0.4, 0.6 and 1 of a one-second tick.</summary>
	public static UnevenSpikeEvent UnevenSpike(Vector3 at) {
		UnevenSpikeEvent spike = Put<UnevenSpikeEvent>("Uneven Spike", at);
		spike.UseModelPosAsBase = true;
		spike.Offset = new Vector3(0, 1, 0);
		spike.MoveUp = 0.2f;
		spike.UpTime = 0.4f;
		spike.moveDown = 0.6f;
		spike.DownTime = 1;
		return spike;
	}

	/// <summary>Passes x, x + 10 and x + 20 at level times 0, 2 and 4.</summary>
	public static DynamicFrequentyEvents Mover(Vector3 at) {
		DynamicFrequentyEvents mover = Put<DynamicFrequentyEvents>("Mover", at);
		mover.times = new float[] { 0, 2, 4 };
		mover.positions = new[] { at, at + new Vector3(10, 0, 0), at + new Vector3(20, 0, 0) };
		return mover;
	}

	public static Collider Box(string name, Vector3 at, Vector3 size, bool trigger, string tag = "Untagged") {
		GameObject box = new GameObject(name);
		box.transform.position = at;
		box.tag = tag;
		Collider collider = box.AddComponent<Collider>();
		collider.size = size;
		collider.isTrigger = trigger;
		return collider;
	}

	/// <summary>An object with a blank renderer and the script T.</summary>
	public static T Put<T>(string name, Vector3 at) where T : MonoBehaviour, new() {
		GameObject thing = new GameObject(name);
		thing.transform.position = at;
		thing.AddComponent<Renderer>();
		return thing.AddComponent<T>();
	}
}
