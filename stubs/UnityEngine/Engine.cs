// Stand-in for the Unity engine's player loop: the frame, the end-of-frame destroys and scene
// loads, and what the console player hands in (resources, scene building). Not Unity itself.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Live objects of the active scene and those kept across loads, in creation order.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>What Resources holds, by path; prefabs here are never updated nor found.</summary>
        public static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        /// <summary>Builds the objects of the named scene (the part that Unity's scene files play).</summary>
        public static Action<string> buildScene;
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static string sceneName = "", nextScene;

        /// <summary>Starts an empty engine: nothing is kept from an earlier run.</summary>
        public static void Reset(Action<string> builder)
        {
            objects.Clear();
            resources.Clear();
            destroyed.Clear();
            nextScene = null;
            buildScene = builder;
        }

        /// <summary>Adds a prefab to Resources, out of the scene.</summary>
        public static void AddPrefab(string path, GameObject prefab)
        {
            objects.Remove(prefab);
            resources[path] = prefab;
        }

        /// <summary>
        /// One frame: Start for the behaviours not yet started, then Update, for those that were there
        /// when the frame began; then destroys, then a requested scene load. Input holds for this
        /// frame only.
        /// </summary>
        public static void Frame()
        {
            List<MonoBehaviour> behaviours = Behaviours();
            Start(behaviours);
            foreach (MonoBehaviour b in behaviours)
            {
                Call(b, "Update");
            }
            foreach (GameObject o in destroyed)
            {
                o.transform.parent = null;
                objects.RemoveAll(x => Up(x, g => g == o));
            }
            destroyed.Clear();
            Input.mouseDown = false;
            Input.keyDown = KeyCode.None;
            if (nextScene != null) LoadScene(nextScene);
        }

        /// <summary>
        /// Every object not kept goes, then the player builds the new scene, whose behaviours start
        /// before the next frame.
        /// </summary>
        public static void LoadScene(string name)
        {
            nextScene = null;
            objects.RemoveAll(o => !Up(o, g => g.kept));
            sceneName = name;
            Console.WriteLine("scene " + name);
            buildScene(name);
            Start(Behaviours());
        }

        private static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject o in objects)
            {
                foreach (Component c in o.components)
                {
                    if (c is MonoBehaviour b) behaviours.Add(b);
                }
            }
            return behaviours;
        }

        private static void Start(List<MonoBehaviour> behaviours)
        {
            foreach (MonoBehaviour b in behaviours)
            {
                if (!b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
        }

        internal static void Call(Component c, string method)
        {
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(c, null);
        }

        /// <summary>Whether the object or one of its ancestors fits.</summary>
        private static bool Up(GameObject o, Predicate<GameObject> fits)
        {
            for (Transform t = o.transform; t != null; t = t.parent)
            {
                if (fits(t.gameObject)) return true;
            }
            return false;
        }
    }
}
