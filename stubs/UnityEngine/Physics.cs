// Stand-in for Unity's colliders and 2D point queries: axis-aligned boxes that follow their
// transform's position and scale (2D bounds ignore z).
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public abstract Bounds bounds { get; }
        public bool OverlapPoint(Vector2 point)
        {
            Bounds b = bounds;
            return point.x >= b.min.x && point.x <= b.max.x && point.y >= b.min.y && point.y <= b.max.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        public Vector2 offset;
        public override Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                Vector3 center = transform.position + Vector3.Scale(offset, scale);
                return new Bounds(new Vector3(center.x, center.y, 0), new Vector3(Mathf.Abs(size.x * scale.x), Mathf.Abs(size.y * scale.y), 0));
            }
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    /// <summary>3D box, as tk2d buttons carry.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center;
        public Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                Vector3 s = Vector3.Scale(size, scale);
                return new Bounds(transform.position + Vector3.Scale(center, scale), new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
            }
        }
    }

    public static class Physics2D
    {
        /// <summary>The enabled collider of an active object containing the point, lowest z first.</summary>
        public static Collider2D OverlapPoint(Vector2 point) =>
            Engine.objects.Where(o => !o.destroyed && o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<Collider2D>())
                .Where(c => !c.destroyed && c.enabled && c.OverlapPoint(point))
                .OrderBy(c => c.transform.position.z)
                .FirstOrDefault();
    }
}
