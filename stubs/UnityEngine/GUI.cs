// Stand-in for Unity's immediate-mode GUI: nothing is drawn; windows, groups and scroll views
// offset their contents, and a button reports a click when touch 0 ends inside it this frame
// (GUI coordinates: y runs downward from the top of the screen).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor = Color.black;
    }

    public class GUIStyle
    {
        public string name = "";
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;
        public static GUIStyle none => new GUIStyle();
    }

    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle { name = "label" };
        public GUIStyle button = new GUIStyle { name = "button" };
        public GUIStyle box = new GUIStyle { name = "box" };
        public GUIStyle[] customStyles = new GUIStyle[0];

        public GUIStyle GetStyle(string styleName) =>
            new[] { label, button, box }.Concat(customStyles).FirstOrDefault(s => s != null && s.name == styleName);
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        struct Area { public Vector2 offset; public Rect clip; }
        static readonly Stack<Area> areas = new Stack<Area>();

        internal static void BeginFrame() => areas.Clear();

        static Area Current => areas.Count > 0 ? areas.Peek() : new Area { clip = new Rect(0, 0, Screen.width, Screen.height) };

        /// <summary>A rectangle of the current area in screen (GUI) coordinates.</summary>
        static Rect OnScreen(Rect position) =>
            new Rect(Current.offset.x + position.x, Current.offset.y + position.y, position.width, position.height);

        static void Push(Rect position, Vector2 scroll)
        {
            Area outer = Current;
            Rect screenRect = OnScreen(position);
            float x0 = Mathf.Max(screenRect.xMin, outer.clip.xMin), y0 = Mathf.Max(screenRect.yMin, outer.clip.yMin);
            float x1 = Mathf.Min(screenRect.xMax, outer.clip.xMax), y1 = Mathf.Min(screenRect.yMax, outer.clip.yMax);
            areas.Push(new Area
            {
                offset = new Vector2(screenRect.x - scroll.x, screenRect.y - scroll.y),
                clip = new Rect(x0, y0, Mathf.Max(0, x1 - x0), Mathf.Max(0, y1 - y0))
            });
        }

        static void Pop() { if (areas.Count > 0) areas.Pop(); }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
        {
            Push(clientRect, Vector2.zero);
            try { func(id); } finally { Pop(); }
            return clientRect;
        }

        public static void BeginGroup(Rect position, string text, GUIStyle style) => Push(position, Vector2.zero);
        public static void EndGroup() => Pop();

        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar)
        {
            // The scroll position comes back unchanged and no scrollbars exist, unlike Unity,
            // which returns the position as updated by the user's scrolling.
            Push(position, scrollPosition);
            return scrollPosition;
        }
        public static void EndScrollView() => Pop();

        /// <summary>
        /// Label draws nothing here, whereas Unity renders the text.
        /// </summary>
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }

        /// <summary>
        /// Here text and style are ignored, and a click is touch 0 ending inside the rectangle and
        /// the clip, with no check on where the touch began; Unity's button also draws itself and
        /// needs the press to start on it.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            if (Input.touchCount == 0) return false;
            Touch touch = Input.GetTouch(0);
            if (touch.phase != TouchPhase.Ended) return false;
            var point = new Vector2(touch.position.x, Screen.height - touch.position.y);
            return OnScreen(position).Contains(point) && Current.clip.Contains(point);
        }
    }
}
