// Stands in for the engine's player loop, which is not on these machines: the host builds objects,
// presses keys, clicks, steps frames and reads what was drawn.
using System.Collections.Generic;

namespace UnityEngine {

	public record Drawing(string what, Rect rect, string text, Texture texture, Rect texCoords, Color color, float turn);

	public static class Host {
		/// <summary>The scene's live objects.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>What OnGUI drew in the last frame, or OnDrawGizmos in the last DrawGizmos.</summary>
		public static readonly List<Drawing> drawn = new List<Drawing>();
		/// <summary>The build's level names, by index.</summary>
		public static string[] levels = new string[0];
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		internal static Vector2? click;
		static HashSet<(Collider trigger, Collider runner)> touching = new HashSet<(Collider, Collider)>();
		static int levelDue = -1, framesToLoad;

		/// <summary>An empty scene, prefs, GUI list and level.</summary>
		public static void Reset() {
			objects.Clear();
			drawn.Clear();
			PlayerPrefs.DeleteAll();
			Application.loadedLevel = 0;
			levelDue = -1;
			touching.Clear();
			pressed.Clear();
			click = null;
			Time.time = 0;
		}

		/// <summary>Keeps an object and its children out of the scene, as a prefab that Instantiate copies.</summary>
		public static void KeepOut(GameObject prefab) {
			objects.Remove(prefab);
			foreach (Transform child in prefab.transform.children)
				KeepOut(child.gameObject);
		}

		public static void Press(KeyCode key) { pressed.Add(key); }

		/// <summary>A click of mouse button 0 at a GUI point.</summary>
		public static void Click(float x, float y) { click = new Vector2(x, y); }

		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.enabled && !behaviour.started) {
					behaviour.started = true;
					behaviour.Call("Start");
				}
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.enabled && behaviour.started)
					behaviour.Call("Update");
			SendTriggers();
			drawn.Clear();
			GUI.color = Color.white;
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.enabled && behaviour.started) {
					GUIUtility.turn = 0;
					behaviour.Call("OnGUI");
				}
			if (levelDue >= 0 && framesToLoad-- == 0)
				Load();
			pressed.Clear();
			click = null;
		}

		/// <summary>Draws the scene view: OnDrawGizmos with Camera.current set.</summary>
		public static void DrawGizmos(Camera camera) {
			Camera.current = camera;
			drawn.Clear();
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.enabled)
					behaviour.Call("OnDrawGizmos");
		}

		static List<MonoBehaviour> Behaviours() {
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject live in objects.ToArray())
				all.AddRange(live.GetComponents<MonoBehaviour>());
			return all;
		}

		/// <summary>A trigger and a CharacterController of two hierarchies: each side's object hears when they begin and stop overlapping.</summary>
		static void SendTriggers() {
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject live in objects)
				foreach (Collider collider in live.GetComponents<Collider>())
					if (collider.enabled)
						colliders.Add(collider);
			HashSet<(Collider trigger, Collider runner)> now = new HashSet<(Collider, Collider)>();
			foreach (Collider trigger in colliders)
				foreach (Collider runner in colliders)
					if (trigger.isTrigger && runner is CharacterController && trigger.transform.root != runner.transform.root
							&& trigger.Overlaps(runner, runner.transform.position))
						now.Add((trigger, runner));
			foreach ((Collider trigger, Collider runner) in now)
				if (!touching.Contains((trigger, runner))) {
					trigger.gameObject.SendMessage("OnTriggerEnter", runner);
					runner.gameObject.SendMessage("OnTriggerEnter", trigger);
				}
			foreach ((Collider trigger, Collider runner) in touching)
				if (!now.Contains((trigger, runner))) {
					trigger.gameObject.SendMessage("OnTriggerExit", runner);
					runner.gameObject.SendMessage("OnTriggerExit", trigger);
				}
			touching = now;
		}

		internal static void LoadAfter(int index, int frames) {
			if (index < 0)
				return;
			levelDue = index;
			framesToLoad = frames;
		}

		/// <summary>The objects that no DontDestroyOnLoad kept leave the scene; the host builds the new level's.</summary>
		static void Load() {
			objects.RemoveAll(live => !live.transform.root.kept);
			touching.Clear();
			Application.loadedLevel = levelDue;
			levelDue = -1;
		}

		internal static void Draw(string what, Rect rect, string text, Texture texture, Rect texCoords) {
			drawn.Add(new Drawing(what, rect, text, texture, texCoords, GUI.color, GUIUtility.turn));
		}
	}
}
