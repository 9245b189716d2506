// Stand-in for the Unity engine, not Unity's code: 2D colliders, bodies and the physics step. There is
// no physics engine: a body's velocity moves it each fixed step (no gravity, no collision response),
// and colliders whose bounds start or stop overlapping or touching get the trigger or collision
// messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Collider2D : Behaviour {
        public bool isTrigger;

        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);

        /// <summary>The body on this object or the nearest parent.</summary>
        public Rigidbody2D attachedRigidbody {
            get {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D body) return body;
                return null;
            }
        }

        public bool IsTouchingLayers(int layerMask) =>
            Object.FindObjectsOfType<Collider2D>().Any(c => c != this && (layerMask & (1 << c.gameObject.layer)) != 0 && Physics2D.Touch(this, c));
    }

    /// <summary>Bounds of its size around the transform's position plus the offset.</summary>
    public class BoxCollider2D : Collider2D {
        public Vector2 size = Vector2.one;
        public Vector2 offset;
        public override Bounds bounds => new Bounds(transform.position + (Vector3)offset, size);
    }

    public class PolygonCollider2D : Collider2D {
        public Vector2[] points;

        /// <summary>The box around the points, placed at the transform's position.</summary>
        public override Bounds bounds {
            get {
                if (points.Length == 0) return base.bounds;
                var min = new Vector2(points.Min(p => p.x), points.Min(p => p.y));
                var max = new Vector2(points.Max(p => p.x), points.Max(p => p.y));
                return new Bounds(transform.position + (Vector3)((min + max) / 2), max - min);
            }
        }
    }

    public class Rigidbody2D : Component {
        public Vector2 velocity;
        public Vector2 position { get => transform.position; set => transform.position = value; }
    }

    /// <summary>The other side of a collision.</summary>
    public class Collision2D {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;

        public Rigidbody2D rigidbody => collider.attachedRigidbody;
    }

    public static class Physics2D {
        internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        internal static bool Touch(Collider2D a, Collider2D b) {
            Bounds other = b.bounds;
            return Overlap(a.bounds, other.min, other.max);
        }

        static bool Overlap(Bounds bounds, Vector2 min, Vector2 max) =>
            bounds.min.x <= max.x && min.x <= bounds.max.x && bounds.min.y <= max.y && min.y <= bounds.max.y;

        /// <summary>The active colliders whose bounds overlap or touch the area between the corners.</summary>
        public static Collider2D[] OverlapAreaAll(Vector2 pointA, Vector2 pointB) {
            var min = new Vector2(System.Math.Min(pointA.x, pointB.x), System.Math.Min(pointA.y, pointB.y));
            var max = new Vector2(System.Math.Max(pointA.x, pointB.x), System.Math.Max(pointA.y, pointB.y));
            return Object.FindObjectsOfType<Collider2D>().Where(c => Overlap(c.bounds, min, max)).ToArray();
        }

        /// <summary>After FixedUpdate: moves the bodies, then sends the contacts that began or ended.</summary>
        internal static void Step() {
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
                body.position += body.velocity * Time.fixedDeltaTime;
            Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                    if (Apart(colliders[i], colliders[j]) && Touch(colliders[i], colliders[j])) now.Add((colliders[i], colliders[j]));
            var ended = contacts.Where(p => !now.Contains(p)).ToList();
            var begun = now.Where(p => !contacts.Contains(p)).ToList();
            contacts = now;
            foreach (var (a, b) in ended) Tell(a, b, "Exit");
            foreach (var (a, b) in begun) Tell(a, b, "Enter");
        }

        /// <summary>Colliders of one object or one body never meet.</summary>
        static bool Apart(Collider2D a, Collider2D b) {
            Rigidbody2D body = a.attachedRigidbody;
            return a.gameObject != b.gameObject && (body == null || body != b.attachedRigidbody);
        }

        static void Tell(Collider2D a, Collider2D b, string phase) {
            bool trigger = a.isTrigger || b.isTrigger;
            foreach (var (self, other) in new[] { (a, b), (b, a) })
                foreach (MonoBehaviour mb in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                    if (mb && self.gameObject.activeInHierarchy)
                        EngineHost.Send(mb, trigger ? "OnTrigger" + phase + "2D" : "OnCollision" + phase + "2D",
                            trigger ? other : (object)new Collision2D { collider = other });
        }
    }
}
