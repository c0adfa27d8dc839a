// Stand-in for the Unity engine's player loop: steps the scene's scripts and hands on the mouse and keys.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Loop
    {
        public const float stepTime = 0.02f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static float time;
        public static bool quit;
        internal static KeyCode? keyDown;
        static KeyCode? pressed;
        static GameObject held;
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        /// <summary>Empties the scene, for a new one to be built.</summary>
        public static void Reset()
        {
            objects.Clear();
            started.Clear();
            touching.Clear();
            time = 0;
            quit = false;
            keyDown = pressed = null;
            held = null;
            Input.mousePosition = new Vector3();
        }

        /// <summary>Runs whole steps for the given game time, or until Application.Quit.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / stepTime); i > 0 && !quit; i--) Step();
        }

        /// <summary>
        /// One FixedUpdate runs per Update here, unlike Unity, where the number per frame depends
        /// on elapsed time.
        /// </summary>
        public static void Step()
        {
            keyDown = pressed;
            pressed = null;
            foreach (var b in Behaviours())
            {
                if (started.Add(b)) Call(b, "Start");
            }
            foreach (var b in Behaviours()) Call(b, "FixedUpdate");
            Triggers();
            foreach (var b in Behaviours()) Call(b, "Update");
            if (held != null && Reachable(held)) Send(held, "OnMouseDrag");
            keyDown = null;
            time += stepTime;
        }

        /// <summary>A key pressed now counts for the next step only.</summary>
        public static void PressKey(KeyCode key) { pressed = key; }

        /// <summary>
        /// OnMouseDown goes to the given object even without a collider, unlike Unity, which needs
        /// a collider under the pointer.
        /// </summary>
        public static void Press(GameObject target)
        {
            if (!Reachable(target)) return;
            held = target;
            Send(target, "OnMouseDown");
        }

        public static void Release()
        {
            if (held != null && Reachable(held)) Send(held, "OnMouseUp");
            held = null;
        }

        static bool Reachable(GameObject o)
        {
            var collider = o.GetComponent<Collider>();
            return o.activeSelf && (collider == null || collider.enabled);
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        static void Send(GameObject o, string message, params object[] args)
        {
            if (!o.activeSelf) return;
            foreach (var b in o.components.OfType<MonoBehaviour>().ToList())
            {
                if (b.enabled) Call(b, message, args);
            }
        }

        static void Call(MonoBehaviour b, string message, params object[] args)
        {
            b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
        }

        // Pairs of boxes, one of them a trigger, that began or stopped overlapping since the last step.
        static void Triggers()
        {
            var boxes = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<BoxCollider>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    // No Rigidbody is needed here, unlike Unity, which sends trigger messages only
                    // when one of the two has one.
                    if ((boxes[i].isTrigger || boxes[j].isTrigger) && Overlap(boxes[i], boxes[j])) now.Add((boxes[i], boxes[j]));
                }
            }
            foreach (var (a, b) in touching.Except(now).ToList()) Touch(a, b, "OnTriggerExit");
            foreach (var (a, b) in now.Except(touching).ToList()) Touch(a, b, "OnTriggerEnter");
            touching = now;
        }

        static void Touch(BoxCollider a, BoxCollider b, string message)
        {
            Send(a.gameObject, message, b);
            Send(b.gameObject, message, a);
        }

        static bool Overlap(BoxCollider a, BoxCollider b) =>
            a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y && a.min.z < b.max.z && b.min.z < a.max.z;
    }
}
