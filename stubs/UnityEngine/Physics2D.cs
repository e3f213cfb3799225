// Stand-in for the Unity engine: the 2D physics parts the scripts call. No gravity and no contacts are simulated.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    public abstract class Collider2D : Component
    {
        public bool isTrigger;
        public abstract Bounds bounds { get; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public override Bounds bounds => new Bounds(transform.position, size);
    }

    public class PlatformEffector2D : Component
    {
        public float surfaceArc;
    }

    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject => collider.gameObject;

        public Collision2D(Collider2D collider)
        {
            this.collider = collider;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit)
        {
            return hit.collider != null;
        }
    }

    public struct LayerMask
    {
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
        int value;

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        public static implicit operator LayerMask(int value)
        {
            return new LayerMask { value = value };
        }

        public static int NameToLayer(string layerName)
        {
            if (!names.Contains(layerName))
            {
                // An unknown name is appended as a new layer here, whereas Unity's NameToLayer
                // returns -1 for it.
                names.Add(layerName);
            }
            return names.IndexOf(layerName);
        }
    }

    public static class Physics2D
    {
        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance, int layerMask = -1)
        {
            // Tests only the box at the end of the cast and ignores angle, whereas Unity sweeps
            // the box along the whole distance.
            var center = new Vector2(origin.x + direction.x * distance, origin.y + direction.y * distance);
            return new RaycastHit2D
            {
                collider = GameObject.scene.SelectMany(o => o.components).OfType<Collider2D>().FirstOrDefault(c =>
                    (layerMask & 1 << c.gameObject.layer) != 0
                    && Mathf.Abs(c.bounds.center.x - center.x) < (c.bounds.size.x + size.x) / 2
                    && Mathf.Abs(c.bounds.center.y - center.y) < (c.bounds.size.y + size.y) / 2)
            };
        }
    }
}
