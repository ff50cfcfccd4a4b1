// Stand-in for UnityEngine.AI (NavMesh, NavMeshHit, NavMeshPath, NavMeshAgent) of the engine, which is not
// available here. There is no baked navigation mesh: every point counts as on it, so SamplePosition answers
// the point given and a path is the straight line from source to target.
namespace UnityEngine.AI
{
    public struct NavMeshHit
    {
        public Vector3 position { get; set; }
    }

    public sealed class NavMeshPath
    {
        private Vector3[] m_Corners = new Vector3[0];

        public Vector3[] corners
        {
            get { return (Vector3[])m_Corners.Clone(); }
        }

        internal void SetCorners(Vector3[] corners)
        {
            m_Corners = corners;
        }

        public void ClearCorners()
        {
            m_Corners = new Vector3[0];
        }
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition };
            return true;
        }

        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            path.SetCorners(new[] { sourcePosition, targetPosition });
            return true;
        }
    }

    public sealed class NavMeshAgent : Behaviour
    {
        public bool isStopped { get; set; }
    }
}
