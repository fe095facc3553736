// Stand-in for the Unity engine's built-in components (not the engine itself): they hold their
// state; no rendering, no sound; the least physics the scripts need (ENGINE.md).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class AudioClip : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal float Radius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                // Every collider counts as a sphere here: radius 0.5 unless it is a
                // SphereCollider, times the largest axis of lossyScale. Unity uses each collider's
                // real shape, such as a box.
                float r = this is SphereCollider sphere ? sphere.radius : 0.5f;
                return r * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public bool isKinematic, useGravity = true;
        public float mass = 1f, angularDrag = 0.05f;

        /// <summary>Turns the body about its local axes: the torque adds to angularVelocity.</summary>
        public void AddRelativeTorque(Vector3 torque) { angularVelocity += torque * (Time.deltaTime / mass); }

        internal void Step(float dt)
        {
            // No gravity is applied even with useGravity set, and bodies pass through colliders.
            // Unity pulls non-kinematic bodies down and resolves their contacts.
            if (isKinematic || dt <= 0) return;
            transform.position += velocity * dt;
            float speed = angularVelocity.magnitude;
            if (speed > 1e-6f) transform.Rotate(angularVelocity, speed * dt * Mathf.Rad2Deg);
            angularVelocity = angularVelocity * (1f / (1f + dt * angularDrag));
        }
    }

    public class Animation : Behaviour
    {
        /// <summary>Host side: how long each clip plays.</summary>
        public float length = 1f;
        public string clip;
        double until;

        /// <summary>
        /// fadeLength is ignored and the clip name is not checked; the clip then counts as playing
        /// for the fixed length. Unity blends over fadeLength and plays the clip's own length.
        /// </summary>
        public void CrossFade(string name, float fadeLength)
        {
            clip = name;
            until = Host.ScaledTime + length;
        }

        public bool isPlaying { get { return clip != null && Host.ScaledTime < until; } }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float orthographicSize = 5f;
        public bool orthographic;

        public static Camera main
        {
            get
            {
                return Host.Objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
                    .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        float HalfHeight { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }
        float Aspect { get { return (float)Screen.width / Screen.height; } }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3(0.5f + l.x / (l.z * HalfHeight * Aspect) / 2, 0.5f + l.y / (l.z * HalfHeight) / 2, l.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 l = new Vector3((v.x - 0.5f) * 2 * HalfHeight * Aspect * v.z, (v.y - 0.5f) * 2 * HalfHeight * v.z, v.z);
            return transform.position + transform.rotation * l;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        static List<(Collider, Collider)> touching = new List<(Collider, Collider)>();

        static IEnumerable<Collider> Colliders(IEnumerable<GameObject> active)
        {
            return active.SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled && !c.marked);
        }

        /// <summary>The nearest enabled collider sphere on the ray, triggers left out; a ray that
        /// starts inside a sphere does not hit it.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance = float.PositiveInfinity)
        {
            hit = default(RaycastHit);
            Vector3 d = direction.normalized;
            float best = distance;
            foreach (Collider c in Colliders(Host.Objects.Where(g => g.activeInHierarchy)).Where(c => !c.isTrigger))
            {
                Vector3 oc = c.transform.position - origin;
                float r = c.Radius, along = Vector3.Dot(oc, d), miss = oc.magnitude * oc.magnitude - along * along;
                if (oc.magnitude <= r || along < 0 || miss > r * r) continue;
                float at = along - (float)Math.Sqrt(r * r - miss);
                if (at < best) { best = at; hit = new RaycastHit { collider = c, point = origin + d * at, distance = at }; }
            }
            return hit.collider != null;
        }

        /// <summary>Moves the bodies, then sends the trigger messages of this frame's overlaps.</summary>
        internal static void Step(List<GameObject> active)
        {
            foreach (Rigidbody b in active.SelectMany(g => g.components).OfType<Rigidbody>()) b.Step(Time.deltaTime);
            List<Collider> all = Colliders(active).ToList();
            var now = new List<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    // Pairs need no Rigidbody here, and two non-trigger colliders send nothing.
                    // Unity needs a Rigidbody on one side and sends collision messages.
                    if (!a.isTrigger && !b.isTrigger || a.gameObject == b.gameObject) continue;
                    float r = a.Radius + b.Radius;
                    Vector3 gap = a.transform.position - b.transform.position;
                    if (gap.x * gap.x + gap.y * gap.y + gap.z * gap.z <= r * r) now.Add((a, b));
                }
            var before = new HashSet<(Collider, Collider)>(touching);
            var after = new HashSet<(Collider, Collider)>(now);
            foreach (var pair in now) Tell(pair, before.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var pair in touching.Where(p => !after.Contains(p) && !p.Item1.marked && !p.Item2.marked).ToList())
                Tell(pair, "OnTriggerExit");
            touching = now;
        }

        static void Tell((Collider a, Collider b) pair, string message)
        {
            foreach (Component c in pair.a.gameObject.components.ToList()) if (!c.marked) Host.Send(c, message, pair.b);
            foreach (Component c in pair.b.gameObject.components.ToList()) if (!c.marked) Host.Send(c, message, pair.a);
        }
    }
}
