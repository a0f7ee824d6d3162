// A plain stand-in for the Unity engine: axis-aligned box colliders, bodies moved by their velocity,
// trigger messages and the 2D raycast.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyConstraints2D
    {
        None, FreezeAll
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public RigidbodyConstraints2D constraints;
    }

    /// <summary>A box of the given size around the object's position; a trigger, or solid.</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        /// <summary>
        /// Only a box centred on the position, whereas Unity's BoxCollider2D also applies its
        /// offset and the object's rotation and scale.
        /// </summary>
        internal Vector3 min => (Vector3)(Vector2)transform.position - (Vector3)(size * 0.5f) + new Vector3(0, 0, float.MinValue);
        internal Vector3 max => (Vector3)(Vector2)transform.position + (Vector3)(size * 0.5f) + new Vector3(0, 0, float.MaxValue);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        const float gravity = -9.81f;
        internal static readonly HashSet<(Component, Component)> pairs = new HashSet<(Component, Component)>();

        /// <summary>The nearest collider on the ray whose layer is in the mask.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hit = new RaycastHit2D();
            float nearest = distance;
            foreach (Collider2D c in Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                float enter = 0;
                float exit = distance;
                for (int axis = 0; axis < 2; axis++)
                {
                    float o = axis == 0 ? origin.x : origin.y;
                    float d = axis == 0 ? direction.x : direction.y;
                    float low = axis == 0 ? c.min.x : c.min.y;
                    float high = axis == 0 ? c.max.x : c.max.y;
                    if (Math.Abs(d) < 1e-9f)
                    {
                        enter = o < low || o > high ? float.PositiveInfinity : enter;
                        continue;
                    }
                    float t1 = (low - o) / d;
                    float t2 = (high - o) / d;
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter <= exit && enter <= nearest)
                {
                    nearest = enter;
                    hit.collider = c;
                }
            }
            return hit;
        }

        static List<Collider2D> Colliders() =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider2D>()).ToList();

        /// <summary>Moves each body by its velocity and gravity, stops a solid one against a solid collider
        /// with no body, then sends the trigger messages.</summary>
        internal static void Step(float dt)
        {
            List<Collider2D> colliders = Colliders();
            // Solid boxes are pushed out only of solid colliders with no body, so two bodies pass
            // through each other, and no OnCollisionEnter2D is sent, both unlike Unity.
            List<Collider2D> grounds = colliders.Where(c => !c.isTrigger && !c.GetComponent<Rigidbody2D>()).ToList();
            foreach (Rigidbody2D body in Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody2D>()).ToList())
            {
                if (!body || body.constraints == RigidbodyConstraints2D.FreezeAll)
                {
                    continue;
                }
                body.velocity.y += gravity * body.gravityScale * dt;
                body.transform.position += (Vector3)(body.velocity * dt);
                Collider2D box = body.GetComponent<Collider2D>();
                if (!box || box.isTrigger)
                {
                    continue;
                }
                foreach (Collider2D ground in grounds)
                {
                    float x = Math.Min(box.max.x, ground.max.x) - Math.Max(box.min.x, ground.min.x);
                    float y = Math.Min(box.max.y, ground.max.y) - Math.Max(box.min.y, ground.min.y);
                    if (x <= 0 || y <= 0)
                    {
                        continue;
                    }
                    bool above = body.transform.position.y > ground.transform.position.y;
                    bool rightOf = body.transform.position.x > ground.transform.position.x;
                    body.transform.position += y <= x ? new Vector3(0, above ? y : -y, 0) : new Vector3(rightOf ? x : -x, 0, 0);
                    body.velocity = y <= x ? new Vector2(body.velocity.x, 0) : new Vector2(0, body.velocity.y);
                }
            }
            Physics.Triggers(pairs, colliders.Select(c => ((Component)c, c.isTrigger, c.min, c.max)).ToList(),
                "OnTriggerEnter2D", "OnTriggerStay2D", "OnTriggerExit2D");
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;
    }

    internal static class Physics
    {
        internal static readonly HashSet<(Component, Component)> pairs = new HashSet<(Component, Component)>();

        internal static void Step(float dt)
        {
            List<GameObject> active = Engine.objects.Where(o => o.activeInHierarchy).ToList();
            foreach (Rigidbody body in active.Select(o => o.GetComponent<Rigidbody>()).Where(b => b))
            {
                // A 3D body only moves by its velocity here, whereas Unity's Rigidbody also falls
                // under gravity by default.
                body.transform.position += body.velocity * dt;
            }
            // Only OnTriggerEnter is sent for 3D boxes here, whereas Unity also sends
            // OnTriggerStay and OnTriggerExit.
            Triggers(pairs, active.SelectMany(o => o.components.OfType<Collider>())
                .Select(c => ((Component)c, c.isTrigger, c.transform.position - c.size * 0.5f, c.transform.position + c.size * 0.5f)).ToList(),
                "OnTriggerEnter", null, null);
        }

        /// <summary>Sends enter, stay and exit to both objects of each pair of overlapping boxes where either
        /// is a trigger; a pair ends when they part or either is destroyed or deactivated.</summary>
        internal static void Triggers(HashSet<(Component, Component)> pairs, List<(Component c, bool trigger, Vector3 min, Vector3 max)> boxes,
            string enter, string stay, string exit)
        {
            var now = new HashSet<(Component, Component)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    var (a, b) = (boxes[i], boxes[j]);
                    // Any overlapping pair with a trigger counts here, whereas Unity sends trigger
                    // messages only when at least one of the two objects has a body.
                    if ((a.trigger || b.trigger) && a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y
                        && a.min.z < b.max.z && b.min.z < a.max.z)
                    {
                        now.Add((a.c, b.c));
                        Send(a.c, b.c, pairs.Contains((a.c, b.c)) ? stay : enter);
                    }
                }
            }
            foreach (var (a, b) in pairs.Where(p => !now.Contains(p)).ToList())
            {
                Send(a, b, exit);
            }
            pairs.Clear();
            pairs.UnionWith(now);
        }

        static void Send(Component a, Component b, string message)
        {
            if (message != null)
            {
                Engine.Send(a.gameObject, message, b);
                Engine.Send(b.gameObject, message, a);
            }
        }
    }
}
