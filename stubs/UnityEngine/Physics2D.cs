// Stand-in for the Unity engine (UnityEngine.Physics2D): plain 2D physics, headless: boxes turn with
// their objects, other shapes are taken by their bounds.
// Each fixed step moves the bodies, applies point effectors, then finds the overlapping pairs of active
// colliders and sends OnTriggerEnter2D/Stay2D/Exit2D (or OnCollisionEnter2D/Stay2D/Exit2D when neither
// is a trigger and one has a Rigidbody2D) to the scripts on both objects and on their bodies' objects.
// Layers that the layer collision matrix (IgnoreLayerCollision) keeps apart never meet. An object's
// exits are sent as it is destroyed, while it is whole.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Physics2D
    {
        private static Dictionary<long, Contact> contacts = new Dictionary<long, Contact>();
        // The layer collision matrix: for each layer, the mask of the layers it does not meet.
        private static int[] ignoredLayers = new int[32];

        private sealed class Contact
        {
            public Collider2D A;
            public Collider2D B;
            public bool Trigger;
        }

        // The nearest collider on the masked layers that the ray meets within distance.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var dir = direction.normalized;
            var best = new RaycastHit2D { distance = float.PositiveInfinity };
            foreach (var c in ActiveColliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float t;
                if (!RayHits(c, origin, dir, out t) || t > distance || t >= best.distance) continue;
                // Only collider, distance and point are set on the hit, while Unity's RaycastHit2D
                // also reports the surface normal and the fraction.
                best = new RaycastHit2D { collider = c, distance = t, point = origin + dir * t };
            }
            if (best.collider == null) best.distance = 0f;
            return best;
        }

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            if (ignore)
            {
                ignoredLayers[layer1] |= 1 << layer2;
                ignoredLayers[layer2] |= 1 << layer1;
            }
            else
            {
                ignoredLayers[layer1] &= ~(1 << layer2);
                ignoredLayers[layer2] &= ~(1 << layer1);
            }
        }

        internal static void Simulate(float step)
        {
            var colliders = ActiveColliders();
            var bodies = Headless.Runtime.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody2D>()).ToList();
            foreach (var body in bodies) body.Integrate(step);
            foreach (var effector in colliders.Select(c => c.GetComponent<PointEffector2D>()).Where(e => e != null && e.isActiveAndEnabled).Distinct().ToList())
            {
                var area = effector.GetComponents<Collider2D>().Where(c => c.enabled && c.usedByEffector).ToList();
                foreach (var body in bodies)
                {
                    if (body.gameObject == effector.gameObject || (effector.colliderMask & (1 << body.gameObject.layer)) == 0) continue;
                    var touching = body.GetComponentsInChildren<Collider2D>().Any(c => c.enabled && area.Any(a => Overlap(a, c)));
                    if (touching) effector.Apply(body, step);
                }
            }

            var now = new Dictionary<long, Contact>();
            // Sweep along x: after sorting by left edge, a collider can only meet those that start before its right edge.
            var sorted = colliders.Select(c => new KeyValuePair<Collider2D, Bounds>(c, c.bounds)).OrderBy(p => p.Value.min.x).ToList();
            colliders = sorted.Select(p => p.Key).ToList();
            var boxes = sorted.Select(p => p.Value).ToList();
            for (var i = 0; i < colliders.Count; i++)
            {
                for (var j = i + 1; j < colliders.Count && boxes[j].min.x < boxes[i].max.x; j++)
                {
                    if (!Touch(boxes[i], boxes[j])) continue;
                    var a = colliders[i];
                    var b = colliders[j];
                    if (a.gameObject == b.gameObject || a.usedByEffector || b.usedByEffector) continue;
                    if ((ignoredLayers[a.gameObject.layer] & (1 << b.gameObject.layer)) != 0) continue;
                    var ra = a.attachedRigidbody;
                    var rb = b.attachedRigidbody;
                    if (ra != null && ra == rb) continue;
                    var trigger = a.isTrigger || b.isTrigger;
                    // Two triggers, or a trigger and a plain collider, meet here even when neither
                    // has a Rigidbody2D, unlike Unity, where a contact of either kind needs a
                    // Rigidbody2D on one side.
                    if (!trigger && ra == null && rb == null) continue;
                    if (!Overlap(a, b)) continue;
                    now[Key(a, b)] = new Contact { A = a, B = b, Trigger = trigger };
                }
            }
            var previous = contacts;
            contacts = now;
            foreach (var pair in now)
            {
                Contact old;
                var stay = previous.TryGetValue(pair.Key, out old) && old.Trigger == pair.Value.Trigger;
                Send(pair.Value, stay ? "Stay2D" : "Enter2D");
            }
            foreach (var pair in previous)
            {
                if (!now.ContainsKey(pair.Key)) Send(pair.Value, "Exit2D");
            }
        }

        // Sends the exits of the contacts that the object's tree is in, as it is destroyed.
        internal static void Destroying(GameObject go)
        {
            var gone = contacts.Where(p => InTree(p.Value.A, go) || InTree(p.Value.B, go)).ToList();
            foreach (var pair in gone) contacts.Remove(pair.Key);
            foreach (var pair in gone) Send(pair.Value, "Exit2D");
        }

        private static bool InTree(Collider2D c, GameObject root)
        {
            for (var t = c.transform; t != null; t = t.parent)
            {
                if (t.gameObject == root) return true;
            }
            return false;
        }

        private static List<Collider2D> ActiveColliders()
        {
            return Headless.Runtime.objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled && !c.destroyed).ToList();
        }

        private static long Key(Collider2D a, Collider2D b)
        {
            long x = a.GetInstanceID();
            long y = b.GetInstanceID();
            return x < y ? (x << 32) | (uint)y : (y << 32) | (uint)x;
        }

        private static void Send(Contact contact, string suffix)
        {
            if (contact.Trigger)
            {
                Deliver(contact.A, "OnTrigger" + suffix, contact.B);
                Deliver(contact.B, "OnTrigger" + suffix, contact.A);
                return;
            }
            // Only collider and otherCollider are filled in, while a Collision2D in Unity also
            // reports contact points and relative velocity.
            Deliver(contact.A, "OnCollision" + suffix, new Collision2D { collider = contact.B, otherCollider = contact.A });
            Deliver(contact.B, "OnCollision" + suffix, new Collision2D { collider = contact.A, otherCollider = contact.B });
        }

        private static void Deliver(Collider2D self, string message, object other)
        {
            if (self.destroyed || self.gameObject == null || self.gameObject.destroyed) return;
            var targets = new List<GameObject> { self.gameObject };
            var body = self.attachedRigidbody;
            if (body != null && body.gameObject != self.gameObject) targets.Add(body.gameObject);
            foreach (var go in targets)
            {
                foreach (var c in go.components.ToArray())
                {
                    var mb = c as MonoBehaviour;
                    if (mb != null && !mb.destroyed) Headless.Messages.Call(mb, message, other, true);
                }
            }
        }

        internal static bool Overlap(Collider2D a, Collider2D b)
        {
            var ca = a as CircleCollider2D;
            var cb = b as CircleCollider2D;
            if (ca != null && cb != null)
            {
                var r = ca.WorldRadius + cb.WorldRadius;
                return (ca.WorldCenter - cb.WorldCenter).sqrMagnitude < r * r;
            }
            if (ca != null || cb != null)
            {
                var circle = ca ?? cb;
                var outline = Outline(ca != null ? b : a);
                var center = circle.WorldCenter;
                return Inside(outline, center) || Distance(outline, center) < circle.WorldRadius;
            }
            var p = Outline(a);
            var q = Outline(b);
            return Touch(a.bounds, b.bounds) && !Separated(p, q) && !Separated(q, p);
        }

        // Overlap in x and y (2D physics ignores z).
        private static bool Touch(Bounds p, Bounds q)
        {
            return p.min.x < q.max.x && q.min.x < p.max.x && p.min.y < q.max.y && q.min.y < p.max.y;
        }

        // The shape as a convex outline in world space: a box's corners, turned with it; any other
        // shape's bounds.
        private static Vector2[] Outline(Collider2D c)
        {
            if (c is BoxCollider2D) return c.WorldPoints().Select(p => (Vector2)p).ToArray();
            var b = c.bounds;
            return new[] { new Vector2(b.min.x, b.min.y), new Vector2(b.max.x, b.min.y), new Vector2(b.max.x, b.max.y), new Vector2(b.min.x, b.max.y) };
        }

        // The outward normal of the outline's edge i.
        private static Vector2 Normal(Vector2[] outline, int i)
        {
            var edge = outline[(i + 1) % outline.Length] - outline[i];
            var normal = new Vector2(edge.y, -edge.x);
            var center = Vector2.zero;
            foreach (var p in outline) center += p / outline.Length;
            return Vector2.Dot(normal, center - outline[i]) > 0f ? -normal : normal;
        }

        // Whether an edge's normal of p parts p from q (separating axes).
        private static bool Separated(Vector2[] p, Vector2[] q)
        {
            for (var i = 0; i < p.Length; i++)
            {
                var axis = Normal(p, i);
                if (axis.sqrMagnitude < 1E-12f) continue;
                var pMin = p.Min(v => Vector2.Dot(v, axis));
                var pMax = p.Max(v => Vector2.Dot(v, axis));
                var qMin = q.Min(v => Vector2.Dot(v, axis));
                var qMax = q.Max(v => Vector2.Dot(v, axis));
                if (!(pMin < qMax && qMin < pMax)) return true;
            }
            return false;
        }

        private static bool Inside(Vector2[] outline, Vector2 point)
        {
            var sides = 0;
            for (var i = 0; i < outline.Length; i++)
            {
                var normal = Normal(outline, i);
                if (normal.sqrMagnitude < 1E-12f) continue;
                if (Vector2.Dot(normal, point - outline[i]) > 0f) return false;
                sides++;
            }
            return sides > 2;
        }

        // The distance from the point to the outline's nearest edge.
        private static float Distance(Vector2[] outline, Vector2 point)
        {
            var best = float.PositiveInfinity;
            for (var i = 0; i < outline.Length; i++)
            {
                var from = outline[i];
                var edge = outline[(i + 1) % outline.Length] - from;
                var t = edge.sqrMagnitude > 0f ? Mathf.Clamp01(Vector2.Dot(point - from, edge) / edge.sqrMagnitude) : 0f;
                best = Mathf.Min(best, Vector2.Distance(point, from + edge * t));
            }
            return best;
        }

        private static bool RayHits(Collider2D c, Vector2 origin, Vector2 dir, out float t)
        {
            var circle = c as CircleCollider2D;
            if (circle != null)
            {
                var m = origin - circle.WorldCenter;
                var r = circle.WorldRadius;
                var b = Vector2.Dot(m, dir);
                var k = m.sqrMagnitude - r * r;
                t = 0f;
                if (k <= 0f) return true;
                if (b > 0f) return false;
                var disc = b * b - k;
                if (disc < 0f) return false;
                t = -b - Mathf.Sqrt(disc);
                return true;
            }
            // Clipped by each edge's half-plane of the outline.
            var outline = Outline(c);
            var tMin = 0f;
            var tMax = float.PositiveInfinity;
            for (var i = 0; i < outline.Length; i++)
            {
                var normal = Normal(outline, i);
                var reach = Vector2.Dot(normal, outline[i] - origin);
                var along = Vector2.Dot(normal, dir);
                if (Mathf.Abs(along) < 1E-08f)
                {
                    if (reach < 0f)
                    {
                        t = 0f;
                        return false;
                    }
                    continue;
                }
                if (along < 0f) tMin = Mathf.Max(tMin, reach / along);
                else tMax = Mathf.Min(tMax, reach / along);
            }
            t = tMin;
            return tMin <= tMax;
        }

        internal static void Reset()
        {
            contacts = new Dictionary<long, Contact>();
            ignoredLayers = new int[32];
        }
    }
}
