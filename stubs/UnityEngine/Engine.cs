// The engine stand-in: Unity's plain services (PlayerPrefs, Time, Random, Debug, Application,
// Handheld, QualitySettings, Resources) and components (audio, rendering, camera, physics bodies
// and colliders), kept in memory. Physics and rendering are not simulated: what a script sets is
// stored, and what the engine would report is recorded for a host to read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
        /// <summary>The keys set so far, for a host to print.</summary>
        public static IEnumerable<string> Keys { get { return values.Keys; } }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) { random = new System.Random(seed); }
        public static int Range(int minInclusive, int maxExclusive) { return minInclusive < maxExclusive ? random.Next(minInclusive, maxExclusive) : minInclusive; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

    public static class Application
    {
        /// <summary>The platform the game runs on; a host may set it.</summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        /// <summary>Every URL opened and every quit, for a host to read.</summary>
        public static readonly List<string> openedURLs = new List<string>();
        public static int quitCount;

        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); openedURLs.Add(url); }
        public static void Quit() { Console.WriteLine("Application.Quit"); quitCount++; }

        internal static void ResetRecords() { platform = RuntimePlatform.LinuxPlayer; openedURLs.Clear(); quitCount = 0; }
    }

    public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0, InversedLarge = 1, Small = 2, InversedSmall = 3 }

    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
        public static void StartActivityIndicator() { }
        public static void StopActivityIndicator() { }
    }

    public static class QualitySettings
    {
        static int level;
        public static void SetQualityLevel(int index) { level = index; }
        public static int GetQualityLevel() { return level; }
    }

    public static class Resources
    {
        public static Object Load(string path) { return PlayerLoop.resources.TryGetValue(path, out Object o) ? o : null; }

        /// <summary>Every material made since the last reset, unused instances too, as Unity keeps them until they are unloaded. Only materials are kept.</summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Object { return Material.loaded.OfType<T>().ToArray(); }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>Every clip played, for a host to read.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();
        public void PlayOneShot(AudioClip clip, float volumeScale) { played.Add(clip); }
    }

    public class Material : Object
    {
        internal static readonly List<Material> loaded = new List<Material>();
        public Vector2 mainTextureOffset;
        public Material() { loaded.Add(this); }
    }

    public class Renderer : Component
    {
        Material[] slots = new Material[1];
        readonly HashSet<Material> instances = new HashSet<Material>();

        public Material material { get { return slots[0]; } set { slots[0] = value; } }

        /// <summary>
        /// A copy of the material slots, as in Unity: change it, then assign it back. As in Unity,
        /// reading it first puts a new instance of its own in each slot that doesn't hold one.
        /// </summary>
        public Material[] materials
        {
            get
            {
                for (int i = 0; i < slots.Length; i++)
                    if (slots[i] != null && !instances.Contains(slots[i]))
                    {
                        slots[i] = new Material { name = slots[i].name + " (Instance)", mainTextureOffset = slots[i].mainTextureOffset };
                        instances.Add(slots[i]);
                    }
                return (Material[])slots.Clone();
            }
            set { slots = (Material[])value.Clone(); }
        }

        /// <summary>A copy of the material slots as they are, with no instances made.</summary>
        public Material[] sharedMaterials { get { return (Material[])slots.Clone(); } }
    }

    public class Camera : Behaviour
    {
        Matrix4x4 projection = Perspective();
        public Matrix4x4 projectionMatrix { get { return projection; } set { projection = value; } }
        public void ResetProjectionMatrix() { projection = Perspective(); }
        public void ResetWorldToCameraMatrix() { }

        // A 60 degree field of view at 16:9, near 0.3 and far 1000, as a new camera has.
        static Matrix4x4 Perspective()
        {
            float f = 1f / (float)Math.Tan(Math.PI / 6), near = 0.3f, far = 1000f;
            return new Matrix4x4(new[] { f / (16f / 9f), 0, 0, 0, 0, f, 0, 0, 0, 0, -(far + near) / (far - near), -2f * far * near / (far - near), 0, 0, -1f, 0 });
        }
    }

    public static class GL
    {
        public static bool invertCulling;
    }

    public static class Gizmos
    {
        public struct Cube { public Vector3 center, size; public Matrix4x4 matrix; public Color color; }

        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static Color color = new Color(1f, 1f, 1f);
        /// <summary>Every cube drawn, with the matrix and colour in force, for a host to read.</summary>
        public static readonly List<Cube> cubes = new List<Cube>();

        public static void DrawCube(Vector3 center, Vector3 size) { cubes.Add(new Cube { center = center, size = size, matrix = matrix, color = color }); }

        internal static void Reset() { matrix = Matrix4x4.identity; color = new Color(1f, 1f, 1f); cubes.Clear(); }
    }

    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezePosition = 14,
        FreezeRotation = 112,
        FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag;
        public float angularDrag = 0.05f;
        public RigidbodyConstraints constraints;

        /// <summary>Only a velocity change is applied: the forces over time are physics, which is not simulated.</summary>
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (mode == ForceMode.VelocityChange) velocity = velocity + force;
        }
    }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class Collision { }

    public class Sprite : Object { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
