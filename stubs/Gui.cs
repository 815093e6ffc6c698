// Stand-in for the engine's immediate-mode GUI, screen, time and input (GUI, GUIStyle, GUISkin,
// Screen, Time, Input). The pointer, the button and the keys are the Host's; every control that
// OnGUI draws is recorded in Host.Drawn, which is the screen.
using System;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape,
    }

    public enum TextAnchor
    {
        MiddleCenter,
    }

    public class GUIStyle
    {
        public string name;
        public int fontSize;
        public TextAnchor alignment;
    }

    public class GUISkin
    {
        public GUIStyle textField = new GUIStyle { name = "textField" };
    }

    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 800; } }
    }

    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime { get { return Host.FrameTime * timeScale; } }

        public static float time { get { return (float)Host.time; } }
    }

    public static class Input
    {
        // The engine's mouse position has its origin at the bottom left.
        public static Vector3 mousePosition { get { return new Vector3(Host.pointer.x, Screen.height - Host.pointer.y, 0); } }

        public static bool GetMouseButtonDown(int button) { return button == 0 && Host.buttonDown; }

        public static bool GetMouseButton(int button) { return button == 0 && Host.held; }

        public static bool GetMouseButtonUp(int button) { return button == 0 && Host.buttonUp; }

        public static bool GetKeyUp(KeyCode key) { return Host.keysUp.Contains(key); }

        public static bool anyKeyDown { get { return Host.buttonDown || Host.keysDown.Count > 0; } }
    }

    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
        public static Color color = new Color(1, 1, 1, 1);
        public static int depth;
        public static GUISkin skin = new GUISkin();

        static void Record(string kind, Rect rect, string text, string name)
        {
            Host.Drawn.Add(new GuiItem { Kind = kind, Rect = rect, Text = text, Name = name });
        }

        static bool Hit(Rect rect)
        {
            return rect.Contains(matrix.InverseMultiplyPoint(Host.pointer));
        }

        // True in the frame the button is released inside the rect; the first button to take a
        // release uses it up for the rest of the frame.
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Record("Button", position, text, style?.name);
            if (Host.buttonUp && !Host.releaseUsed && Hit(position))
            {
                Host.releaseUsed = true;
                return true;
            }
            return false;
        }

        public static bool RepeatButton(Rect position, string text, GUIStyle style)
        {
            Record("RepeatButton", position, text, style?.name);
            return Host.held && Hit(position);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Record("Label", position, text, style?.name);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Record("DrawTexture", position, "", image?.name);
        }

        // Adds the characters typed this frame; a backspace removes the last one.
        public static string TextField(Rect position, string text, int maxLength)
        {
            foreach (char c in Host.typed)
            {
                text = c == '\b' ? text.Substring(0, Math.Max(0, text.Length - 1)) : text + c;
            }
            if (text.Length > maxLength)
            {
                text = text.Substring(0, maxLength);
            }
            Record("TextField", position, text, skin.textField.name);
            return text;
        }
    }
}
