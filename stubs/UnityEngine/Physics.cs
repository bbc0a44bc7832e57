// Stands in for the Unity engine (not rebuilt): plain physics. Colliders are spheres at their
// transform; rigidbodies record the forces they are given.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        /// <summary>
        /// Every collider in this stub is a sphere of this radius at its transform, whatever its
        /// type, while Unity's box, mesh and capsule colliders keep their own shapes.
        /// </summary>
        public float radius = 0.5f;

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody>() is Rigidbody rb) return rb;
                return null;
            }
        }
    }

    public class BoxCollider : Collider { }
    public class MeshCollider : Collider { }
    public class CapsuleCollider : Collider
    {
        public float height = 2;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public class Collision
    {
        public Collider collider;
        public Transform transform { get { return collider.transform; } }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
        /// <summary>Every force given, in world space, in order.</summary>
        public readonly List<Vector3> forces = new List<Vector3>();

        /// <summary>
        /// The mode is ignored and the force is only recorded, whereas Unity changes the body's
        /// motion according to mode and mass.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { forces.Add(force); }
        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) { forces.Add(transform.rotation * force); }
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force) { forces.Add(force); }
        /// <summary>
        /// Torque is dropped in this stub, while Unity turns the body.
        /// </summary>
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { }

        /// <summary>Pushes away from the centre, weaker with distance, lifted by upwardsModifier.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0, ForceMode mode = ForceMode.Force)
        {
            Vector3 away = transform.position - (explosionPosition - Vector3.up * upwardsModifier);
            float falloff = explosionRadius > 0 ? Mathf.Clamp(1 - away.magnitude / explosionRadius, 0, 1) : 1;
            forces.Add(away.normalized * explosionForce * falloff);
        }
    }

    public static class Physics
    {
        static IEnumerable<Collider> Colliders()
        {
            return PlayerLoop.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled);
        }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity)
        {
            var hits = new List<RaycastHit>();
            Vector3 d = direction.normalized;
            foreach (var c in Colliders())
            {
                if (c.gameObject.layer == 2) continue; // the "Ignore Raycast" layer
                Vector3 toCentre = c.transform.position - origin;
                if (toCentre.magnitude < c.radius) continue; // rays starting inside a collider miss it
                float along = Vector3.Dot(toCentre, d);
                float miss2 = Vector3.Dot(toCentre, toCentre) - along * along;
                if (along < 0 || miss2 > c.radius * c.radius) continue;
                float distance = along - (float)Math.Sqrt(c.radius * c.radius - miss2);
                if (distance <= maxDistance)
                    hits.Add(new RaycastHit { collider = c, distance = distance, point = origin + d * distance });
            }
            return hits.ToArray();
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
        {
            var hits = RaycastAll(origin, direction, maxDistance);
            hitInfo = hits.OrderBy(h => h.distance).FirstOrDefault();
            return hits.Length > 0;
        }

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
        {
            return Raycast(start, end - start, out hitInfo, Vector3.Distance(start, end));
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Colliders().Where(c => Vector3.Distance(c.transform.position, position) <= radius + c.radius).ToArray();
        }

        /// <summary>
        /// Does nothing here, unlike Unity, which stops the two colliders from colliding.
        /// </summary>
        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true) { }
    }
}
