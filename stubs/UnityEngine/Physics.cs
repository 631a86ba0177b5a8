// Stand-in for Unity's physics, real but plain: gravity, Rigidbody integration of forces and
// torques, axis-aligned BoxCollider contacts and triggers, raycasts, and particles that stop at
// the first collider they cross.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public float mass = 1;
        public float drag;
        public float angularDrag = 0.05f;
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool isKinematic;
        public bool useGravity = true;
        [NonSerialized] internal Vector3 force, torque;

        public void AddForce(Vector3 f) => force += f;

        /// <summary>A torque about the body's own axes.</summary>
        public void AddRelativeTorque(Vector3 t) => torque += transform.rotation * t;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    /// <summary>An axis-aligned box around the transform, scaled; its rotation is ignored.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 s = transform.lossyScale;
            Vector3 c = transform.position + Vector3.Scale(s, center);
            Vector3 h = Vector3.Scale(s, size) * 0.5f;
            h = new Vector3(Math.Abs(h.x), Math.Abs(h.y), Math.Abs(h.z));
            min = c - h;
            max = c + h;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
    }

    public class Collision
    {
        public Vector3 relativeVelocity;
    }

    /// <summary>Particles leave the transform along its forward at startSpeed and live
    /// startLifetime seconds; one that crosses a collider of another object dies there.</summary>
    public class ParticleSystem : Component
    {
        public float startSpeed = 5;
        public float startLifetime = 5;
        [NonSerialized] internal readonly List<(Vector3 position, Vector3 velocity, float life)> particles =
            new List<(Vector3, Vector3, float)>();
        [NonSerialized] internal readonly List<(GameObject other, Vector3 point)> events = new List<(GameObject, Vector3)>();

        public struct CollisionEvent
        {
            public Vector3 intersection;
        }

        public void Emit(int count)
        {
            for (int i = 0; i < count; i++)
                particles.Add((transform.position, transform.forward * startSpeed, startLifetime));
        }

        /// <summary>This step's collisions with other, as many as the array holds.</summary>
        public int GetCollisionEvents(GameObject other, CollisionEvent[] collisionEvents)
        {
            int n = 0;
            foreach (var e in events)
                if (e.other == other && n < collisionEvents.Length)
                    collisionEvents[n++] = new CollisionEvent { intersection = e.point };
            return n;
        }
    }

    public static class Physics
    {
        /// <summary>
        /// Gravity is fixed here and cannot be set, whereas Unity's Physics.gravity has a setter.
        /// </summary>
        public static Vector3 gravity => new Vector3(0, -9.81f, 0);

        static readonly List<BoxCollider> colliders = new List<BoxCollider>();
        static readonly List<Rigidbody> bodies = new List<Rigidbody>();
        static readonly List<ParticleSystem> systems = new List<ParticleSystem>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static HashSet<(Collider, Collider)> triggers = new HashSet<(Collider, Collider)>();
        static readonly bool[,] ignored = new bool[32, 32];

        internal static void Register(Component c)
        {
            if (c is BoxCollider b) colliders.Add(b);
            else if (c is Rigidbody r) bodies.Add(r);
            else if (c is ParticleSystem p) systems.Add(p);
        }

        internal static void Reset()
        {
            colliders.RemoveAll(c => c.destroyed);
            bodies.RemoveAll(c => c.destroyed);
            systems.RemoveAll(c => c.destroyed);
            contacts.Clear();
            triggers.Clear();
        }

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
            ignored[layer1, layer2] = ignore;
            ignored[layer2, layer1] = ignore;
        }

        static bool Live(Component c) => !c.destroyed && c.gameObject.activeInHierarchy;

        /// <summary>The rigidbody that a collider moves with: on its object or above it.</summary>
        static Rigidbody Body(Collider c)
        {
            for (Transform t = c.transform; t != null; t = t.parent)
            {
                Rigidbody r = t.gameObject.GetComponent<Rigidbody>();
                if (r != null) return r;
            }
            return null;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) =>
            Raycast(origin, direction, out hit, float.PositiveInfinity, ~(1 << 2));

        /// <summary>The nearest collider on the layers of layerMask within maxDistance; a collider
        /// that holds the origin is skipped, and a miss leaves the hit as it was.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
        {
            if (Cast(origin, direction, maxDistance, c => ((layerMask >> c.gameObject.layer) & 1) != 0, out BoxCollider c, out float d))
            {
                hit = new RaycastHit { point = origin + direction.normalized * d, distance = d };
                return true;
            }
            Unsafe.SkipInit(out hit);
            return false;
        }

        static bool Cast(Vector3 origin, Vector3 direction, float maxDistance, Func<BoxCollider, bool> accept,
            out BoxCollider nearest, out float distance)
        {
            nearest = null;
            distance = float.PositiveInfinity;
            Vector3 dir = direction.normalized;
            if (dir.sqrMagnitude == 0) return false;
            foreach (BoxCollider c in colliders)
            {
                // Triggers are never hit by a cast here, whereas Unity's raycasts hit triggers by
                // default.
                if (!Live(c) || c.isTrigger || !accept(c)) continue;
                c.Bounds(out Vector3 min, out Vector3 max);
                if (Entry(origin, dir, min, max, out float t) && t <= maxDistance && t < distance)
                {
                    distance = t;
                    nearest = c;
                }
            }
            return nearest != null;
        }

        /// <summary>Where a ray from outside the box enters it; false from inside or on a miss.</summary>
        static bool Entry(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float t)
        {
            t = 0;
            if (o.x > min.x && o.x < max.x && o.y > min.y && o.y < max.y && o.z > min.z && o.z < max.z) return false;
            double tmin = double.NegativeInfinity, tmax = double.PositiveInfinity;
            float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dd[i]) < 1e-12)
                {
                    if (oo[i] < lo[i] || oo[i] > hi[i]) return false;
                    continue;
                }
                double t1 = (lo[i] - oo[i]) / dd[i], t2 = (hi[i] - oo[i]) / dd[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            if (tmax < tmin || tmax < 0) return false;
            t = (float)Math.Max(tmin, 0);
            return true;
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            a.Bounds(out Vector3 amin, out Vector3 amax);
            b.Bounds(out Vector3 bmin, out Vector3 bmax);
            return amin.x < bmax.x && amax.x > bmin.x && amin.y < bmax.y && amax.y > bmin.y && amin.z < bmax.z && amax.z > bmin.z;
        }

        static void Send(Collider c, string message, object arg)
        {
            c.gameObject.SendMessage(message, arg);
            Rigidbody r = Body(c);
            if (r != null && r.gameObject != c.gameObject) r.gameObject.SendMessage(message, arg);
        }

        /// <summary>One physics step: bodies move, contacts push them out, triggers and particles.</summary>
        internal static void Step(float dt)
        {
            foreach (Rigidbody b in bodies.ToArray())
            {
                if (!Live(b)) continue;
                if (!b.isKinematic) Integrate(b, dt);
                b.force = b.torque = Vector3.zero;
            }
            Contacts();
            Triggers();
            Particles(dt);
        }

        static void Integrate(Rigidbody b, float dt)
        {
            b.velocity += (b.force / b.mass + (b.useGravity ? gravity : Vector3.zero)) * dt;
            b.velocity *= 1 / (1 + b.drag * dt);
            // Torque is divided by mass here, not by an inertia tensor as in Unity's rigidbodies.
            b.angularVelocity += b.torque / b.mass * dt;
            b.angularVelocity *= 1 / (1 + b.angularDrag * dt);
            b.transform.position += b.velocity * dt;
            float w = b.angularVelocity.magnitude;
            if (w > 0) b.transform.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, b.angularVelocity / w) * b.transform.rotation;
        }

        static void Contacts()
        {
            var now = new HashSet<(Collider, Collider)>();
            var live = colliders.Where(c => Live(c) && !c.isTrigger).ToArray();
            foreach (BoxCollider a in live)
            {
                Rigidbody b = Body(a);
                if (b == null || b.isKinematic || !Live(b)) continue;
                foreach (BoxCollider o in live)
                {
                    if (Body(o) == b || ignored[a.gameObject.layer, o.gameObject.layer] || !Overlap(a, o)) continue;
                    Vector3 before = b.velocity;
                    PushOut(b, a, o);
                    now.Add((a, o));
                    if (contacts.Contains((a, o))) continue;
                    Rigidbody other = Body(o);
                    Vector3 rel = (other != null ? other.velocity : Vector3.zero) - before;
                    // Only the entering step sends a message; Unity also sends OnCollisionStay and
                    // OnCollisionExit, which this stub never does.
                    Send(a, "OnCollisionEnter", new Collision { relativeVelocity = rel });
                    Send(o, "OnCollisionEnter", new Collision { relativeVelocity = -rel });
                }
            }
            contacts = now;
        }

        /// <summary>Moves the body out along the axis of least overlap and stops its velocity into
        /// the surface.</summary>
        static void PushOut(Rigidbody b, BoxCollider a, BoxCollider o)
        {
            a.Bounds(out Vector3 amin, out Vector3 amax);
            o.Bounds(out Vector3 omin, out Vector3 omax);
            float[] push =
            {
                omax.x - amin.x, -(amax.x - omin.x),
                omax.y - amin.y, -(amax.y - omin.y),
                omax.z - amin.z, -(amax.z - omin.z),
            };
            int best = 0;
            for (int i = 1; i < 6; i++)
                if (Math.Abs(push[i]) < Math.Abs(push[best])) best = i;
            Vector3 n = best < 2 ? Vector3.right : best < 4 ? Vector3.up : Vector3.forward;
            float p = push[best];
            b.transform.position += n * p;
            float into = Vector3.Dot(b.velocity, n) * Math.Sign(p);
            if (into < 0) b.velocity -= n * Vector3.Dot(b.velocity, n);
        }

        static void Triggers()
        {
            var now = new HashSet<(Collider, Collider)>();
            var live = colliders.Where(Live).ToArray();
            foreach (BoxCollider t in live)
            {
                if (!t.isTrigger) continue;
                Rigidbody tb = Body(t);
                foreach (BoxCollider o in live)
                {
                    if (o == t) continue;
                    Rigidbody ob = Body(o);
                    if (tb == ob || ignored[t.gameObject.layer, o.gameObject.layer] || !Overlap(t, o)) continue;
                    (Collider, Collider) key = o.isTrigger && o.GetHashCode() < t.GetHashCode() ? (o, t) : (t, o);
                    if (!now.Add(key) || triggers.Contains(key)) continue;
                    // Only OnTriggerEnter is sent; Unity also sends OnTriggerStay and
                    // OnTriggerExit.
                    Send(t, "OnTriggerEnter", o);
                    Send(o, "OnTriggerEnter", t);
                }
            }
            triggers = now;
        }

        static void Particles(float dt)
        {
            foreach (ParticleSystem s in systems.ToArray())
            {
                s.events.Clear();
                if (!Live(s)) continue;
                int layer = s.gameObject.layer;
                for (int i = s.particles.Count - 1; i >= 0; i--)
                {
                    var (pos, vel, life) = s.particles[i];
                    life -= dt;
                    if (life <= 0)
                    {
                        s.particles.RemoveAt(i);
                        continue;
                    }
                    Vector3 step = vel * dt;
                    if (Cast(pos, step, step.magnitude, c => c.gameObject != s.gameObject && !ignored[layer, c.gameObject.layer],
                            out BoxCollider hit, out float d))
                    {
                        s.particles.RemoveAt(i);
                        s.events.Add((hit.gameObject, pos + step.normalized * d));
                        // The message goes to the particle system's object only; Unity sends
                        // OnParticleCollision to the hit collider's object as well.
                        s.gameObject.SendMessage("OnParticleCollision", hit.gameObject);
                    }
                    else s.particles[i] = (pos + step, vel, life);
                }
            }
        }
    }
}
