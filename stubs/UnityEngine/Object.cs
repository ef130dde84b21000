// A stand-in for Unity's engine, which can't be had here: objects, components and the scene's
// hierarchy, with only the members that the game's scripts, the example and the tests call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject gameObject in Engine.objects)
            {
                T component = gameObject.GetComponent<T>();
                if (component != null && gameObject.activeInHierarchy)
                    return component;
            }
            return null;
        }

        // As in Unity, a destroyed object equals null.
        public static bool operator ==(Object a, Object b)
        {
            bool aIsNull = (object)a == null || a.destroyed;
            bool bIsNull = (object)b == null || b.destroyed;
            return aIsNull || bIsNull ? aIsNull && bIsNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(routine);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; }
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Unity sends OnEnable or OnDisable on this change; this stub only sets the flag.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            // Awake is sent even when the object is inactive, whereas Unity waits until the object
            // is first activated.
            Engine.Send(component, "Awake");
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                    return found;
            }
            return default(T);
        }
    }

    // Positions are world positions: a child does not move with its parent.
    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        public Vector3 position { get; set; }
        public Transform parent { get; private set; }
        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform parent)
        {
            // Unlike Unity, the old parent keeps this child in its list, and a null parent throws
            // here instead of detaching.
            this.parent = parent;
            parent.children.Add(this);
        }
    }
}
