// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// MonoBehaviour): only the members that src/ and the player call. Not Unity itself.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject;
            // Only a GameObject is copied, and without its children, unlike Unity, which also
            // takes a component and clones the whole child hierarchy.
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.transform.localPosition = source.transform.localPosition;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                // This is a shallow copy, so reference fields such as lists stay shared with the
                // original, unlike Unity, where a clone gets its own copies of serialized fields.
                Component clone = c.Clone();
                clone.gameObject = copy;
                copy.Add(clone);
            }
            return copy as T;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // Only GameObjects are handled here, unlike Unity, which also removes a single
            // component passed to Destroy.
            Engine.destroyed.Add(obj as GameObject);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject).kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        /// <summary>A new object is in the active scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found) return found;
            }
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            Add(c);
            return c;
        }

        internal void Add(Component c)
        {
            components.Add(c);
            Engine.Call(c, "Awake");
        }

        /// <summary>A live object of the scene or kept across loads, else null.</summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    /// <summary>
    /// localPosition is relative to the parent's position; position is the world one. No rotation or
    /// scale is applied.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        private Transform parentT;
        private readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => parentT == null ? localPosition : parentT.position + localPosition;
            set => localPosition = parentT == null ? value : value - parentT.position;
        }

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get => parentT;
            set
            {
                Vector3 world = position;
                parentT?.children.Remove(this);
                parentT = value;
                parentT?.children.Add(this);
                position = world;
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return children.GetEnumerator();
        }
    }
}
