// Stand-in for the Unity engine, not Unity itself: the immediate-mode GUI that the scripts draw
// with. Each frame's items are kept for the player, and a click is given to the first button drawn
// that holds it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Only five anchors exist here, whereas Unity's TextAnchor has nine, including the middle row.
    /// </summary>
    public enum TextAnchor { UpperLeft, UpperCenter, LowerLeft, LowerCenter, LowerRight }

    public enum EventType { Repaint }

    /// <summary>The GUI event of this OnGUI pass. The stand-in runs one pass a frame, the repaint.</summary>
    public class Event
    {
        public static readonly Event current = new Event();
        public EventType type = EventType.Repaint;
    }

    public class GUIContent
    {
        public string text;

        public GUIContent(string text) { this.text = text; }
    }

    public class GUIStyle
    {
        public TextAnchor alignment;

        public static GUIStyle none { get { return new GUIStyle(); } }

        /// <summary>A plain estimate: 8 pixels a character, 20 a line.</summary>
        public float CalcHeight(GUIContent content, float width)
        {
            var perLine = Math.Max(1, (int)(width / 8));
            return content.text.Split('\n').Sum(line => Math.Max(1, (line.Length + perLine - 1) / perLine)) * 20f;
        }
    }

    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle();
    }

    public static class GUI
    {
        /// <summary>This frame's click, in GUI points with the origin at the top left.</summary>
        public static Vector2? click;
        public static readonly List<(string kind, Rect rect, string content)> items = new List<(string, Rect, string)>();
        static readonly GUISkin defaultSkin = new GUISkin { name = "default" };
        static GUISkin currentSkin;
        static Rect? view;
        static Vector2 offset;

        public static GUISkin skin
        {
            get { return currentSkin ?? defaultSkin; }
            set { currentSkin = value; }
        }

        public static void DrawTexture(Rect position, Texture image) { Place("Texture", position, image == null ? null : image.name); }

        public static void Label(Rect position, string text) { Place("Label", position, text); }

        /// <summary>
        /// The style argument is ignored here, so its alignment has no effect, whereas Unity draws
        /// the label with the given style.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) { Place("Label", position, text); }

        public static bool Button(Rect position, Texture image) { return Button(position, image == null ? null : image.name, null); }

        public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, image == null ? null : image.name, style); }

        public static bool Button(Rect position, string text) { return Button(position, text, null); }

        /// <summary>
        /// The style is never used in this stub; Unity draws the button with it.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            var at = Place("Button", position, text);
            if (click is not Vector2 point || !at.Contains(point) || (view != null && !view.Value.Contains(point))) return false;
            click = null;
            return true;
        }

        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            Place("ScrollView", position, null);
            scrollPosition.x = Math.Clamp(scrollPosition.x, 0, Math.Max(0, viewRect.width - position.width));
            scrollPosition.y = Math.Clamp(scrollPosition.y, 0, Math.Max(0, viewRect.height - position.height));
            view = position;
            offset = new Vector2(position.x - scrollPosition.x, position.y - scrollPosition.y);
            return scrollPosition;
        }

        public static void EndScrollView()
        {
            view = null;
            offset = Vector2.zero;
        }

        static Rect Place(string kind, Rect position, string content)
        {
            var at = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
            if (view is not Rect v || (at.x < v.x + v.width && at.x + at.width > v.x && at.y < v.y + v.height && at.y + at.height > v.y))
                items.Add((kind, at, content));
            return at;
        }
    }
}
