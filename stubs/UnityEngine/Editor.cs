// Stands in for the engine's editor, which is not on these machines.
using UnityEngine;

namespace UnityEditor {

	public static class EditorStyles {
		public static GUIStyle largeLabel = new GUIStyle();
	}

	public static class EditorGUIUtility {
		public static Texture whiteTexture = new Texture();
	}

	/// <summary>The scene view's GUI goes to Host.drawn like any other.</summary>
	public static class Handles {
		public static void BeginGUI() { }
		public static void EndGUI() { }
	}
}
