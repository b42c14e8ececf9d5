// Stand-in for the Unity engine: rays, planes and the physics queries. A ray hits the colliders the
// active objects carry, each as its world bounds; a plane is hit with the real geometry.
namespace UnityEngine
{
    public struct Ray
    {
        Vector3 m_Origin;
        Vector3 m_Direction;

        public Ray(Vector3 origin, Vector3 direction) { m_Origin = origin; m_Direction = direction.normalized; }

        public Vector3 origin { get { return m_Origin; } }
        internal Vector3 direction { get { return m_Direction; } }

        public Vector3 GetPoint(float distance) { return m_Origin + m_Direction * distance; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        // Every enabled collider of an active object whose world bounds the ray passes through,
        // the nearest first.
        public static RaycastHit[] RaycastAll(Ray ray)
        {
            var hits = new System.Collections.Generic.List<(float distance, Collider collider)>();
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
                if (c.enabled && c.bounds.IntersectRay(ray, out float distance)) hits.Add((distance, c));
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ConvertAll(h => new RaycastHit { collider = h.collider }).ToArray();
        }
    }

    public struct Plane
    {
        Vector3 m_Normal;
        float m_Distance;

        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            m_Normal = inNormal.normalized;
            m_Distance = -Vector3.Dot(m_Normal, inPoint);
        }

        // True when the ray meets the plane in front of its origin; enter is the distance along the
        // ray (negative behind it, 0 when the ray runs parallel).
        public bool Raycast(Ray ray, out float enter)
        {
            float along = Vector3.Dot(ray.direction, m_Normal);
            float from = -Vector3.Dot(ray.origin, m_Normal) - m_Distance;
            if (Mathf.Abs(along) < 1e-6f)
            {
                enter = 0f;
                return false;
            }
            enter = from / along;
            return enter > 0f;
        }
    }

    public struct LayerMask
    {
        // Unity's built-in layers; the project's own layer names are not known here.
        static readonly string[] sLayers = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };

        public static int NameToLayer(string layerName)
        {
            return System.Array.IndexOf(sLayers, layerName);
        }
    }
}
