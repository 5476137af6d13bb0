// Stand-in for the game engine's immediate GUI, not the engine: it records what is drawn and answers
// buttons from the host's click point.
using System.Collections.Generic;

namespace UnityEngine
{
    public record Control(string kind, string style, Rect rect);

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        internal static float[] click;
        // What the last GUI pass drew.
        public static readonly List<Control> drawn = new List<Control>();

        public static GUISkin skin;

        public static void Label(Rect position, string text, string style) => drawn.Add(new Control("Label", style, position));

        public static bool Button(Rect position, string text) => Button(position, text, "button");

        public static bool Button(Rect position, string text, string style)
        {
            drawn.Add(new Control("Button", style, position));
            return click != null && position.Contains(click[0], click[1]);
        }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, string style)
        {
            drawn.Add(new Control("Window", style, clientRect));
            func(id);
            return clientRect;
        }
    }
}
