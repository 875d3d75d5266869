// Stand-in for the engine's 2D physics (not the engine): bodies keep what scripts set and nothing is
// simulated; the host moves transforms and sends trigger and collision messages. Raycast is real.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyType2D bodyType;
        public float gravityScale = 1;

        public bool isKinematic
        {
            get => bodyType == RigidbodyType2D.Kinematic;
            set => bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);
    }

    /// <summary>Built by the host for OnCollisionEnter2D and OnCollisionExit2D.</summary>
    public class Collision2D
    {
        public Collision2D(Collider2D collider) => this.collider = collider;

        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public float distance { get; internal set; }

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        /// <summary>The nearest enabled box of a live object on a layer of the mask that the ray
        /// meets within distance; a ray that starts inside a box hits it at distance 0.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var dir = direction * (1 / (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y));
            var nearest = new RaycastHit2D();
            var boxes = Engine.LiveObjects().Where(g => (layerMask & 1 << g.layer) != 0)
                .SelectMany(g => g.components).OfType<BoxCollider2D>().Where(b => b.enabled);
            foreach (var box in boxes)
            {
                Vector2 center = (Vector2)box.transform.position + box.offset;
                float near = 0, far = distance;
                if (Slab(origin.x, dir.x, center.x, box.size.x / 2, ref near, ref far)
                    && Slab(origin.y, dir.y, center.y, box.size.y / 2, ref near, ref far)
                    && (!nearest || near < nearest.distance))
                    nearest = new RaycastHit2D { collider = box, point = origin + dir * near, distance = near };
            }
            return nearest;
        }

        // Narrows [near, far] to the part of the ray between the box's two sides on one axis.
        static bool Slab(float origin, float dir, float center, float half, ref float near, ref float far)
        {
            if (dir == 0) return Math.Abs(origin - center) <= half;
            float t1 = (center - half - origin) / dir, t2 = (center + half - origin) / dir;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }
}
