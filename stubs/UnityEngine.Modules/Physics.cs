// Stand-in for UnityEngine.Physics, RaycastHit, Collision and Rigidbody of the engine (not available here).
// There is no physics engine: the scene has no geometry to hit, so every ray, sphere and line cast hits
// nothing; a rigidbody keeps its settings and no force moves it.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point { get; set; }

        public Vector3 normal { get; set; }

        public Transform transform { get; set; }
    }

    public class Collision
    {
        public Transform transform { get; internal set; }
    }

    public class Rigidbody : Component
    {
        public bool useGravity { get; set; } = true;

        // No simulation runs, so the force has nothing to act on.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
        }
    }

    public static class Physics
    {
        private static readonly HashSet<int> s_IgnoredLayerPairs = new HashSet<int>();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            return false;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            return false;
        }

        public static bool Raycast(Ray ray, float maxDistance, int layerMask)
        {
            return false;
        }

        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            return false;
        }

        public static bool SphereCast(Ray ray, float radius, float maxDistance, int layerMask)
        {
            return false;
        }

        public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask)
        {
            return new RaycastHit[0];
        }

        public static bool Linecast(Vector3 start, Vector3 end, int layerMask)
        {
            return false;
        }

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
            int key = Mathf.Min(layer1, layer2) * 32 + Mathf.Max(layer1, layer2);
            if (ignore)
            {
                s_IgnoredLayerPairs.Add(key);
            }
            else
            {
                s_IgnoredLayerPairs.Remove(key);
            }
        }
    }
}
