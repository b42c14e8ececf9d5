// Stand-in for the Unity engine: the rendering assets. Art is missing, so these are blank: a
// material keeps its colour and named properties, a texture keeps its size and the pixels set on it, a mesh its
// arrays, a sprite its texture.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, object> m_Properties = new Dictionary<string, object>();

        // A blank material, as Resources.Load gives for missing art.
        public Material() { }

        internal Material(Material source)
        {
            name = source.name;
            m_Properties = new Dictionary<string, object>(source.m_Properties);
        }

        // The main colour, the "_Color" property.
        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public bool HasProperty(string propertyName) { return m_Properties.ContainsKey(propertyName); }

        public void SetColor(string propertyName, Color value) { m_Properties[propertyName] = value; }
        public void SetFloat(string propertyName, float value) { m_Properties[propertyName] = value; }
        public void SetTexture(string propertyName, Texture value) { m_Properties[propertyName] = value; }

        Color GetColor(string propertyName)
        {
            object v;
            return m_Properties.TryGetValue(propertyName, out v) && v is Color ? (Color)v : Color.white;
        }
    }

    public class Texture : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
    }

    public enum TextureFormat
    {
        RGBA32 = 4,
    }

    public class Texture2D : Texture
    {
        Color[] m_Pixels = new Color[0];

        // A blank 0x0 texture, as Resources.Load gives for missing art.
        public Texture2D() { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            base.width = width;
            base.height = height;
            m_Pixels = new Color[width * height];
        }

        // Pixels outside the texture are clamped onto its edge, as with Unity's default clamp mode.
        public void SetPixel(int x, int y, Color color) { m_Pixels[Clamp(y, height) * width + Clamp(x, width)] = color; }

        static int Clamp(int v, int size) { return v < 0 ? 0 : v >= size ? size - 1 : v; }

        // Uploads to the graphics card in Unity; there is none here.
        public void Apply() { }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; internal set; }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];

        public int vertexCount { get { return vertices.Length; } }

        public void Clear()
        {
            vertices = new Vector3[0];
            triangles = new int[0];
            uv = new Vector2[0];
            colors = new Color[0];
        }

        // Bounds are not kept: nothing culls or draws.
        public void RecalculateBounds() { }

        internal static Mesh Copy(Mesh source)
        {
            Mesh m = new Mesh();
            m.name = source.name;
            m.vertices = (Vector3[])source.vertices.Clone();
            m.triangles = (int[])source.triangles.Clone();
            m.uv = (Vector2[])source.uv.Clone();
            m.colors = (Color[])source.colors.Clone();
            return m;
        }
    }

    public class ShaderVariantCollection : Object
    {
        // Compiles the shader variants in Unity; nothing compiles here.
        public void WarmUp() { }
    }
}
