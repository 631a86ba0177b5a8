// Stand-in for Unity's physics: Rigidbody, BoxCollider, raycasts, contacts and particles.
using System;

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
        public void AddRelativeTorque(Vector3 t) => torque += transform.rotation * t;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform => collider?.transform;
    }

    public class Collision
    {
        public Vector3 relativeVelocity;
        public Collider collider;
        public GameObject gameObject => collider?.gameObject;
    }

    public class ParticleSystem : Component
    {
        public float startSpeed = 5;
        public float startLifetime = 5;

        public struct CollisionEvent
        {
            public Vector3 intersection;
        }

        public void Emit(int count) { }

        public int GetCollisionEvents(GameObject other, CollisionEvent[] events) => 0;
    }

    public static class Physics
    {
        public static Vector3 gravity => new Vector3(0, -9.81f, 0);

        public static void IgnoreLayerCollision(int a, int b, bool ignore) { }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) =>
            Raycast(origin, direction, out hit, float.PositiveInfinity, ~(1 << 2));

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = default;
            return false;
        }

        internal static void Step(float dt) { }

        internal static void Reset() { }
    }
}
