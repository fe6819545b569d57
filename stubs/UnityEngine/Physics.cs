// Stand-in for the Unity engine, written for this project; not Unity's code.
// Colliders are boxes of their size around their object's position; a 3D ray hits the first box around its x and y.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyType2D
    {
        Dynamic,
        Static
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyType2D bodyType;
        public float gravityScale = 1f;

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = value;
        }

        public void MovePosition(Vector2 position)
        {
            // The move is immediate, unlike Unity, which applies it in the next physics step.
            this.position = position;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1f, 1f);
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        static Collider2D[] Colliders() => Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToArray();

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
        {
            return Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0 && Gap(c, point).sqrMagnitude <= radius * radius).ToArray();
        }

        // How far the point lies outside the collider's box, along x and y.
        static Vector2 Gap(Collider2D c, Vector2 point)
        {
            Vector2 p = c.transform.position;
            return new Vector2(MathF.Max(MathF.Abs(point.x - p.x) - c.size.x / 2f, 0f), MathF.Max(MathF.Abs(point.y - p.y) - c.size.y / 2f, 0f));
        }

        // Sends the message to both sides, each with the other's collider (its object, in a Collision2D, for a collision).
        static void Send(string message, Collider2D a, Collider2D b)
        {
            foreach (var (to, other) in new[] { (a, b), (b, a) })
            {
                foreach (var m in to.gameObject.components.OfType<MonoBehaviour>().ToArray())
                {
                    Engine.Send(m, message, message == "OnCollisionEnter2D" ? new Collision2D { gameObject = other.gameObject } : other);
                }
            }
        }

        internal static void Simulate()
        {
            foreach (var rb in Object.FindObjectsOfType<Rigidbody2D>().Where(rb => rb.bodyType != RigidbodyType2D.Static))
            {
                // Gravity is a fixed 9.81 downward scaled per body, with no Physics2D.gravity
                // setting as in Unity.
                rb.velocity.y -= 9.81f * rb.gravityScale * Time.deltaTime;
                rb.position = rb.position + rb.velocity * Time.deltaTime;
            }
            var colliders = Colliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    var a = colliders[i];
                    var b = colliders[j];
                    var gap = Gap(a, b.transform.position);
                    if (gap.x >= b.size.x / 2f || gap.y >= b.size.y / 2f)
                    {
                        continue;
                    }
                    // Any overlapping pair counts, even with no Rigidbody2D, and nothing pushes
                    // the boxes apart, unlike Unity.
                    now.Add((a, b));
                    var first = !touching.Contains((a, b));
                    if (a.isTrigger || b.isTrigger)
                    {
                        if (first)
                        {
                            Send("OnTriggerEnter2D", a, b);
                        }
                        Send("OnTriggerStay2D", a, b);
                    }
                    else if (first)
                    {
                        // Only entry is reported for a collision: no OnCollisionStay2D or
                        // OnCollisionExit2D is sent, though Unity sends both.
                        Send("OnCollisionEnter2D", a, b);
                    }
                }
            }
            foreach (var (a, b) in touching.Where(p => !now.Contains(p) && (p.Item1.isTrigger || p.Item2.isTrigger)))
            {
                Send("OnTriggerExit2D", a, b);
            }
            touching = now;
        }
    }

    public class Collider : Component
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { collider = Object.FindObjectsOfType<Collider>().FirstOrDefault(c =>
                MathF.Abs(ray.origin.x - c.transform.position.x) <= c.size.x / 2f && MathF.Abs(ray.origin.y - c.transform.position.y) <= c.size.y / 2f) };
            return hitInfo.collider != null;
        }
    }
}
