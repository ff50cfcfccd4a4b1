/*
 * Recomputes the normals of the attached MeshFilter's mesh once, when the component starts.
 */
using UnityEngine;

public class MeshTool : MonoBehaviour
{
    void Start()
    {
        GetComponent<MeshFilter>().mesh.RecalculateNormals();
    }
}
