// Stand-in for the Unity engine's services (a host that is not rebuilt): camera, colliders, layers, saved
// prefs, log, random, time, art, sound, the Android bridge and legacy networking, with only what src/ uses.
// No physics, rendering or sound runs: the host sends trigger messages itself.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>An orthographic camera looking along its transform's forward.</summary>
    public class Camera : Component
    {
        public float orthographicSize = 5;
        public float aspect = 1;

        /// <summary>The centre of the view is (0.5, 0.5); z is the distance in front of the camera.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(v.x / (2 * orthographicSize * aspect) + 0.5f, v.y / (2 * orthographicSize) + 0.5f, v.z);
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class AudioSource : Component
    {
        public bool mute;
    }

    /// <summary>Blank placeholder art.</summary>
    public class Texture2D : Object
    {
        public int width, height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, name = texture.name };
    }

    /// <summary>Unity's built-in layers and this game's user layers from its project settings.</summary>
    public struct LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Item", "Vehicle" };

        public static string LayerToName(int layer) => layer >= 0 && layer < names.Length ? names[layer] : "";

        public static int NameToLayer(string layerName) => string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(names, layerName);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>max is excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Application
    {
        /// <summary>Stand-in only: whether Quit was asked.</summary>
        public static bool quitAsked;

        public static void Quit() => quitAsked = true;
    }

    public class HideInInspector : Attribute { }

    public class SerializeField : Attribute { }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type) => this.type = type;
    }

    /// <summary>
    /// The Android side and its helpers are not here: each call is recorded as (class, method, arguments)
    /// and printed on one line.
    /// </summary>
    public class AndroidJavaClass : IDisposable
    {
        public static readonly List<(string className, string method, object[] args)> calls = new List<(string, string, object[])>();
        readonly string className;

        public AndroidJavaClass(string className) => this.className = className;

        public void CallStatic(string methodName, params object[] args)
        {
            calls.Add((className, methodName, args));
            Console.WriteLine($"[Android] {className}.{methodName}({string.Join(", ", args)})");
        }

        /// <summary>No Java class is held here, so there is nothing to release.</summary>
        public void Dispose() { }
    }

    /// <summary>Legacy networking with no session here: neither client nor server.</summary>
    public static class Network
    {
        public static bool isClient => false;
        public static bool isServer => false;

        public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group) =>
            Object.Instantiate(prefab, position, rotation);
    }
}
