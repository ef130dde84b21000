// A stand-in for Unity's engine, which can't be had here: the host's frame loop, stand-in only.
// Run plays frames of 0.1 s: Start, Update, coroutines, then the trigger messages; Reset unloads the scene
// (OnDestroy on each behaviour, as Unity sends it).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public IEnumerator steps;
            public int frame;
        }

        internal const float frameTime = 0.1f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static int frame;

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--)
            {
                Frame();
            }
        }

        public static void Reset()
        {
            foreach (GameObject gameObject in objects)
            {
                gameObject.destroyed = true;
                gameObject.components.ForEach(component => Send(component, "OnDestroy"));
                gameObject.components.ForEach(component => component.destroyed = true);
            }
            objects.Clear();
            routines.Clear();
            contacts.Clear();
            frame = 0;
        }

        static void Frame()
        {
            frame++;
            StartNew();
            // Update goes to every behaviour on an active object. This stub has no enabled flag
            // for behaviours, whereas Unity skips disabled ones.
            foreach (MonoBehaviour behaviour in Active<MonoBehaviour>())
            {
                if (behaviour.gameObject.activeInHierarchy)
                    Send(behaviour, "Update");
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.frame <= frame)
                    Resume(routine);
            }
            Triggers();
            // What became active during the frame starts before the frame is shown, as in Unity.
            StartNew();
            Input.clicked = false;
        }

        static void StartNew()
        {
            foreach (MonoBehaviour behaviour in Active<MonoBehaviour>().Where(behaviour => !behaviour.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
        }

        static void Triggers()
        {
            HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
            List<Collider2D> colliders = Active<Collider2D>();
            // Any overlap with a collider whose object has a Rigidbody2D sends trigger messages
            // here. Unity sends them only when one of the two colliders is marked as a trigger,
            // and sends them once per pair where both objects have a body; this loop visits such a
            // pair twice.
            foreach (Collider2D body in colliders.Where(collider => collider.GetComponent<Rigidbody2D>() != null))
            {
                foreach (Collider2D other in colliders)
                {
                    if (other.gameObject == body.gameObject || !body.Overlaps(other))
                        continue;
                    touching.Add((body, other));
                    Message(body, other, contacts.Contains((body, other)) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
                }
            }
            foreach ((Collider2D body, Collider2D other) in contacts.Where(pair => !touching.Contains(pair)))
            {
                Message(body, other, "OnTriggerExit2D");
            }
            contacts = touching;
        }

        static void Message(Collider2D a, Collider2D b, string method)
        {
            foreach (Component component in a.gameObject.components.ToArray())
                Send(component, method, b);
            foreach (Component component in b.gameObject.components.ToArray())
                Send(component, method, a);
        }

        internal static List<T> Active<T>() where T : Component
        {
            return objects.ToArray().Where(gameObject => gameObject.activeInHierarchy)
                .SelectMany(gameObject => gameObject.components.OfType<T>()).ToList();
        }

        // Messages reach private methods too, as in Unity.
        internal static void Send(Component component, string method, params object[] arguments)
        {
            MethodInfo info = component is MonoBehaviour ? component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
            if (info != null)
                info.Invoke(component, arguments);
        }

        internal static void StartCoroutine(IEnumerator steps)
        {
            Routine routine = new Routine { steps = steps };
            routines.Add(routine);
            Resume(routine);
        }

        static void Resume(Routine routine)
        {
            if (!routine.steps.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
            routine.frame = frame + (wait == null ? 1 : (int)Math.Round(wait.seconds / frameTime));
        }
    }
}
