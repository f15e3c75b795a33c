// Plain stand-in for the Unity engine, which can't be had here: 2D colliders, overlaps and Linecast.
using System;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        internal Vector3 Center { get { return transform.position; } }

        internal Vector3 Scale { get { Vector3 s = transform.lossyScale; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), 1); } }

        /// <summary>Half the world width and height of the box around the shape.</summary>
        internal abstract Vector2 HalfExtents { get; }

        internal abstract bool IsCircle { get; }

        internal bool Contains(Vector3 p)
        {
            Vector3 d = p - Center;
            Vector2 h = HalfExtents;
            return IsCircle ? d.x * d.x + d.y * d.y <= h.x * h.x : Math.Abs(d.x) <= h.x && Math.Abs(d.y) <= h.y;
        }

        internal bool Overlaps(Collider2D other)
        {
            if (!IsCircle && other.IsCircle) return other.Overlaps(this);
            Vector3 d = other.Center - Center;
            Vector2 h = HalfExtents, o = other.HalfExtents;
            if (!IsCircle) return Math.Abs(d.x) < h.x + o.x && Math.Abs(d.y) < h.y + o.y;
            if (other.IsCircle) return d.x * d.x + d.y * d.y < (h.x + o.x) * (h.x + o.x);
            float cx = Math.Clamp(-d.x, -o.x, o.x) + d.x, cy = Math.Clamp(-d.y, -o.y, o.y) + d.y;
            return cx * cx + cy * cy < h.x * h.x;
        }

        /// <summary>Where along start..end (0 to 1) the segment enters the shape, or null.</summary>
        internal double? Entry(Vector3 start, Vector3 end)
        {
            double dx = end.x - start.x, dy = end.y - start.y, fx = start.x - Center.x, fy = start.y - Center.y;
            Vector2 h = HalfExtents;
            if (IsCircle)
            {
                double a = dx * dx + dy * dy, b = 2 * (fx * dx + fy * dy), c = fx * fx + fy * fy - (double)h.x * h.x;
                double disc = b * b - 4 * a * c;
                if (a == 0 || disc < 0) return null;
                double t = (-b - Math.Sqrt(disc)) / (2 * a);
                return t >= 0 && t <= 1 ? t : null;
            }
            double tmin = 0, tmax = 1;
            foreach (var (f, d, half) in new[] { (fx, dx, (double)h.x), (fy, dy, (double)h.y) })
            {
                if (Math.Abs(d) < 1e-12)
                {
                    if (Math.Abs(f) > half) return null;
                    continue;
                }
                double t1 = (-half - f) / d, t2 = (half - f) / d;
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
                if (tmin > tmax) return null;
            }
            return tmin;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override bool IsCircle { get { return true; } }

        internal override Vector2 HalfExtents
        {
            get { float r = radius * Math.Max(Scale.x, Scale.y); return new Vector2(r, r); }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override bool IsCircle { get { return false; } }

        /// <summary>
        /// Boxes here stay axis-aligned with no offset; Unity's BoxCollider2D also follows the
        /// transform's rotation and its offset field.
        /// </summary>
        internal override Vector2 HalfExtents { get { return new Vector2(size.x * Scale.x / 2, size.y * Scale.y / 2); } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }

        public Transform transform { get { return collider ? collider.transform : null; } }

        public static implicit operator bool(RaycastHit2D hit) { return hit.collider; }
    }

    public static class Physics2D
    {
        /// <summary>
        /// The nearest enabled collider of an active object that the segment enters, triggers
        /// included; colliders that hold the start point (the piece itself, the tile under it) are
        /// skipped.
        /// </summary>
        public static RaycastHit2D Linecast(Vector3 start, Vector3 end)
        {
            // Colliders that contain start are dropped here. Unity by default
            // (queriesStartInColliders) reports such a collider as a hit at the start point, and
            // its Linecast also takes a layer mask and depth range, which this stub lacks.
            var hits = Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider2D>())
                .Where(c => c.enabled && !c.Contains(start))
                .Select(c => (collider: c, t: c.Entry(start, end))).Where(h => h.t != null);
            return new RaycastHit2D { collider = hits.OrderBy(h => h.t).Select(h => h.collider).FirstOrDefault() };
        }
    }
}
