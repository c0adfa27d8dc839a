// Stand-in for the Unity engine: objects, components, maths, time and input, only as src/ calls them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        /// <summary>
        /// Any string can be set as the tag here, unlike Unity, which throws for an undefined tag.
        /// </summary>
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Loop.objects.Add(this);
        }

        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() where T : class
        {
            foreach (var c in components) if (c is T t) return t;
            return null;
        }

        /// <summary>
        /// Runs no Awake or OnEnable, unlike Unity, which calls them at once on an active object;
        /// Loop calls Start at the next step.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour { }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);

        /// <summary>Turns the forward axis (z) towards the target, keeping the y axis up.</summary>
        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            if (d.x == 0 && d.y == 0 && d.z == 0) return;
            double yaw = Math.Atan2(d.x, d.z) / 2;
            double pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) / 2;
            float sy = (float)Math.Sin(yaw), cy = (float)Math.Cos(yaw);
            float sx = (float)Math.Sin(pitch), cx = (float)Math.Cos(pitch);
            rotation = new Quaternion(cy * sx, sy * cx, -sy * sx, cy * cx);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public override string ToString() => $"({x:0.###}, {y:0.###}, {z:0.###}, {w:0.###})";
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1, 0, 0, 1);
        public static Color green => new Color(0, 1, 0, 1);
    }

    public static class Mathf
    {
        /// <summary>Halves round to the even neighbour, as in the engine.</summary>
        public static int RoundToInt(float f) => (int)Math.Round(f, MidpointRounding.ToEven);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>An int from min up to, but not including, max.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Time
    {
        /// <summary>
        /// Always 0.02 here, unlike Unity, where deltaTime changes with each frame.
        /// </summary>
        public static float deltaTime => Loop.stepTime;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>
        /// A writable field here, unlike Unity's read-only property.
        /// </summary>
        public static Vector3 mousePosition;

        public static bool GetKeyDown(KeyCode key) => Loop.keyDown == key;
    }

    public static class Application
    {
        public static void Quit() { Loop.quit = true; }
    }
}
