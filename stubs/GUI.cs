// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI and its textures. Nothing is
// drawn: what OnGUI asks for is kept for the frame, so that a host can print it and tap it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

    public class Texture : Object {
    }

    /// <summary>A blank texture: only its name tells it apart.</summary>
    public class Texture2D : Texture {

        public Texture2D(int width, int height) {
        }
    }

    public class GUIStyleState {
        public Texture2D background;
    }

    public class GUIStyle {
        public string name = "";
        public int fontSize;
        public Vector2 contentOffset;
        public GUIStyleState normal = new GUIStyleState();
    }

    /// <summary>One thing OnGUI drew: a texture, a label or a button, in GUI pixels (y down).</summary>
    public class GUIDrawn {

        public string kind;
        public string name;
        public string text;
        public Rect rect;
        public float angle;

        public override string ToString() {
            return kind + " " + name + (text == "" ? "" : " \"" + text + "\"") + " " + rect + (angle == 0f ? "" : " turned " + angle);
        }
    }

    public static class GUI {

        public static int depth;
        public static Matrix4x4 matrix;

        /// <summary>What OnGUI drew this frame, in order; the host clears it before each frame.</summary>
        public static List<GUIDrawn> drawn = new List<GUIDrawn>();

        public static void DrawTexture(Rect position, Texture image) {
            Draw("Texture", image == null ? "" : image.name, "", position);
        }

        public static void Label(Rect position, string text, GUIStyle style) {
            Draw("Label", style.name, text, position);
        }

        /// <summary>True when a touch ends inside the button; touches are y up, the GUI y down.</summary>
        public static bool Button(Rect position, string text, GUIStyle style) {
            Draw("Button", style.name, text, position);
            return Input.touches.Any(t => t.phase == TouchPhase.Ended
                && position.Contains(new Vector2(t.position.x, Screen.height - t.position.y)));
        }

        private static void Draw(string kind, string name, string text, Rect position) {
            drawn.Add(new GUIDrawn { kind = kind, name = name, text = text, rect = position, angle = matrix.angle });
        }
    }

    public static class GUIUtility {

        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) {
            GUI.matrix.angle += angle;
            GUI.matrix.pivot = pivotPoint;
        }
    }
}
