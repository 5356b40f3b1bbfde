// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUIStyle, GUISkin): it records what is
// drawn in the frame and draws nothing. No input clicks an IMGUI button here, so they return false.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft }

    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    public enum FocusType { Keyboard, Passive }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class RectOffset
    {
        public int left, top;
    }

    public class GUIContent
    {
        public string text;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState hover = new GUIStyleState();
        public TextAnchor alignment;
        public int fontSize;
        public float fixedWidth;
        public float fixedHeight;
        public Font font;
        public RectOffset border = new RectOffset();

        public GUIStyle() { }

        /// <summary>
        /// The border is left as a new RectOffset and is not copied, while Unity's copy constructor
        /// copies every setting.
        /// </summary>
        public GUIStyle(GUIStyle other)
        {
            normal = new GUIStyleState { background = other.normal.background, textColor = other.normal.textColor };
            hover = new GUIStyleState { background = other.hover.background, textColor = other.hover.textColor };
            alignment = other.alignment;
            fontSize = other.fontSize;
            fixedWidth = other.fixedWidth;
            fixedHeight = other.fixedHeight;
            font = other.font;
        }

        public Vector2 GetCursorPixelPosition(Rect position, GUIContent content, int cursorStringIndex)
        {
            // Each character is counted as half the font size wide; Unity measures the text with
            // the style's font.
            return new Vector2(position.x + cursorStringIndex * fontSize * 0.5f, position.y);
        }
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle();
        public GUIStyle button = new GUIStyle();
        public GUIStyle box = new GUIStyle();
        public GUIStyle textArea = new GUIStyle();
        public GUIStyle window = new GUIStyle();
        public GUIStyle horizontalScrollbar = new GUIStyle();
        public GUIStyle horizontalScrollbarThumb = new GUIStyle();
    }

    public static class GUI
    {
        private static GUISkin current = new GUISkin();
        /// <summary>What was drawn in this frame, one line an element.</summary>
        public static readonly List<string> Drawn = new List<string>();

        public static Color color = Color.white;
        public static Color contentColor = Color.white;
        public static Color backgroundColor = Color.white;

        /// <summary>Null sets the default skin back, as in Unity.</summary>
        public static GUISkin skin { get { return current; } set { current = value ?? new GUISkin(); } }

        internal static void BeginFrame() { Drawn.Clear(); }

        public static void Label(Rect position, string text) { Drawn.Add("label " + text); }
        public static void Label(Rect position, string text, GUIStyle style) { Drawn.Add("label " + text); }
        public static bool Button(Rect position, string text) { Drawn.Add("button " + text); return false; }
        public static bool Button(Rect position, string text, GUIStyle style) { Drawn.Add("button " + text); return false; }
        public static void Box(Rect position, string text) { Drawn.Add("box " + text); }
        public static void Box(Rect position, string text, GUIStyle style) { Drawn.Add("box " + text); }
        public static string TextField(Rect position, string text) { Drawn.Add("textfield " + text); return text; }
        public static string TextArea(Rect position, string text) { Drawn.Add("textarea " + text); return text; }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { Drawn.Add("texture"); }
    }

    public static class GUILayout
    {
        public static bool Button(string text) { GUI.Drawn.Add("button " + text); return false; }
    }

    public static class GUIUtility
    {
        private static readonly Dictionary<int, object> states = new Dictionary<int, object>();
        private static int nextId;

        /// <summary>
        /// This stub does nothing, while Unity rotates GUI.matrix around the pivot.
        /// </summary>
        public static void RotateAroundPivot(float angle, Vector2 pivot) { }

        /// <summary>
        /// The counter never resets, so each frame gives new ids and GetStateObject a new state;
        /// Unity gives the same ids when the calls come in the same order.
        /// </summary>
        public static int GetControlID(int hint, FocusType focus) { return ++nextId; }

        public static object GetStateObject(Type t, int controlID)
        {
            object s;
            if (!states.TryGetValue(controlID, out s)) states[controlID] = s = Activator.CreateInstance(t);
            return s;
        }
    }

    /// <summary>The text editing state behind a TextArea, over the text in content.</summary>
    public class TextEditor
    {
        public int pos;
        public int selectPos;
        public Rect position;
        public GUIContent content = new GUIContent();

        private string Text { get { return content.text ?? string.Empty; } }
        public string SelectedText { get { int a = Math.Min(pos, selectPos), b = Math.Max(pos, selectPos); return Text.Substring(a, b - a); } }
        public void MoveTextEnd() { pos = selectPos = Text.Length; }
        public void MoveTextStart() { pos = selectPos = 0; }
        public void SelectToStartOfNextWord() { pos = NextWord(pos); }
        public void MoveToStartOfNextWord() { pos = selectPos = NextWord(pos); }
        /// <summary>
        /// The point is ignored, and the cursor goes to the start; Unity moves it to the character
        /// at the point.
        /// </summary>
        public void MoveCursorToPosition(Vector2 p) { pos = selectPos = 0; }
        public void SelectToPosition(Vector2 p) { pos = 0; }

        private int NextWord(int from)
        {
            int i = from;
            while (i < Text.Length && !char.IsWhiteSpace(Text[i])) i++;
            while (i < Text.Length && char.IsWhiteSpace(Text[i])) i++;
            return i;
        }
    }
}
