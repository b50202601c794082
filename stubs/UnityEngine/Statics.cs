// Stand-in for the Unity engine: time, screen, input, log, level loading, the immediate-mode GUI
// and the attributes that the scripts carry.
using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1280;
        public static int height { get; internal set; } = 720;
        public static bool fullScreen;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Messages go to standard output, not to Unity's console and log file.
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }
    }

    public static class Application
    {
        /// <summary>The level loads at the end of the frame.</summary>
        public static void LoadLevel(string name)
        {
            Engine.pendingLevel = name;
        }
    }

    public static class Input
    {
        public static bool GetButton(string buttonName)
        {
            return Engine.heldButtons.Contains(buttonName);
        }

        public static int touchCount
        {
            get { return Engine.touchCount; }
        }
    }

    public static class GUIUtility
    {
        /// <summary>Not 0 while a GUI control holds the tap.</summary>
        public static int hotControl;
    }

    public static class GUI
    {
        public static Color color = Color.white;

        /// <summary>True when the host's tap of this frame lies in the rect.</summary>
        public static bool Button(Rect position, GUIContent content, GUIStyle style)
        {
            Engine.drawnButtons.Add(new Engine.DrawnButton(position, content));
            // The style is ignored, and the first button drawn over the tap uses it up; hotControl
            // is set to 1 and not reset here, while Unity's button sets hotControl back to 0 when
            // it reports the click.
            if (Engine.tap.HasValue && position.Contains(Engine.tap.Value))
            {
                GUIUtility.hotControl = 1;
                Engine.tap = null;
                return true;
            }
            return false;
        }
    }

    public class GUIContent
    {
        public string text;
        public Texture image;

        public GUIContent(string text, Texture image)
        {
            this.text = text;
            this.image = image;
        }
    }

    public class GUISkin : Object
    {
        public GUIStyle button = new GUIStyle();
        public GUIStyle textField = new GUIStyle();
    }

    public class GUIStyle
    {
        public int fontSize;
        public Font font;
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState hover = new GUIStyleState();
        public GUIStyleState active = new GUIStyleState();
        public GUIStyleState focused = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;
        public int order;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public readonly float min;
        public readonly float max;

        public RangeAttribute(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }
}
