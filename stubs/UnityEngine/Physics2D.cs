// Stand-in for Unity's engine: 2D physics (colliders as axis-aligned boxes, contact events, raycast; no collision response).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center, extents;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
        public Vector3 min => center - extents;
        public Vector3 max => center + extents;
    }

    // No integration: bodies only move where scripts put them. A body makes its colliders report contacts.
    public class Rigidbody2D : Component
    {
        public float gravityScale { get; set; } = 1f;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
        internal virtual Vector2 LocalSize => Vector2.zero;
        // The collider's box in world space, around the position.
        public Bounds bounds
        {
            get
            {
                // Unlike the bounds of Unity's colliders, this box ignores the transform's scale
                // and rotation.
                Vector2 size = LocalSize;
                return new Bounds(transform.position, new Vector3(Math.Abs(size.x), Math.Abs(size.y), 0));
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
        internal override Vector2 LocalSize => size;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
        internal override Vector2 LocalSize => new Vector2(radius * 2, radius * 2);
    }

    public struct ContactPoint2D
    {
        public Vector2 point { get; internal set; }
    }

    // What OnCollisionEnter2D receives: the other object, as seen from the receiver.
    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public Transform transform => collider.transform;
        public GameObject gameObject => collider.gameObject;
        public ContactPoint2D[] contacts { get; internal set; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Reset() { ignored.Clear(); touching.Clear(); }

        public static void IgnoreCollision(Collider2D a, Collider2D b)
        {
            if (a == null || b == null) return;
            ignored.Add((a, b)); ignored.Add((b, a));
        }

        static List<Collider2D> ActiveColliders() =>
            Player.LiveSceneObjects().Where(g => g.activeInHierarchy)
                  .SelectMany(g => g.GetComponents<Collider2D>()).Where(c => c.enabled).ToList();

        static bool Overlap(Bounds a, Bounds b) =>
            a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y;

        // Once per frame: pairs that newly overlap get OnTriggerEnter2D / OnCollisionEnter2D.
        internal static void Step()
        {
            // Only Enter messages are sent. Unlike Unity, there is no OnTriggerStay2D,
            // OnTriggerExit2D, OnCollisionStay2D or OnCollisionExit2D.
            ignored.RemoveWhere(p => p.Item1.destroyed || p.Item2.destroyed);
            var cols = ActiveColliders();
            var boxes = cols.Select(c => c.bounds).ToArray();
            var bodies = cols.Select(c => c.attachedRigidbody).ToArray();
            var now = new HashSet<(Collider2D, Collider2D)>();
            var fresh = new List<(int, int)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    if (bodies[i] == null && bodies[j] == null) continue;
                    if (bodies[i] != null && ReferenceEquals(bodies[i], bodies[j])) continue;
                    if (ignored.Contains((cols[i], cols[j]))) continue;
                    if (!Overlap(boxes[i], boxes[j])) continue;
                    now.Add((cols[i], cols[j]));
                    if (!touching.Contains((cols[i], cols[j])) && !touching.Contains((cols[j], cols[i]))) fresh.Add((i, j));
                }
            touching = now;
            foreach (var (i, j) in fresh)
            {
                Collider2D a = cols[i], b = cols[j];
                if (a.isTrigger || b.isTrigger)
                {
                    Send(a.gameObject, "OnTriggerEnter2D", b);
                    Send(b.gameObject, "OnTriggerEnter2D", a);
                }
                else
                {
                    Bounds ba = boxes[i], bb = boxes[j];
                    // There is a single contact point, at the middle of the overlap rectangle.
                    // Unity reports the actual contact points of the two shapes.
                    var point = new Vector2((Math.Max(ba.min.x, bb.min.x) + Math.Min(ba.max.x, bb.max.x)) / 2f,
                                            (Math.Max(ba.min.y, bb.min.y) + Math.Min(ba.max.y, bb.max.y)) / 2f);
                    Send(a.gameObject, "OnCollisionEnter2D", MakeCollision(b, point));
                    Send(b.gameObject, "OnCollisionEnter2D", MakeCollision(a, point));
                }
            }
        }

        static Collision2D MakeCollision(Collider2D other, Vector2 point) => new Collision2D
        {
            collider = other,
            contacts = new[] { new ContactPoint2D { point = point } },
        };

        // Every script on the object gets the message (as in Unity, disabled ones too).
        static void Send(GameObject go, string message, object arg)
        {
            if (go == null) return;
            foreach (var b in go.GetComponents<MonoBehaviour>()) Player.Call(b, message, arg);
        }

        // The nearest collider along the ray (one the origin is inside counts at distance 0).
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            Vector2 d = direction.normalized;
            var best = new RaycastHit2D();
            float bestT = float.PositiveInfinity;
            foreach (var c in ActiveColliders())
            {
                var b = c.bounds;
                float tmin = 0f, tmax = float.PositiveInfinity;
                if (!Slab(origin.x, d.x, b.min.x, b.max.x, ref tmin, ref tmax)) continue;
                if (!Slab(origin.y, d.y, b.min.y, b.max.y, ref tmin, ref tmax)) continue;
                if (tmin < bestT)
                {
                    bestT = tmin;
                    // Only the collider is set. Unity's hit also carries the point, normal,
                    // distance and fraction.
                    best = new RaycastHit2D { collider = c };
                }
            }
            return best;
        }

        static bool Slab(float o, float d, float min, float max, ref float tmin, ref float tmax)
        {
            if (Math.Abs(d) < 1e-8f) return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            if (t1 > t2) { var t = t1; t1 = t2; t2 = t; }
            tmin = Math.Max(tmin, t1);
            tmax = Math.Min(tmax, t2);
            return tmin <= tmax;
        }
    }
}
