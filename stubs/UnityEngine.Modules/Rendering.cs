// Stand-in for the engine's rendering assets and components (Shader, Texture, Sprite, Material, Mesh,
// CombineInstance, MeshFilter, Renderer, MeshRenderer, SkinnedMeshRenderer, SpriteRenderer, TrailRenderer,
// TextMesh, FontStyle; the engine is not available here). Nothing is drawn: each keeps what the code sets,
// and a mesh's data is real (CombineMeshes and RecalculateNormals compute it).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
    }

    public class Texture : Object
    {
    }

    public sealed class Sprite : Object
    {
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();

        // A blank material (missing art, loaded through Resources).
        private Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            foreach (KeyValuePair<string, Color> c in source.m_Colors)
            {
                m_Colors[c.Key] = c.Value;
            }
            foreach (KeyValuePair<string, Texture> t in source.m_Textures)
            {
                m_Textures[t.Key] = t.Value;
            }
            mainTextureScale = source.mainTextureScale;
            mainTextureOffset = source.mainTextureOffset;
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Vector2 mainTextureScale { get; set; } = Vector2.one;

        public Vector2 mainTextureOffset { get; set; }

        public void SetColor(string name, Color value)
        {
            m_Colors[name] = value;
        }

        // A colour the material was never given reads as white, the usual default of a shader's colour.
        public Color GetColor(string name)
        {
            Color c;
            return m_Colors.TryGetValue(name, out c) ? c : Color.white;
        }

        public void SetTexture(string name, Texture value)
        {
            m_Textures[name] = value;
        }
    }

    public sealed class Mesh : Object
    {
        private Vector3[] m_Vertices = new Vector3[0];
        private int[] m_Triangles = new int[0];
        private Vector2[] m_Uv = new Vector2[0];
        private Vector3[] m_Normals = new Vector3[0];

        public Vector3[] vertices
        {
            get { return (Vector3[])m_Vertices.Clone(); }
            set { m_Vertices = value != null ? (Vector3[])value.Clone() : new Vector3[0]; }
        }

        public int[] triangles
        {
            get { return (int[])m_Triangles.Clone(); }
            set { m_Triangles = value != null ? (int[])value.Clone() : new int[0]; }
        }

        public Vector2[] uv
        {
            get { return (Vector2[])m_Uv.Clone(); }
            set { m_Uv = value != null ? (Vector2[])value.Clone() : new Vector2[0]; }
        }

        // Each vertex normal is the normalised sum of the normals of the triangles that use it.
        public void RecalculateNormals()
        {
            Vector3[] normals = new Vector3[m_Vertices.Length];
            for (int i = 0; i + 2 < m_Triangles.Length; i += 3)
            {
                int a = m_Triangles[i], b = m_Triangles[i + 1], c = m_Triangles[i + 2];
                Vector3 n = Vector3.Cross(m_Vertices[b] - m_Vertices[a], m_Vertices[c] - m_Vertices[a]);
                normals[a] += n;
                normals[b] += n;
                normals[c] += n;
            }
            for (int i = 0; i < normals.Length; i++)
            {
                normals[i] = normals[i].normalized;
            }
            m_Normals = normals;
        }

        // The meshes are joined into this one, each moved into world space by its instance's transform. Meshes
        // here have a single submesh, so merged or not the result is the same.
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes)
        {
            List<Vector3> vertices = new List<Vector3>();
            List<int> triangles = new List<int>();
            List<Vector2> uv = new List<Vector2>();
            foreach (CombineInstance ci in combine)
            {
                if (ci.mesh == null)
                {
                    continue;
                }
                int offset = vertices.Count;
                foreach (Vector3 v in ci.mesh.m_Vertices)
                {
                    vertices.Add(ci.transform.MultiplyPoint3x4(v));
                }
                foreach (int t in ci.mesh.m_Triangles)
                {
                    triangles.Add(t + offset);
                }
                uv.AddRange(ci.mesh.m_Uv);
            }
            m_Vertices = vertices.ToArray();
            m_Triangles = triangles.ToArray();
            m_Uv = uv.Count == m_Vertices.Length ? uv.ToArray() : new Vector2[0];
        }
    }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }

        public Matrix4x4 transform { get; set; }
    }

    public sealed class MeshFilter : Component
    {
        private Mesh m_Mesh;

        public Mesh mesh
        {
            get
            {
                if (m_Mesh == null)
                {
                    m_Mesh = new Mesh();
                }
                return m_Mesh;
            }
            set { m_Mesh = value; }
        }
    }

    public class Renderer : Component
    {
        private Material m_SharedMaterial;
        // Whether the material is this renderer's own copy; a copy made by Instantiate makes its own again.
        [System.NonSerialized]
        private bool m_Instanced;

        public bool enabled { get; set; } = true;

        public bool receiveShadows { get; set; } = true;

        public int sortingOrder { get; set; }

        public Material sharedMaterial
        {
            get { return m_SharedMaterial; }
            set
            {
                m_SharedMaterial = value;
                m_Instanced = false;
            }
        }

        // The first read gives this renderer its own copy of the shared material, as in the engine.
        public Material material
        {
            get
            {
                if (!m_Instanced && m_SharedMaterial != null)
                {
                    m_SharedMaterial = new Material(m_SharedMaterial);
                    m_Instanced = true;
                }
                return m_SharedMaterial;
            }
            set { sharedMaterial = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
        public bool castShadows { get; set; } = true;
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public sealed class SpriteRenderer : Renderer
    {
        private Sprite m_Sprite;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        public Vector2 size { get; set; } = Vector2.one;
    }

    public sealed class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;

        // No trail points are recorded, as nothing is drawn, so there are none to remove.
        public void Clear()
        {
        }
    }

    public enum FontStyle
    {
        Normal = 0
    }

    public sealed class TextMesh : Component
    {
        public string text { get; set; }

        public int fontSize { get; set; }

        public FontStyle fontStyle { get; set; }
    }
}
