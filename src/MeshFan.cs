/*
 * Builds a flat circular sector (fan) mesh in the local XZ plane and, on Build, assigns it to the
 * MeshFilter; the component also runs in edit mode. SectorMeshCreator caches its last mesh and
 * rebuilds only when the segment count changes or when radius or angle differ by more than the
 * precision thresholds allow. DrawMesh outlines each triangle with gizmo lines converted to world
 * space through the transform. meshFilter is set in Awake, so Build depends on Awake having run
 * first.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(MeshRenderer), typeof(MeshFilter))]
public class MeshFan : DrawMeshBase
{
    public float radius = 2f;
    public float angleDegree = 100f;
    public int segments = 10;
    /// <summary>
    /// The angle difference is multiplied by this and truncated, so with 1000 any change smaller
    /// than 0.001 degrees counts as no change; radiusPrecision works the same way for the radius.
    /// </summary>
    public int angleDegreePrecision = 1000;
    public int radiusPrecision = 1000;
    /// <summary>
    /// Each component owns its own creator, so the mesh cache is per instance.
    /// </summary>
    SectorMeshCreator creator = new SectorMeshCreator();

    void Awake()
    {
        meshFilter = GetComponent<MeshFilter>();
    }

    public override void Build()
    {
        meshFilter.mesh = creator.CreateMesh(radius, angleDegree, segments, angleDegreePrecision, radiusPrecision);
    }

    /// <summary>
    /// Gets the mesh through the cache, then draws every triangle as three edges; edges shared by
    /// neighbouring triangles are drawn twice.
    /// </summary>
    private void DrawMesh()
    {
        var mesh = creator.CreateMesh(radius, angleDegree, segments, angleDegreePrecision, radiusPrecision);
        var triangles = mesh.triangles;
        for (int i = 0; i < triangles.Length; i += 3)
        {
            Gizmos.DrawLine(convert2World(mesh.vertices[triangles[i]]), convert2World(mesh.vertices[triangles[i + 1]]));
            Gizmos.DrawLine(convert2World(mesh.vertices[triangles[i]]), convert2World(mesh.vertices[triangles[i + 2]]));
            Gizmos.DrawLine(convert2World(mesh.vertices[triangles[i + 1]]), convert2World(mesh.vertices[triangles[i + 2]]));
        }
    }

    /// <summary>
    /// Applies the transform's position, rotation and scale to map a local mesh vertex to world
    /// space.
    /// </summary>
    private Vector3 convert2World(Vector3 src)
    {
        return transform.TransformPoint(src);
    }

    /// <summary>
    /// 扇形
    /// </summary>
    private class SectorMeshCreator
    {
        private float radius;
        private float angleDegree;
        private int segments;
        /// <summary>
        /// Stays null until the first mesh is built; the compared fields start at zero, so a first
        /// call with radius 0, angle 0 and segments 0 finds no difference and returns null.
        /// </summary>
        private Mesh cacheMesh;

        /// <param name="angleDegreePrecision">the precision of comparing two angles </param>
        /// <param name="radiusPrecision">the precision of comparing two radius </param>
        public Mesh CreateMesh(float radius, float angleDegree, int segments, int angleDegreePrecision, int radiusPrecision)
        {
            if (checkDiff(radius, angleDegree, segments, angleDegreePrecision, radiusPrecision))
            {
                Mesh m = Create(radius, angleDegree, segments);
                if (m != null)
                {
                    // The cached parameters are updated only together with a newly built mesh, so
                    // later comparisons are always against the mesh actually returned.
                    cacheMesh = m;
                    this.radius = radius;
                    this.angleDegree = angleDegree;
                    this.segments = segments;
                }
            }
            return cacheMesh;
        }

        private Mesh Create(float radius, float angleDegree, int segments)
        {
            // Zero segments is treated as one, which still gives a single triangle.
            if (segments == 0)
            {
                segments = 1;
            }
            Mesh mesh = new Mesh();
            // The array holds the centre plus segments + 1 arc points, so 10 segments give 12
            // vertices.
            Vector3[] verteces = new Vector3[3 + segments - 1];//顶点坐标信息
            verteces[0] = new Vector3(0, 0, 0);
            float angleRad = Mathf.Deg2Rad * angleDegree;
            float beginAngleAdd = angleRad / 2;
            float singleAngleRad = angleRad / segments;
            // The first arc point sits at 90 + angle/2 degrees from +X toward +Z, so the sector is
            // centred on local +Z; with 100 degrees and 10 segments the points run from 140 down
            // to 40 degrees in 10-degree steps.
            beginAngleAdd = Mathf.Deg2Rad * (90 + angleDegree / 2);
            for (int i = 1; i < verteces.Length; i++)
            {
                verteces[i] = new Vector3(Mathf.Cos(beginAngleAdd) * radius, 0, Mathf.Sin(beginAngleAdd) * radius);
                beginAngleAdd -= singleAngleRad;
            }

            //三角面
            int[] triangles = new int[segments * 3];
            // Triangle k joins the centre with arc points k+1 and k+2; seen from above, each
            // triangle runs clockwise, so its face points up along +Y.
            for (int i = 0, j = 1; i < triangles.Length; i += 3, j++)
            {
                triangles[i] = 0;
                triangles[i + 1] = j;
                triangles[i + 2] = j + 1;
            }

            mesh.vertices = verteces;
            mesh.triangles = triangles;
            Vector2[] uv = new Vector2[verteces.Length];
            for (int i = 0; i < uv.Length; i++)
            {
                // UVs are the raw X and Z positions, so they span about -radius to +radius rather
                // than 0 to 1, and texture tiling changes with the radius.
                uv[i] = new Vector2(verteces[i].x, verteces[i].z);
            }
            mesh.uv = uv;
            return mesh;
        }

        private bool checkDiff(float radius, float angleDegree, int segments, int angleDegreePrecision, int radiusPrecision)
        {
            // The int casts truncate toward zero: with precision 1000, an angle change of 0.0005
            // gives 0 and keeps the cache, while 0.002 gives 2 and forces a rebuild.
            return segments != this.segments
                || (int)((angleDegree - this.angleDegree) * angleDegreePrecision) != 0
                || (int)((radius - this.radius) * radiusPrecision) != 0;
        }
    }
}
