// Stand-in for the Unity engine's value types, rendering, audio, input, physics, resources and
// application calls: only the members that src/ and the player call. Nothing is drawn or heard;
// sounds, scene loads and opened links are printed, a line each.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Quaternion
    {
        /// <summary>
        /// This ignores its angles and returns a zero quaternion, unlike Unity, which builds the
        /// rotation those angles name.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1.0f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        public static int Min(int a, int b) => Math.Min(a, b);
        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>From min up to max, max excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
    }

    public class Collider2D : Component
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public static class Physics2D
    {
        /// <summary>The first box collider, centred on its object, that holds the point, else null.</summary>
        public static Collider2D OverlapPoint(Vector2 point)
        {
            foreach (GameObject o in Engine.objects)
            {
                BoxCollider2D box = o.GetComponent<BoxCollider2D>();
                Vector3 p = o.transform.position;
                if (box != null && Math.Abs(point.x - p.x) <= box.size.x / 2 && Math.Abs(point.y - p.y) <= box.size.y / 2)
                {
                    return box;
                }
            }
            return null;
        }
    }

    public class Camera : Component
    {
        public static Camera main { get; } = new Camera();

        /// <summary>Screen coordinates are world ones here.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    /// <summary>The engine clears the input at the end of each frame.</summary>
    public static class Input
    {
        public static bool mouseDown;
        public static Vector3 mousePosition;
        public static KeyCode keyDown;

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetKeyDown(KeyCode key) => key == keyDown;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1.0f;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("bgm " + clip.name);
        }

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine("bgm stop");
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            // volumeScale is ignored here, whereas Unity plays the clip scaled by it.
            Console.WriteLine("se " + clip.name);
        }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            return Engine.resources.GetValueOrDefault(path);
        }

        /// <summary>
        /// This matches every key that begins with path, so LoadAll("Images/font_1") also takes
        /// font_10 to font_19; Unity instead loads the assets inside the folder at path.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            List<T> found = new List<T>();
            foreach (KeyValuePair<string, Object> r in Engine.resources)
            {
                if (r.Key.StartsWith(path) && r.Value is T t) found.Add(t);
            }
            return found.ToArray();
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            Engine.nextScene = name;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }
    }
}
