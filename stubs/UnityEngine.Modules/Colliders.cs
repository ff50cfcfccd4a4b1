// Stand-in for the engine's collider components (Collider, BoxCollider, SphereCollider, CapsuleCollider,
// CharacterController, CollisionFlags; the engine is not available here). There is no physics engine: a
// collider keeps its shape, and its closest points are computed from that shape and the object's transform.
// CharacterController.Move moves the transform by the motion and runs into nothing.
namespace UnityEngine
{
    /// <summary>
    /// Unity's CollisionFlags also has Sides, Above and Below, but this stub defines only None, the
    /// one value Move returns.
    /// </summary>
    public enum CollisionFlags
    {
        None = 0
    }

    public abstract class Collider : Component
    {
        private bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        // The world-space corners that bound the shape.
        internal abstract Vector3[] WorldCorners();

        public Vector3 ClosestPointOnBounds(Vector3 position)
        {
            Vector3[] corners = WorldCorners();
            Vector3 min = corners[0];
            Vector3 max = corners[0];
            foreach (Vector3 c in corners)
            {
                min = Vector3.Min(min, c);
                max = Vector3.Max(max, c);
            }
            return new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
        }

        public virtual Vector3 ClosestPoint(Vector3 position)
        {
            return ClosestPointOnBounds(position);
        }

        // The largest stretch the transform gives a unit length, for radii.
        internal float RadiusScale(Vector3 localCenter)
        {
            Vector3 o = transform.TransformPoint(localCenter);
            float x = (transform.TransformPoint(localCenter + Vector3.right) - o).magnitude;
            float y = (transform.TransformPoint(localCenter + Vector3.up) - o).magnitude;
            float z = (transform.TransformPoint(localCenter + Vector3.forward) - o).magnitude;
            return Mathf.Max(x, Mathf.Max(y, z));
        }

        internal static Vector3 ClosestOnSphere(Vector3 center, float radius, Vector3 position)
        {
            Vector3 d = position - center;
            return d.magnitude <= radius ? position : center + d.normalized * radius;
        }

        internal Vector3[] BoxCorners(Vector3 localCenter, Vector3 localSize)
        {
            Vector3[] corners = new Vector3[8];
            Vector3 e = localSize * 0.5f;
            for (int i = 0; i < 8; i++)
            {
                Vector3 local = localCenter + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z);
                corners[i] = transform.TransformPoint(local);
            }
            return corners;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }

        public Vector3 size { get; set; } = Vector3.one;

        internal override Vector3[] WorldCorners()
        {
            return BoxCorners(center, size);
        }

        public override Vector3 ClosestPoint(Vector3 position)
        {
            Vector3 local = transform.InverseTransformPoint(position);
            Vector3 e = size * 0.5f;
            Vector3 clamped = new Vector3(
                Mathf.Clamp(local.x, center.x - e.x, center.x + e.x),
                Mathf.Clamp(local.y, center.y - e.y, center.y + e.y),
                Mathf.Clamp(local.z, center.z - e.z, center.z + e.z));
            return transform.TransformPoint(clamped);
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }

        public float radius { get; set; } = 0.5f;

        internal override Vector3[] WorldCorners()
        {
            float r = radius * RadiusScale(center);
            Vector3 c = transform.TransformPoint(center);
            return new[] { c - Vector3.one * r, c + Vector3.one * r };
        }

        public override Vector3 ClosestPoint(Vector3 position)
        {
            return ClosestOnSphere(transform.TransformPoint(center), radius * RadiusScale(center), position);
        }
    }

    // A capsule standing along the object's local up axis.
    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }

        public float radius { get; set; } = 0.5f;

        public float height { get; set; } = 2f;

        internal static Vector3 ClosestOnCapsule(Transform t, Vector3 center, float radius, float height, float radiusScale, Vector3 position)
        {
            float half = Mathf.Max(height * 0.5f - radius, 0f);
            Vector3 a = t.TransformPoint(center + Vector3.up * half);
            Vector3 b = t.TransformPoint(center - Vector3.up * half);
            Vector3 ab = b - a;
            float k = ab.sqrMagnitude > 0f ? Mathf.Clamp01(Vector3.Dot(position - a, ab) / ab.sqrMagnitude) : 0f;
            return ClosestOnSphere(a + ab * k, radius * radiusScale, position);
        }

        internal override Vector3[] WorldCorners()
        {
            return BoxCorners(center, new Vector3(radius * 2f, Mathf.Max(height, radius * 2f), radius * 2f));
        }

        public override Vector3 ClosestPoint(Vector3 position)
        {
            // The radius here is scaled by the largest stretch of all three axes. A capsule
            // stretched along its up axis therefore gets a wider radius than in Unity, which
            // scales the radius only by the two axes across the capsule.
            return ClosestOnCapsule(transform, center, radius, height, RadiusScale(center), position);
        }
    }

    public class CharacterController : Collider
    {
        public Vector3 center { get; set; }

        public float radius { get; set; } = 0.5f;

        public float height { get; set; } = 2f;

        internal override Vector3[] WorldCorners()
        {
            return BoxCorners(center, new Vector3(radius * 2f, Mathf.Max(height, radius * 2f), radius * 2f));
        }

        public override Vector3 ClosestPoint(Vector3 position)
        {
            return CapsuleCollider.ClosestOnCapsule(transform, center, radius, height, RadiusScale(center), position);
        }

        // A disabled controller, or one on an inactive object, does not move.
        public CollisionFlags Move(Vector3 motion)
        {
            // In Unity, colliders in the way stop the controller, it slides along them, and the
            // flags report the contacts. Unity also logs an error when Move is called on an
            // inactive controller. This stub adds the whole motion, returns None and stays silent
            // when inactive.
            if (enabled && gameObject.activeInHierarchy)
            {
                transform.position += motion;
            }
            return CollisionFlags.None;
        }
    }
}
