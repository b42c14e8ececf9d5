// Stand-in for the Unity engine: the renderer components. Nothing is drawn; each keeps what it is
// given. A renderer starts with a blank material, standing in for the one its missing art would
// give it. Renderer.material hands out the renderer's own copy of its shared material on first use,
// MeshFilter.mesh the filter's own copy of its shared mesh (a new mesh when none is set), as Unity's do.
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material m_SharedMaterial = new Material();
        Material m_Material;
        bool m_Enabled = true;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

        public int sortingOrder { get; set; }

        // Nothing is drawn, so a renderer covers no space: a point at its object's position.
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        public Material sharedMaterial
        {
            get { return m_SharedMaterial; }
            set { m_SharedMaterial = value; m_Material = null; }
        }

        public Material material
        {
            get
            {
                if (m_Material == null && m_SharedMaterial != null)
                {
                    m_Material = new Material(m_SharedMaterial);
                    m_SharedMaterial = m_Material;
                }
                return m_Material;
            }
            set { m_SharedMaterial = value; m_Material = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class ParticleSystemRenderer : Renderer
    {
    }

    public class MeshFilter : Component
    {
        Mesh m_SharedMesh;
        bool m_Owned;

        public Mesh mesh
        {
            get
            {
                if (!m_Owned)
                {
                    m_SharedMesh = m_SharedMesh == null ? new Mesh() : Mesh.Copy(m_SharedMesh);
                    m_Owned = true;
                }
                return m_SharedMesh;
            }
            set { m_SharedMesh = value; m_Owned = true; }
        }
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class ParticleSystem : Component
    {
        // Emits particles in Unity; nothing is drawn here.
        public void Play() { }
    }
}
