// Stands in for the engine's static services (time, screen, input, prefs, levels, log, GUI), which are not on these machines.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
	}

	public enum KeyCode { Space }

	/// <summary>What the host pressed or clicked in this frame.</summary>
	public static class Input {
		public static bool GetMouseButtonDown(int button) { return button == 0 && Host.click.HasValue; }
		public static bool GetKeyDown(KeyCode key) { return Host.pressed.Contains(key); }
		public static bool anyKey { get { return Host.pressed.Count > 0 || Host.click.HasValue; } }
	}

	/// <summary>In memory for the run.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> saved = new Dictionary<string, int>();

		public static bool HasKey(string key) { return saved.ContainsKey(key); }
		public static int GetInt(string key) { return saved.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { saved[key] = value; }
		public static void DeleteAll() { saved.Clear(); }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return Host.levels[loadedLevel]; } }

		/// <summary>Takes effect at the end of this frame.</summary>
		public static void LoadLevel(int index) { Host.LoadAfter(index, 0); }
		public static void LoadLevel(string name) { LoadLevel(Array.IndexOf(Host.levels, name)); }

		/// <summary>Takes effect at the end of the next frame.</summary>
		public static AsyncOperation LoadLevelAsync(int index) {
			Host.LoadAfter(index, 1);
			return new AsyncOperation();
		}
	}

	public class AsyncOperation { }

	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public struct LayerMask {
		static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null };

		/// <summary>A name that the engine does not know gets the next free layer from 8.</summary>
		public static int NameToLayer(string layerName) {
			if (!names.Contains(layerName))
				names.Add(layerName);
			return names.IndexOf(layerName);
		}
	}

	/// <summary>Each call is written to Host.drawn.</summary>
	public static class GUI {
		public static Color color = Color.white;

		public static void Label(Rect position, string text) { Host.Draw("Label", position, text, null, default); }
		public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }

		/// <summary>True when the host's click of this frame lies in position.</summary>
		public static bool Button(Rect position, string text, GUIStyle style) {
			Host.Draw("Button", position, text, null, default);
			return Host.click.HasValue && position.Contains(Host.click.Value);
		}

		public static void DrawTexture(Rect position, Texture image) { Host.Draw("Texture", position, null, image, default); }
		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) { Host.Draw("Texture", position, null, image, texCoords); }
	}

	public static class GUIUtility {
		internal static float turn;

		/// <summary>Turns what is drawn after it, until the next behaviour's OnGUI.</summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { turn += angle; }
	}

	public class GUIStyle {
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;

		public GUIStyle() { }
		public GUIStyle(GUIStyle other) {
			alignment = other.alignment;
			normal.textColor = other.normal.textColor;
			fontSize = other.fontSize;
		}

		public Vector2 CalcSize(GUIContent content) { return new Vector2(content.text.Length * fontSize * 0.6f, fontSize * 1.2f); }
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIContent {
		public string text;

		public GUIContent(string text) { this.text = text; }
	}

	public enum TextAnchor { MiddleCenter }
}
