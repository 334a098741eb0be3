// Stand-in for the Unity engine: physics, cameras, navigation, animation and audio components,
// doing the little work the scripts rely on. The host (Host.cs) moves them each frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // Every collider is a sphere of radius round its object: the one shape this stand-in knows.
    public class Collider : Component
    {
        public bool enabled = true;
        public float radius = 0.5f;
    }

    public class CharacterController : Collider { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public void AddForce(Vector3 force) => velocity += force / mass * 0.02f;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public static class Physics
    {
        const int IgnoreRaycastLayer = 2;

        public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray.origin, ray.direction, out hit);

        // The nearest enabled collider of an active object; a ray that starts inside a collider
        // does not hit it, and the Ignore Raycast layer is left out, as in Unity.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            hit = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = float.MaxValue;
            foreach (Collider c in Host.Colliders())
            {
                if (c.gameObject.layer == IgnoreRaycastLayer) continue;
                Vector3 oc = origin - c.transform.position;
                float b = Vector3.Dot(oc, d), cc = oc.sqrMagnitude - c.radius * c.radius, disc = b * b - cc;
                if (cc <= 0 || disc < 0) continue;
                float t = -b - (float)Math.Sqrt(disc);
                if (t < 0 || t >= best) continue;
                best = t;
                hit.collider = c;
                hit.point = origin + d * t;
            }
            return hit.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public static Camera main => Host.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>
        /// In this stub the ray starts at the camera's position, while in Unity it starts on the
        /// camera's near clip plane.
        /// </summary>
        public Ray ViewportPointToRay(Vector3 p)
        {
            float tan = (float)Math.Tan(fieldOfView * Math.PI / 360);
            Vector3 local = new Vector3((p.x - 0.5f) * 2 * tan * Screen.width / Screen.height, (p.y - 0.5f) * 2 * tan, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public class NavMeshAgent : Behaviour
    {
        Vector3 target;
        internal bool hasTarget, stopped;
        public float speed = 3.5f;
        public Vector3 destination { get => target; set { target = value; hasTarget = true; } }
        /// <summary>
        /// This stub ignores stopUpdates, and the agent just stops moving. In Unity, passing true
        /// also stops the agent updating its object's position and rotation.
        /// </summary>
        public void Stop(bool stopUpdates) => stopped = true;
        public void Resume() => stopped = false;
    }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public class AnimationClip : Object
    {
        public float length = 1;
    }

    public class AnimationState
    {
        public string name;
        public AnimationClip clip;
        public int layer;
        public WrapMode wrapMode;
        internal bool playing;
        internal float start;
    }

    // A clip plays for its length unless its state loops.
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { name = newName, clip = clip };
        public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : null;

        public bool Play(string name) => Play(name, PlayMode.StopSameLayer);
        public bool Play(string name, PlayMode mode)
        {
            AnimationState s = this[name];
            if (s == null) return false;
            foreach (AnimationState o in states.Values)
                if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) o.playing = false;
            if (!IsPlaying(name)) { s.playing = true; s.start = Time.time; }
            return true;
        }

        public void Stop() { foreach (AnimationState s in states.Values) s.playing = false; }
        public void Stop(string name) { if (this[name] != null) this[name].playing = false; }

        public bool IsPlaying(string name)
        {
            AnimationState s = this[name];
            return s != null && s.playing && (s.wrapMode == WrapMode.Loop || Time.time - s.start < s.clip.length - 1e-4f);
        }
        public bool isPlaying => states.Keys.Any(IsPlaying);
    }

    public class AudioClip : Object { public float length; }

    // A played clip is logged as "[sound] NAME"; nothing is heard.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, minDistance = 1, spread;
        public int priority = 128;

        public void Play() => PlayOneShot(clip, volume);
        public void PlayOneShot(AudioClip clip, float volumeScale) { if (enabled && gameObject.activeInHierarchy) PlayClipAtPoint(clip, transform.position); }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { if (clip != null) Host.Print("[sound] " + clip.name); }
    }
}
