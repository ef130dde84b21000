// A stand-in for Unity's engine, which can't be had here: values, time, input, the cursor, the
// console, rendering, animation, 2D physics and the camera, with only the members that are called.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero { get { return new Vector2(0f, 0f); } }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public static class Mathf
    {
        public static float MoveTowards(float current, float target, float maxDelta)
        {
            return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
        }
    }

    public static class Time
    {
        public static float deltaTime { get { return Engine.frameTime; } }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Input
    {
        // Stand-in: the host sets the mouse position and clicks; the click is seen for one frame.
        public static Vector3 mousePosition;
        internal static bool clicked;

        public static void Click()
        {
            clicked = true;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && clicked;
        }
    }

    public enum CursorMode { Auto }

    public static class Cursor
    {
        // Stand-in: the texture shown (null: the system cursor), for the host to read.
        public static Texture2D texture { get; private set; }

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
        {
            Cursor.texture = texture;
        }
    }

    public class Texture2D : Object { }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
    }

    public class Animator : Component
    {
        // Stand-in: the triggers set, for the host to read.
        public readonly List<string> triggers = new List<string>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }
    }

    // A box of size around its transform's position.
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal bool Holds(Vector2 point)
        {
            return Math.Abs(point.x - transform.position.x) <= size.x / 2 && Math.Abs(point.y - transform.position.y) <= size.y / 2;
        }

        internal bool Overlaps(Collider2D other)
        {
            return Math.Abs(other.transform.position.x - transform.position.x) < (size.x + other.size.x) / 2
                && Math.Abs(other.transform.position.y - transform.position.y) < (size.y + other.size.y) / 2;
        }
    }

    public class Rigidbody2D : Component { }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point)
        {
            return Engine.Active<Collider2D>().Find(collider => collider.Holds(point));
        }
    }

    // One world unit a pixel, offset by the camera's position.
    public class Camera : Component
    {
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3(position.x + transform.position.x, position.y + transform.position.y, position.z);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
