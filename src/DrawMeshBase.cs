/*
 * Abstract base for mesh-drawing components; each subclass builds its mesh through Build.
 */
using UnityEngine;
[RequireComponent((typeof(MeshRenderer)))]
[RequireComponent((typeof(MeshFilter)))]
public abstract class DrawMeshBase : MonoBehaviour
{
    protected Mesh m_mesh;
    protected MeshFilter meshFilter;

    public abstract void Build();

    public void SetColor(Color color)
    {
        // sharedMaterial is the shared asset, so the tint reaches every renderer that uses that
        // material.
        GetComponent<MeshRenderer>().sharedMaterial.color = color;
    }
}
