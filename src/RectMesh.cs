/*
 * Builds a flat rectangle mesh in the local XZ plane that is centred on X and extends from the
 * origin along +Z; Build assigns the result to the MeshFilter.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(MeshRenderer), typeof(MeshFilter))]
public class RectMesh : DrawMeshBase
{    
    public float Width;

    public float Length;

    MeshRenderer mr;

    public static Shader shader;

    void Awake()
    {
        meshFilter = GetComponent<MeshFilter>();
        mr = GetComponent<MeshRenderer>();
        
    }

    public override void Build()
    {
        meshFilter.mesh = ToDrawRectangleSolid2D(transform, 1f, Length, Width);
    }

    Mesh CreateMesh(List<Vector3> vertices)
    {
        int[] triangles;
        // Fan triangulation: n vertices give n - 2 triangles, so the four corners make (0,1,2) and
        // (0,2,3).
        var count = vertices.Count - 2;
        triangles = new int[3 * (count)];
        for (int i = 0; i < count; i++)
        {
            triangles[3 * i] = 0;
            triangles[3 * i + 1] = i + 1;
            triangles[3 * i + 2] = i + 2;
        }

        m_mesh = new Mesh();
        m_mesh.vertices = vertices.ToArray();
        m_mesh.triangles = triangles;
        // The new mesh is assigned here, and Build then assigns the same mesh again.
        meshFilter.mesh=m_mesh;
        return m_mesh;
    }

 

    public Mesh ToDrawRectangleSolid2D(Transform t, float distance, float length, float width)
    {
        List<Vector3> vertices = new List<Vector3>();
        Vector3 pivot = Vector3.zero;
        // With Width 2 and Length 5 the corners are (-1,0,5), (1,0,5), (1,0,0), (-1,0,0); this
        // order is clockwise from above, so the faces point up along +Y.
        vertices.Add(pivot + new Vector3(-width / 2, 0, length));
        vertices.Add(pivot + new Vector3(width / 2, 0, length));
        vertices.Add(pivot + new Vector3(width / 2, 0, 0));
        vertices.Add(pivot + new Vector3(-width / 2, 0, 0));
        return CreateMesh(vertices);
    }
}
