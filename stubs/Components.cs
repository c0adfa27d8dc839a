// Stand-in for the Unity engine: sound, animation, light, UI, camera and physics, only as src/ calls them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        bool playing;
        public bool isPlaying => playing && enabled;

        /// <summary>Plays from the start; a disabled source plays nothing.</summary>
        public void Play() { if (enabled) playing = true; }
        public void Stop() { playing = false; }
    }

    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    /// <summary>
    /// A plain controller: each bool parameter has a state of the same name, entered when the bool
    /// turns true and left when it turns false.
    /// </summary>
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        readonly Dictionary<string, List<StateMachineBehaviour>> states = new Dictionary<string, List<StateMachineBehaviour>>();

        public T AddBehaviour<T>(string state) where T : StateMachineBehaviour, new()
        {
            if (!states.ContainsKey(state)) states[state] = new List<StateMachineBehaviour>();
            var behaviour = new T();
            states[state].Add(behaviour);
            return behaviour;
        }

        public bool GetBool(string name) => parameters.TryGetValue(name, out bool value) && value;

        public void SetBool(string name, bool value)
        {
            bool changed = GetBool(name) != value;
            parameters[name] = value;
            if (!changed || !states.TryGetValue(name, out var behaviours)) return;
            foreach (var b in behaviours)
            {
                if (value) b.OnStateEnter(this, new AnimatorStateInfo(), 0);
                else b.OnStateExit(this, new AnimatorStateInfo(), 0);
            }
        }
    }

    public class Light : Behaviour
    {
        public Color color;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public class Camera : Behaviour
    {
        public static Camera main => Loop.objects.Find(o => o.activeSelf && o.tag == "MainCamera")?.GetComponent<Camera>();

        /// <summary>Screen x and y are read as world x and z; the ray goes straight down from the camera's height.</summary>
        public Ray ScreenPointToRay(Vector3 screen) =>
            new Ray(new Vector3(screen.x, transform.position.y, screen.y), new Vector3(0, -1, 0));
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    /// <summary>An axis-aligned box of the given size around the object's position plus center.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 min => transform.position + center - size * 0.5f;
        internal Vector3 max => transform.position + center + size * 0.5f;
    }

    public static class Physics
    {
        /// <summary>The nearest enabled box of an active object on a layer in the mask, within the distance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = new RaycastHit();
            float nearest = maxDistance;
            bool found = false;
            foreach (var o in Loop.objects)
            {
                if (!o.activeSelf || (layerMask & (1 << o.layer)) == 0) continue;
                foreach (var c in o.components)
                {
                    if (c is BoxCollider box && box.enabled && Entry(ray, box, out float d) && d <= nearest)
                    {
                        nearest = d;
                        hit.point = ray.origin + ray.direction * d;
                        found = true;
                    }
                }
            }
            return found;
        }

        // The slab test: the distance along the ray at which it enters the box.
        static bool Entry(Ray ray, BoxCollider box, out float distance)
        {
            float near = 0, far = float.MaxValue;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { box.min.x, box.min.y, box.min.z }, hi = { box.max.x, box.max.y, box.max.z };
            for (int i = 0; i < 3; i++)
            {
                if (d[i] == 0)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) { distance = 0; return false; }
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            distance = near;
            return near <= far;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Empty: RestartScript only names the namespace.</summary>
    public static class SceneManager { }
}
