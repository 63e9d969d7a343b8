// Stand-in for the Unity engine's 2D physics, not the engine: bodies move by their velocity, fall
// under gravity and land on top of colliders that are not triggers; contacts come from the host.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool simulated = true;
        public float gravityScale = 1;

        // Mass 1, applied at once.
        public void AddForce(Vector2 force) => velocity += force;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public Collider2D collider;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics2D
    {
        public static float gravity = -9.81f;

        // A collider on a layer of the mask whose box lies within the radius of the point.
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            Boxes().FirstOrDefault(c => (layerMask & 1 << c.gameObject.layer) != 0 && Vector2.Distance(point, Closest(c, point)) <= radius);

        static IEnumerable<BoxCollider2D> Boxes() =>
            Engine.Active().Select(g => g.GetComponent<BoxCollider2D>()).Where(c => c != null && c.enabled);

        static Vector2 Closest(BoxCollider2D c, Vector2 p)
        {
            Vector2 centre = c.transform.position;
            return new Vector2(Math.Clamp(p.x, centre.x - c.size.x / 2, centre.x + c.size.x / 2),
                               Math.Clamp(p.y, centre.y - c.size.y / 2, centre.y + c.size.y / 2));
        }

        // A body that lands stops, sideways too, as friction on the ground would stop it.
        internal static void Step(float dt)
        {
            var boxes = Boxes().Where(c => !c.isTrigger).ToList();
            foreach (var rb in Engine.Active().Select(g => g.GetComponent<Rigidbody2D>()).Where(r => r != null && r.simulated).ToList())
            {
                rb.velocity += new Vector2(0, gravity * rb.gravityScale * dt);
                Vector2 from = rb.transform.position, to = from + rb.velocity * dt;
                var own = rb.GetComponent<BoxCollider2D>();
                if (own != null && !own.isTrigger && rb.velocity.y <= 0)
                    foreach (var c in boxes.Where(c => c != own && Math.Abs(c.transform.position.x - to.x) < (c.size.x + own.size.x) / 2))
                    {
                        float top = c.transform.position.y + c.size.y / 2, half = own.size.y / 2;
                        if (from.y - half >= top - 1e-3f && to.y - half < top)
                        {
                            to.y = top + half;
                            rb.velocity = Vector2.zero;
                        }
                    }
                rb.transform.position = new Vector3(to.x, to.y, rb.transform.position.z);
            }
        }
    }
}
