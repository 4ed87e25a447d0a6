using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif

/// <summary>
/// Draws `text` as a scene-view label over this object. It needs a Collider on the same object,
/// because the label's anchor comes from a raycast against it.
/// </summary>
public class EditorLabel : MonoBehaviour {
    public string text;
#if UNITY_EDITOR
    private static GUIStyle style;
    /// <summary>
    /// Built once and shared by every EditorLabel. That is why fontSize is set again before each
    /// label is drawn.
    /// </summary>
    private static GUIStyle Style { get { if (style == null) { style = new GUIStyle(EditorStyles.largeLabel); style.alignment = TextAnchor.MiddleCenter; style.normal.textColor = new Color(.9f,.9f,.9f); style.fontSize = 32; } return style; } }

    void OnDrawGizmos() {
      
        // Fire a ray toward the object's transform from above it (along the
        // camera's up direction). We'll position the label along this
        // raycast, aligning it with the camera and scaling it with distance to
        // ensure readability.
        Ray ray = new Ray(transform.position + Camera.current.transform.up * 8, -Camera.current.transform.up);
        RaycastHit hit;

        if (GetComponent<Collider>().Raycast(ray, out hit, Mathf.Infinity)) {
            // Compute an appropriate font size based on the distance from the camera to the hit point.
            float distance = (Camera.current.transform.position - hit.point).magnitude;
            // The font shrinks from 64 at the camera to 12 at distance 10 and beyond, since Lerp
            // clamps its factor. At distance 5 the size is 38.
            float fontSize = Mathf.Lerp(64, 12, distance / 10);
            Style.fontSize = (int) fontSize;

            // Position the label above the hit point at a height proportional to
            // the distance from the camera to the hit point. i.e. the further away the hit
            // point is, the further up the label will be displayed.
            Vector3 position = hit.point + Camera.current.transform.up * distance * 0.07f;

            // Don't draw if it's behind the camera.
            if (Camera.current.WorldToScreenPoint(position).z <= 0) return;

            // Figure out an alpha from how far the camera looks downward.
            float mult = Mathf.Clamp(-Camera.current.transform.forward.y, 0, 1); mult = 1 - (1 - mult) * (1 - mult); mult = Mathf.Lerp(-.2f, 1f, mult);

            // mult is the label alpha. Looking straight down gives 1, looking level gives -0.2,
            // which hides the label, and 45° down gives about 0.9.
            Handles.BeginGUI();

            // Convert the position to GUI space, which has an inverted y.
            Vector3 screenPosition = Camera.current.WorldToScreenPoint(position);
            screenPosition.y = Screen.height - screenPosition.y;

            Vector2 size = Style.CalcSize(new GUIContent(text));
            Rect boundingBox = new Rect(0, 0, size.x + 6, size.y + 4);
            // Centring half a box height above the screen point puts the box's bottom edge on the
            // point.
            boundingBox.center = screenPosition - Vector3.up * boundingBox.height * 0.5f;

            // Now draw a partially transparent rectangle shadow behind the text.
            GUI.color = new Color(0,0,0, 0.8f * mult);
            GUI.DrawTexture(boundingBox, EditorGUIUtility.whiteTexture);

            // White text.
            GUI.color = Color.white;
            Color cur = GUI.color;
            GUI.color = new Color(cur.r, GUI.color.g, GUI.color.b, mult);
            GUI.Label(boundingBox, text, Style);
            // Reset the color so later editor GUI is not tinted.
            GUI.color = Color.white;

            Handles.EndGUI();

        }
    }
#endif
}
